/*
 * Hosts the main window: a toolbar whose buttons open the device list, waveform file playback,
 * settings, the log viewer and the about box, plus a document area. The document area is either a
 * DockPanel or a DockContainer, chosen by ApplicationGlobal.UseUnixDockContainer. The constructor
 * keeps one of those two hosts, and the device-list and playback handlers check the same flag to
 * decide where a new window goes. Device windows are cached in FormUtil under a name key so they
 * are reused rather than duplicated. Each click handler passes exceptions to HandleError, which
 * logs them and shows a message box.
 */
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.WaveformFileViewer;
using JalvaVio.Plugin;
using JalvaVio.Properties;
using JalvaVio.UI;
using JalvaVio.UI.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio
{
    public partial class MainForm : Form
    {
        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(MainForm));

        public MainForm()
        {
            GuiUtility.ControlFromUIThread = this;
            Thread Ths = Thread.CurrentThread;
            // The culture is set before InitializeComponent because
            // ComponentResourceManager.ApplyResources reads CurrentUICulture when it loads the
            // localized text and layout; an empty VAL_LANG falls back to en-US.
            string lanCode = String.IsNullOrEmpty(Settings.Default.VAL_LANG) ? "en-US" : Settings.Default.VAL_LANG;
            Ths.CurrentUICulture = new System.Globalization.CultureInfo(lanCode);
            InitializeComponent();
            // The designer adds both document hosts to the form, so one is removed here and only
            // the host matching the flag stays visible and receives documents.
            if (ApplicationGlobal.UseUnixDockContainer)
            {
                this._guiDockPanel.Parent.Controls.Remove(this._guiDockPanel);
            }
            else
            {
                this._guiUnixDockContainer.Parent.Controls.Remove(this._guiUnixDockContainer);
                var theme = new VS2015BlueTheme();
                // unchecked is needed because this ARGB literal has its high bit set and so
                // exceeds int.MaxValue.
                theme.ColorPalette.MainWindowActive.Background = System.Drawing.Color.FromArgb(unchecked((int)0xFF5d6b99));
                this._guiDockPanel.Theme = theme;
            }
        }

        private void GuiDeviceList_Click(object sender, EventArgs e)
        {
            try
            {
                DeviceListForm devForm = new DeviceListForm();
                var dialog = devForm.ShowDialog();
                if (dialog == DialogResult.OK)
                {
                    var selectedDeviceInfo = devForm.SelectedDeviceInfo;
                    string selectedModelNum = selectedDeviceInfo.ModelName;
                    string selectedAliasName = selectedDeviceInfo.AliasName;
                    string platformType = selectedDeviceInfo.PlatformType;
                    string[] selectedFunctions = selectedDeviceInfo.SupportedFunctions;
                    // The key combines model, alias and platform, so model M, alias A and platform
                    // P give DAQForm-M-A-P. Selecting the same device again finds the cached form
                    // instead of building a second one.
                    var name = "DAQForm-" + selectedModelNum + "-" + selectedAliasName + "-" + platformType;
                    var form = JalvaVio.UI.FormUtil.GetForm(name);
                    var newForm = form == null;
                    if (newForm)
                    {
                        form = new DAQForm(selectedModelNum, selectedAliasName, platformType, selectedFunctions);
                        FormUtil.AddForm(name, form);
                    }
                    // On the DockContainer a cached form already has a page, so it is only
                    // activated; on the DockPanel, Show is called for both new and cached forms.
                    if (ApplicationGlobal.UseUnixDockContainer)
                    {
                        if (newForm)
                            this._guiUnixDockContainer.AddPage(form.Text, form);
                        else
                            this._guiUnixDockContainer.SetActivePage(form);
                    }
                    else
                    {
                        (form as DockContent).Show(_guiDockPanel, DockState.Document);
                    }



                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiSettings_Click(object sender, EventArgs e)
        {
            try
            {
                var dialog = new SettingsForm();
                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiLog_Click(object sender, EventArgs e)
        {
            try
            {
                // On Windows the bundled YALV viewer is launched with the log directory quoted, so
                // a path with spaces stays one argument. Elsewhere the file browser opens on the
                // same folder that Program.Main assigns to LOG_PATH on Unix.
                if (!ApplicationGlobal.IsUnix)
                {
                    var yalvExe = Path.Combine(Application.StartupPath, "YALV", "YALV.exe");
                    var logDirectory = Path.Combine(Application.StartupPath, "log");
                    Process.Start(yalvExe, $"\"{logDirectory}\"");
                }
                else
                {
                    string userPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    string path = Path.Combine(userPath, ".SeeSharp", "ZALBERIO", "RenbeTec", "log");
                    // A failure here is reported with the folder to check by hand, instead of
                    // going through HandleError.
                    try
                    {
                        OpenFileBrowserToDirectory(path);
                    }
                    catch (Exception fileOpenEx)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Automatically browsing failed, please manually check log file under : {0}", path) + Environment.NewLine + fileOpenEx.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // ClickToExit lets the same LogoForm type that serves as the startup splash close
                // on a click when it is shown as the about box.
                LogoForm logoForm = new LogoForm()
                {
                    ClickToExit = true
                };
                logoForm.ShowDialog();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiFilePlayback_Click(object sender, EventArgs e)
        {
            try
            {
                // A new viewer is created on every click. Setting TopLevel to false and removing
                // the border let it be embedded as a page or document tab rather than opening as a
                // separate window.
                var form = new WaveformFileView(ApplicationGlobal.ConfigFileDirectory);
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    this._guiUnixDockContainer.AddPage(form.Text, form);
                }
                else
                {
                    form.Show(_guiDockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }


        /// <summary>
        /// Settings are saved first, then DevicePluginManager.StopAllActuators runs, and the docked
        /// forms in either host are closed before the base closing logic runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Settings.Default.Save();
            DevicePluginManager.StopAllActuators();
            DockPanelUtil.CloseAllDockForms(_guiDockPanel, _guiUnixDockContainer);
            base.OnClosing(e);
        }

        private void HandleError(Exception ex)
        {
            // The log message is empty; the exception object carries the details.
            _log.Error("", ex);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Throws if the directory is missing, if the platform is not recognized, or if the
        /// launched process reports a nonzero exit code. GuiLog_Click catches these and shows the
        /// path instead.
        /// </summary>
        private static void OpenFileBrowserToDirectory(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                throw new DirectoryNotFoundException("目录不存在：" + directoryPath);
            }

            var platform = Environment.OSVersion.Platform;
            var startInfo = new ProcessStartInfo
            {
                UseShellExecute = true
            };

            if (platform == PlatformID.Win32NT)
            {
                startInfo.FileName = "explorer.exe";
                // The /select switch makes Explorer open the parent folder with this directory
                // highlighted.
                startInfo.Arguments = "/select,\"" + directoryPath + "\"";
            }
            else if (platform == PlatformID.Unix || platform == PlatformID.MacOSX)
            {
                // When /bin/sh exists, xdg-open is used even when the platform id is MacOSX; open
                // is tried only when /bin/sh is absent.
                if (File.Exists("/bin/sh"))
                {
                    startInfo.FileName = "xdg-open";
                    startInfo.Arguments = "\"" + directoryPath + "\"";
                }
                else if (platform == PlatformID.MacOSX)
                {
                    startInfo.FileName = "open";
                    startInfo.Arguments = "\"" + directoryPath + "\"";
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("不支持的操作系统平台：{0}", platform));
            }

            using (var proc = Process.Start(startInfo))
            {
                // Waits at most 3000 ms for the launcher before reading its exit code.
                proc.WaitForExit(3000);
                if (proc.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format("执行命令失败，退出码：{0}", proc.ExitCode));
                }

            }
        }

    }
}
