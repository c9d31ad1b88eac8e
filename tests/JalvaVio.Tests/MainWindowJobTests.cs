/*
 * Drives the program's start and the main window's toolbar jobs, with the test thread serving as
 * the UI thread. Job tests go through WithMainWindow, which wraps KeepingSettings, scans the base
 * directory for device plug-ins and shows a MainForm. The toolbar handlers are then invoked by
 * reflection through Click. A modal window blocks the handler that opens it, so WithDialog and
 * Pick act on it from a UI timer while the opener waits. The start tests run Program.Main itself
 * on this thread, and a background watcher closes its main window once it shows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using JalvaVio.Plugin;
using JalvaVio.Properties;
using JalvaVio.UI;
using JalvaVio.UI.Settings;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.SignalAnalysisView;
using Xunit;
using static JalvaVio.Tests.UiTest;
using Timer = System.Windows.Forms.Timer;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The start (Program.Main) and the main window's jobs, driven through the toolbar handlers
    /// with the DAQSim card found in the base directory. Settings changed here are put back.
    /// </summary>
    public class MainWindowJobTests
    {
        /// <summary>
        /// Handlers and fields of the forms are private instance members, so reflection needs both
        /// flags.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Invokes a private event handler by name, with the form as sender and empty arguments, as
        /// a click would; an unknown name makes GetMethod return null and the Invoke throw.
        /// </summary>
        static void Click(object form, string handler) => form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>
        /// Processes queued window messages for about ms milliseconds (500 by default), so posted
        /// calls, layout and timers run before the test checks anything.
        /// </summary>
        static void Pump(int ms = 500)
        {
            // The 10 ms sleep between rounds keeps the loop from spinning the processor.
            for (var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < ms; Thread.Sleep(10))
                Application.DoEvents();
        }

        /// <summary>Pages of a dock container, in the order they were added.</summary>
        static Control[] Pages(DockContainer container) =>
            container.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<LabelWithClose>().Select(l => l.Content).ToArray();

        /// <summary>
        /// Runs the opener of a modal dialog; once the dialog shows, inDialog runs in it and the
        /// dialog is closed, unless inDialog closes it itself (a dialog left open fails the test).
        /// </summary>
        static void WithDialog<T>(Action open, Action<T> inDialog, bool closesItself = false) where T : Form
        {
            // Set on the first tick that finds a visible form of type T; after that the tick stops
            // looking.
            T dialog = null;
            Exception failure = null;
            // Ticks counted while no dialog has appeared or after it was handled; at 200 ms each,
            // 25 ticks give about five seconds.
            int ticks = 0;
            var timer = new Timer { Interval = 200 };
            // The tick runs on the UI thread inside the modal loop that open starts, which is how
            // the test reaches a dialog whose ShowDialog has not returned.
            timer.Tick += (s, e) =>
            {
                if (dialog == null && (dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null)
                {
                    // A failed assert is kept and rethrown after open returns, so the dialog still
                    // gets closed when a check fails.
                    try { inDialog(dialog); } catch (Exception ex) { failure = ex; }
                    // With closesItself, a dialog that stays open is left to the timeout below,
                    // which reports it as stayed open.
                    if (!closesItself) dialog.Close();
                }
                else if (++ticks == 25)
                {
                    // On timeout the first failure wins; closing every modal form ends the modal
                    // loop, so open returns instead of hanging the test.
                    failure = failure ?? new Exception(typeof(T).Name + (dialog == null ? " did not open" : " stayed open"));
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) form.Close();
                }
            };
            timer.Start();
            // Blocks until the dialog is closed, while the timer's ticks act on the dialog.
            open();
            // Disposing stops the timer so it cannot act on a dialog opened later.
            timer.Dispose();
            // Capture keeps the failure's original stack trace when it is rethrown here.
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Runs a job and puts every setting back as it was, saved, so the settings file is left
        /// as it was found.
        /// </summary>
        static void KeepingSettings(Action job)
        {
            // String collections are copied into arrays because the job may change the
            // StringCollection object the setting holds, as removing a plug-in folder does;
            // keeping the object itself would also keep those changes.
            var saved = Settings.Default.Properties.Cast<SettingsProperty>().ToDictionary(p => p.Name,
                p => Settings.Default[p.Name] is StringCollection list ? list.Cast<string>().ToArray() : Settings.Default[p.Name]);
            // Kept and put back with the settings, so a change to it during the job does not
            // outlast the test.
            var uiControl = GuiUtility.ControlFromUIThread;
            try
            {
                job();
            }
            finally
            {
                GuiUtility.ControlFromUIThread = uiControl;
                foreach (var item in saved)
                {
                    var list = new StringCollection();
                    // Each array gets a fresh StringCollection so the restored setting holds its
                    // own object again; other values go back unchanged.
                    if (item.Value is string[] items) list.AddRange(items);
                    Settings.Default[item.Key] = item.Value is string[] ? list : item.Value;
                }
                // Saving writes the restored values over whatever the job or the program saved
                // meanwhile.
                Settings.Default.Save();
            }
        }

        /// <summary>The main window after the plug-in scan, as Program.Main builds it.</summary>
        static void WithMainWindow(Action<MainForm> job) => KeepingSettings(() =>
        {
            // Only the base directory is scanned, where the DAQSim plug-in lies; its boards then
            // show as DAQSim:0 and DAQSim:1.
            DevicePluginManager.Config(new StringCollection { AppDomain.CurrentDomain.BaseDirectory });
            // Filled before the window is built, as the start does.
            Program.deviceInfos = DevicePluginManager.GetAllDeviceInfos();
            var main = new MainForm();
            main.Show();
            // Lets the window's load and first layout run before the job.
            Pump();
            var guard = MessageGuard();
            try
            {
                job(main);
            }
            finally
            {
                guard.Dispose();
                // Closed only if the job has not already closed it, as the closing test does.
                if (!main.IsDisposed) main.Close();
            }
        });

        /// <summary>Picks a board in the device list as a double-click does.</summary>
        static DAQForm Pick(MainForm main, string board, Action<DeviceListForm> inList = null)
        {
            // The device list is modal, so its checks and the pick run from the dialog timer, and
            // the double-click handler closes the list itself.
            WithDialog<DeviceListForm>(() => Click(main, "GuiDeviceList_Click"), list =>
            {
                inList?.Invoke(list);
                var tree = Field<TreeView>(list, "deviceTreeView");
                // Board nodes sit under the first platform node and are keyed by plug-in and
                // board, e.g. "DAQSim:1".
                tree.SelectedNode = tree.Nodes[0].Nodes["DAQSim:" + board];
                Click(list, "deviceTreeView_DoubleClick");
            }, closesItself: true);
            // The board's window comes up after the list closes; pumping lets that finish before
            // the lookup.
            Pump();
            // The board window is looked up under DAQForm-plug-in-board-platform; board "1" gives
            // "DAQForm-DAQSim-1-Simulation".
            return (DAQForm)FormUtil.GetForm("DAQForm-DAQSim-" + board + "-Simulation");
        }

        /// <summary>
        /// Program.Main from bin/ as the README starts it, with the main window closed once shown.
        /// Returns the main window's toolbar texts.
        /// </summary>
        static string[] RunProgramMain(Action<MainForm> inMainWindow = null)
        {
            string[] toolbar = null;
            // The main window from any earlier run; the watcher waits until Program.MainForm is a
            // different window with a handle.
            var before = Program.MainForm;
            // Main runs on this thread, so a second thread has to reach the window and close it;
            // being a background thread, it does not keep the process alive.
            var watcher = new Thread(() =>
            {
                while (Program.MainForm == before || Program.MainForm?.IsHandleCreated != true) Thread.Sleep(100);
                // Gives the window time to finish its start before the posted work runs.
                Thread.Sleep(500);
                // The work is posted to the UI thread, the only thread that may touch the form.
                Program.MainForm.BeginInvoke(new Action(() =>
                {
                    toolbar = Field<ToolStrip>(Program.MainForm, "toolStrip").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    inMainWindow?.Invoke(Program.MainForm);
                    Program.MainForm.Close();
                }));
            }) { IsBackground = true };
            var guard = MessageGuard();
            var workingDirectory = Environment.CurrentDirectory;
            // Main starts from bin/, so its relative paths resolve there; the old directory is put
            // back afterwards.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                KeepingSettings(() =>
                {
                    // The scan sees the base directory and the standard folder only, whatever
                    // folders an earlier run saved.
                    Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST = new StringCollection();
                    // The watcher starts only after the folder list is cleared, just before Main
                    // takes over this thread.
                    watcher.Start();
                    // Main is a non-public static method of JalvaVio.Program and is reached by
                    // reflection, so an exception inside it arrives wrapped in a
                    // TargetInvocationException.
                    typeof(MainForm).Assembly.GetType("JalvaVio.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                });
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
                guard.Dispose();
            }
            return toolbar;
        }

        /// <summary>
        /// Runs once with a good copy beside the damaged file and once without a copy.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheStartRestoresADamagedUserConfigFromItsCopyOrRemovesIt(bool withCopy)
        {
            // Under Mono this is the file the start opens, not the one the settings are kept in.
            var userConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            // The copy lies beside the user config, with "_copy" appended to its name.
            var copy = userConfig + "_copy";
            Directory.CreateDirectory(Path.GetDirectoryName(userConfig));
            // The unclosed elements make the file unreadable XML.
            File.WriteAllText(userConfig, "<configuration><userSettings>");
            if (withCopy) File.WriteAllText(copy, "<configuration />");
            string[] toolbar;
            string atMainWindow = null;
            try
            {
                // Read once the main window shows: the settings saved on closing may write the file again.
                toolbar = RunProgramMain(main => atMainWindow = File.Exists(userConfig) ? File.ReadAllText(userConfig) : null);
                // With a copy, the start puts the copy's text in place of the damaged file;
                // without one, the file is gone by the time the main window shows.
                Assert.Equal(withCopy ? "<configuration />" : null, atMainWindow);
            }
            finally
            {
                // File.Delete does nothing for a missing file, so this cleanup works in both
                // cases.
                File.Delete(userConfig);
                File.Delete(copy);
            }

            // The start still reaches a complete main window after dealing with the file.
            Assert.Equal(new[] { "Device List", "File Playback", "Settings", "Log", "About" }, toolbar);
            Assert.Equal(new[] { "DAQSim:0", "DAQSim:1" }, Program.deviceInfos.Select(d => d.Item1 + ":" + d.Item2));
            // log4net writes under the LOG_PATH that the start sets.
            var log = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("LOG_PATH"), "JalvaVio.log"));
            // The start logs the failed load together with the file's path.
            Assert.Contains("Failed to load config file " + userConfig, log);
        }

        [Fact]
        public void SettingsListsTheFivePagesAndShowsOne()
        {
            // The Settings window is modal, so its checks run from the dialog timer.
            WithMainWindow(main => WithDialog<SettingsForm>(() => Click(main, "GuiSettings_Click"), dialog =>
            {
                var list = Field<ListBox>(dialog, "_guiPageList");
                Assert.Equal(new[] { "Language", "Device Plug-ins", "Log", "AI Function", "Color" }, list.Items.Cast<object>().Select(i => i.ToString()));
                var page = Assert.Single(Field<Panel>(dialog, "_guiPagePanel").Controls.Cast<Control>());
                // The page shown is the one the selected list item carries in its Tag, and it is
                // the panel's only control.
                Assert.Same(((ListItem)list.SelectedItem).Tag, page);
                Assert.True(page.Visible && page.Enabled);
            }));
        }

        [Fact]
        public void DeviceListShowsBothBoardsAndThePlugInAndPickingABoardAgainBringsItsWindowBack()
        {
            WithMainWindow(main =>
            {
                // Board 1 is picked first, so its window is added to the main window's dock
                // container before board 0's.
                var first = Pick(main, "1", list =>
                {
                    var platform = Assert.Single(Field<TreeView>(list, "deviceTreeView").Nodes.Cast<TreeNode>());
                    Assert.Equal("Simulation", platform.Text);
                    Assert.Equal(new[] { "DAQSim:0", "DAQSim:1" }, platform.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    var plugin = (TwoLineListItem)Assert.Single(Field<ListBox>(list, "_devicePLuginsListBox").Items.Cast<object>());
                    Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RenbeTec.DevicePlugin.DAQSim.dll"), plugin.Line2);
                });
                var second = Pick(main, "0");
                // Picking board 1 again yields the same window, not a new one.
                Assert.Same(first, Pick(main, "1"));

                var container = Field<DockContainer>(main, "_guiUnixDockContainer");
                // Pages keep the order they were added in; picking board 1 again brings its page
                // forward and hides board 0's.
                Assert.Equal(new Control[] { first, second }, Pages(container));
                Assert.True(first.Visible);
                Assert.False(second.Visible);
            });
        }

        [Fact]
        public void DAQFormHasAButtonPerFunctionCountersZeroAndOneAndOpensAI()
        {
            WithMainWindow(main =>
            {
                var form = Pick(main, "0");
                Assert.Equal("DAQSim:0", form.Text);
                // The control name is passed as the message, so a failure names the hidden button.
                Assert.All(new[] { "_guiAI", "_guiAO", "_guiDIO", "_guiCIO", "_guiDynamicDI" }, name => Assert.True(Field<ToolStripItem>(form, name).Visible, name));
                var counters = Field<ToolStripDropDownButton>(form, "_guiCIO").DropDownItems.Cast<ToolStripItem>();
                Assert.Equal(new[] { "Counter 0", "Counter 1" }, counters.Select(i => i.Text));
                // The board window holds exactly one page, and it is the analog-input window.
                Assert.IsType<AIFormPlus>(Assert.Single(Pages(Field<DockContainer>(form, "_guiUnixDockContainer"))));
            });
        }

        [Fact]
        public void SettingsPagesOpenAndTheirChoicesAreSavedForTheNextStart()
        {
            WithMainWindow(main =>
            {
                // Two folders are set, so removing one can be checked against the saved list.
                Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST = new StringCollection { "/plugins/a", "/plugins/b" };
                // A fresh page reads the folder list above.
                SettingFormProvider.RemvoeSettingForm("DevicePluginsSettingForm");
                WithDialog<SettingsForm>(() => Click(main, "GuiSettings_Click"), dialog =>
                {
                    var list = Field<ListBox>(dialog, "_guiPageList");
                    var panel = Field<Panel>(dialog, "_guiPagePanel");
                    foreach (var item in list.Items.Cast<ListItem>().ToList())
                    {
                        // Selecting an item puts its page form into the panel as the panel's only
                        // control.
                        list.SelectedItem = item;
                        var page = (Form)item.Tag;
                        Assert.Same(page, Assert.Single(panel.Controls.Cast<Control>()));
                        Assert.True(page.Visible && page.Enabled, page.Name);
                        switch (page)
                        {
                            case LogSettingForm log:
                                // Flipped from its current value, so the change is real whichever
                                // way the box started.
                                Field<CheckBox>(log, "showWarningDefaultCheckBox").Checked = !Settings.Default.VAL_LOG_SHOW_WARNING;
                                break;
                            case AIFuncSettingForm ai:
                                // Expected back as VAL_FREQ_MAX_POINTS after the reload.
                                Field<NumericUpDown>(ai, "maxSpectrumDataSizeNumericUpDown").Value = 8192;
                                break;
                            case DevicePluginsSettingForm plugins:
                                Field<ListBox>(plugins, "devicePluginPathListBox").SelectedItem = "/plugins/a";
                                // Removing "/plugins/a" must leave only "/plugins/b" in the saved
                                // folder list.
                                Click(plugins, "removePathButton_Click");
                                break;
                        }
                    }
                    // Choosing a language saves every setting at once.
                    list.SelectedIndex = 0;
                    var languages = Field<ComboBox>((Form)((ListItem)list.SelectedItem).Tag, "langComboBox");
                    // The items carry culture names in their Tag; Single throws unless exactly one
                    // is zh-CN.
                    languages.SelectedItem = languages.Items.Cast<ListItem>().Single(i => (string)i.Tag == "zh-CN");
                });
                // Read before Reload replaces it with the value on disk; equal values show that
                // the flipped box was saved.
                var warning = Settings.Default.VAL_LOG_SHOW_WARNING;
                Settings.Default.Reload();
                Assert.Equal("zh-CN", Settings.Default.VAL_LANG);
                Assert.Equal(new[] { "/plugins/b" }, Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST.Cast<string>());
                Assert.Equal(8192m, Settings.Default.VAL_FREQ_MAX_POINTS);
                Assert.Equal(warning, Settings.Default.VAL_LOG_SHOW_WARNING);
            });
        }

        [Fact]
        public void LogHandsTheLogFolderWithTheLogFileToXdgOpen()
        {
            // A temporary folder holds a shell script named xdg-open that lists the folder it is
            // given into the file "handed".
            var bin = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            var handed = Path.Combine(bin, "handed");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nls \"$1\" > \"" + handed + "\"\n");
            // The script must be executable before it can be run from PATH.
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first makes this script win over any xdg-open already on PATH;
            // ':' is the Unix separator.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                // The Log button is clicked while Program.Main has the main window up.
                RunProgramMain(main => Click(main, "GuiLog_Click"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // If the script never ran there is no listing, and the check below fails.
            var listing = File.Exists(handed) ? File.ReadAllLines(handed) : new string[0];
            Directory.Delete(bin, true);
            // A listing that holds JalvaVio.log shows the argument was the log folder.
            Assert.Contains("JalvaVio.log", listing);
        }

        [Fact]
        public void AboutShowsTheLogoWindowAndAClickClosesIt()
        {
            WithMainWindow(main => WithDialog<LogoForm>(() => Click(main, "GuiAbout_Click"), logo =>
            {
                // The logo window is modal; a click on it must close it, so the dialog timer
                // leaves the closing to it.
                Assert.StartsWith("Version : ", Field<Label>(logo, "versionLabel").Text);
                Click(logo, "LogoForm_Click");
            }, closesItself: true));
        }

        [Fact]
        public void ClosingTheMainWindowSavesTheSettingsAndStopsTheRunningAI()
        {
            WithMainWindow(main =>
            {
                // Picking board 1 opens its AI window; the plug-in actuator for that board is
                // fetched next.
                Pick(main, "1");
                var actuator = DevicePluginManager.GetAnalogInputPluginActuator("DAQSim", "1", "Simulation");
                var calls = new ConcurrentQueue<string>();
                // Records the actuator's InfoMsg before each call into the plug-in; the concurrent
                // queue accepts entries from any thread.
                actuator.BeforeMethodInvoke += (s, e) => calls.Enqueue(actuator.InfoMsg);
                var plugin = (Form)actuator.TargetInstance;
                ((ComboBox)plugin.Controls.Find("cbMode", true)[0]).SelectedItem = "Continuous";
                var ai = FormUtil.GetForm("AIForm-DAQSim-1-Simulation");
                // From here on, the recorded calls include one ending in .Start.
                Click(ai, "GuiStartOrStop_Click");
                // The plug-in locks its settings once the task runs.
                PumpUntil(() => !plugin.Controls.Find("_guiBasicGroupBox", true)[0].Enabled);
                // Changed without saving, so only the save on closing can put 50 into the file.
                Settings.Default.VAL_LOG_ITEMS_PER_PAGE = 50;

                var views = Field<System.Collections.IList>(ai, "_allSignalAnalysisViews").Cast<Form>().ToArray();
                // Every view must have finished an analysis before closing, so the closing meets
                // running engines.
                PumpUntil(() => views.All(view => ((ISignalAnalysisView)view).AnalysisCount > 0), "the views show no analysis");

                main.Close();
                // The board's page, the AI window in it and its views are closed with the main
                // window: the AI window's worker ends and the views' engines stop.
                var worker = Field<System.ComponentModel.BackgroundWorker>(ai, "_bgWorker");
                PumpUntil(() => !worker.IsBusy, "the AI window's worker runs on");
                Pump();
                // Non-empty, so the All check below cannot pass on an empty list.
                Assert.NotEmpty(views);
                Assert.All(views, view => Assert.True(view.IsDisposed, view.Text));
                // Only calls after the first Start count, so a Stop from before the run cannot
                // satisfy the check.
                Assert.Contains("Invoke RenbeTec.DevicePlugin.DAQSim.AIMainForm.Stop", calls.SkipWhile(c => !c.EndsWith(".Start")));
                Settings.Default.Reload();
                // Reload reads the file, so 50 here shows that closing saved the setting.
                Assert.Equal(50m, Settings.Default.VAL_LOG_ITEMS_PER_PAGE);
            });
        }
    }
}
