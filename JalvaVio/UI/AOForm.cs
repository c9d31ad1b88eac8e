/*
 * Hosts an analog-output device in a dockable window. The actuator's own form sits in the left
 * split panel, and a time-domain chart view sits on the right, either in the dock panel or in the
 * alternate container chosen by ApplicationGlobal.UseUnixDockContainer. The start/stop button
 * flips IsRunning and starts or cancels a BackgroundWorker. The worker starts the actuator, waits
 * for its sampling information, starts the chart and then moves queued data blocks into it until
 * cancelled. RunWorkerCompleted stops the actuator and the chart and resets the toolbar.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.SignalAnalysisView;
using Frm = System.Windows.Forms.Form;

namespace JalvaVio.UI
{
    public partial class AOForm : DockContent
    {
        private string _deviceModuleName;
        private string _deviceAliasName;
        private string _devicePlatformName;
        private AnalogOutputPluginActuator _actuator;

        /// <summary>
        /// The actuator enqueues blocks through its DataQueue property, and the loop in
        /// BgWorker_DoWork dequeues them into the chart.
        /// </summary>
        private ConcurrentQueue<double[,]> _dataQueue;

        private DockContent _devicePluginContainer;
        private RealWaveformTimeDomainAnalysisView _timeDomainForm;

        /// <summary>
        /// It is reset just before the actuator starts, so the wait in BgWorker_DoWork ends only on
        /// a notification from the current start.
        /// </summary>
        private AutoResetEvent _eventForSamplingInfoUpdated;

        /// <summary>
        /// Both fields are filled by reference from GetSamplingInformation, either on the change
        /// event or after the wait times out, and are handed to the chart before it starts.
        /// </summary>
        private string[] _channelNames;
        private double _sampleRate;

        private bool _isRunning = false;
        /// <summary>
        /// Only a changed value touches the button. State is the inverse of running, and the image
        /// shows stop while running and start otherwise.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return _isRunning;
            }
            set
            {
                if (_isRunning != value)
                {
                    _isRunning = value;
                    Util.ControlCrossThreadInvoke(this, () =>
                    {
                        _guiStartOrStop.State = !_isRunning;
                        _guiStartOrStop.Image = _isRunning ? Properties.Resources.stop : Properties.Resources.start;
                    });
                }
            }
        }

        /// <summary>
        /// Guards _timeDomainForm, which both the UI handlers and the worker thread look up and
        /// replace.
        /// </summary>
        private readonly object LockOfAnalysisView = new object();

        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(AOForm));

        /// <summary>
        /// Hides whichever dock host is unused and connects to the actuator. If no actuator is
        /// found, it returns early with no events wired, and the handlers below check _actuator for
        /// null.
        /// </summary>
        public AOForm(string moduleName, string resourceName, string platformName)
        {
            _deviceModuleName = moduleName;
            _deviceAliasName = resourceName;
            _devicePlatformName = platformName;
            this.InitializeComponent();

            if (ApplicationGlobal.UseUnixDockContainer)
            {
                this._guiDockPanel.Hide();
            }
            else
            {
                this._guiUnixDockContainer.Hide();
                this._guiDockPanel.Theme = new VS2015LightTheme() { ColorPalette = { MainWindowActive = { Background = System.Drawing.Color.WhiteSmoke } } };
            }

            _isRunning = false;
            _dataQueue = new ConcurrentQueue<double[,]>();
            _eventForSamplingInfoUpdated = new AutoResetEvent(false);

            _actuator = Plugin.DevicePluginManager.GetAnalogOutputPluginActuator(moduleName, resourceName, platformName);
            if (_actuator == null) return;
            _actuator.SamplingInformationChanged += this.AOActuator_SamplingInformationChanged;
            _actuator.TaskTerminated += AOActuator_TaskTerminated;

            _actuator.DataQueue = _dataQueue;
        }

        /// <summary>
        /// IsRunning is flipped first, and then the old value decides the action: running cancels
        /// the worker, stopped starts it. The UI reset after a stop happens in
        /// BgWorker_RunWorkerCompleted.
        /// </summary>
        private void StartOrStop_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }

            try
            {
                bool oldValue = this.IsRunning;
                this.IsRunning = !this.IsRunning;

                if (oldValue)
                {
                    this._bgWorker.CancelAsync();
                }
                else
                {
                    this._bgWorker.RunWorkerAsync();
                }

                _guiToolStrip.Invalidate();
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// In the alternate container, a new view is added as a page and an existing one is only
        /// activated. The dock panel shows the view as a document either way.
        /// </summary>
        private void ShowChart_Click(object sender, EventArgs e)
        {
            try
            {
                lock (LockOfAnalysisView)
                {
                    _timeDomainForm = GetOrCreateTimeDomainAnalysisView(true, out bool isNew);

                    if (ApplicationGlobal.UseUnixDockContainer)
                    {
                        if (isNew)
                        {
                            _guiUnixDockContainer.AddPage(_timeDomainForm.Text, _timeDomainForm);
                        }
                        else
                        {
                            _guiUnixDockContainer.SetActivePage(_timeDomainForm);
                        }
                    }
                    else
                    {
                        _timeDomainForm.Show(this._guiDockPanel, DockState.Document);
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// A Form can be added to another control's Controls only after TopLevel is set to false.
        /// </summary>
        private void AOForm_Shown(object sender, EventArgs e)
        {
            if (_actuator == null) return;
            var form = (this._actuator.TargetInstance as Frm);
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;

            // The width is read before the form has a parent, so the left panel starts at the
            // plugin form's own width.
            this.splitContainer1.SplitterDistance = form.Width;
            this.splitContainer1.IsSplitterFixed = false;
            this.splitContainer1.Panel1.Controls.Add(form);
            form.Show();



            // Creating the view here means the worker later finds it without having to create one.
            _timeDomainForm = GetOrCreateTimeDomainAnalysisView(true, out bool isNew);

            if (ApplicationGlobal.UseUnixDockContainer)
            {
                if (isNew)
                {
                    _guiUnixDockContainer.AddPage(_timeDomainForm.Text, _timeDomainForm);
                }
                else
                {
                    _guiUnixDockContainer.SetActivePage(_timeDomainForm);
                }
            }
            else
            {
                _timeDomainForm.Show(this._guiDockPanel, DockState.Document);
            }
        }

        /// <summary>
        /// Stops actuator events from reaching the closing form, requests cancellation if the
        /// worker is busy, and closes the views in both hosts.
        /// </summary>
        private void AOForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this._actuator != null)
                {
                    this._actuator.SamplingInformationChanged -= this.AOActuator_SamplingInformationChanged;
                    this._actuator.TaskTerminated -= AOActuator_TaskTerminated;
                }
                if (_bgWorker.IsBusy)
                {
                    _bgWorker.CancelAsync();
                }
                DockPanelUtil.CloseAllDockForms(_guiDockPanel, _guiUnixDockContainer);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        private void AOActuator_SamplingInformationChanged(object sender, EventArgs e)
        {
            this._actuator.GetSamplingInformation(ref this._channelNames, ref this._sampleRate);
            this._eventForSamplingInfoUpdated.Set();
        }

        /// <summary>
        /// Cancelling ends the worker's loop, and RunWorkerCompleted then stops the actuator and
        /// the chart.
        /// </summary>
        private void AOActuator_TaskTerminated(object sender, EventArgs e)
        {
            _bgWorker.CancelAsync();
        }

        /// <summary>
        /// Runs on the worker thread. The chart button stays disabled for the whole run and is
        /// re-enabled in BgWorker_RunWorkerCompleted.
        /// </summary>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                this._guiShowChart.Enabled = false;
            });
            // Resetting before Start stops a signal left over from an earlier run from ending the
            // wait below at once.
            _eventForSamplingInfoUpdated.Reset();

            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                this._actuator.Start();
            });

            // Wait up to 3 seconds for task configuration complete. (for devices which take a long time to configure task, such as UsbDevice)
            Stopwatch waitStopwatch = new Stopwatch();
            waitStopwatch.Start();
            TimeSpan timeout = TimeSpan.FromSeconds(3);
            // Each pass waits up to 10 ms on the event and then sleeps 10 ms, so the 3 s limit
            // allows about 150 passes.
            while (waitStopwatch.Elapsed < timeout)
            {
                if (_eventForSamplingInfoUpdated.WaitOne(10))
                {
                    break;
                }
                else
                {
                    // Exit loop if cancellation is pending.
                    if (_bgWorker.CancellationPending)
                    {
                        return;
                    }

                    // Sleep 10 ms to prevent dead lock in GDI+ threads.
                    Thread.Sleep(10);
                }
            }
            if (waitStopwatch.Elapsed >= timeout)
            {
                _log.Warn("Wait for AIActuator.SamplingInformationChanged Event timeout." + waitStopwatch.ElapsedMilliseconds);
                this._actuator.GetSamplingInformation(ref this._channelNames, ref this._sampleRate);
            }

            // Start sampling information.

            lock (LockOfAnalysisView)
            {
                // Passing false only looks up the view from AOForm_Shown or ShowChart_Click. If
                // none is registered, the loop below still dequeues blocks but commits them
                // nowhere.
                _timeDomainForm = GetOrCreateTimeDomainAnalysisView(false);
                if (_timeDomainForm != null)
                {
                    _timeDomainForm.SetSamplingInformation(_channelNames, _sampleRate);
                    _timeDomainForm.Start();
                }
            }

            double[,] data = null;

            // Keep thread running until task canceled.
            while (true)
            {
                // Received post-processed data.
                if (_dataQueue.Count > 0 && _dataQueue.TryDequeue(out data))
                {
                    _timeDomainForm?.CommitData(data);
                }

                // Cancel asked.
                if (_bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Sleep 10 ms to prevent dead lock in GDI+ threads.
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Actuator and chart are stopped in separate try blocks, so a failure in one does not skip
        /// the other or the UI reset that follows.
        /// </summary>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(e.Error);
            }

            try
            {
                _actuator?.Stop();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }

            try
            {
                lock (LockOfAnalysisView)
                {
                    _timeDomainForm = GetOrCreateTimeDomainAnalysisView(false);
                    _timeDomainForm?.Stop();
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }

            // The field is written directly, bypassing the setter, and the button gets the same
            // values the setter gives for false.
            _isRunning = false;
            _guiStartOrStop.State = true;
            _guiStartOrStop.Image = Properties.Resources.start;
            _guiShowChart.Enabled = true;
            _guiToolStrip.Invalidate();
        }

        private RealWaveformTimeDomainAnalysisView GetOrCreateTimeDomainAnalysisView(bool createIfNotExist)
        {
            return GetOrCreateTimeDomainAnalysisView(createIfNotExist, out bool isNew);
        }

        /// <summary>
        /// Views are shared through FormUtil under an alias built from the three device names, so
        /// each device gets one view. For example, module M, alias R and platform P give
        /// AOTimeDomainAnalysisView-M-R-P. isNew is true whenever nothing was registered, even when
        /// null is returned.
        /// </summary>
        private RealWaveformTimeDomainAnalysisView GetOrCreateTimeDomainAnalysisView(bool createIfNotExist, out bool isNew)
        {
            string alias = $"AOTimeDomainAnalysisView-{_deviceModuleName}-{_deviceAliasName}-{_devicePlatformName}";
            var f = FormUtil.GetForm(alias);
            isNew = f == null;
            if (f != null)
            {
                return f as RealWaveformTimeDomainAnalysisView;
            }
            else if (createIfNotExist)
            {
                RealWaveformTimeDomainAnalysisView form = new RealWaveformTimeDomainAnalysisView(new RealWaveformTimeDomainAnalysisView.AITimeDomainLayoutSetting()
                {
                    MinChartPixel = (int)Properties.Settings.Default.MIN_CHART_HEIGHT_PX,
                    MaxAnalysisResPixel = (int)Properties.Settings.Default.MAX_ANALYSIS_HEIGHT_PX,
                    AnalysisPanelVisible = false,
                });
                FormUtil.AddForm(alias, form);

                return form as RealWaveformTimeDomainAnalysisView;
            }
            else
            {
                return null;
            }
        }

        private void HandleError(Exception ex)
        {
            _log.Error("", ex);
            System.Windows.Forms.MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
