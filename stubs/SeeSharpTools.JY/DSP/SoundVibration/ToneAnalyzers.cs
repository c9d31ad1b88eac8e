// Stand-in (stubs/): replaces the outside sound-and-vibration tone analyzers of this namespace, not served by any registry.
// They reuse the harmonic and tone measurements of the Measurements stand-in.
using System;
using SeeSharpTools.JY.DSP.Measurements;

namespace SeeSharpTools.JY.DSP.SoundVibration
{
    /// <summary>Distortion figures as amplitude ratios to the fundamental, or in dB (20·log10) when asked.</summary>
    public class ToneAnalysisResult
    {
        public double THD;
        public double THDplusN;
        public double SINAD;
        public double SNR;
        public double NoiseFloor;
        public double ENOB;
    }

    public class SingleToneAnalysisResult
    {
        public double Frequency { get; set; }
    }

    public static class HarmonicAnalyzer
    {
        public static ToneAnalysisResult ToneAnalysis(double[] x, double dt, int highestHarmonic, bool inDecibels)
        {
            double[] levels = null;
            var result = HarmonicAnalysis.FullHarmonicAnalysis(x, dt, out double _, ref levels, highestHarmonic);
            Func<double, double> unit = db => inDecibels ? db : Math.Pow(10, db / 20);
            return new ToneAnalysisResult
            {
                THD = unit(result.THD),
                THDplusN = unit(-result.SINAD),
                SINAD = unit(result.SINAD),
                SNR = unit(result.SNR),
                NoiseFloor = unit(-result.SNR),
                ENOB = result.ENOB,
            };
        }

        /// <summary>amplitudes gets peak levels: [1] the fundamental, [2..] its harmonics; thd is a ratio.</summary>
        public static void ToneAnalysis(double[] x, double dt, out double fundamentalFrequency, out double thd, ref double[] amplitudes, int highestHarmonic)
        {
            var result = HarmonicAnalysis.FullHarmonicAnalysis(x, dt, out fundamentalFrequency, ref amplitudes, highestHarmonic);
            thd = Math.Pow(10, result.THD / 20);
        }
    }

    public static class ToneAnalyzer
    {
        /// <summary>The largest tone near frequency (the whole band when 0), searchRange being a fraction of the sample rate.</summary>
        public static SingleToneAnalysisResult SingleToneAnalysis(double[] x, double sampleRate, double frequency, double searchRange)
        {
            HarmonicAnalysis.ToneAnalysis(x, 1 / sampleRate, out double detected, out double _, out double _, frequency, searchRange);
            return new SingleToneAnalysisResult { Frequency = detected };
        }
    }
}
