using System;
using System.Linq;
using System.Numerics;
using NWaves.Filters.Base;
using NWaves.Filters.Butterworth;
using NWaves.Filters.ChebyshevI;
using NWaves.Filters.Elliptic;
using NWaves.Filters.Fda;

using SeeSharpTools.JY.DSP.Utility.Filter1D;

namespace RenbeTec.DspPlugin.ExpressFilter
{
    /// <summary>
    /// Designs the coefficients b and a of a filter configuration from its parameters, which is
    /// what DoFilter later runs. Frequencies are in the unit of the configuration's SampleRate.
    /// </summary>
    static class FilterDesign
    {
        public static readonly string[] IIRDesignMethods = { "Butterworth", "ChebyshevI", "ChebyshevII", "Elliptic" };
        public static readonly string[] ClassicBandTypes = { "Lowpass", "Highpass", "Bandpass", "Bandstop" };
        public static readonly string[] ClassicFIRDesignModels = { "KaiserWindow" };

        /// <summary>
        /// Lowpass and highpass use LowCutoffFrequency; bandpass and bandstop use both cutoffs.
        /// Rp is the passband ripple (ChebyshevI, Elliptic) and Rs the stopband attenuation
        /// (ChebyshevII, Elliptic), both in dB.
        /// </summary>
        public static void Design(IIRConfig config)
        {
            var tf = DesignIIR(config.DesignMethod, config.BandType.ToString(), config.Order,
                config.LowCutoffFrequency / config.SampleRate, config.HighCutoffFrequency / config.SampleRate, config.Rp, config.Rs);
            config.b = tf.Numerator;
            config.a = tf.Denominator;
        }

        /// <summary>
        /// The length comes from the specification: the lower transition band lies between
        /// LowerPassFrequency and LowerStopFrequency, the higher one (band types only) between
        /// HigherPassFrequency and HigherStopFrequency. FIR: Kaiser window, cutoffs at the middle
        /// of each transition band. IIR: order estimated from the narrowest transition band, cutoffs
        /// at the pass edges (at the stop edges for ChebyshevII).
        /// </summary>
        public static void Design(ClassicDesignFilterConfig config)
        {
            double fs = config.SampleRate;
            bool twoEdges = config.BandType == "Bandpass" || config.BandType == "Bandstop";
            double lowPass = config.LowerPassFrequency / fs, lowStop = config.LowerStopFrequency / fs;
            double highPass = config.HigherPassFrequency / fs, highStop = config.HigherStopFrequency / fs;
            if (config.Type == AntialiasingFilterType.FIR)
            {
                double width = twoEdges ? Math.Min(Math.Abs(lowStop - lowPass), Math.Abs(highStop - highPass)) : Math.Abs(lowStop - lowPass);
                config.b = Kaiser(config.BandType, (lowPass + lowStop) / 2, (highPass + highStop) / 2, width, config.PassbandRipple, config.StopbandRejection);
                config.a = null;
                return;
            }
            // Selectivity of an edge as the ratio of prewarped stop and pass frequencies (>= 1).
            Func<double, double, double> ratio = (p, s) =>
            {
                double r = Math.Tan(Math.PI * s) / Math.Tan(Math.PI * p);
                return r >= 1 ? r : 1 / r;
            };
            double k = twoEdges ? Math.Min(ratio(lowPass, lowStop), ratio(highPass, highStop)) : ratio(lowPass, lowStop);
            double d = Math.Sqrt((Math.Pow(10, config.StopbandRejection / 10) - 1) / (Math.Pow(10, config.PassbandRipple / 10) - 1));
            int order = (int)Math.Ceiling(config.DesignModel == "Butterworth" ? Math.Log(d) / Math.Log(k) : Acosh(d) / Acosh(k));
            bool stopEdges = config.DesignModel == "ChebyshevII";
            var tf = DesignIIR(config.DesignModel, config.BandType, Math.Max(order, 1), stopEdges ? lowStop : lowPass,
                stopEdges ? highStop : highPass, config.PassbandRipple, config.StopbandRejection);
            config.b = tf.Numerator;
            config.a = tf.Denominator;
        }

