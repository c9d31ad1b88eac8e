// Stand-in (stubs/): replaces the outside harmonic, tone and noise measurements of this namespace, not served by any registry.
// Everything works on the 7-term Blackman-Harris power spectrum of the whole record (MathNet FFT).
using System;
using System.Linq;
using SeeSharpTools.JY.DSP.Fundamental;

namespace SeeSharpTools.JY.DSP.Measurements
{
    /// <summary>SFDR, SNR, SINAD and THD in dB relative to the fundamental; ENOB in bits.</summary>
    public class HarmonicAnalysisResult
    {
        public double SFDR { get; set; }
        public double SNR { get; set; }
        public double SINAD { get; set; }
        public double THD { get; set; }
        public double ENOB { get; set; }
    }

    public static class HarmonicAnalysis
    {
        /// <summary>Half width, in lines, of a tone's main lobe under the window used here.</summary>
        private const int Lobe = 7;

        /// <summary>
        /// Finds the fundamental (largest tone away from DC) and its harmonics up to highestHarmonic.
        /// componentLevels gets the DC level at [0] and peak amplitudes of the fundamental [1] and
        /// harmonics [2..].
        /// </summary>
        public static HarmonicAnalysisResult FullHarmonicAnalysis(double[] x, double dt, out double fundamentalFrequency, ref double[] componentLevels, int highestHarmonic)
        {
            var window = Spectrum.Window(WindowType.Seven_Term_B_Harris, x.Length);
            var power = Spectrum.PowerPerLine(x, window);
            double enbw = Spectrum.NoiseBandwidth(window), df = 1 / (dt * x.Length);
            int fundamental = PeakLine(power, Lobe + 1, power.Length - 1);
            fundamentalFrequency = Centroid(power, fundamental) * df;

            var used = new bool[power.Length];
            Func<int, double> lobePower = centre =>
            {
                double sum = 0;
                for (int k = Math.Max(0, centre - Lobe); k <= Math.Min(power.Length - 1, centre + Lobe); k++)
                {
                    sum += used[k] ? 0 : power[k];
                    used[k] = true;
                }
                return sum / enbw;
            };
            if (componentLevels == null || componentLevels.Length != highestHarmonic + 1)
            {
                componentLevels = new double[highestHarmonic + 1];
            }
            componentLevels[0] = Math.Sqrt(lobePower(0));
            double fundamentalPower = lobePower(fundamental);
            componentLevels[1] = Math.Sqrt(2 * fundamentalPower);
            double harmonicPower = 0, largestSpur = 0;
            for (int h = 2; h <= highestHarmonic; h++)
            {
                double p = lobePower(AliasedLine(h * fundamentalFrequency, df, x.Length));
                componentLevels[h] = Math.Sqrt(2 * p);
                harmonicPower += p;
                largestSpur = Math.Max(largestSpur, p);
            }
            double noisePower = 0;
            for (int k = 0; k < power.Length; k++)
            {
                if (!used[k])
                {
                    noisePower += power[k] / enbw;
                    largestSpur = Math.Max(largestSpur, power[k]);
                }
            }
            double sinad = 10 * Math.Log10(fundamentalPower / (noisePower + harmonicPower));
            return new HarmonicAnalysisResult
            {
                THD = 10 * Math.Log10(harmonicPower / fundamentalPower),
                SNR = 10 * Math.Log10(fundamentalPower / noisePower),
                SINAD = sinad,
                SFDR = 10 * Math.Log10(fundamentalPower / largestSpur),
                ENOB = (sinad - 1.76) / 6.02,
            };
        }

        /// <summary>
        /// Measures the largest tone within frequency ± relativeBandwidth·fs/2 (the whole band, DC
        /// excluded, when frequency is 0): its frequency, peak amplitude and phase (radians, cosine
        /// reference at the first sample).
        /// </summary>
        public static void ToneAnalysis(double[] x, double dt, out double detectedFrequency, out double amplitude, out double phase, double frequency, double relativeBandwidth)
        {
            var window = Spectrum.Window(WindowType.Seven_Term_B_Harris, x.Length);
            var power = Spectrum.PowerPerLine(x, window);
            double df = 1 / (dt * x.Length);
            int first = Lobe + 1, last = power.Length - 1;
            if (frequency > 0)
            {
                double half = relativeBandwidth / dt / 2;
                first = Math.Max(0, (int)Math.Ceiling((frequency - half) / df));
                last = Math.Min(power.Length - 1, (int)Math.Floor((frequency + half) / df));
            }
            detectedFrequency = Centroid(power, PeakLine(power, first, last)) * df;
            ToneAt(x, window, dt, detectedFrequency, out amplitude, out phase);
        }

        /// <summary>
        /// Amplitude and phase of the windowed record's Fourier transform at the given frequency, so a
        /// tone between lines is read without scalloping loss.
        /// </summary>
        private static void ToneAt(double[] x, double[] window, double dt, double frequency, out double amplitude, out double phase)
        {
            double w = 2 * Math.PI * frequency * dt, re = 0, im = 0;
            for (int i = 0; i < x.Length; i++)
            {
                re += window[i] * x[i] * Math.Cos(w * i);
                im -= window[i] * x[i] * Math.Sin(w * i);
            }
            amplitude = 2 * Math.Sqrt(re * re + im * im) / window.Sum();
            phase = Math.Atan2(im, re);
        }

        internal static int PeakLine(double[] power, int first, int last)
        {
            int best = Math.Min(first, power.Length - 1);
            for (int k = best; k <= last; k++)
            {
                if (power[k] > power[best])
                {
                    best = k;
                }
            }
            return best;
        }

        /// <summary>Power-weighted centre of the lobe around a line, in lines.</summary>
        internal static double Centroid(double[] power, int centre)
        {
            double sum = 0, moment = 0;
            for (int k = Math.Max(0, centre - Lobe); k <= Math.Min(power.Length - 1, centre + Lobe); k++)
            {
                sum += power[k];
                moment += k * power[k];
            }
            return moment / sum;
        }

        private static int AliasedLine(double frequency, double df, int n)
        {
            double fs = df * n, f = frequency % fs;
            return (int)Math.Round((f > fs / 2 ? fs - f : f) / df);
        }
    }

    public static class SystemNoiseCalculation
    {
        /// <summary>RMS of the waveform about its mean.</summary>
        public static double CalculateSystemNoise(double[] x)
        {
            double mean = x.Average();
            return Math.Sqrt(x.Sum(v => (v - mean) * (v - mean)) / x.Length);
        }

        /// <summary>RMS of the spectrum lines between startFrequency and stopFrequency.</summary>
        public static double CalculateSystemNoise(double[] x, double dt, double startFrequency, double stopFrequency)
        {
            var window = Spectrum.Window(WindowType.Hann, x.Length);
            var power = Spectrum.PowerPerLine(x, window);
            double df = 1 / (dt * x.Length), sum = 0;
            for (int k = 0; k < power.Length; k++)
            {
                if (k * df >= startFrequency && k * df <= stopFrequency)
                {
                    sum += power[k];
                }
            }
            return Math.Sqrt(sum / Spectrum.NoiseBandwidth(window));
        }
    }
}
