/*
 * Holds three double increments, all zero by default, with no logic.
 */
namespace RenbeTec.DevicePlugin.DAQSim
{
    public class AISignalGenerationChannelAdjustParam
    {
        public double FrequencyIncrement { get; set; }
        public double AmplitudeIncrement { get; set; }
        public double PhaseIncrement { get; set; }
    }
}
