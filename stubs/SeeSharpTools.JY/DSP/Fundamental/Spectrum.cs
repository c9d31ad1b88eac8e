// Stand-in (stubs/): replaces the outside spectrum library of this namespace, not served by any registry.
// The FFT is MathNet.Numerics'; windows are the textbook cosine-sum windows.
using System;
using System.Linq;
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace SeeSharpTools.JY.DSP.Fundamental
{
    /// <summary>Hanning names the same window as Hann.</summary>
    public enum WindowType
    {
        Hann,
        Hanning = Hann,
        Blackman,
        Flat_Top,
        Seven_Term_B_Harris,
    }

    /// <summary>V2 and Power are V² per line; VRMS and Volts_RMS are V rms per line; dBV is 20·log10(V rms).</summary>
    public enum SpectrumUnits
    {
        V2,
        Power = V2,
        VRMS,
        Volts_RMS = VRMS,
        dBV,
    }

    public enum SpectrumAverageMode
    {
        None,
        RMS,
        PeakHold,
    }

    /// <summary>
    /// Linear: moving mean of the last Size frames; LinearContinuous: mean of every frame since Reset;
    /// Exponential: Size is the weight (0..1] of the newest frame.
    /// </summary>
    public enum SpectrumWeightingType
    {
        Linear,
        LinearContinuous,
        Exponential,
    }

    public enum InputDataType
    {
        RealTimeDomainWaveform,
    }

    public class Peak
    {
        public double PeakFrequency { get; set; }
        public double PeakValue { get; set; }
    }

    public static class Spectrum
    {
        private static readonly double[][] CosineSumCoefficients =
        {
            new[] { 0.5, 0.5 },
            new[] { 0.42, 0.5, 0.08 },
            new[] { 0.21557895, 0.41663158, 0.277263158, 0.083578947, 0.006947368 },
            new[] { 0.27105140069342, 0.43329793923448, 0.21812299954311, 0.06592544638803, 0.01081174209837, 0.00077658482522, 0.00001388721735 },
        };

        internal static double[] Window(WindowType type, int n)
        {
            var a = CosineSumCoefficients[(int)type];
            var w = new double[n];
            for (int i = 0; i < n; i++)
            {
                double sum = 0;
                for (int k = 0; k < a.Length; k++)
                {
                    sum += (k % 2 == 0 ? 1 : -1) * a[k] * Math.Cos(2 * Math.PI * k * i / n);
                }
                w[i] = sum;
            }
            return w;
        }

        /// <summary>
        /// Windowed power of each line in V² rms (a tone of peak A reads A²/2 at its line), for
        /// lines 0 .. x.Length/2 - 1.
        /// </summary>
        internal static double[] PowerPerLine(double[] x, double[] window)
        {
            int n = x.Length;
            var buffer = new Complex[n];
            for (int i = 0; i < n; i++)
            {
                buffer[i] = new Complex(x[i] * window[i], 0);
            }
            Fourier.Forward(buffer, FourierOptions.NoScaling);
            double gain = window.Sum();
            var power = new double[n / 2];
            for (int k = 0; k < power.Length; k++)
            {
                double magnitude = buffer[k].Magnitude / gain;
                power[k] = k == 0 ? magnitude * magnitude : 2 * magnitude * magnitude;
            }
            return power;
        }

        /// <summary>Equivalent noise bandwidth of the window, in lines.</summary>
        internal static double NoiseBandwidth(double[] window)
        {
            double sum = window.Sum();
            return window.Length * window.Sum(w => w * w) / (sum * sum);
        }

        /// <summary>Turns V² per line into the unit asked for; a PSD is first divided by ENBW·df.</summary>
        internal static void ToUnit(double[] power, double[] output, SpectrumUnits unit, bool psd, double enbw, double df)
        {
            int count = Math.Min(power.Length, output.Length);
            for (int k = 0; k < count; k++)
            {
                double p = psd ? power[k] / (enbw * df) : power[k];
                output[k] = unit == SpectrumUnits.V2 ? p : unit == SpectrumUnits.VRMS ? Math.Sqrt(p) : 10 * Math.Log10(p);
            }
        }

        /// <summary>One-shot spectrum of x: fills spectrum with x.Length/2 lines and gives the line spacing df.</summary>
        public static void PowerSpectrum(double[] x, double sampleRate, ref double[] spectrum, out double df, SpectrumUnits unit, WindowType windowType, double windowParameter = double.NaN, bool PSD = false)
        {
            var window = Window(windowType, x.Length);
            df = sampleRate / x.Length;
            if (spectrum == null)
            {
                spectrum = new double[x.Length / 2];
            }
            ToUnit(PowerPerLine(x, window), spectrum, unit, PSD, NoiseBandwidth(window), df);
        }
    }
}
