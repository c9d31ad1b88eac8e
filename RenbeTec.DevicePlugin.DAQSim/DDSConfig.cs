/*
 * Holds the waveform settings of a simulated DDS output and rejects an out-of-range frequency,
 * amplitude, offset or duty cycle as soon as it is set.
 */
using System;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class DDSConfig
    {
        public WaveformType WaveformType { get; set; }
        private double _frequency;
        public double Frequency
        {
            get { return _frequency; }
            set 
            { CheckValueRange(nameof(Frequency), value, 0.0, 1.1E+8d);
                _frequency = value; }
        }
        private double _amplitude;
        public double Amplitude
        {
            get { return _amplitude; }
            set 
            { CheckValueRange(nameof(Amplitude), value, 0.0, 10.0d);
                _amplitude = value; }
        }
        private double _offset;
        public double Offset
        {
            get { return _offset; }
            set 
            { CheckValueRange(nameof(Offset), value, -5.0, 5.0d);
                _offset = value; }
        }
        private double _dutyCycle;
        public double DutyCycle
        {
            get { return _dutyCycle; }
            set 
            { CheckValueRange(nameof(DutyCycle), value, 0.0, 1.0d);
                _dutyCycle = value; }
        }
        /// <summary>
        /// The phase values are not range-checked.
        /// </summary>
        public double PhaseOffset { get; set; }
        public double PhaseCompare { get; set; }
        /// <summary>
        /// Bounds are inclusive, and a rejected value leaves the old one in place. For example,
        /// setting Amplitude to 12 throws "The property of Amplitude should be in range [0, 10]."
        /// </summary>
        private static void CheckValueRange(string name, double value, double rangeLow, double rangeHigh)
        {
            if (value < rangeLow || value > rangeHigh)
            {
                throw new Exception($"The property of {name} should be in range [{rangeLow}, {rangeHigh}].");
            }
        }

        /// <summary>
        /// Defaults go through the checked setters: a 100 kHz sine with amplitude 1, offset 0 and a
        /// 50% duty cycle. PhaseCompare keeps 0.
        /// </summary>
        public DDSConfig()
        {
            WaveformType = WaveformType.Sine;
            Frequency = 100000.0;
            Amplitude = 1.0;
            Offset = 0.0;
            DutyCycle = 0.5;
            PhaseOffset = 0.0;
        }
    }
}
