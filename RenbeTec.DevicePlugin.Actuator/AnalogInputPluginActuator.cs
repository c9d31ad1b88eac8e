/*
 * Wraps the plug-in's AI form as an actuator of double samples and reads its channel names and
 * sample rate.
 */
namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's AIMainForm.
    /// </summary>
    public class AnalogInputPluginActuator : SampledDataActuatorBase<double>
    {
        public AnalogInputPluginActuator(string assemblyPath, string module, string board, string platform)
            : base(assemblyPath, "AI", module, board, platform)
        {
        }

        public void GetSamplingInformation(out string[] channelNames, out double sampleRate)
        {
            // Out values must be set before going by ref; when the plug-in call fails they stay
            // null and 0.
            channelNames = null;
            sampleRate = 0;
            ReadSamplingInformation(ref channelNames, ref sampleRate);
        }
    }
}
