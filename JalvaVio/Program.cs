/*
 * Starts the application in a fixed order. It points logging at a log folder, repairs a broken
 * per-user config file, shows a timed splash, registers plugin folders, collects device
 * information, and then runs MainForm until it closes. Logging is initialized before the config
 * repair so that step can log, and plugin folders are configured before devices are enumerated.
 * After the window closes, settings are saved and, on Windows, the user config is copied to a
 * .config_copy backup; the next start restores from that backup if loading fails.
 */
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using JalvaVio.Plugin;
using JalvaVio.Properties;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JalvaVio
{
    static class Program
    {
        /// <summary>
        /// Filled once in Main by DevicePluginManager.GetAllDeviceInfos, before MainForm is
        /// created.
        /// </summary>
        internal static List<Tuple<string, string, string, string[]>> deviceInfos;
        private static IEventLogger _logger;
        private static MainForm _mainForm;

        /// <summary>
        /// 获取主窗口实例
        /// </summary>
        internal static MainForm MainForm
        {
            get
            {
                // Null until Main creates the form just before Application.Run.
                return _mainForm;
            }
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // LOG_PATH must be set before LoggerManager.Initialize reads log4net.config. On Unix
            // it is an absolute folder under the user profile, created first; on Windows it is the
            // relative folder log.
            if (ApplicationGlobal.IsUnix)
            {
                // Set environment variable for log4net parameter.
                string userPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                var logPath = Path.Combine(userPath, ".SeeSharp", "ZALBERIO", "RenbeTec", "log");
                Directory.CreateDirectory(logPath);
                Environment.SetEnvironmentVariable("LOG_PATH", logPath);
            }
            else
            {
                Environment.SetEnvironmentVariable("LOG_PATH", "log");
            }

            LoggerManager.Initialize("log4net.config");
            _logger = LoggerManager.GetLogger(typeof(Program));
            try
            {
                // Opening the per-user configuration only serves as a check: a malformed file
                // makes it throw ConfigurationErrorsException, which is handled below before
                // Settings is read.
                var userConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            }
            catch (ConfigurationErrorsException ex)
            {
                _logger.Error($"Failed to load config file {ex.Filename}, trying to recover.", ex);
                try
                {
                    var fileName = ex.Filename;
                    // For a failing file named user.config this gives user.config_copy in the same
                    // folder. The backup replaces the broken file, or, when there is no backup,
                    // the broken file is deleted so settings load from their defaults.
                    var backupName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".config_copy");
                    if (File.Exists(backupName))
                    {
                        File.Copy(backupName, fileName, true);
                    }
                    else
                    {
                        File.Delete(fileName);
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error($"Failed to recover user.config file {exception.Message}", exception);
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string lanCode = Settings.Default.VAL_LANG;
            if (string.IsNullOrEmpty(lanCode))
            {
                lanCode = "en-US";
            }
            // Set before the logo form is created so the splash also loads in the chosen culture.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lanCode);
            // UnHandled UI Thread  Exception
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // With CatchException mode, an exception on the UI thread goes to
            // HandleUiThreadException, and the application keeps running after the message box.
            Application.ThreadException += HandleUiThreadException;

            var logo = new LogoForm();
            logo.Focus();
            logo.TopMost = true;
            logo.Show();
            //Loading time
            Thread WaitingThread = new Thread(() =>
            {
                // The worker sleeps 100 ms and then polls a stopwatch until 2000 ms pass, so the
                // splash stays up for about 2.1 seconds.
                Thread.Sleep(100);
                System.Diagnostics.Stopwatch SpendTime = new System.Diagnostics.Stopwatch();
                SpendTime.Start();
                while (SpendTime.ElapsedMilliseconds < 2000)
                {
                    Thread.Sleep(1);
                }
            });
            WaitingThread.Start();
            // No message loop runs yet, so Main joins in 100 ms slices and repaints the logo
            // between them to keep it drawn.
            while (!WaitingThread.Join(100))
            {
                logo.Refresh();
            }
            logo.Close();

            // add default plugins direcotry
            var dirList = Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST;
            // The list belongs to Settings.Default, so these additions are saved with the
            // settings. The exe folder and the platform's standard hardware folder are each added
            // only if they are not already present.
            if (!dirList.Contains(AppDomain.CurrentDomain.BaseDirectory))
            {
                dirList.Add(AppDomain.CurrentDomain.BaseDirectory);
            }
            var standardPluginPath = ApplicationGlobal.IsUnix ? "/usr/SeeSharp/ZALBERIO/Hardware" : @"C:\SeeSharp\ZALBERIO\Hardware";
            if (!dirList.Contains(standardPluginPath))
            {
                dirList.Add(standardPluginPath);
            }
            DevicePluginManager.Config(dirList);

            // find all devices
            deviceInfos = DevicePluginManager.GetAllDeviceInfos();

            _mainForm = new MainForm();
            Application.Run(_mainForm);
            Settings.Default.Save();

            //this line is solve bug :Didn't update the program and ".exe.configuration" loss;
            try
            {
                var userConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                var backupName = Path.Combine(Path.GetDirectoryName(userConfigPath), Path.GetFileNameWithoutExtension(userConfigPath) + ".config_copy");
                // Update backup copy only for Windows.
                if (!ApplicationGlobal.IsUnix)
                {
                    File.Copy(userConfigPath, backupName, true);
                }
            }
            catch (Exception ex)
            {
                _logger.Error($"Failed to update user.config backup file {ex.Message}", ex);
                // After logging, the exception is rethrown out of Main.
                throw;
            }
        }

        static void HandleUiThreadException(object sender, ThreadExceptionEventArgs e)
        {
            _logger.Error($"Unhandled UI Exception {e.Exception.Message}", e.Exception);
            MessageBox.Show("UI线程出现未捕获异常,错误信息: " + e.Exception.Message, "UI线程异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
