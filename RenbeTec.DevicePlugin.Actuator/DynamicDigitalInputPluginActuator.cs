/*
 * Wraps the plug-in's DynamicDI form as an actuator of byte samples, one byte per channel value,
 * and reads its channel names and sample rate.
 */
namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's DynamicDIMainForm.
    /// </summary>
    public class DynamicDigitalInputPluginActuator : SampledDataActuatorBase<byte>
    {
        public DynamicDigitalInputPluginActuator(string assemblyPath, string module, string board, string platform)
            : base(assemblyPath, "DynamicDI", module, board, platform)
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
