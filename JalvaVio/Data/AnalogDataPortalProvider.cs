/*
 * Keeps one AI portal and one AO portal per name in two static dictionaries. A portal is created
 * on the first request for a name, and later requests return the same instance. Removal, either by
 * name or by finding the instance, stops the portal's publish loop before dropping it from the
 * map. Because the maps are separate, the same name can hold both an AI portal and an AO portal.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using JalvaVio.UI.DataVisualizer;

namespace JalvaVio.Data
{
    /// <summary>
    /// 模拟数据门户集合
    /// </summary>
    public class AnalogDataPortalProvider
	{
		public static AIDataPortal GetAIDataPortal(string dataportalName)
		{
			if (_aiDataportalMap.ContainsKey(dataportalName))
			{
				return _aiDataportalMap[dataportalName];
			}
			else
			{
				AIDataPortal res = new AIDataPortal();
                _aiDataportalMap.Add(dataportalName, res);
				return res;
			}
		}

		public static void RemoveAIDataPortal(string dataportalName)
		{
			if (_aiDataportalMap.ContainsKey(dataportalName))
			{
				// Stopping before removal ends the publishing loop of a portal that can no longer
				// be reached by name.
				_aiDataportalMap[dataportalName].Stop();
                _aiDataportalMap.Remove(dataportalName);
			}
		}

		public static void RemoveAIDataPortal(AIDataPortal aiDataPortal)
		{
			if (aiDataPortal == null)
				return;

			foreach (var item in _aiDataportalMap)
			{
				if (item.Value == aiDataPortal)
				{
					aiDataPortal.Stop();
					// Removing an entry while enumerating a Dictionary makes the next step of the
					// enumeration throw, so the loop must break right after Remove.
					_aiDataportalMap.Remove(item.Key);
					break;
				}
			}
		}
		public static AODataPortal GetAODataPortal(string dataportalName)
		{
			if (_aoDataportalMap.ContainsKey(dataportalName))
			{
				return _aoDataportalMap[dataportalName];
			}
			else
			{
				// Creation mirrors the AI map: the new portal is stored under its name before
				// being returned, so every later request gets this instance.
				AODataPortal res = new AODataPortal();
                _aoDataportalMap.Add(dataportalName, res);
				return res;
			}
		}

		public static void RemoveAODataPortal(string dataportalName)
		{
			if (_aoDataportalMap.ContainsKey(dataportalName))
			{
				_aoDataportalMap[dataportalName].Stop();
                _aoDataportalMap.Remove(dataportalName);
			}
		}

		public static void RemoveAODataPortal(AODataPortal aoDataPortal)
		{
			if (aoDataPortal == null)
				return;

			foreach (var item in _aoDataportalMap)
			{
				if (item.Value == aoDataPortal)
				{
					aoDataPortal.Stop();
					// As in the AI version, the loop breaks right after Remove to avoid continuing
					// the enumeration after the dictionary has changed.
					_aoDataportalMap.Remove(item.Key);
					break;
				}
			}
		}
		static Dictionary<string, AIDataPortal> _aiDataportalMap = new Dictionary<string, AIDataPortal>();
		static Dictionary<string, AODataPortal> _aoDataportalMap = new Dictionary<string, AODataPortal>();
	}
}
