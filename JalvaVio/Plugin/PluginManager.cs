/*
 * Finds device plugin assemblies under configured folders, records which plugin serves each
 * device, and hands out actuator objects for those devices, caching them per device. Config stores
 * the folder list. GetAllDeviceInfos calls GetPlugins to scan the folders, asks each plugin for
 * its devices, and fills _device2pluginMap. The Get*PluginActuator methods look up that map to
 * find the assembly path, then create actuators or reuse cached ones held in per-type static
 * dictionaries. All state is static and shared by every caller, and the getters return null for
 * any device key not registered by the last GetAllDeviceInfos call.
 */
using RenbeTec.DevicePlugin.Actuator;
using JalvaVio.DB.Models;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JalvaVio.Plugin
{
    public class PluginManager
    {
        #region Private Fields


        /// <summary>
        /// Keyed by the first three items of each device tuple from GetDeviceList; the getters
        /// build the same key as (moduleName, boardName, platform), so the tuple items must come in
        /// that order. When two plugins report the same key, the first plugin stays mapped, because
        /// the second Add throws and is caught.
        /// </summary>
        private static Dictionary<Tuple<string, string, string>, PluginInfo> _device2pluginMap = new Dictionary<Tuple<string, string, string>, PluginInfo>();
        private static Dictionary<Tuple<string, string, string>, AnalogInputPluginActuator> _analogInputPluginActuatorMap = new Dictionary<Tuple<string, string, string>, AnalogInputPluginActuator>();
        private static Dictionary<Tuple<string, string, string>, AnalogOutputPluginActuator> _analogOutputPluginActuatorMap = new Dictionary<Tuple<string, string, string>, AnalogOutputPluginActuator>();
        private static Dictionary<Tuple<string, string, string>, DigitalIOPluginActuator> _digitalIOPluginActuatorMap = new Dictionary<Tuple<string, string, string>, DigitalIOPluginActuator>();
        /// <summary>
        /// The fourth key part is the counter ID, so each counter on one device gets its own
        /// actuator. The plugin lookup still uses only the first three parts.
        /// </summary>
        private static Dictionary<Tuple<string, string, string, string>, CounterIOPluginActuator> _counterIOPluginActuatorMap
            = new Dictionary<Tuple<string, string, string, string>, CounterIOPluginActuator>();
        private static Dictionary<Tuple<string, string, string>, UIPluginActuator> _uiPluginActuatorMap = new Dictionary<Tuple<string, string, string>, UIPluginActuator>();

        /// <summary>
        /// Stays null until Config is called; GetPlugins returns an empty list while it is null or
        /// empty.
        /// </summary>
        private static StringCollection _pluginFolders;

        #endregion


        #region Public Members


        /// <summary>
        /// Only the reference is stored, so changes made to the collection later show up in the
        /// next scan. Nothing is scanned here; scanning waits for GetPlugins.
        /// </summary>
        public static void Config(StringCollection pluginFolders)
        {
            _pluginFolders = pluginFolders;
        }

        /// <summary>
        /// Replaced on every GetAllDeviceInfos call and null before the first one.
        /// </summary>
        internal static List<PluginInfo> plugins;

        #endregion

        #region Public Methods


        /// <summary>
        /// Depth-first and pre-order: a folder is added before its subfolders. For example, root A
        /// holding B, which holds C, yields [A, B, C]. A missing folder is skipped silently along
        /// with everything under it. Overlapping configured roots add the same folder twice, and
        /// the name check in GetPlugins then flags the repeat.
        /// </summary>
        private static void RecursiveSearchPluginFolders(string folderPath, List<string> pluginFolders)
        {
            if (!Directory.Exists(folderPath))
            {
                return;
            }

            pluginFolders.Add(folderPath);

            foreach (var item in Directory.GetDirectories(folderPath))
            {
                RecursiveSearchPluginFolders(item, pluginFolders);
            }
        }


        public static List<PluginInfo> GetPlugins()
        {
            // Tests the full path, not just the file name, with a case-insensitive match via
            // ToUpper. A valid plugin stored under a folder such as "...\Common\..." is therefore
            // rejected too.
            bool isAssemblyName(string assemblyFullPath)
            {
                if (assemblyFullPath == null)
                {
                    return false;
                }
                else if (assemblyFullPath.Equals(""))
                {
                    return false;
                }
                else if (assemblyFullPath.ToUpper().Contains("COMMON"))
                {
                    return false;
                }
                else if (assemblyFullPath.ToUpper().Contains("RESOURCES"))
                {
                    return false;
                }
                else if (assemblyFullPath.ToUpper().Contains("ACTUATOR"))
                {
                    return false;
                }
                return true;
            }

            var pluginInfoList = new List<PluginInfo>();
            var ignoredPlugins = new List<string>();
            if (_pluginFolders == null || _pluginFolders.Count == 0)
            {
                return pluginInfoList;
            }

            var pluginFolders = new List<string>();
            foreach (string path in _pluginFolders)
            {
                RecursiveSearchPluginFolders(path, pluginFolders);
            }

            foreach (var folder in pluginFolders)
            {
                var pluginFolder = new DirectoryInfo(folder);
                // Matches only files named RenbeTec.DevicePlugin.*.dll directly in this folder;
                // subfolders are covered because the recursive search listed them separately.
                var pluginAssemblies = Directory.GetFiles(folder, $"RenbeTec.DevicePlugin.*.dll");
                if (pluginAssemblies != null && pluginAssemblies.Length > 0)
                {
                    string assemblyName = null;
                    // At most one plugin is taken per folder: the first matching file that passes
                    // the filter. Any other plugin DLLs in the same folder are skipped without a
                    // warning.
                    foreach(var pluginassembly in pluginAssemblies)
                    {
                        if (isAssemblyName(pluginassembly))
                        {
                            assemblyName = pluginassembly;
                            break;
                        }
                    }
                    if (assemblyName != null)
                    {
                        var shortFileName = System.IO.Path.GetFileNameWithoutExtension(assemblyName);

                        // Names are compared without the extension. The first folder in scan order
                        // wins, and a later assembly with the same name is only reported, not
                        // loaded.
                        if (pluginInfoList.Any(p => p.Name == shortFileName))
                        {
                            ignoredPlugins.Add(assemblyName);
                        }
                        else
                        {
                            PluginInfo info = new PluginInfo { Name = shortFileName, AssemblyFileFullPath = assemblyName };
                            pluginInfoList.Add(info);
                        }
                    }
                }
            }

            // Every skipped duplicate is gathered into a single message, shown once in a modal box
            // and written to the log at warning level.
            if (ignoredPlugins.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var item in ignoredPlugins)
                {
                    sb.Append(item);
                    sb.Append("\n");
                }
                string msg = $"The following plugins are ignored because they have the same name:\n" +
                $"{sb.ToString()}";

                MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                Log.Insert(Log.LEVEL_WARNING, msg);

            }

            return pluginInfoList;
        }

        public static List<Tuple<string, string, string, string[]>> GetAllDeviceInfos()
        {
            var infoList = new List<Tuple<string, string, string, string[]>>();

            // Each call rescans the disk and rebuilds the device map from scratch. The actuator
            // caches are not cleared, so cached actuators keep the assembly path they were built
            // with until they are replaced.
            plugins = PluginManager.GetPlugins();
            _device2pluginMap.Clear();

            foreach (var p in PluginManager.plugins)
            {
                DeviceInfoPluginActuator infoActuator = null;

                try
                {
                    // If loading fails, the user is told and this plugin is skipped; its devices
                    // never reach the map, so the getters return null for them.
                    infoActuator = new DeviceInfoPluginActuator(p.AssemblyFileFullPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"{ex.Message}\n\n" + "This may happen by the locked file. Please check the property of the file.");
                }
                if (infoActuator != null)
                {
                    // The log write runs on the thread pool. It reads InfoMsg when the task runs,
                    // not when the event fires, so it can pick up a later message.
                    infoActuator.BeforeMethodInvoke += (s, e) =>
                    {
                        _ = Task.Run(() =>
                          {
                              Log.Insert(Log.LEVEL_INFO, infoActuator.InfoMsg);
                          });
                    };
                    infoActuator.ErrorOccured += (s, e) =>
                    {
                        // The message is copied before the task starts, so the box shows the text
                        // current at the event, while the log line reads ErrorMsg again later.
                        string errMsg = infoActuator.ErrorMsg;
                        _ = Task.Run(() =>
                          {
                              Log.Insert(Log.LEVEL_ERROR, infoActuator.ErrorMsg);
                              // The box is shown from a pool thread with no owner window. The
                              // caption depends on the UI culture of the thread running the task:
                              // Chinese when that culture's two-letter name is "zh", otherwise
                              // English.
                              MessageBox.Show($"{errMsg}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                          });
                    };
                    // A null list means the plugin contributes no devices; this is not treated as
                    // an error.
                    var deviceInfoList = infoActuator.GetDeviceList();
                    if (deviceInfoList != null)
                    {
                        // 对list进行排序,实现按设备名称的排序规则
                        deviceInfoList.Sort((tuple_x, tuple_y) =>
                        {
                            // The list is sorted by the second tuple item (the board name in the
                            // key) using string.CompareTo, which is culture-sensitive. Sorting
                            // happens within each plugin only, so the result stays grouped by
                            // plugin in scan order.
                            var x = tuple_x.Item2;
                            var y = tuple_y.Item2;

                            return x.CompareTo(y);
                        }
                        );
                        infoList.AddRange(deviceInfoList);

                        foreach (var deviceInfo in deviceInfoList)
                        {
                            try
                            {
                                // Add throws on a duplicate key. The catch is per device, so the
                                // remaining devices of this plugin still register, and the earlier
                                // plugin's mapping is kept.
                                _device2pluginMap.Add(new Tuple<string, string, string>(deviceInfo.Item1, deviceInfo.Item2, deviceInfo.Item3), p);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Error occurred: " + ex.Message + "\nThis may caused by cards' slot number");
                            }
                        }
                    }
                }
            }

            return infoList;
        }

        /// <summary>
        /// Shared cache-or-create logic for the analog and digital getters. A cached actuator is
        /// reused only while its TargetInstance, cast to Form, is not disposed; otherwise a new
        /// actuator is built and overwrites the old entry.
        /// </summary>
        private static T GetPluginActuator<T>(string moduleName, string boardName, string platform, Dictionary<Tuple<string, string, string>, T> actuatorMap)
            where T : DAQFuncActuatorBase
        
        {
            try
            {
                var key = new Tuple<string, string, string>(moduleName, boardName, platform);
                if (actuatorMap.ContainsKey(key)
                    && (actuatorMap[key].TargetInstance as Form).IsDisposed == false)
                {
                    return actuatorMap[key];
                }
                if (_device2pluginMap.ContainsKey(key))
                {
                    var p = _device2pluginMap[key];
                    
                    // Activator needs T to have a public constructor taking (assembly path,
                    // moduleName, boardName, platform) as strings. Otherwise it throws, and the
                    // catch below rethrows the exception to the caller.
                    var actuator = (T)Activator.CreateInstance(typeof(T), p.AssemblyFileFullPath, moduleName, boardName, platform);
                    // The handlers follow the same logging and error-box pattern as in
                    // GetAllDeviceInfos, but bound to this actuator.
                    actuator.BeforeMethodInvoke += (s, e) =>
                    {
                        _ = Task.Run(() =>
                        {
                            Log.Insert(Log.LEVEL_INFO, actuator.InfoMsg);
                        });
                    };
                    actuator.ErrorOccured += (s, e) =>
                    {
                        string errMsg = actuator.ErrorMsg;
                        _ = Task.Run(() =>
                        {
                            Log.Insert(Log.LEVEL_ERROR, actuator.ErrorMsg);
                            MessageBox.Show($"{errMsg}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        });

                    };

                    // The replace branch covers a cached actuator whose form has been disposed.
                    if (!actuatorMap.ContainsKey(key))
                    {
                        actuatorMap.Add(key, actuator);
                    }
                    else
                    {
                        actuatorMap[key] = actuator;
                    }
                    return actuator;
                }
                else
                {
                    // The device is not in the last scan's map, so callers must expect null rather
                    // than an exception.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public static AnalogInputPluginActuator GetAnalogInputPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator<AnalogInputPluginActuator>(moduleName, boardName, platform, _analogInputPluginActuatorMap);
        }

        public static AnalogOutputPluginActuator GetAnalogOutputPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator<AnalogOutputPluginActuator>(moduleName, boardName, platform, _analogOutputPluginActuatorMap);
        }

        public static DigitalIOPluginActuator GetDigitalIOPluginActuator(string moduleName, string boardName, string platform)
        {
            return GetPluginActuator<DigitalIOPluginActuator>(moduleName, boardName, platform, _digitalIOPluginActuatorMap);
        }

        /// <summary>
        /// Works like GetPluginActuator, with the counter ID added to the cache key. There is no
        /// try/catch here, so constructor exceptions reach the caller directly.
        /// </summary>
        public static CounterIOPluginActuator GetCounterIOPluginActuator(string moduleName, string boardName, string platform, string counterID)
        {
            var key = new Tuple<string, string, string, string>(moduleName, boardName, platform, counterID);
            if (_counterIOPluginActuatorMap.ContainsKey(key)
                 && (_counterIOPluginActuatorMap[key].TargetInstance as Form).IsDisposed == false)
            {
                return _counterIOPluginActuatorMap[key];
            }
            if (_device2pluginMap.ContainsKey(new Tuple<string, string, string>(moduleName, boardName, platform)))
            {
                var p = _device2pluginMap[new Tuple<string, string, string>(moduleName, boardName, platform)];

                // Constructed directly rather than through Activator, because this constructor
                // takes the extra counterID argument.
                var actuator = new CounterIOPluginActuator(p.AssemblyFileFullPath, moduleName, boardName, platform, counterID);
                actuator.BeforeMethodInvoke += (s, e) =>
                {
                    _ = Task.Run(() =>
                    {
                        Log.Insert(Log.LEVEL_INFO, actuator.InfoMsg);
                    });
                };
                actuator.ErrorOccured += (s, e) =>
                {
                    string errMsg = actuator.ErrorMsg;
                    _ = Task.Run(() =>
                    {
                        Log.Insert(Log.LEVEL_ERROR, actuator.ErrorMsg);
                        MessageBox.Show($"{errMsg}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    });


                };

                if (!_counterIOPluginActuatorMap.ContainsKey(key))
                {
                    _counterIOPluginActuatorMap.Add(key, actuator);
                }
                else
                {
                    _counterIOPluginActuatorMap[key] = actuator;
                }
                return actuator;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new actuator on every call, with no caching and no log or error handlers
        /// attached, unlike the other getters.
        /// </summary>
        public static DeviceInfoPluginActuator GetDeviceInfoPluginActuator(string moduleName, string boardName, string platform)
        {

            if (_device2pluginMap.ContainsKey(new Tuple<string, string, string>(moduleName, boardName, platform)))
            {
                var p = _device2pluginMap[new Tuple<string, string, string>(moduleName, boardName, platform)];
                return new DeviceInfoPluginActuator(p.AssemblyFileFullPath);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A cache hit is returned with no disposed-form check, so the first UI actuator created
        /// for a device is kept for the life of the process.
        /// </summary>
        public static UIPluginActuator GetUIPluginActuator(string moduleName, string boardName, string platform)
        {
            var key = new Tuple<string, string, string>(moduleName, boardName, platform);
            if (_uiPluginActuatorMap.ContainsKey(key))
            {
                return _uiPluginActuatorMap[key];

            }
            if (_device2pluginMap.ContainsKey(key))
            {
                var p = _device2pluginMap[key];
                // Built from the assembly path alone; the device key is not passed to the
                // constructor.
                var actuator = new UIPluginActuator(p.AssemblyFileFullPath);
                actuator.BeforeMethodInvoke += (s, e) =>
                {
                    _ = Task.Run(() =>
                    {
                        Log.Insert(Log.LEVEL_INFO, actuator.InfoMsg);
                    });
                };
                actuator.ErrorOccured += (s, e) =>
                {
                    string errMsg = actuator.ErrorMsg;
                    _ = Task.Run(() =>
                    {
                        Log.Insert(Log.LEVEL_ERROR, actuator.ErrorMsg);
                        MessageBox.Show($"{errMsg}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "错误" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    });

                };


                if (!_uiPluginActuatorMap.ContainsKey(key))
                {
                    _uiPluginActuatorMap.Add(key, actuator);
                }
                else
                {
                    _uiPluginActuatorMap[key] = actuator;
                }
                return actuator;
            }
            else
            {
                return null;
            }

        }


        /// <summary>
        /// Stops the cached analog input, analog output, digital and counter actuators; UI
        /// actuators are not stopped. The entries stay in their maps, so later getter calls can
        /// return a stopped actuator whose form is still open.
        /// </summary>
        public static void StopAllActuators()
        {
            foreach (var item in _analogInputPluginActuatorMap.Values)
            {
                // The null-conditional call skips null values; a Stop that throws ends the loop
                // and leaves the rest unstopped.
                item?.Stop();
            }
            foreach (var item in _analogOutputPluginActuatorMap.Values)
            {
                item?.Stop();
            }

            foreach (var item in _digitalIOPluginActuatorMap.Values)
            {
                item?.Stop();
            }

            foreach (var item in _counterIOPluginActuatorMap.Values)
            {
                item?.Stop();
            }
        }

        #endregion
    }
}
