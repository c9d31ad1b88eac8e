/*
 * Holds tone and noise settings with constructor defaults, plus a nested increments object.
 */
namespace RenbeTec.DevicePlugin.DAQSim
{
    public class AISignalGenerationParam
    {
        public double ToneFrequency { get; set; }
        public double ToneAmplitude { get; set; }
        public double NoiseAmplitude { get; set; }
        public AISignalGenerationChannelAdjustParam ChannelAdjust { get; set; }

        public AISignalGenerationParam()
        {
            ToneFrequency = 15;
            ToneAmplitude = 1;
            NoiseAmplitude = 0.1;
            // Created here so ChannelAdjust is non-null on a new instance; its increments start at
            // zero.
            ChannelAdjust = new AISignalGenerationChannelAdjustParam();
        }

    }
}
