/*
 * Dockable form that embeds a device plugin's own form in the left split panel and shows a digital
 * waveform analysis view on the right, then runs acquisition on a BackgroundWorker. Start launches
 * the worker, which starts the actuator and waits up to three seconds for sampling information. It
 * passes the channel names and rate to each registered view, then repeatedly dequeues byte[,]
 * blocks from a queue handed to the actuator and commits each block to every view until
 * cancellation. The view list is shared by the UI thread and the worker, and both lock on the list
 * itself. Completion stops the actuator and the views and restores the toolbar.
 */
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.SignalAnalysisView;
using RenbeTec.GUI.WaveformFileViewer;
using JalvaVio.Plugin;
using JalvaVio.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    public partial class DynamicDIForm : DockContent
    {
        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(DynamicDIForm));

        private string _deviceModuleName;
        private string _deviceAliasName;
        private string _devicePlatformName;

        private DynamicDigitalInputPluginActuator _actuator;
        private DockContent _devicePluginContainer;
        /// <summary>
        /// Written by GetSamplingInformationFromAIActuator, either from the actuator's
        /// SamplingInformationChanged event or from the worker after a timeout.
        /// </summary>
        private double _sampleRate;
        private string[] _samplingInfoChannelNames;
        private List<IDigitalSignalAnalysisView> _allSignalAnalysisViews;
        /// <summary>
        /// Given to the actuator as its DataQueue in the constructor; the worker loop dequeues from
        /// it.
        /// </summary>
        private ConcurrentQueue<byte[,]> _dataQueue;
        /// <summary>
        /// Set when the actuator reports new sampling information. It is reset at each worker start
        /// so a signal left over from an earlier run is not taken as the answer for this one.
        /// </summary>
        private System.Threading.AutoResetEvent _eventForSamplingInfoUpdated;
        private int _bufferElementCount;

        public DynamicDIForm(string moduleName, string resourceName, string platformName)
        {
            _deviceModuleName = moduleName;
            _deviceAliasName = resourceName;
            _devicePlatformName = platformName;
            InitializeComponent();

            if (ApplicationGlobal.UseUnixDockContainer)
            {
                _guiDockPanel.Hide();
            }
            else
            {
                _guiUnixDockContainer.Hide();
                var theme = new VS2015LightTheme();
                theme.ColorPalette.MainWindowActive.Background = System.Drawing.Color.WhiteSmoke;
                _guiDockPanel.Theme = theme;
            }
            // These are created before the early return below, so the locks in the closing and
            // completion handlers never see a null list, even without a device.
            _dataQueue = new ConcurrentQueue<byte[,]>();
            _allSignalAnalysisViews = new List<IDigitalSignalAnalysisView>();
            _eventForSamplingInfoUpdated = new System.Threading.AutoResetEvent(initialState: false);

            _actuator = DevicePluginManager.GetDynamicDigitalInputPluginActuator(moduleName, resourceName, platformName);
            // Without an actuator no events are wired; Shown returns at once and the Start button
            // asks the user to set a device.
            if (_actuator == null) return;
            _actuator.SamplingInformationChanged += DynamicDIActuator_SamplingInformationChanged;
            _actuator.TaskTerminated += DynamicDIActuator_TaskTerminated;
            _actuator.DataQueue = _dataQueue;
        }

        private void GetSamplingInformationFromAIActuator()
        {
            string[] channelNames;
            _actuator.GetSamplingInformation(out channelNames, out _sampleRate);
            // Keeps only the text before the first "@@" in each name, e.g. "Port0@@Line3" becomes
            // "Port0"; a name without "@@" is kept whole.
            _samplingInfoChannelNames = channelNames.Select(x => x.Split(new string[] { "@@" }, StringSplitOptions.None)[0]).ToArray();
        }

        private DynamicDIAnalysisView GetOrCreateDigitalWaveformAnalysisView(out bool isNew)
        {
            // The name combines module, alias and platform, so the same device finds its already
            // registered view instead of creating a second one.
            string formName = "DynamicDIAnalysisForm-" + _deviceModuleName + "-" +
                _deviceAliasName + "-" + _devicePlatformName;

            var form = FormUtil.GetForm(formName);
            isNew = (form == null);
            // Handlers are hooked and the view is added to this form's list only when it is
            // created, so the list holds no duplicates.
            if (isNew)
            {
                form = new DynamicDIAnalysisView();
                form.FormClosing += SignalAnalysisView_FormClosing;
                var digitalSignalAnalysisView = form as IDigitalSignalAnalysisView;
                digitalSignalAnalysisView.AnalysisCompleted += SignalAnalysisView_AnalysisCompleted;
                _allSignalAnalysisViews.Add(digitalSignalAnalysisView);
                FormUtil.AddForm(formName, form);
            }
            return form as DynamicDIAnalysisView;
        }

        private void HandleError(Exception ex)
        {
            _log.Error("", ex);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void DynamicDIForm_Shown(object sender, EventArgs e)
        {
            if (_actuator == null) return;
            try
            {
                // 设置ActuatorForm显示
                var foundForm = _actuator.TargetInstance as Form;
                // TopLevel must be cleared before the form is added to Panel1, because WinForms
                // refuses to add a top-level form as a child control.
                foundForm.TopLevel = false;
                foundForm.FormBorderStyle = FormBorderStyle.None;
                foundForm.Dock = DockStyle.Fill;
                // The splitter is placed at the plugin form's current width so the left panel
                // opens wide enough to show it.
                splitContainer1.SplitterDistance = foundForm.Width;
                splitContainer1.IsSplitterFixed = false;
                splitContainer1.Panel1.Controls.Add(foundForm);
                foundForm.Show();

                // 设置特征线分析窗口显示
                bool isNew;
                var form = GetOrCreateDigitalWaveformAnalysisView(out isNew);
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNew)
                    {
                        _guiUnixDockContainer.AddPage(form.Text, form);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(form);
                    }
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

        private void DynamicDIForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Unhooking first stops the actuator from raising events into this closing form.
                if (_actuator != null)
                {
                    _actuator.SamplingInformationChanged -= DynamicDIActuator_SamplingInformationChanged;
                    _actuator.TaskTerminated -= DynamicDIActuator_TaskTerminated;
                }
                if (_bgWorker.IsBusy)
                {
                    // Cancellation is asynchronous; the actuator and views are stopped later in
                    // BgWorker_RunWorkerCompleted.
                    _bgWorker.CancelAsync();
                }
                DockPanelUtil.CloseAllDockForms(_guiDockPanel, _guiUnixDockContainer);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void DynamicDIActuator_SamplingInformationChanged(object sender, EventArgs e)
        {
            GetSamplingInformationFromAIActuator();
            // Releases the worker's wait loop in BgWorker_DoWork once the fields above hold the
            // new values.
            _eventForSamplingInfoUpdated.Set();
        }

        private void DynamicDIActuator_TaskTerminated(object sender, EventArgs e)
        {
            // Makes the worker loop exit, which leads to RunWorkerCompleted stopping the actuator
            // and views and resetting the toolbar.
            _bgWorker.CancelAsync();
        }

        private void SignalAnalysisView_AnalysisCompleted(object sender, RenbeTec.Public.Struct.TaskDataAvailableEventArgs e)
        {
        }

        private void SignalAnalysisView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Takes the same lock the worker holds while it commits data, so a view is never
            // removed during that enumeration.
            lock (_allSignalAnalysisViews)
            {
                var dv = sender as IDigitalSignalAnalysisView;
                dv.AnalysisCompleted -= SignalAnalysisView_AnalysisCompleted;
                (sender as Form).FormClosing -= SignalAnalysisView_FormClosing;
                _allSignalAnalysisViews.Remove(dv);
            }
        }

        private void GuiStartOrStop_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }
            try
            {
                // While running, a click only requests cancellation; the button returns to Start
                // in RunWorkerCompleted.
                if (_bgWorker.IsBusy)
                {
                    _bgWorker.CancelAsync();
                }
                else
                {
                    _bgWorker.RunWorkerAsync();
                    // State false shows the designer's OffText "Stop" in Firebrick.
                    _guiStartOrStop.State = false;
                    _guiStartOrStop.Image = Resources.stop;
                    _guitoolStrip.Invalidate();
                }
                // In either case a background thread disables the button for about one second, so
                // a quick second click cannot start and stop the worker in rapid succession.
                new System.Threading.Thread(() =>
                {
                    // Invoke UI thread to disable start/stop button.
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() => { _guiStartOrStop.Enabled = false; }));
                    }
                    System.Threading.Thread.Sleep(1000);
                    // Invoke UI thread to enable start/stop button.
                    if (InvokeRequired && IsHandleCreated)
                    {
                        Invoke(new Action(() => { _guiStartOrStop.Enabled = true; }));
                    }
                })
                {
                    IsBackground = true
                }.Start();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiDynamicDigtalAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                bool isNew;
                var form = GetOrCreateDigitalWaveformAnalysisView(out isNew);
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNew)
                    {
                        _guiUnixDockContainer.AddPage(form.Text, form);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(form);
                    }
                }
                else
                {
                    // Unlike the Shown handler, no DockState is passed here.
                    form.Show(_guiDockPanel);
                }                
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The Waveform button stays disabled for the run, because views receive sampling
            // information and Start only once below; a view added later would miss them.
            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                _guiDynamicDigtalAnalysis.Enabled = false;
            });
            // The reset comes before Start so only a signal raised by this start can end the wait.
            _eventForSamplingInfoUpdated.Reset();
            _actuator.Start();

            // Wait for sampling information.
            var sw = new Stopwatch();
            sw.Start();
            var delayTime = TimeSpan.FromSeconds(3);
            // Each pass waits 10 ms on the event and then sleeps 10 ms, so the three-second limit
            // is checked roughly every 20 ms, and cancellation is seen within one pass.
            while (sw.Elapsed < delayTime)
            {
                if (_eventForSamplingInfoUpdated.WaitOne(10))
                {
                    break;
                }
                if (_bgWorker.CancellationPending)
                {
                    return;
                }
                System.Threading.Thread.Sleep(10);
            }
            // On timeout the sampling information is read from the actuator directly instead of
            // waiting for its event.
            if (sw.Elapsed >= delayTime)
            {
                GetSamplingInformationFromAIActuator();
            }
            // Set sampling information for all existing analysis view.
            var channelNames = _samplingInfoChannelNames;
            if (_allSignalAnalysisViews != null)
            {
                lock (_allSignalAnalysisViews)
                {
                    foreach (var dv in _allSignalAnalysisViews)
                    {
                        dv.SetSamplingInformation(channelNames, _sampleRate);
                        dv.Start();
                    }
                }
            }
            _bufferElementCount = 0;

            // Each pass takes at most one block from the queue, hands the same array to every view
            // under the list lock, checks for cancellation, and then sleeps 10 ms.
            while (true)
            {
                byte[,] data;
                if (_dataQueue.Count > 0 && _dataQueue.TryDequeue(out data))
                {
                    var digitalData = data;
                    lock (_allSignalAnalysisViews)
                    {
                        foreach (var frm in _allSignalAnalysisViews)
                        {
                            frm.CommitData(digitalData);
                        }
                    }
                }
                if (_bgWorker.CancellationPending)
                {
                    // Marks the run as cancelled in RunWorkerCompletedEventArgs.
                    e.Cancel = true;
                    return;
                }
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends by cancellation, error or early return. Each
        /// stage has its own try, so a failing actuator Stop still lets the views stop and the
        /// toolbar reset.
        /// </summary>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // The inner exception's message is added because the worker's error may wrap the
                // device's own exception.
                MessageBox.Show(e.Error.Message + Environment.NewLine + (e.Error.InnerException != null ? e.Error.InnerException.Message : ""));
            }
            try
            {
                _actuator?.Stop();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + (ex.InnerException != null ? ex.InnerException.Message : ""));
            }
            try
            {
                lock (_allSignalAnalysisViews)
                {
                    foreach (IDigitalSignalAnalysisView dv in _allSignalAnalysisViews)
                    {
                        dv.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + (ex.InnerException != null ? ex.InnerException.Message : ""));
            }

            // Restores the Start text, image and Waveform button that the start click and the
            // worker changed.
            _guiStartOrStop.State = true;
            _guiStartOrStop.Image = Resources.start;
            _guiDynamicDigtalAnalysis.Enabled = true;
            _guitoolStrip.Invalidate();
        }
    }
}
