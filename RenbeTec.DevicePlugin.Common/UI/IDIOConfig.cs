/*
 * Digital I/O configuration contract: initialise it from a map, then read the port enables and
 * directions.
 */
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.Common.UI
{
	public interface IDIOConfig
	{
		void Init(Dictionary<string, object> configMap);

		bool[] GetPortsEnable();
		List<bool[]> GetDirectionMap();
	}
}
