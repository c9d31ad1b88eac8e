// Stand-in (stubs/): replaces the outside 1-D filter library of this namespace, not served by any registry.
// Settings classes keep public setters so they round-trip through JSON.
using System;

namespace SeeSharpTools.JY.DSP.Utility.Filter1D
{
    public enum FilterType
    {
        Classic,
        IIR,
        FIR,
    }

    public enum AntialiasingFilterType
    {
        FIR,
        IIR,
    }

    public enum IIRBandType
    {
        Lowpass,
    }

    /// <summary>Pre: the record is extended by repeating its edge samples before filtering.</summary>
    public enum PadType
    {
        Pre,
    }

    /// <summary>The design in use (Type) and the coefficients of each kind of design.</summary>
    public class FilterConfig
    {
        public FilterType Type { get; set; }
        public ClassicDesignFilterConfig Classic { get; set; }
        public IIRConfig IIR { get; set; }
        public FIRWindowConfig FIRWindow { get; set; }
    }

    public class ClassicDesignFilterConfig
    {
        public double[] a { get; set; }
        public double[] b { get; set; }
        public string BandType { get; set; }
        public string DesignModel { get; set; }
        public double HigherPassFrequency { get; set; }
        public double HigherStopFrequency { get; set; }
        public double LowerPassFrequency { get; set; }
        public double LowerStopFrequency { get; set; }
        public double PassbandRipple { get; set; }
        public double SampleRate { get; set; }
        public double StopbandRejection { get; set; }
        public AntialiasingFilterType Type { get; set; }
    }

    public class IIRConfig
    {
        public double[] a { get; set; }
        public double[] b { get; set; }
        public IIRBandType BandType { get; set; }
        public string DesignMethod { get; set; }
        public double HighCutoffFrequency { get; set; }
        public double LowCutoffFrequency { get; set; }
        public int Order { get; set; }
        public double Rp { get; set; }
        public double Rs { get; set; }
        public double SampleRate { get; set; }
    }

    public class FIRWindowConfig
    {
        public double[] b { get; set; }
    }

    public static class FIRFiltering
    {
        /// <summary>Causal FIR filter with zero initial state: y[n] = Σ b[k]·x[n-k].</summary>
        public static double[] FIRFilter(double[] b, double[] x)
        {
            return IIRFiltering.IIRFilter(b, new[] { 1.0 }, x);
        }
    }

    public static class IIRFiltering
    {
        /// <summary>Causal IIR filter (direct form II transposed, zero initial state), normalised by a[0].</summary>
        public static double[] IIRFilter(double[] b, double[] a, double[] x)
        {
            int order = Math.Max(a.Length, b.Length);
            var state = new double[order];
            var y = new double[x.Length];
            for (int n = 0; n < x.Length; n++)
            {
                double output = Coefficient(b, 0) * x[n] / a[0] + state[0];
                for (int k = 1; k < order; k++)
                {
                    state[k - 1] = (k < order - 1 ? state[k] : 0) + (Coefficient(b, k) * x[n] - Coefficient(a, k) * output) / a[0];
                }
                y[n] = output;
            }
            return y;
        }

        /// <summary>
        /// Filters forward then backward, so the phase cancels; padLength edge samples are added on
        /// both sides first and removed afterwards.
        /// </summary>
        public static double[] ZeroPhaseFilter(double[] b, double[] a, double[] x, PadType padType, int padLength)
        {
            var padded = new double[x.Length + 2 * padLength];
            for (int i = 0; i < padded.Length; i++)
            {
                padded[i] = x[Math.Min(x.Length - 1, Math.Max(0, i - padLength))];
            }
            var forward = IIRFilter(b, a, padded);
            Array.Reverse(forward);
            var backward = IIRFilter(b, a, forward);
            Array.Reverse(backward);
            var y = new double[x.Length];
            Array.Copy(backward, padLength, y, 0, x.Length);
            return y;
        }

        private static double Coefficient(double[] c, int k)
        {
            return k < c.Length ? c[k] : 0;
        }
    }
}
