using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Base of the actuators whose plug-in form fills a queue with [samples, channels] blocks of
    /// T and tells when its channels or rate change.
    /// </summary>
    public abstract class SampledDataActuatorBase<T> : DAQFuncActuatorBase
    {
        /// <summary>
        /// Forwarded from the plug-in form when its channels or rate change.
        /// </summary>
        public event EventHandler SamplingInformationChanged;

        /// <summary>
        /// The queue the plug-in fills with [samples, channels] blocks.
        /// </summary>
        public ConcurrentQueue<T[,]> DataQueue
        {
            set { InvokeTarget("DataQueue", BindingFlags.SetProperty, new object[] { value }); }
        }

        protected SampledDataActuatorBase(string assemblyPath, string function, string module, string board, string platform)
            : base(assemblyPath, function, module, board, platform)
        {
            ForwardEvent("SamplingInformationChanged", new EventHandler((s, e) => SamplingInformationChanged?.Invoke(s, e)));
        }

        /// <summary>
        /// The values are left as given when the call fails.
        /// </summary>
        protected void ReadSamplingInformation(ref string[] channelNames, ref double sampleRate)
        {
            var args = new object[] { channelNames, sampleRate };
            InvokeTarget("GetSamplingInformation", BindingFlags.InvokeMethod, args);
            channelNames = (string[])args[0];
            sampleRate = (double)args[1];
        }
    }
}
