/*
 * Wraps the plug-in's AO form as an actuator of double samples and reads its channel names and
 * sample rate.
 */
namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's AOMainForm.
    /// </summary>
    public class AnalogOutputPluginActuator : SampledDataActuatorBase<double>
    {
        public AnalogOutputPluginActuator(string assemblyPath, string module, string board, string platform)
            : base(assemblyPath, "AO", module, board, platform)
        {
        }

        /// <summary>
        /// The caller's values go to the plug-in as given and stay unchanged when the call fails.
        /// </summary>
        public void GetSamplingInformation(ref string[] channelNames, ref double sampleRate)
        {
            ReadSamplingInformation(ref channelNames, ref sampleRate);
        }
    }
}
