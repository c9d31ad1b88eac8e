using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's AOMainForm.
    /// </summary>
    public class AnalogOutputPluginActuator : DAQFuncActuatorBase
    {
        /// <summary>
        /// Forwarded from the plug-in form when its channels or rate change.
        /// </summary>
        public event EventHandler SamplingInformationChanged;

        /// <summary>
        /// The queue the plug-in fills with the [samples, channels] blocks it writes.
        /// </summary>
        public ConcurrentQueue<double[,]> DataQueue
        {
            set { InvokeTarget("DataQueue", BindingFlags.SetProperty, new object[] { value }); }
        }

        public AnalogOutputPluginActuator(string assemblyPath, string module, string board, string platform)
            : base(assemblyPath, "AO", module, board, platform)
        {
            ForwardEvent("SamplingInformationChanged", new EventHandler((s, e) => SamplingInformationChanged?.Invoke(s, e)));
        }

        /// <summary>
        /// The values are left as given when the call fails.
        /// </summary>
        public void GetSamplingInformation(ref string[] channelNames, ref double sampleRate)
        {
            var args = new object[] { channelNames, sampleRate };
            InvokeTarget("GetSamplingInformation", BindingFlags.InvokeMethod, args);
            channelNames = (string[])args[0];
            sampleRate = (double)args[1];
        }
    }
}