        private static TransferFunction DesignIIR(string method, string band, int order, double f1, double f2, double rp, double rs)
        {
            Complex[] poles, zeros = null;
            switch (method)
            {
                case "Butterworth": poles = PrototypeButterworth.Poles(order); break;
                case "ChebyshevI": poles = PrototypeChebyshevI.Poles(order, rp); break;
                case "ChebyshevII":
                    // Built here, as the package's own ChebyshevII prototype gave peaks above 0 dB when
                    // tried. Analog prototype with its stopband edge at 1 rad/s. For an odd order the middle
                    // zero lies near infinity (1 / cos(pi / 2)), which the bilinear map takes to z = -1.
                    double mu = Asinh(Math.Sqrt(Math.Pow(10, rs / 10) - 1)) / order;
                    Func<int, double> theta = i => Math.PI * (2 * i + 1) / (2 * order);
                    poles = Enumerable.Range(0, order).Select(i => 1 / new Complex(-Math.Sinh(mu) * Math.Sin(theta(i)), Math.Cosh(mu) * Math.Cos(theta(i)))).ToArray();
                    zeros = Enumerable.Range(0, order).Select(i => new Complex(0, 1 / Math.Cos(theta(i)))).ToArray();
                    break;
                case "Elliptic":
                    poles = PrototypeElliptic.Poles(order, rp, rs);
                    zeros = PrototypeElliptic.Zeros(order, rp, rs);
                    break;
                default: throw new ArgumentException("Unknown design method: " + method);
            }
            switch (band)
            {
                case "Lowpass": return DesignFilter.IirLpTf(f1, poles, zeros);
                case "Highpass": return DesignFilter.IirHpTf(f1, poles, zeros);
                case "Bandpass": return DesignFilter.IirBpTf(f1, f2, poles, zeros);
                case "Bandstop": return DesignFilter.IirBsTf(f1, f2, poles, zeros);
                default: throw new ArgumentException("Unknown band type: " + band);
            }
        }

        /// <summary>
        /// Windowed ideal response; cutoffs and width are fractions of the sample rate. The length
        /// is always odd so that highpass and bandstop responses are possible.
        /// </summary>
        private static double[] Kaiser(string band, double f1, double f2, double width, double rp, double rs)
        {
            double dp = (Math.Pow(10, rp / 20) - 1) / (Math.Pow(10, rp / 20) + 1);
            double att = Math.Max(rs, -20 * Math.Log10(dp));
            double beta = att > 50 ? 0.1102 * (att - 8.7) : att >= 21 ? 0.5842 * Math.Pow(att - 21, 0.4) + 0.07886 * (att - 21) : 0;
            int n = (int)Math.Ceiling((att - 7.95) / (14.36 * width));
            n += n % 2;
            var h = new double[n + 1];
            for (int i = 0; i <= n; i++)
            {
                double m = i - n / 2;
                Func<double, double> lowpass = fc => m == 0 ? 2 * fc : Math.Sin(2 * Math.PI * fc * m) / (Math.PI * m);
                double delta = m == 0 ? 1 : 0;
                switch (band)
                {
                    case "Lowpass": h[i] = lowpass(f1); break;
                    case "Highpass": h[i] = delta - lowpass(f1); break;
                    case "Bandpass": h[i] = lowpass(f2) - lowpass(f1); break;
                    case "Bandstop": h[i] = delta - lowpass(f2) + lowpass(f1); break;
                    default: throw new ArgumentException("Unknown band type: " + band);
                }
                h[i] *= BesselI0(beta * Math.Sqrt(1 - Math.Pow(2.0 * i / n - 1, 2))) / BesselI0(beta);
            }
            return h;
        }

        private static double BesselI0(double x)
        {
            double sum = 1, term = 1;
            for (int k = 1; k < 50; k++)
            {
                term *= x * x / (4.0 * k * k);
                sum += term;
            }
            return sum;
        }

        private static double Asinh(double x) => Math.Log(x + Math.Sqrt(x * x + 1));

        private static double Acosh(double x) => Math.Log(x + Math.Sqrt(x * x - 1));
    }
}
