using System;
using System.Collections.Generic;
using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Reaches the static methods of the plug-in's Device class.
    /// </summary>
    public class DeviceInfoPluginActuator : PluginActuatorBase
    {
        private readonly Type _deviceType;

        public DeviceInfoPluginActuator(string assemblyPath) : base(assemblyPath)
        {
            _deviceType = GetPluginType("Device");
        }

        /// <summary>
        /// Module, board, platform and supported functions of each board; null when the call fails.
        /// </summary>
        public List<Tuple<string, string, string, string[]>> GetDeviceList()
        {
            return (List<Tuple<string, string, string, string[]>>)Invoke(_deviceType, null, "GetDeviceList", BindingFlags.InvokeMethod, null);
        }

        public string[] GetCounterList(string module)
        {
            return (string[])Invoke(_deviceType, null, "GetCounterList", BindingFlags.InvokeMethod, new object[] { module });
        }
    }
}
