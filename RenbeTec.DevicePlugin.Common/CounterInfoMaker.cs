/*
 * Fluent builder that maps a module name to its counter names. Calling BuildCounterInfo again with
 * the same name replaces the earlier array. GetCounterInfoMap returns the dictionary itself, so
 * later builds show up in it.
 */
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.Common
{
    public class CounterInfoMaker
    {
        private Dictionary<string, string[]> _counterInfoMap = new Dictionary<string, string[]>();
        public CounterInfoMaker BuildCounterInfo(string moduleName,string[] counters)
        {
            if(_counterInfoMap == null)
            {
                _counterInfoMap = new Dictionary<string, string[]>();
            }
            if (_counterInfoMap.ContainsKey(moduleName))
            {
                _counterInfoMap[moduleName] = counters;
            }
            else
            {
                _counterInfoMap.Add(moduleName, counters);
            }
            return this;
        }
        public Dictionary<string,string[]> GetCounterInfoMap()
        {
            return _counterInfoMap;
        }
    }
}
