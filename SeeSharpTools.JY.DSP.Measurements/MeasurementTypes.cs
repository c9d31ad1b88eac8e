namespace SeeSharpTools.JY.DSP.Measurements
{
    /// <summary>
    /// How AmplitudeLevelAnalysis finds the high and low states: Histogram keeps the histogram levels,
    /// Adaptive falls back to max/min when the chosen bins are sparse.
    /// </summary>
    public enum HighLowStateMethod
    {
        Histogram,
        Adaptive,
    }

    public class HighLowStateSetting
    {
        public HighLowStateMethod Method { get; set; } = HighLowStateMethod.Adaptive;
        public int HistogramSize { get; set; } = 256;
    }

    public enum PulsePolarity
    {
        High,
        Low,
    }

    public enum EdgePolarity
    {
        Rising,
        Falling,
    }

    /// <summary>Absolute levels are in signal units; Percentage levels are fractions in [0, 1] of the amplitude.</summary>
    public enum PulseReferenceUnit
    {
        Absolute,
        Percentage,
    }

    public class PulseReferenceLevel
    {
        public PulseReferenceUnit Unit { get; set; } = PulseReferenceUnit.Percentage;
        public double High { get; set; } = 0.9;
        public double Middle { get; set; } = 0.5;
        public double Low { get; set; } = 0.1;
        public HighLowStateSetting PercentageLevelSetting { get; set; } = new HighLowStateSetting();
    }

    public class PeriodAnalysisResult
    {
        public int Count { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Average { get; set; }
    }

    public class MeasurementInfo
    {
        public double StartTime { get; set; }
        public double EndTime { get; set; }
        public PulseReferenceLevel PulseReferenceLevel { get; set; } = new PulseReferenceLevel();
    }

    public class PulseMeasurementInfo
    {
        public double PulseCenter { get; set; }
        public PulseReferenceLevel PulseReferenceLevel { get; set; } = new PulseReferenceLevel();
    }

    public class TransitionInfo
    {
        public double Overshoot { get; set; }
        public double Undershoot { get; set; }
    }
}
