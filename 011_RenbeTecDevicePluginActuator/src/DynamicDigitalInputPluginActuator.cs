using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's DynamicDIMainForm.
    /// </summary>
    public class DynamicDigitalInputPluginActuator : DAQFuncActuatorBase
    {
        /// <summary>
        /// Forwarded from the plug-in form when its ports or rate change.
        /// </summary>
        public event EventHandler SamplingInformationChanged;

        /// <summary>
        /// The queue the plug-in fills with [samples, ports] blocks.
        /// </summary>
        public ConcurrentQueue<byte[,]> DataQueue
        {
            set { InvokeTarget("DataQueue", BindingFlags.SetProperty, new object[] { value }); }
        }

        public DynamicDigitalInputPluginActuator(string assemblyPath, string module, string board, string platform)
            : base(assemblyPath, "DynamicDI", module, board, platform)
        {
            ForwardEvent("SamplingInformationChanged", new EventHandler((s, e) => SamplingInformationChanged?.Invoke(s, e)));
        }

        public void GetSamplingInformation(out string[] channelNames, out double sampleRate)
        {
            var args = new object[] { null, 0d };
            InvokeTarget("GetSamplingInformation", BindingFlags.InvokeMethod, args);
            channelNames = (string[])args[0];
            sampleRate = (double)args[1];
        }
    }
}
