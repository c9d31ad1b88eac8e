/*
 * Finds device plugin assemblies under the configured folders, asks each one for its device list,
 * and maps every (module, board, platform) key to the plugin that reported it. Typed actuators for
 * analog, digital, counter, device-info and UI functions are then built from that map on request,
 * and most kinds are cached per key. All state is static and shared, and the calls must come in
 * order: Config first, then GetAllDeviceInfos to fill the key map, then the getters, which return
 * null for any key the map does not hold. StopAllActuators stops the cached analog, digital and
 * counter actuators.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace JalvaVio.Plugin
{
    public class DevicePluginManager
    {
        #region Fields
        //plugin folders passed from config
        private static StringCollection _pluginFolders;
        /// <summary>
        /// Plugin list from the last GetAllDeviceInfos call; each call replaces it.
        /// </summary>
        internal static List<DevicePluginInfo> plugins;
        //associate device name and string type platform with plugin 
        private static Dictionary<Tuple<string, string, string>, DevicePluginInfo> _device2pluginMap = new Dictionary<Tuple<string, string, string>, DevicePluginInfo>();
        //associate device name and string type platform with plugin actuator
        private static Dictionary<Tuple<string, string, string>, AnalogInputPluginActuator> _analogInputPluginActuatorMap = new Dictionary<Tuple<string, string, string>, AnalogInputPluginActuator>();
        /// <summary>
        /// Analog output actuators, keyed like the analog input map and filled by
        /// GetPluginActuator.
        /// </summary>
        private static Dictionary<Tuple<string, string, string>, AnalogOutputPluginActuator> _analogOutputPluginActuatorMap = new Dictionary<Tuple<string, string, string>, AnalogOutputPluginActuator>();
        private static Dictionary<Tuple<string, string, string>, DigitalIOPluginActuator> _digitalIOPluginActuatorMap = new Dictionary<Tuple<string, string, string>, DigitalIOPluginActuator>();
        /// <summary>
        /// The key adds a counter ID as a fourth part, so each counter on one board gets its own
        /// actuator.
        /// </summary>
        private static Dictionary<Tuple<string, string, string, string>, CounterIOPluginActuator> _counterIOPluginActuatorMap = new Dictionary<Tuple<string, string, string, string>, CounterIOPluginActuator>();
        /// <summary>
        /// Entries here are returned as they are, without the disposed-form check the other getters
        /// apply.
        /// </summary>
        private static Dictionary<Tuple<string, string, string>, UIPluginActuator> _uiPluginActuatorMap = new Dictionary<Tuple<string, string, string>, UIPluginActuator>();
        /// <summary>
        /// StopAllActuators does not visit this map or the UI map.
        /// </summary>
        private static Dictionary<Tuple<string, string, string>, DynamicDigitalInputPluginActuator> _dynamicDigitalInputPluginActuatorMap = new Dictionary<Tuple<string, string, string>, DynamicDigitalInputPluginActuator>();

        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(DevicePluginManager));
        #endregion Fields

        #region Methods
        /// <summary>
        /// Only the collection reference is stored; GetPlugins reads it later and returns an empty
        /// list while it is null or empty.
        /// </summary>
        public static void Config(StringCollection pluginFolders)
        {
            _pluginFolders = pluginFolders;
        }

        /// <summary>
        /// Collect the folder and all its sub folders if it exists
        /// </summary>
        private static void RecursiveSearchPluginFolders(string folderPath, List<string> pluginFolders)
        {
            //null or string.empty is supported
            if (!Directory.Exists(folderPath))
                return;
            // A parent is added before its children, so the list is in pre-order: root A with
            // subfolder B gives [A, A\B]. Folders that do not exist are skipped silently.
            pluginFolders.Add(folderPath);
            foreach (var subFolderPath in Directory.GetDirectories(folderPath))
                RecursiveSearchPluginFolders(subFolderPath, pluginFolders);
        }

        /// <summary>
        /// Get all plugin info
        /// </summary>
        public static List<DevicePluginInfo> GetPlugins()
        {

            // Plugins are returned in folder order, one at most per folder.
            var ret = new List<DevicePluginInfo>();

            // Paths of plugins dropped because their name was already taken, reported together at
            // the end.
            var ignoredModules = new List<string>();

            if (_pluginFolders == null || _pluginFolders.Count == 0)
                return ret;

            var folders = new List<string>();
            foreach (var tmpFolderPath in _pluginFolders)
                RecursiveSearchPluginFolders(tmpFolderPath, folders);

            foreach (var folder in folders)
            {
                // GetFiles searches only this folder; subfolders were already added to the list by
                // the recursive search.
                var pluginAssemblies = Directory.GetFiles(folder, "RenbeTec.DevicePlugin.*.dll");

                if (pluginAssemblies == null || pluginAssemblies.Length == 0)
                    continue;

                //ignore common, resources and actuator assemblies
                bool isAssemblyName(string assemblyFullPath)
                {
                    // The whole path is tested after upper-casing, so a folder whose name contains
                    // COMMON, RESOURCES or ACTUATOR also excludes every file in it.
                    if (assemblyFullPath == null || assemblyFullPath.Equals(""))
                        return false;
                    if (assemblyFullPath.ToUpper().Contains("COMMON"))
                        return false;
                    if (assemblyFullPath.ToUpper().Contains("RESOURCES"))
                        return false;
                    if (assemblyFullPath.ToUpper().Contains("ACTUATOR"))
                        return false;
                    return true;
                }

                // Only the first qualifying file in a folder is taken, in the order GetFiles
                // returns them; any other plugin DLLs in the same folder are not used.
                string assemblyFullPath = null;
                foreach (var assemblyName in pluginAssemblies)
                {
                    if (isAssemblyName(assemblyName))
                    {
                        assemblyFullPath = assemblyName;
                        break;
                    }
                }

                if (assemblyFullPath == null)
                    continue;

                // Names are compared without extension, so the first folder in pre-order wins. If
                // both A and A\B hold RenbeTec.DevicePlugin.X.dll, the one in A\B is ignored.
                if (ret.Any(p => p.Name == Path.GetFileNameWithoutExtension(assemblyFullPath)))
                    ignoredModules.Add(assemblyFullPath);
                else
                    ret.Add(new DevicePluginInfo()
                    {
                        Name = Path.GetFileNameWithoutExtension(assemblyFullPath),
                        AssemblyFileFullPath = assemblyFullPath
                    });
            }

            //write log if any module ignored
            if (ignoredModules.Count > 0)
            {
                // Builds one path per line for a single combined warning.
                var sb = new StringBuilder();
                foreach (var ignoredModule in ignoredModules)
                {
                    sb.Append(ignoredModule);
                    sb.Append("\n");
                }

                string msg = $"The following plugins are ignored because they have the same name:\n{sb.ToString()}";

                // The modal box blocks until dismissed, and the warning is logged only after that.
                MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _log.Warn(msg);
            }
            return ret;
        }

        /// <summary>
        /// Get all DeviceInfos from all Plugin DevicesInfoActuator
        /// </summary>
        public static List<Tuple<string, string, string, string[]>> GetAllDeviceInfos()
        {
            var ret = new List<Tuple<string, string, string, string[]>>();
            // Rescans the folders on every call, so plugins added since the last scan are picked
            // up.
            plugins = GetPlugins();

            // Clears the key map so keys from plugins that are gone are dropped; the actuator
            // caches are not cleared here.
            _device2pluginMap.Clear();

            foreach (var pi in plugins)
            {
                DeviceInfoPluginActuator deviceInfoPluginActuator = null;
                try
                {
                    // If construction throws, the plugin is skipped after the error is logged and
                    // shown, and the remaining plugins are still processed.
                    deviceInfoPluginActuator = new DeviceInfoPluginActuator(pi.AssemblyFileFullPath);
                }
                catch (Exception e)
                {
                    _log.Error(e.Message);
                    MessageBox.Show(e.Message + "\n\nThis may happen by the locked file. Please check the property of the file.");
                }

                if (deviceInfoPluginActuator != null)
                {
                    // Logging runs on a thread-pool task, so the plugin call is not held up by the
                    // logger.
                    deviceInfoPluginActuator.BeforeMethodInvoke += (s, e) => Task.Run(() => _log.Info(deviceInfoPluginActuator.InfoMsg));
                    deviceInfoPluginActuator.ErrorOccured += (s, e) =>
                    {
                        // The message is captured now, before the task starts, so the box shows
                        // the text from when the event fired; the log line reads ErrorMsg again
                        // later on the task.
                        var errMsg = deviceInfoPluginActuator.ErrorMsg;
                        Task.Run(() =>
                        {
                            _log.Error(deviceInfoPluginActuator.ErrorMsg);
                            GuiUtility.ControlCrossThreadInvoke(() =>
                            {
                                // The caption is Chinese when the two-letter UI culture language
                                // is zh and English otherwise; ControlCrossThreadInvoke is used
                                // because the box is raised from a background task.
                                MessageBox.Show(errMsg, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        });
                    };
                    // Each tuple holds the three key parts in Item1 to Item3 and a string array in
                    // Item4.
                    var deviceList = deviceInfoPluginActuator.GetDeviceList();
                    if (deviceList != null)
                    {
                        // Sorting by Item2 happens within one plugin only, so the returned list
                        // stays grouped by plugin in discovery order.
                        deviceList.Sort((x, y) => x.Item2.CompareTo(y.Item2));
                        ret.AddRange(deviceList);

                        foreach (var deviceInfo in deviceList)
                        {
                            try
                            {
                                // Dictionary.Add throws on a duplicate key, so the plugin that
                                // reported a key first keeps it. The device is still in the
                                // returned list.
                                _device2pluginMap.Add(new Tuple<string, string, string>(deviceInfo.Item1, deviceInfo.Item2, deviceInfo.Item3), pi);
                            }
                            catch (Exception e)
                            {
                                _log.Error(e.Message);
                                MessageBox.Show($"Error occurred: {e.Message}\nThis may caused by cards' slot number");
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Get actuator by moduleName and boardName
        /// </summary>
        /// <typeparam name="T">Actuator Type</typeparam>
        /// <param name="moduleName"></param>
        /// <param name="boardName"></param>
        /// <param name="platform"></param>
        /// <param name="actuatorMap"></param>
        /// <returns></returns>
        static T GetPluginActuator<T>(string moduleName, string boardName, string platform, Dictionary<Tuple<string, string, string>, T> actuatorMap) where T : DAQFuncActuatorBase
        {
            // Shared lookup for the three-part-key actuator kinds; T is built by reflection from
            // the plugin's assembly path.
            try
            {
                var key = new Tuple<string, string, string>(moduleName, boardName, platform);
                // A cached actuator is reused only while its TargetInstance is a Form that is not
                // disposed; in every other case a new actuator is built and replaces the entry.
                if (actuatorMap.ContainsKey(key) && actuatorMap[key].TargetInstance is Form form && !form.IsDisposed)
                    return actuatorMap[key];
                if (_device2pluginMap.ContainsKey(key))
                {
                    var plugin = _device2pluginMap[key];
                    // T must have a public constructor taking four strings. Otherwise Activator
                    // throws, and the exception is logged and rethrown below.
                    var actuator = (T)Activator.CreateInstance(typeof(T), new object[] { plugin.AssemblyFileFullPath, moduleName, boardName, platform });
                    // Same logging and error-box wiring as for the device-info actuator.
                    actuator.BeforeMethodInvoke += (s, e) => Task.Run(() => _log.Info(actuator.InfoMsg));
                    actuator.ErrorOccured += (s, e) =>
                    {
                        var errMsg = actuator.ErrorMsg;
                        Task.Run(() =>
                        {
                            _log.Error(actuator.ErrorMsg);
                            GuiUtility.ControlCrossThreadInvoke(() =>
                            {
                                MessageBox.Show(errMsg, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        });
                    };

                    // Adds the key or overwrites the stale entry, so the map keeps one actuator
                    // per key.
                    if (!actuatorMap.ContainsKey(key))
                        actuatorMap.Add(key, actuator);
                    else
                        actuatorMap[key] = actuator;
                    return actuator;
                }
                // The key is unknown, for example because GetAllDeviceInfos has not run or no
                // plugin reported this device.
                return null;
            }
            catch (Exception e)
            {
                _log.Error(e.Message);
                // Callers see the exception after it has been logged.
                throw e;
            }
        }

        /// <summary>
        /// Thin wrappers that pick the cache for each kind; the same key can have one actuator per
        /// kind at once.
        /// </summary>
        public static AnalogInputPluginActuator GetAnalogInputPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator(moduleName, boardName, platform, _analogInputPluginActuatorMap);
        }

        public static AnalogOutputPluginActuator GetAnalogOutputPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator(moduleName, boardName, platform, _analogOutputPluginActuatorMap);
        }

        public static DigitalIOPluginActuator GetDigitalIOPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator(moduleName, boardName, platform, _digitalIOPluginActuatorMap);
        }

        public static DynamicDigitalInputPluginActuator GetDynamicDigitalInputPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator(moduleName, boardName, platform, _dynamicDigitalInputPluginActuatorMap);
        }

        /// <summary>
        /// Written out separately because its four-part key does not fit the helper's three-part
        /// map type.
        /// </summary>
        public static CounterIOPluginActuator GetCounterIOPluginActuator(string moduleName, string boardName, string platform, string counterID)
        {
            CounterIOPluginActuator actuator;
            var key = new Tuple<string, string, string, string>(moduleName, boardName, platform, counterID);
            if (_counterIOPluginActuatorMap.ContainsKey(key) && _counterIOPluginActuatorMap[key].TargetInstance is Form form && !form.IsDisposed)
                return _counterIOPluginActuatorMap[key];
            // The plugin lookup uses only the first three key parts, so every counter of a board
            // resolves to the same plugin.
            if (_device2pluginMap.ContainsKey(new Tuple<string, string, string>(moduleName, boardName, platform)))
            {
                var plugin = _device2pluginMap[new Tuple<string, string, string>(moduleName, boardName, platform)];
                actuator = new CounterIOPluginActuator(plugin.AssemblyFileFullPath, moduleName, boardName, platform, counterID);
                actuator.BeforeMethodInvoke += (s, e) => Task.Run(() => _log.Info(actuator.InfoMsg));
                actuator.ErrorOccured += (s, e) =>
                {
                    var errMsg = actuator.ErrorMsg;
                    Task.Run(() =>
                    {
                        _log.Error(actuator.ErrorMsg);
                        GuiUtility.ControlCrossThreadInvoke(() =>
                        {
                            MessageBox.Show(errMsg, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    });
                };
                // Replaces a stale entry the same way the generic helper does.
                if (!_counterIOPluginActuatorMap.ContainsKey(key))
                    _counterIOPluginActuatorMap.Add(key, actuator);
                else
                    _counterIOPluginActuatorMap[key] = actuator;
                return actuator;
            }
            return null;
        }

        /// <summary>
        /// Not cached and no event handlers are attached, so each call builds a new actuator.
        /// </summary>
        public static DeviceInfoPluginActuator GetDeviceInfoPluginActuator(string moduleName, string boardName, string platform)
        {
            if (_device2pluginMap.ContainsKey(new Tuple<string, string, string>(moduleName, boardName, platform)))
            {
                return new DeviceInfoPluginActuator(_device2pluginMap[new Tuple<string, string, string>(moduleName, boardName, platform)].AssemblyFileFullPath);
            }
            return null;
        }

        /// <summary>
        /// A cached UI actuator is returned whenever one exists, with no check of its target's
        /// state.
        /// </summary>
        public static UIPluginActuator GetUIPluginActuator(string moduleName, string boardName, string platform)
        {
            UIPluginActuator actuator;
            var key = new Tuple<string, string, string>(moduleName, boardName, platform);
            if (_uiPluginActuatorMap.ContainsKey(key))
                return _uiPluginActuatorMap[key];
            if (_device2pluginMap.ContainsKey(key))
            {
                var plugin = _device2pluginMap[key];
                // Only the assembly path is passed in; the key parts are not given to the
                // constructor.
                actuator = new UIPluginActuator(plugin.AssemblyFileFullPath);
                actuator.BeforeMethodInvoke += (s, e) => Task.Run(() => _log.Info(actuator.InfoMsg));
                actuator.ErrorOccured += (s, e) =>
                {
                    var errMsg = actuator.ErrorMsg;
                    Task.Run(() =>
                    {
                        _log.Error(actuator.ErrorMsg);
                        GuiUtility.ControlCrossThreadInvoke(() =>
                        {
                            MessageBox.Show(errMsg, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    });
                };
                if (!_uiPluginActuatorMap.ContainsKey(key))
                    _uiPluginActuatorMap.Add(key, actuator);
                else
                    _uiPluginActuatorMap[key] = actuator;
                return actuator;
            }
            return null;
        }

        /// <summary>
        /// Null-conditional calls skip null entries. Stopped actuators stay in their maps and can
        /// be handed out again by the getters.
        /// </summary>
        public static void StopAllActuators()
        {
            foreach (var aiActuator in _analogInputPluginActuatorMap.Values)
                aiActuator?.Stop();
            foreach (var aoActuator in _analogOutputPluginActuatorMap.Values)
                aoActuator?.Stop();
            foreach (var dioActuator in _digitalIOPluginActuatorMap.Values)
                dioActuator?.Stop();
            foreach (var cioActuator in _counterIOPluginActuatorMap.Values)
                cioActuator?.Stop();
        }
        #endregion Methods
    }
}
