/*
 * Checks WaveformMeasurements against values worked out by hand from one synthetic trapezoid wave.
 * Trapezoid builds every input from the shared cycle constants, so each expected period, width,
 * duty or time is written in those same constants. The two static settings, a 256-bin histogram
 * for finding the low and high states and 10/50/90 % reference levels, are passed unchanged to
 * most calls. For these levels of -1 and 4, the 50 % reference level is 1.5.
 */
using System;
using SeeSharpTools.JY.DSP.Measurements;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// WaveformMeasurements on made trapezoid waves, with the settings the time-domain views pass
    /// (256-bin histogram, 10/50/90 % reference levels).
    /// </summary>
    public class MeasurementsTests
    {
        /// <summary>
        /// Sample interval of 1 µs, so a time of n samples is n * Dt seconds.
        /// </summary>
        const double Dt = 1e-6;
        // Per cycle: 126 samples low, a 10-sample rising ramp, 54 high, a 10-sample falling ramp.
        const int LowSamples = 126, Edge = 10, HighSamples = 54, Period = LowSamples + 2 * Edge + HighSamples;

        static readonly HighLowStateSetting Histogram = new HighLowStateSetting { Method = HighLowStateMethod.Histogram, HistogramSize = 256 };
        static readonly PulseReferenceLevel Percent = new PulseReferenceLevel { High = 0.9, Low = 0.1, Middle = 0.5, Unit = PulseReferenceUnit.Percentage };

        /// <summary>Levels -1 and 4; the mid-level crossings lie half a ramp into each edge.</summary>
        static double[] Trapezoid(int cycles, int edge = Edge)
        {
            // The high run shrinks as the ramps grow, so the period stays at 200 samples for any
            // edge; with edge 20 it is 34 samples.
            int high = Period - LowSamples - 2 * edge;
            var x = new double[cycles * Period];
            for (int n = 0; n < x.Length; n++)
            {
                // p is the position within the current cycle, and v is the normalised level from 0
                // to 1 at that position.
                int p = n % Period;
                double v = p < LowSamples ? 0 : p < LowSamples + edge ? (p - LowSamples) / (double)edge
                    : p < LowSamples + edge + high ? 1 : 1 - (p - LowSamples - edge - high) / (double)edge;
                // Maps v from 0..1 onto -1..4.
                x[n] = -1 + 5 * v;
            }
            return x;
        }

        [Fact]
        public void AmplitudeLevelAnalysis_FindsTheTwoStates()
        {
            WaveformMeasurements.AmplitudeLevelAnalysis(Trapezoid(5), Histogram, out double amplitude, out double high, out double low);
            // The last argument is the number of decimal places compared.
            Assert.Equal(4, high, 9);
            Assert.Equal(-1, low, 9);
            Assert.Equal(5, amplitude, 9);
        }

        [Fact]
        public void AmplitudeLevelAnalysis_AFlatSignalGivesItsValueForBothLevels()
        {
            var flat = new double[100];
            for (int i = 0; i < flat.Length; i++) { flat[i] = 1.5; }
            WaveformMeasurements.AmplitudeLevelAnalysis(flat, Histogram, out double amplitude, out double high, out double low);
            // With no second state, the amplitude is 0 and both levels take the single value.
            Assert.Equal((0.0, 1.5, 1.5), (amplitude, high, low));
        }

        [Fact]
        public void AmplitudeLevelAnalysis_AdaptiveFallsBackToExtremesOnARamp()
        {
            // A ramp spreads its samples evenly, so no histogram bin holds over 5 % of them.
            var ramp = new double[1000];
            // Each cycle of 100 samples steps from -2 to 2, so each value occurs 10 times in 1000
            // samples.
            for (int i = 0; i < ramp.Length; i++) { ramp[i] = (i % 100) / 99.0 * 4 - 2; }
            var adaptive = new HighLowStateSetting { Method = HighLowStateMethod.Adaptive, HistogramSize = 256 };
            WaveformMeasurements.AmplitudeLevelAnalysis(ramp, adaptive, out double amplitude, out double high, out double low);
            Assert.Equal(2, high, 12);
            Assert.Equal(-2, low, 12);
        }

        [Fact]
        public void PeriodAnalysis_GivesPeriodDutyAndWidth()
        {
            WaveformMeasurements.PeriodAnalysis(Trapezoid(5), Dt, Histogram, PulsePolarity.High, Percent,
                out var period, out var duty, out var pulse, out var info);
            Assert.True(period.Count >= 3);
            // Period at the mid level is 200 samples, or 200 µs.
            Assert.Equal(Period * Dt, period.Average, 12);
            Assert.Equal(Period * Dt, period.Maximum, 12);
            // The high pulse runs from the rising mid crossing at sample 131 to the falling one at
            // 195: 64 samples, so the duty is 64/200 = 0.32.
            Assert.Equal((HighSamples + Edge) / (double)Period, duty.Average, 9);
            Assert.Equal((HighSamples + Edge) * Dt, pulse.Average, 12);
            Assert.Equal(1.5, info.PulseReferenceLevel.Middle, 9);
        }

        [Fact]
        public void PeriodAnalysis_LowPolarityMeasuresTheLowPulse()
        {
            WaveformMeasurements.PeriodAnalysis(Trapezoid(5), Dt, Histogram, PulsePolarity.Low, Percent,
                out var period, out var duty, out _, out _);
            Assert.Equal(Period * Dt, period.Average, 12);
            // The low pulse spans the other 136 samples of the cycle, giving a duty of 0.68.
            Assert.Equal((LowSamples + Edge) / (double)Period, duty.Average, 9);
        }

        [Fact]
        public void PulseMeasurement_MeasuresTheChosenPulse()
        {
            // The 2 asks for the second pulse.
            WaveformMeasurements.PulseMeasurement(Trapezoid(5), Dt, Histogram, PulsePolarity.High, Percent, 2,
                out double period, out double width, out double duty, out var info);
            Assert.Equal(Period * Dt, period, 12);
            Assert.Equal((HighSamples + Edge) * Dt, width, 12);
            Assert.Equal((HighSamples + Edge) / (double)Period, duty, 9);
            // Second pulse: its rising mid crossing is one period after the first one's.
            Assert.Equal((Period + LowSamples + Edge / 2.0 + (HighSamples + Edge) / 2.0) * Dt, info.PulseCenter, 12);
        }

        [Fact]
        public void PulseMeasurement_TooFewPulsesGivesNaN()
        {
            // Two cycles hold at most two high pulses, so asking for the fifth leaves every result
            // NaN.
            WaveformMeasurements.PulseMeasurement(Trapezoid(2), Dt, Histogram, PulsePolarity.High, Percent, 5,
                out double period, out double width, out double duty, out _);
            Assert.True(double.IsNaN(period) && double.IsNaN(width) && double.IsNaN(duty));
        }

        [Fact]
        public void PulseMeasurement_APulseWithoutTheNextRisingEdgeHasAWidthButNoPeriod()
        {
            // In a single cycle the pulse rises at 131 and falls at 195, but no second rising edge
            // follows to end a period.
            WaveformMeasurements.PulseMeasurement(Trapezoid(1), Dt, Histogram, PulsePolarity.High, Percent, 1,
                out double period, out double width, out double duty, out _);
            Assert.Equal((HighSamples + Edge) * Dt, width, 12);
            Assert.True(double.IsNaN(period) && double.IsNaN(duty));
        }

        [Fact]
        public void CycleRmsMeanAnalysis_AllCyclesFollowEachOtherEdgeToEdge()
        {
            WaveformMeasurements.CycleRmsMeanAnalysis(Trapezoid(5), Dt, Histogram, Percent, out double[] _, out double[] _, out MeasurementInfo[] cycles);
            // Cycles start on each rising mid crossing; the fifth runs into the end of the data.
            Assert.Equal(5, cycles.Length);
            for (int k = 0; k < 4; k++)
            {
                // The start of cycle k lies at 131 + 200k µs.
                Assert.Equal((LowSamples + Edge / 2.0 + k * Period) * Dt, cycles[k].StartTime, 12);
                Assert.Equal(Period * Dt, cycles[k].EndTime - cycles[k].StartTime, 12);
            }
        }

        [Fact]
        public void CycleRmsMeanAnalysis_AveragesOneCycle()
        {
            // The 1 selects the first cycle.
            WaveformMeasurements.CycleRmsMeanAnalysis(Trapezoid(5), Dt, Histogram, Percent, 1,
                out double rms, out double mean, out var info);
            // Over one period: mean = -1 + 5·(54 + 10)/200 = 0.6; mean square from the level
            // segments and the two ramps.
            double meanSquare = (LowSamples * 1.0 + HighSamples * 16.0 + 2 * Edge * 7.0 / 3) / Period;
            // This is compared to one decimal place only.
            Assert.Equal(0.6, mean, 1);
            Assert.Equal(Math.Sqrt(meanSquare), rms, 1);
            Assert.Equal(Period * Dt, info.EndTime - info.StartTime, 12);
        }

        [Fact]
        public void CycleRmsMeanAnalysis_RejectsCycleZero()
        {
            // Assert.Throws passes only when the exception is exactly System.Exception, not a
            // subclass.
            Assert.Throws<Exception>(() => WaveformMeasurements.CycleRmsMeanAnalysis(Trapezoid(5), Dt, Histogram, Percent, 0,
                out double _, out double _, out MeasurementInfo _));
        }

        [Fact]
        public void TransitionMeasurement_GivesRiseTimeAndSlope()
        {
            // A 20-sample edge is used here, so 10 % and 90 % fall on whole samples.
            WaveformMeasurements.TransitionMeasurement(Trapezoid(5, 20), Dt, Histogram, EdgePolarity.Rising, Percent, 1,
                out double slope, out double duration, out var pre, out var post, out var info);
            // 10 % to 90 % of a 20-sample ramp takes 16 samples.
            Assert.Equal(16 * Dt, duration, 12);
            // The 10-90 % span of the 5 V step is 4 V, crossed in 16 µs.
            Assert.Equal(4 / (16 * Dt), slope, 3);
            // The 10 % level is reached at v = 0.1, two samples into the ramp at 126; the 90 %
            // level is reached 18 samples in.
            Assert.Equal((LowSamples + 2) * Dt, info.StartTime, 12);
            Assert.Equal((LowSamples + 18) * Dt, info.EndTime, 12);
            // A clean edge neither dips below its low state before it nor passes its high state after.
            Assert.Equal((0.0, 0.0), (pre.Undershoot, post.Overshoot));
        }
    }
}
