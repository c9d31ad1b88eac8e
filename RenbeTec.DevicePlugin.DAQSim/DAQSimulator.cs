using System;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public enum WaveformType
    {
        Sine,
        Square,
        Triangle,
    }

    public enum AIMode
    {
        Finite = 0,
        Continuous = 1,
        Record = 2,
    }
    public enum AOMode
    {
        Finite = 0,
        ContinuousWrapping = 1,
        ContinuousNoWrapping = 2,
        /// <summary>
        /// Continuous output whose amplitude, frequency and phase the app can change while it runs.
        /// </summary>
        DDS = 3//连续出波，App 可以动态改变输出幅值、频率以及相位属性
    }

    public enum CountDirection
    {
        Up,
        Down,
        External,
    }

    public enum CIMode
    {
        Counter,
        Measure,
    }

    public enum CIClockSource
    {
        Internal,
        External,
    }

    public enum CIGateSource
    {
        Internal,
        External,
    }

    public enum CIClockEdge
    {
        Rising,
        Falling,
    }


    public enum MeasureType
    {
        /// <summary>
        /// These values are not consecutive, so keep the explicit numbers when adding members.
        /// </summary>
        SinglePeriodMSR = 2,
        SinglePulseWidthMSR = 3,
        EdgeSeparationMSR = 9
    }

    public enum COMode
    {
        SingleGatedPulseGen = 4, 	// Generate 1 Pulse
        SingleTrigPulseGen = 5, 	// Generate 1 Pulse when Start task is called
        RetrigSinglePulseGen = 6, 	// Of Count elements defined, generate a pulse for each count element generate every High time and Low time...
        SingleTrigContPulseGen = 7, // this mode defines high and low time.. generate countinously one pulse at a time after the high and low time defined have elapsed
        ContGatedPulseGen = 8, 		// Continously generates high and low time independently of call start task
        SingleTrigContPulseGenPWM=10, // generate Duty Cyle and Frequency time on the counter output line after call of Start Task function
        ContGatedPulseGenPWM=11, // this mode is similar to SingleTrigContPulseGenPWM but does not need a start task call
        MultipleGatedPulseGen = 17  // Generates the number of Pulse required, previously defined, when call Start Task function
    }

    public enum DIMode
    {
        /// <summary>
        /// Single is 2 even though it is listed first; Finite and Continuous keep 0 and 1.
        /// </summary>
        Single = 2,
        Finite = 0,
        Continuous = 1
    }

    public enum RecordMode
    {
        Finite = 0,
        Infinite = 1,
    }

    /// <summary>
    /// This FileFormat is a different type from the Common FileFormat, so a value of one cannot be
    /// assigned to the other without a cast.
    /// </summary>
    public enum FileFormat
    {
        Bin = 0,
    }

    public enum COPulseType
    {
        DutyCycleFrequency,
        HighLowTime,
        HighLowTick,
    }

    public enum COClockSource
    {
        Internal,
        External,
    }

    public enum COGateSource
    {
        Internal,
        External,
    }
}
