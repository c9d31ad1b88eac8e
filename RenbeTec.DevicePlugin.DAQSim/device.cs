/*
 * Static tables of simulated devices and their counters for the plugin host.
 */
using RenbeTec.DevicePlugin.Common;
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class Device
    {
        /// <summary>
        /// Each tuple holds a module name, an index string, a "Simulation" tag and the supported
        /// function names. The two entries differ only in the index, "0" and "1".
        /// </summary>
        public static List<System.Tuple<string, string, string, string[]>> GetDeviceList()
        {
            List<System.Tuple<string, string, string, string[]>> res = new List<System.Tuple<string, string, string, string[]>>();

            res.Add(new System.Tuple<string, string, string, string[]>("DAQSim", "0", "Simulation", new string[] { "AI", "AO", "DIO", "CIO", "DynamicDI" }));
            res.Add(new System.Tuple<string, string, string, string[]>("DAQSim", "1", "Simulation", new string[] { "AI", "AO", "DIO", "CIO", "DynamicDI" }));

            return res;
        }

        /// <summary>
        /// The map is rebuilt on each call and has only the "DAQSim" key, with counters "0" and
        /// "1"; the lookup by moduleName is delegated to DeviceUtil.
        /// </summary>
        public static string[] GetCounterList(string moduleName)
        {
            Dictionary<string, string[]> cntData = new Dictionary<string, string[]>() {
                {"DAQSim",new string[]{ "0","1"}},
            };
         
            return DeviceUtil.GetCounterInfoByModuleName(moduleName, cntData);
        }
    }
}
