/*
 * Hosts an analog-input device's own panel beside docked time-domain and frequency-domain analysis
 * views, and runs acquisition on a BackgroundWorker. The constructor gives the device actuator a
 * shared ConcurrentQueue. The worker starts the actuator, waits for its sampling information, and
 * configures and starts every registered view. It then dequeues sample blocks, optionally windows
 * them to a fixed length, optionally passes them through the express filter, and commits them to
 * all views. The worker and the view-closing handler lock _allSignalAnalysisViews while they
 * iterate or change it. Start, one-shot, task termination and form closing all end a run through
 * cancellation, after which RunWorkerCompleted stops the actuator and views and restores the
 * toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;
using WeifenLuo.WinFormsUI.Docking;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.SignalAnalysisView;
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.Public.Struct;

using JalvaVio.DspPluginFunction;

namespace JalvaVio.UI
{
    public partial class AIFormPlus : DockContent
    {
        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(AIFormPlus));

        /// <summary>
        /// Controls how incoming blocks are sized before analysis; the instance is handed to the
        /// settings dialog, whose button is disabled while a run is active.
        /// </summary>
        public class AIFormPlusSetting
        {
            /// <summary>
            /// When true, each dequeued block goes to the views as delivered; when false,
            /// AddSampleToBuffer keeps a sliding window of ProcessLengthInSamples rows.
            /// </summary>
            public bool ProcessLengthAuto { get; set; } = true;
            public int ProcessLengthInSamples { get; set; } = 10000;
        }
        /// <summary>
        /// Together these form ConfigFileDirectory/Filters/TotalFilterParameters.json, which is
        /// loaded by the constructor and written after the filter dialog closes.
        /// </summary>
        private const string FilterPluginConfigFolderName = "Filters";
        private const string FilterPluginConfigFileName = "TotalFilterParameters.json";
        #region common
        /// <summary>
        /// InitializeComponent must run before the dock hosts are touched. When no actuator is
        /// found, construction stops before any event is subscribed; Shown then skips embedding,
        /// and both start buttons only show a prompt.
        /// </summary>
        public AIFormPlus(string moduleName, string resourceName, string platformName)
        {
            _deviceModuleName = moduleName;
            _deviceAliasName = resourceName;
            _devicePlatformName = platformName;
            InitializeComponent();

            // Only one of the two dock hosts stays visible: either the Unix container, or the
            // DockPanel with a light theme.
            if (ApplicationGlobal.UseUnixDockContainer)
            {
                _guiDockPanel.Hide();
            }
            else
            {
                _guiUnixDockContainer.Hide();
                var theme = new VS2015LightTheme();
                theme.ColorPalette.MainWindowActive.Background = Color.WhiteSmoke;
                _guiDockPanel.Theme = theme;
            }
            _dataQueue = new ConcurrentQueue<double[,]>();
            _allSignalAnalysisViews = new List<IRealWaveformAnalysisView>();
            _eventForSamplingInfoUpdated = new AutoResetEvent(false);
            _preprocessPluginManager = new PreprocessPluginManager();
            _filterPluginConfigFilePath = Path.Combine(ApplicationGlobal.ConfigFileDirectory, FilterPluginConfigFolderName, FilterPluginConfigFileName);
            // A missing file leaves the filter at its defaults; a file that fails to load is
            // logged and does not stop construction.
            if (File.Exists(_filterPluginConfigFilePath))
            {
                try
                {
                    _preprocessPluginManager.ExpressFilter.LoadFromFile(_filterPluginConfigFilePath);
                }
                catch (Exception ex)
                {
                    _log.Error("Failed to load filter plugin config from file " + _filterPluginConfigFilePath + ".", ex);
                }
            }
            _aIFormPlusSetting = new AIFormPlusSetting();

            _actuator = Plugin.DevicePluginManager.GetAnalogInputPluginActuator(moduleName, resourceName, platformName);
            if (_actuator == null) return;
            _actuator.SamplingInformationChanged += AIActuator_SamplingInformationChanged;
            _actuator.TaskTerminated += AIActuator_TaskTerminated;
            // The actuator writes sample blocks into this queue and BgWorker_DoWork dequeues them,
            // so both sides hold the same instance.
            _actuator.DataQueue = _dataQueue;
        }
        private void GetSamplingInformationFromAIActuator()
        {
            _actuator.GetSamplingInformation(out string[] names, out _sampleRate);
            _samplingInfoChannelNames = names.Select(x => x.Split(new[] { "@@" }, StringSplitOptions.None)[0]).ToArray();
            _samplingInfoChannelDataUnits = names.Select(x =>
            {
                var split = x.Split(new[] { "@@" }, StringSplitOptions.None);
                if (split.Length < 2)
                {
                    return "";
                }
                return split[1];
            }).ToArray();
        }
        #endregion
        #region Analysis Views
        /// <summary>
        /// Builds the fixed-length window used when ProcessLengthAuto is false. Rows are samples
        /// and columns are channels. Until the window is full, it returns a new array holding
        /// everything received so far; after that, it shifts old rows up and appends the new block,
        /// always keeping the latest ProcessLengthInSamples rows.
        /// </summary>
        double[,] AddSampleToBuffer(double[,] pendingData)
        {
            // Changing the window length or the channel count discards the accumulated samples and
            // starts from a zeroed buffer.
            if (_pendingDataBufferPre.GetLength(0) != _aIFormPlusSetting.ProcessLengthInSamples ||
                 _pendingDataBufferPre.GetLength(1) != pendingData.GetLength(1))
            {
                _bufferElementCount = 0;
                _pendingDataBufferPre = new double[_aIFormPlusSetting.ProcessLengthInSamples, pendingData.GetLength(1)];
            }
            var catchCnt = _bufferElementCount;
            // Full branch, for example with a window of 10 and 8 rows held, and a new block of 4
            // rows: catchStart = 4 - (10 - 8) = 2, and the count becomes 12. Rows 0..5 take old
            // rows 2..7, and rows 6..9 take the new block.
            if (_bufferElementCount + pendingData.GetLength(0) >= _pendingDataBufferPre.GetLength(0))
            {

                int catchStart;
                // Once the count has reached the window size, it is no longer updated, and each
                // call shifts by exactly the block length.
                if (_bufferElementCount < _pendingDataBufferPre.GetLength(0))
                {
                    catchStart = pendingData.GetLength(0) - (_pendingDataBufferPre.GetLength(0) - _bufferElementCount);
                    _bufferElementCount = _bufferElementCount + pendingData.GetLength(0);
                }
                else
                    catchStart = (pendingData.GetLength(0));
                for (int j = 0; j < _pendingDataBufferPre.GetLength(1); j++)
                {
                    // When a block is longer than the window, no old rows survive and only the
                    // block's last rows are copied, starting at index n minus window.
                    int a = Math.Max(0, pendingData.GetLength(0) - _pendingDataBufferPre.GetLength(0));
                    for (int i = 0; i < _pendingDataBufferPre.GetLength(0); i++)
                    {
                        if (i < _pendingDataBufferPre.GetLength(0) - pendingData.GetLength(0))
                            _pendingDataBufferPre[i, j] = _pendingDataBufferPre[i + catchStart, j];
                        else
                        {
                            _pendingDataBufferPre[i, j] = pendingData[a, j];
                            a++;
                        }
                    }
                }
                // The returned array is the live buffer, which the next call overwrites in place.
                return _pendingDataBufferPre;
            }
            else
            {
                // Before the window fills, the views get growing blocks: with a window of 10 and
                // blocks of 4, the first two calls return 4 and then 8 rows, and the third call
                // returns the full 10-row window.
                var catchRef = new double[catchCnt + pendingData.GetLength(0), _pendingDataBufferPre.GetLength(1)];
                for (int i = 0; i < catchCnt; i++)
                    for (int j = 0; j < _pendingDataBufferPre.GetLength(1); j++)
                        catchRef[i, j] = _pendingDataBufferPre[i, j];

                for (int i = 0; i < pendingData.GetLength(0); i++)
                {
                    for (int j = 0; j < _pendingDataBufferPre.GetLength(1); j++)
                    {
                        catchRef[i + catchCnt, j] = pendingData[i, j];
                        // New rows are also stored in the buffer so that later calls can shift
                        // them.
                        _pendingDataBufferPre[i + catchCnt, j] = pendingData[i, j];
                    }
                    _bufferElementCount++;
                }
                return catchRef;
            }
        }
        /// <summary>
        /// The key ties the view to this device's module, alias and platform, so a second request
        /// returns the form already registered with FormUtil. isNew tells the caller whether the
        /// view was created here.
        /// </summary>
        private RealWaveformTimeDomainAnalysisView GetOrCreateTimeDomainAnalysisView(out bool isNew)
        {
            var selectViewKey = "AITimeDomainAnalysisView-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName;
            var res = FormUtil.GetForm(selectViewKey);
            isNew = res == null;
            if (res == null)
            {
                res = new RealWaveformTimeDomainAnalysisView(new RealWaveformTimeDomainAnalysisView.AITimeDomainLayoutSetting()
                {
                    MinChartPixel = (int)Properties.Settings.Default.MIN_CHART_HEIGHT_PX,
                    MaxAnalysisResPixel = (int)Properties.Settings.Default.MAX_ANALYSIS_HEIGHT_PX,
                });

                // These subscriptions are undone in SignalAnalysisView_FormClosing, which also
                // removes the view from the list the worker feeds.
                res.FormClosing += SignalAnalysisView_FormClosing;
                (res as IRealWaveformAnalysisView).AnalysisCompleted += SignalAnalysisView_AnalysisCompleted;
                (res as IRealWaveformAnalysisView).AggregateExceptionOccured += SignalAnalysisView_AggregateExceptionOccured;

                _allSignalAnalysisViews.Add(res as IRealWaveformAnalysisView);
                FormUtil.AddForm(selectViewKey, res);
            }
            return res as RealWaveformTimeDomainAnalysisView;

        }
        /// <summary>
        /// Same pattern as the time-domain view, with its own key prefix.
        /// </summary>
        private RealWaveformFrequencyDomainAnalysisView GetOrCreateFreqDomainAnalysisView(out bool isNew)
        {
            var selectViewKey = "AIFreqDomainAnalysisView-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName;
            var res = FormUtil.GetForm(selectViewKey);
            isNew = res == null;
            if (res == null)
            {
                res = new RealWaveformFrequencyDomainAnalysisView(new RealWaveformFrequencyDomainAnalysisView.AIFrequencyDomainLayoutSetting()
                {
                    MinChartPixel = (int)Properties.Settings.Default.MIN_CHART_HEIGHT_PX,
                    MaxAnalysisResPixel = (int)Properties.Settings.Default.MAX_ANALYSIS_HEIGHT_PX,
                    SpectrumConfigPanelVisible = !ApplicationGlobal.IsUnix && Properties.Settings.Default.VAL_AIFORM_SPECTRUM_CONFIG_VISIBLE,
                    SpectrumAveragingEnabled = !ApplicationGlobal.IsUnix && Properties.Settings.Default.VAL_AIFORM_SPECTRUM_AVG_ENABLED,
                });

                res.FormClosing += SignalAnalysisView_FormClosing;
                (res as IRealWaveformAnalysisView).AnalysisCompleted += SignalAnalysisView_AnalysisCompleted;
                (res as IRealWaveformAnalysisView).AggregateExceptionOccured += SignalAnalysisView_AggregateExceptionOccured;
                _allSignalAnalysisViews.Add(res as IRealWaveformAnalysisView);
                FormUtil.AddForm(selectViewKey, res);
            }
            return res as RealWaveformFrequencyDomainAnalysisView;

        }
        /// <summary>
        /// Used by the UI handlers and for worker exceptions reported through RunWorkerCompleted.
        /// </summary>
        private void HandleError(Exception ex)
        {
            _log.Error("", ex);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
        #region gui

        #endregion
        private void AIFormPlus_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Embeds the actuator's own form in the left panel, then creates both analysis views and
        /// lays them out side by side.
        /// </summary>
        private void AIFormPlus_Shown(object sender, EventArgs e)
        {
            if (_actuator == null) return;
            try
            {
                var content = _actuator.TargetInstance as Form;
                // A Form must have TopLevel set to false before it can be added as a child
                // control.
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.None;
                content.Dock = DockStyle.Fill;
                // The left panel is sized to the plugin form's width; the designer's FixedPanel
                // setting keeps that width when the window resizes.
                splitContainer1.SplitterDistance = content.Width;
                splitContainer1.IsSplitterFixed = false;
                splitContainer1.Panel1.Controls.Add(content);
                content.Show();
                var timeView = GetOrCreateTimeDomainAnalysisView(out bool _);
                var freqView = GetOrCreateFreqDomainAnalysisView(out bool _);
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    // On the Unix host, both views share one page, split 0.65 to 0.35 with a
                    // vertical orientation.
                    _guiUnixDockContainer.AddPage(timeView.Text, timeView, freqView.Text, freqView, 0.65f, Orientation.Vertical);
                }
                else
                {
                    freqView.Show(this._guiDockPanel, DockState.Document);
                    // The time view docks to the left of the frequency view's pane and takes 0.35
                    // of its width.
                    timeView.Show(freqView.Pane, DockAlignment.Left, 0.35);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Unsubscribing first keeps the actuator from calling into a closing form. Cancelling the
        /// worker leads to RunWorkerCompleted, which stops the actuator.
        /// </summary>
        private void AIFormPlus_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_actuator != null)
                {
                    _actuator.SamplingInformationChanged -= AIActuator_SamplingInformationChanged;
                    _actuator.TaskTerminated -= AIActuator_TaskTerminated;
                }
                if (_bgWorker.IsBusy)
                {
                    _bgWorker.CancelAsync();
                }
                DockPanelUtil.CloseAllDockForms(_guiDockPanel, _guiUnixDockContainer);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Toggles continuous acquisition: a running worker is cancelled, otherwise a new run
        /// starts.
        /// </summary>
        private void GuiStartOrStop_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }
            try
            {
                if (_bgWorker.IsBusy)
                {
                    _bgWorker.CancelAsync();
                }
                else
                {
                    // Resetting the counter gives each run a fresh budget of 10 logged view
                    // exceptions.
                    _isOneShotMode = false;
                    _analysisViewErrorLogCount = 0;
                    _bgWorker.RunWorkerAsync();
                    // The other mode's button stays disabled until RunWorkerCompleted re-enables
                    // it.
                    _guiOneShot.Enabled = false;
                    _guiStartOrStop.State = false;
                    _guiStartOrStop.Image = Properties.Resources.stop;
                    _guiToolStrip.Invalidate();
                }
                // Disables the clicked button for about one second so that a quick second click
                // cannot cancel or restart at once. The IsHandleCreated check skips re-enabling
                // once the form's handle is gone.
                new Thread(() =>
                {
                    if (InvokeRequired)
                        Invoke(new Action(() =>
                        {
                            _guiStartOrStop.Enabled = false;
                        }));
                    Thread.Sleep(1000);
                    if (InvokeRequired && IsHandleCreated)
                        Invoke(new Action(() =>
                        {
                            _guiStartOrStop.Enabled = true;
                        }));
                }) { IsBackground = true }.Start();

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Mirrors GuiStartOrStop_Click with the roles of the two buttons swapped. In this mode,
        /// the worker ends on its own once every view has completed an analysis.
        /// </summary>
        private void GuiOneShot_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }
            try
            {
                if (_bgWorker.IsBusy)
                {
                    _bgWorker.CancelAsync();
                }
                else
                {
                    _isOneShotMode = true;
                    _analysisViewErrorLogCount = 0;
                    _bgWorker.RunWorkerAsync();
                    _guiStartOrStop.Enabled = false;
                    _guiOneShot.State = false;
                    _guiOneShot.Image = Properties.Resources.stop;
                    _guiToolStrip.Invalidate();
                }
                new Thread(() =>
                {
                    if (InvokeRequired)
                        Invoke(new Action(() =>
                        {
                            _guiOneShot.Enabled = false;
                        }));
                    Thread.Sleep(1000);
                    if (InvokeRequired && IsHandleCreated)
                        Invoke(new Action(() =>
                        {
                            _guiOneShot.Enabled = true;
                        }));
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// On the Unix host, a page is added only for a new view and an existing one is activated;
        /// otherwise the DockPanel shows the view.
        /// </summary>
        private void GuiTimeDomainAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                var timeView = GetOrCreateTimeDomainAnalysisView(out bool isNew);
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNew)
                    {
                        _guiUnixDockContainer.AddPage(timeView.Text, timeView);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(timeView);
                    }
                }
                else
                {
                    timeView.Show(_guiDockPanel);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiFrequencyDomainAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                var freqView = GetOrCreateFreqDomainAnalysisView(out bool isNew);
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNew)
                    {
                        _guiUnixDockContainer.AddPage(freqView.Text, freqView);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(freqView);
                    }
                }
                else
                {
                    freqView.Show(_guiDockPanel);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        private void GuiStripChart_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The dialog receives the live setting object that the worker reads on each block.
        /// </summary>
        private void GuiDisplaySetting_Click(object sender, EventArgs e)
        {
            var frm = new AISettingForm(_aIFormPlusSetting)
            {
                StartPosition = FormStartPosition.CenterScreen,
            };
            frm.ShowDialog();
        }
        /// <summary>
        /// The configuration is saved right after the dialog so the constructor picks it up next
        /// time; load or save failures surface through HandleError.
        /// </summary>
        private void GuiPreprocessPlugin_Click(object sender, EventArgs e)
        {
            try
            {
                _preprocessPluginManager.ExpressFilter.ShowConfigDialog();
                _preprocessPluginManager.ExpressFilter.SaveToFile(_filterPluginConfigFilePath);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Disables the actions that would change views, settings or the filter during the run;
            // RunWorkerCompleted re-enables them.
            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                _guiTimeDomainAnalysis.Enabled = false;
                _guiFreqDomainAnalysis.Enabled = false;
                _guiSetting.Enabled = false;
                _guiPreprocessPlugin.Enabled = false;
            });

            // Clears any signal left from an earlier change, so the wait below only sees
            // information raised after this start.
            _eventForSamplingInfoUpdated.Reset();
            _actuator.Start();
            var sw = new Stopwatch();

            sw.Start();
            var timeout = TimeSpan.FromSeconds(3);
            // Polls for up to 3 s in steps of about 20 ms, 10 ms of waiting plus 10 ms of sleep. A
            // cancellation here returns before any view is started, and RunWorkerCompleted still
            // stops the actuator.
            while (sw.Elapsed < timeout)
            {
                if (_eventForSamplingInfoUpdated.WaitOne(10)) { break; }
                if (_bgWorker.CancellationPending) { return; }
                Thread.Sleep(10);
            }
            // On timeout, the information is read directly so that the views still get names and a
            // rate.
            if (sw.Elapsed >= timeout)
            {
                _log.Warn("Wait for AIActuator.SamplingInformationChanged Event timeout." + sw.ElapsedMilliseconds);
                GetSamplingInformationFromAIActuator();
            }
            string[] filteredChNames = _samplingInfoChannelNames;

            // The filter may change the channel list, so the views are configured with its output
            // names.
            if (_preprocessPluginManager.ExpressFilterEnabled)
            {
                filteredChNames = _preprocessPluginManager.ExpressFilter.CommitDataNames(_samplingInfoChannelNames);
            }
            lock (_allSignalAnalysisViews)
            {
                foreach (var item in _allSignalAnalysisViews)
                {
                    item.SetSamplingInformation(filteredChNames, _sampleRate);
                    item.Start();
                }
            }
            double[,] res, catchRef;
            double[,] outVoltageData = null;
            // The count is reset so that each run's window starts empty; the buffer array keeps
            // its size if the settings are unchanged.
            _bufferElementCount = 0;
            while (true)
            {
                // At most one block is taken per pass, and each pass ends with a 10 ms sleep.
                if (_dataQueue.Count > 0 && _dataQueue.TryDequeue(out res))
                {
                    if (_aIFormPlusSetting.ProcessLengthAuto)
                    {
                        var refRef = res;
                        if (_preprocessPluginManager.ExpressFilterEnabled)
                        {
                            // outVoltageData starts as null and is passed by ref, so the filter
                            // receives the same output array on each call and may replace it.
                            _preprocessPluginManager.ExpressFilter.Process(res, ref outVoltageData);
                            refRef = outVoltageData;
                        }
                        lock (_allSignalAnalysisViews)
                        {
                            foreach (var item in _allSignalAnalysisViews)
                            {
                                item.CommitData(refRef);
                            }
                        }
                    }
                    else
                    {
                        // Fixed-length mode: the views receive the windowed array, which is a
                        // growing copy before the window fills and the live buffer after.
                        catchRef = AddSampleToBuffer(res);
                        var refRef = catchRef;
                        if (_preprocessPluginManager.ExpressFilterEnabled)
                        {
                            _preprocessPluginManager.ExpressFilter.Process(catchRef, ref outVoltageData);
                            refRef = outVoltageData;
                        }
                        lock (_allSignalAnalysisViews)
                        {
                            foreach (var item in _allSignalAnalysisViews)
                            {
                                item.CommitData(refRef);
                            }
                        }
                    }
                }
                if (_bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // One-shot ends once every view reports at least one analysis. With no views,
                // completed stays true and the loop ends after its first pass.
                if (_isOneShotMode)
                {
                    bool completed = true;
                    lock (_allSignalAnalysisViews)
                    {
                        foreach (var item in _allSignalAnalysisViews)
                        {
                            completed &= item.AnalysisCount > 0;
                        }
                    }
                    if (completed) { break; }
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs after every run ends, whether through cancellation, one-shot completion or an
        /// exception. Stopping the actuator and stopping the views each sit in their own try, so
        /// one failure does not skip the other.
        /// </summary>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(e.Error);
            }

            try { _actuator?.Stop(); } catch (Exception ex) { HandleError(ex); }
            try
            {
                lock (_allSignalAnalysisViews)
                {
                    foreach (var item in _allSignalAnalysisViews)
                    {
                        item.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }


            // Restores only the button that the run disabled, and returns the mode's own button to
            // its idle image.
            if (_isOneShotMode)
            {
                _guiStartOrStop.Enabled = true;
                _guiOneShot.State = true;
                _guiOneShot.Image = Properties.Resources.single;
            }
            else
            {
                _guiOneShot.Enabled = true;
                _guiStartOrStop.State = true;
                _guiStartOrStop.Image = Properties.Resources.start;
            }
            _guiTimeDomainAnalysis.Enabled = true;
            _guiFreqDomainAnalysis.Enabled = true;
            _guiSetting.Enabled = true;
            _guiPreprocessPlugin.Enabled = true;
            _guiToolStrip.Invalidate();
        }

        /// <summary>
        /// The fields are filled before Set, so the worker reads current names and rate as soon as
        /// its wait returns.
        /// </summary>
        private void AIActuator_SamplingInformationChanged(object sender, EventArgs e)
        {
            GetSamplingInformationFromAIActuator();
            _eventForSamplingInfoUpdated.Set();
        }
        /// <summary>
        /// A terminated device task cancels the worker, ending the run as if Stop had been pressed.
        /// </summary>
        private void AIActuator_TaskTerminated(object sender, EventArgs e)
        {
            _bgWorker.CancelAsync();
        }
        /// <summary>
        /// In one-shot mode, each view stops itself after its first analysis while the others keep
        /// receiving data.
        /// </summary>
        private void SignalAnalysisView_AnalysisCompleted(object sender, TaskDataAvailableEventArgs e)
        {
            if (_isOneShotMode)
            {
                (sender as ISignalAnalysisView).Stop();
            }
        }
        /// <summary>
        /// Logs at most 10 view exceptions per run; the counter is reset when a run starts.
        /// </summary>
        private void SignalAnalysisView_AggregateExceptionOccured(object sender, AggregateExceptionOccuredEventArgs e)
        {
            if (_analysisViewErrorLogCount < 10)
            {
                _analysisViewErrorLogCount++;
                _log.Error(e.TaskName, e.Exception);
            }
        }
        /// <summary>
        /// The lock keeps the worker from iterating the list while a closing view is removed.
        /// </summary>
        private void SignalAnalysisView_FormClosing(object sender, FormClosingEventArgs e)
        {
            lock (_allSignalAnalysisViews)
            {
                var item = sender as IRealWaveformAnalysisView;
                item.AnalysisCompleted -= SignalAnalysisView_AnalysisCompleted;
                item.AggregateExceptionOccured -= SignalAnalysisView_AggregateExceptionOccured;
                (sender as Form).FormClosing -= SignalAnalysisView_FormClosing;
                _allSignalAnalysisViews.Remove(item);
            }
        }

        #region Fields
        /// <summary>
        /// The initial size is replaced on the first call to AddSampleToBuffer whenever the window
        /// length or the channel count differs.
        /// </summary>
        double[,] _pendingDataBufferPre = new double[100, 2];
        string _deviceModuleName;
        string _deviceAliasName;
        string _devicePlatformName;
        AnalogInputPluginActuator _actuator;
        DockContent _devicePluginContainer;
        double _sampleRate;//sample rate
        /// <summary>
        /// Channel names with any "@@" unit suffix removed.
        /// </summary>
        string[] _samplingInfoChannelNames;
        /// <summary>
        /// Unit part of each channel name, or an empty string when the name has none.
        /// </summary>
        string[] _samplingInfoChannelDataUnits;

        List<IRealWaveformAnalysisView> _allSignalAnalysisViews;
        PreprocessPluginManager _preprocessPluginManager;
        string _filterPluginConfigFilePath;

        /// <summary>
        /// Set by the button that starts a run, and read by the worker and by the completion
        /// handlers.
        /// </summary>
        bool _isOneShotMode;
        ConcurrentQueue<double[,]> _dataQueue;//cross-thread
        AutoResetEvent _eventForSamplingInfoUpdated;//signaled when sampling information is updated, unblocks the worker thread
        /// <summary>
        /// Rows accumulated in the window since the run started; once it reaches the window size,
        /// it marks the window as full.
        /// </summary>
        int _bufferElementCount;//buffer counter used to nd lenth samples accumulation counter
        AIFormPlusSetting _aIFormPlusSetting;
        /// <summary>
        /// Number of view exceptions logged in the current run, capped at 10.
        /// </summary>
        int _analysisViewErrorLogCount;
        #endregion
    }
}
