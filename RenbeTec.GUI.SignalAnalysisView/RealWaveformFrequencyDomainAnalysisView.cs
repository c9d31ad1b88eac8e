/*
 * A dockable WinForms panel for frequency-domain analysis. It takes blocks of multichannel
 * waveform data as 2-D double arrays, hands them to a background task, and shows results in tabs
 * for spectrum peaks, harmonics, noise, tones and interchannel skew. The expected call order is
 * SetSamplingInformation, then Start, then repeated CommitData, then Stop. CommitData copies each
 * block into a buffer taken from the _emptyTrucks pool and queues it on _dataTrucks for the task
 * that runs ProcessEngine. Which tabs are visible is driven by EnableStateOfAnalysisTabs, whose
 * indices match the pages saved in analysisItemsPageHolder. UpdateAnalysisTab rebuilds the tab
 * control from those two arrays.
 */
using RenbeTec.GUI.Public;
using System.Threading.Tasks;
using RenbeTec.Public.Struct;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Concurrent;
using SeeSharpTools.JY.ArrayUtility;
using SeeSharpTools.JY.DSP.Fundamental;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using SeeSharpTools.JY.DSP.Utility;
using SeeSharpTools.JY.DSP.Measurements;
using System.Threading;
using System.ComponentModel;
using SeeSharpTools.JY.File;
using System.Text.Json;

namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// 信号分析显示面板
    /// </summary>
    public partial class RealWaveformFrequencyDomainAnalysisView : DockContent, IRealWaveformAnalysisView
    {
        #region Definition
        /// <summary>
        /// The five result grids, filled once in the default constructor and readonly after that.
        /// </summary>
        private readonly List<DataGridView> TOTAL_DATAGRIDVIEW;
        // 基础信息
        private TimeSpan _frameInterval;
        /// <summary>
        /// Reset to zero by Start and read through AnalysisCount.
        /// </summary>
        private int _analysisCount;
        /// <summary>
        /// Holds every tab page in its designed order. UpdateAnalysisTab removes pages from the
        /// control, so this array is what keeps the hidden pages, and index i here matches index i
        /// of EnableStateOfAnalysisTabs.
        /// </summary>
        private TabPage[] analysisItemsPageHolder;
        //数据相关
        private bool _formLoaded;
        private string[] _channelNames;
        private double _sampleRate;
        /// <summary>
        /// A 1x1 placeholder, so the field is never null before results are produced.
        /// </summary>
        private double[,] analysisedFrequencyData = new double[1,1];
        /// <summary>
        /// PANEL 1 COLLAPSED
        /// </summary>
        private bool _isSpectrumConfigPanel1Collapsed = true;

        // 辅助计算数据
        private FrequencyDomainConfig _frequencyDomainConfig;
        /// <summary>
        /// Bound to the exception label in the status strip when the default constructor runs.
        /// </summary>
        private AIFrequencyDomainExceptionHolder _exceptionHolder;

        private List<double> frequencyList;

        // 布局信息
        private double curDELTA_f = 1.0;
        private bool _isAnalysisConfigPanel1Collapsed = false;
        private AIFrequencyDomainLayoutSetting _layoutSetting;

        // 分析引擎
        private Task _processEngine;
        /// <summary>
        /// A new source is created by each Start and cancelled by Stop. CommitData reads it, so
        /// Start must run before the first CommitData.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// The pool of reusable buffers. Start trims or fills it to exactly one entry, and
        /// CommitData takes buffers from it.
        /// </summary>
        private ConcurrentQueue<double[,]> _emptyTrucks;
        /// <summary>
        /// Filled blocks waiting for the analysis task. Start empties it before each run.
        /// </summary>
        private ConcurrentQueue<double[,]> _dataTrucks;
#endregion

#region Controls

        private IContainer components;
        private StatusStrip _guiStatusStrip;
        private ToolStripProgressBar _guiAnalysisProgressBar;
        private SplitContainer splitContainer1;
        private ToolStrip _guiToolStrip;
        private ToolStripButton _guiShowChannelSelection;
        private ToolStripButton _guiConfigFunction;
        private SplitContainer _guiSplitContainerTotal;
        private SeeSharpTools.JY.GUI.EasyChartX _guiSpectrumChart;
        private TabControl _guiFunctionTab;
        private TabPage _guiPeakAnalysisPage;
        private TabPage _guiToneAnalysisPage;
        private SplitContainer _guiSplitContainerSpecPk;
        private DataGridView _guiSpectrumPeakAnalysisResult;
        private SplitContainer _guiSplitContainerToneAna;
        private DataGridView _guiToneAnalysisResult;
        private RadioButton _guiPeakSearchFreqRangeFull;
        private RadioButton _guiPeakSearchFreqRangeCustom;
        private GroupBox _guiPeakSearchFreqRange;
        private NumericUpDown _guiPeakSearchFreqEnd;
        private NumericUpDown _guiPeakSearchFreqStart;
        private Label label2;
        private Label label1;
        private TabPage _guiHarmonicAnalysisPage;
        private SplitContainer _guiSplitContainerHarmAna;
        private DataGridView _guiHarmonicAnalysisResult;
        private CheckBox _guiSnrEnabled;
        private CheckBox _guiSfdrEnabled;
        private CheckBox _guiHarmonicComponentEnabled;
        private CheckBox _guiEnobEnabled;
        private CheckBox _guiTHDEnabled;
        private CheckBox _guiSinadEnabled;
        private Label label3;
        private NumericUpDown _guiHighestHarmonicNumber;
        private Label label5;
        private NumericUpDown _guiToneAnalysisBandwidth;
        private Label label4;
        private ComboBox _guiToneAnalysisAlgorithmType;
        private Label label6;
        private NumericUpDown _guiToneAnalysisNumOfFreqBins;
        private DataGridView _guiToneAnalysisFreqList;
        private Button _guiSaveToneAnalysisFreqList;
        private Button _guiLoadToneAnalysisFreqList;
        private TabPage _guiNoiseAnalysisPage;
        private SplitContainer _guiSplitContainerNoiseAna;
        private GroupBox _guiNoiseAnalysisFreqRange;
        private Label label7;
        private Label label8;
        private NumericUpDown _guiNoiseAnalysisFreqEnd;
        private NumericUpDown _guiNoiseAnalysisFreqStart;
        private RadioButton _guiNoiseAnalysisFreqRangeCustom;
        private RadioButton _guiNoiseAnalysisFreqRangeFull;
        private DataGridView _guiNoiseAnalysisResult;
        private Label label10;
        private Label label9;
        private ComboBox _guiNoiseRmsUnit;
        private ComboBox _guiNoiseDensityUnit;
        private Label label11;
        private ComboBox _guiHarmonicComponentLevelUnit;
        private SplitContainer _guiSplitterForSpectrum;
        private GroupBox _guiSpectrumAverageParam;
        private ComboBox _guiFFTWindowType;
        private Label label12;
        private NumericUpDown _guiSpectrumRmsAvgExponentialAlpha;
        private GroupBox _guiSpectrumUnitParam;
        private Label label18;
        private ComboBox _guiSpectrumUnitType;
        private CheckBox _guiSpectrumPsdEnabled;
        private ComboBox _guiToneAnalysisLevelUnit;
        private Label label17;
        private DataGridViewTextBoxColumn PeakResultChannelName;
        private DataGridViewTextBoxColumn SpectrumPeakFrequency;
        private DataGridViewTextBoxColumn SpectrumPeakValue;
        private DataGridViewTextBoxColumn HarmonicResultChannelName;
        private DataGridViewTextBoxColumn SfdrValue;
        private DataGridViewTextBoxColumn SnrValue;
        private DataGridViewTextBoxColumn SinadValue;
        private DataGridViewTextBoxColumn THDValue;
        private DataGridViewTextBoxColumn EnobValue;
        private DataGridViewTextBoxColumn HarmonicFundermentalFreq;
        private DataGridViewTextBoxColumn HarmonicFundamentalLevel;
        private DataGridViewTextBoxColumn NoiseResultChannelName;
        private DataGridViewTextBoxColumn NoiseDensityValue;
        private DataGridViewTextBoxColumn NoiseRmsValue;
        private NumericUpDown _guiNumOfSpectralLines;
        private Label label20;
        private NumericUpDown _guiNoiseDensityAverageSize;
        private DataGridViewTextBoxColumn ToneResultChannelName;
        private DataGridViewTextBoxColumn ToneAnalysisFreqBinNumber;
        private DataGridViewTextBoxColumn ToneAnalysisFreqBinValue;
        private ToolStripDropDownButton toolStripDropDownButtonSave;
        private ToolStripMenuItem saveWaveformToolStripMenuItem;
        private ToolStripMenuItem saveAnalysisToolStripMenuItem;
        private ToolStripStatusLabel _guiAnalysisStatus;
        private Panel panelSpecPkResult;
        private Panel panelHarmAnaResult;
        private Panel panelNoiseAnaResult;
        private Panel panelToneAnaResult;
        private TabPage _guiInterchannelSkewPage;
        private SplitContainer _guiSplitContainerInterSkew;
        private ComboBox _guiInterchannelSkewUnitType;
        private Label label21;
        private NumericUpDown _guiInterchannelSkewAvgSize;
        private Label label23;
        private DataGridView _guiInterchannelSkewResult;
        private DataGridViewTextBoxColumn InterchannelSewResultChannelName;
        private DataGridViewTextBoxColumn InterchannelSkewCurrentValue;
        private DataGridViewTextBoxColumn InterchannelSkewAverageValue;
        private DataGridViewTextBoxColumn InterchannelSkewMaxValue;
        private DataGridViewTextBoxColumn InterchannelSkewMinValue;
        private DataGridViewTextBoxColumn InterchannelSkewStdDeviationValue;
        private DataGridViewTextBoxColumn InterchannelSkewDetectedFreq;
        private DataGridViewTextBoxColumn InterchannelSkewDetectedPhase;
        private Panel panelResultInterSk;
        private SplitContainer splitContainer9;
        private ToolStripButton _guiHideAnalysisConfig;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GroupBox _guiSpectralLinesSetting;
        private RadioButton _guiNumOfSpectralLinesManual;
        private RadioButton _guiNumOfSpectralLinesAuto;
        private ToolStripStatusLabel _guiToolStripExceptionBar;
        private RadioButton _guiSpectrumAverageModeNone;
        private GroupBox _guiSpectrumRmsAveragingParam;
        private RadioButton _guiSpectrumRmsAvgLinearMoving;
        private NumericUpDown _guiSpectrumRmsAvgLinearMovingSize;
        private RadioButton _guiSpectrumAverageModeRms;
        private RadioButton _guiSpectrumRmsAvgExponential;
        private RadioButton _guiSpectrumRmsAvgLinearContinuous;
        private RadioButton _guiSpectrumAverageModePeakHold;
        private ToolStripButton _guiHideSpectrumConfig;

#endregion

#region Constructors

        /// <summary>
        /// 初始的构造方法
        /// </summary>
        /// <param name="layoutSetting"></param>
        public RealWaveformFrequencyDomainAnalysisView(AIFrequencyDomainLayoutSetting layoutSetting) : this()
        {
            // The chained default constructor has already built the controls and stored a default
            // layout setting. The lines below replace that setting and also override its choice
            // that the spectrum config panel is not collapsed.
            this._layoutSetting = layoutSetting;
            this._isSpectrumConfigPanel1Collapsed = !this._layoutSetting.SpectrumConfigPanelVisible;
            // Chooses the averaging mode from the layout setting: RMS averaging when it is
            // enabled, no averaging otherwise.
            if (this._layoutSetting.SpectrumAveragingEnabled)
            {
                _guiSpectrumAverageModeRms.Checked = true;
            }
            else
            {
                _guiSpectrumAverageModeNone.Checked = true;
            }
           
        }

        /// <summary>
        /// 缺省的构造方法
        /// </summary>
        public RealWaveformFrequencyDomainAnalysisView()
        {
            // Must run first, because every line after it uses controls created by the designer.
            InitializeComponent();

            // 设置允许的最大通道数
            this._guiSpectrumChart.Miscellaneous.MaxSeriesCount = 128;
            //将需要用到的DATAGRIDVIEW记录下来
            TOTAL_DATAGRIDVIEW = new List<DataGridView>
            {
                _guiSpectrumPeakAnalysisResult, _guiHarmonicAnalysisResult, _guiNoiseAnalysisResult,_guiToneAnalysisResult, _guiInterchannelSkewResult
            };

            // 布局信息
            this._layoutSetting = new AIFrequencyDomainLayoutSetting();

            // 数据信息
            this._dataTrucks = new ConcurrentQueue<double[,]>();
            this._emptyTrucks = new ConcurrentQueue<double[,]>();

            // The default frame interval is 50 ms. The public FrameInterval setter can replace it
            // after construction.
            this._frameInterval = TimeSpan.FromMilliseconds(50);
            this._formLoaded = false;

            // Both arrays are sized from the tab count as designed, before any page is removed.
            // This must happen before UpdateAnalysisTab, which walks EnableStateOfAnalysisTabs and
            // indexes the holder with the same index.
            this.analysisItemsPageHolder = new TabPage[this._guiFunctionTab.TabPages.Count] ;
            this.EnableStateOfAnalysisTabs = new bool[this._guiFunctionTab.TabPages.Count];
            for (int i = 0; i < this.analysisItemsPageHolder.Length; i++)
            {
                this.analysisItemsPageHolder[i] = this._guiFunctionTab.TabPages[i];
            }
            for (int i = 0; i < this.EnableStateOfAnalysisTabs.Length; i++)
            {
                // Every tab starts enabled, so the first UpdateAnalysisTab puts back all pages in
                // their original order.
                this.EnableStateOfAnalysisTabs[i] = true;
            }

            // Sets the fold button to its starting image and label, which match the analysis
            // config panel being expanded.
            _guiHideAnalysisConfig.Image = RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_off_analysis;
            _guiHideAnalysisConfig.Text = "Fold Configuration";
            this.UpdateAnalysisTab();

            // The default constructor marks the spectrum config panel as expanded. The
            // layout-setting constructor overwrites this afterwards.
            _isSpectrumConfigPanel1Collapsed = false;

            // Starts from the default analysis configuration; nothing else in the constructor
            // changes it.
            this._frequencyDomainConfig = FrequencyDomainConfig.CreateWithDefaultValue();

            this._exceptionHolder = new AIFrequencyDomainExceptionHolder(_guiToolStripExceptionBar);
        }

#endregion

#region Public Properties

        public TimeSpan FrameInterval
        {
            get
            {
                return this._frameInterval;
            }
            set
            {
                this._frameInterval = value;
            }
        }

        public int AnalysisCount
        {
            get
            {
                return this._analysisCount;
            }
        }
        /// <summary>
        /// A new array can be assigned here, but its length must not be larger than
        /// analysisItemsPageHolder, or UpdateAnalysisTab indexes past the holder. Changes show only
        /// after UpdateAnalysisTab is called.
        /// </summary>
        public bool[] EnableStateOfAnalysisTabs { get; set; }
#endregion

#region Events

        public event TaskDataAvailableEventHandler AnalysisCompleted;

        public event TaskCompletedEventHandler TaskCompleted;

        public event AggregateExceptionOccuredEventHandler AggregateExceptionOccured;

        /// <summary>
        /// Raises AnalysisCompleted and blocks the calling thread until the subscribers finish. The
        /// handlers run on a pool task while this thread polls for completion, and the loop also
        /// exits early once the optional cancellation source is cancelled.
        /// </summary>
        private void OnAnalysisCompleted(object sender, TaskDataAvailableEventArgs e, CancellationTokenSource cancellationTokenSouce = null)
        {
            if (this.AnalysisCompleted != null)
            {
                // 异步调用可能会遇到窗体关闭的情况，因此采用同步调用。考虑到UI响应性，加入了监控cancellationTokenSouce
                var analysisCompleted = this.AnalysisCompleted;
                // Running the handlers on a pool task lets the wait loop below stop checking as
                // soon as cancellation is requested.
                var handler = Task.Run(() => analysisCompleted(sender, e));
                while (!handler.IsCompleted)
                {
                    // On cancellation the wait is dropped without reading the result, so an exception
                    // thrown by a handler after that point is not rethrown here.
                    if (cancellationTokenSouce != null && cancellationTokenSouce.IsCancellationRequested)
                    {
                        break;
                    }
                    // Polls once per millisecond instead of blocking on the task, so the
                    // cancellation check stays responsive.
                    Thread.Sleep(1);
                }
                // The result is read only when the call has finished; it rethrows any exception
                // raised inside the handler onto this thread.
                if (handler.IsCompleted)
                {
                    handler.GetAwaiter().GetResult();
                }
                
            }
        }

        private void OnTaskCompleted(object sender, TaskCompletedEventArgs e)
        {
            // Fire-and-forget: the handler runs on a pool thread and its task is never awaited, so
            // exceptions from it are not seen by the caller.
            var taskCompleted = this.TaskCompleted;
            if (taskCompleted != null)
            {
                Task.Run(() => taskCompleted(sender, e));
            }
        }

        /// <summary>
        /// Raised the same fire-and-forget way as TaskCompleted: handlers run on a pool thread, and
        /// their exceptions never reach the code that raised the event.
        /// </summary>
        private void OnAggregateExceptionOccured(object sender, AggregateExceptionOccuredEventArgs e)
        {
            var aggregateExceptionOccured = this.AggregateExceptionOccured;
            if (aggregateExceptionOccured != null)
            {
                Task.Run(() => aggregateExceptionOccured(sender, e));
            }
        }

#endregion

#region Public Methods

        public void SetSamplingInformation(string[] channelNames, double sampleRate)
        {
            // A null or empty channel list is rejected, because the channel count comes from this
            // array.
            if (channelNames == null || channelNames.Length == 0)
            {
                throw new ArgumentException();
            }
            // Written as a negated comparison, so a NaN sample rate is rejected as well as zero or
            // negative values.
            if (!(sampleRate > 0))
            {
                throw new ArgumentException();
            }

            // Keeps a private copy, so later changes to the caller's array do not affect this
            // view.
            this._channelNames = new string[channelNames.Length];
            Array.Copy(channelNames, this._channelNames, channelNames.Length);

            this._sampleRate = sampleRate;
        }

        public void Start()
        {
            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                // Turns off the save and load actions and the spectrum config panel, so settings
                // cannot change while the analysis runs. Stop turns them back on.
                toolStripDropDownButtonSave.Enabled = false;
                _guiSaveToneAnalysisFreqList.Enabled = false;
                _guiLoadToneAnalysisFreqList.Enabled = false;
                _guiSplitterForSpectrum.Panel1.Enabled = false;
            });
            this._analysisCount = 0;

            // 清空所有数据缓冲区
            while (!this._dataTrucks.IsEmpty)
            {
                this._dataTrucks.TryDequeue(out _);
            }
            // Resizes the pool to one buffer. The 1x1 placeholder is replaced in CommitData on the
            // first block whose shape differs. For example, a block of 4 channels by 1000 samples
            // causes one new 4x1000 allocation, and later blocks of the same shape reuse that
            // buffer.
            int trucksCount = 1;
            while (this._emptyTrucks.Count > trucksCount)
            {
                this._emptyTrucks.TryDequeue(out _);
            }
            while (this._emptyTrucks.Count < trucksCount)
            {
                this._emptyTrucks.Enqueue(new double[1,1]);
            }

            this._cancellationTokenSource = new CancellationTokenSource();
            // The task is created cold and with the token, and TaskUtility.StartEngine starts it.
            // The same source is passed to ProcessEngine so the engine can watch for cancellation.
            this._processEngine = new Task(() =>
            {
                this.ProcessEngine(this._cancellationTokenSource);
            }, this._cancellationTokenSource.Token);
            TaskUtility.StartEngine(this._processEngine, MyEngineName, true, 3000);
        }

        public void Stop()
        {
            // The null-conditional call makes Stop before any Start harmless, and the controls are
            // still re-enabled. Stop only requests cancellation and does not wait for the task to
            // end.
            this._cancellationTokenSource?.Cancel();
            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                toolStripDropDownButtonSave.Enabled = true;
                _guiSaveToneAnalysisFreqList.Enabled = true;
                _guiLoadToneAnalysisFreqList.Enabled = true;
                _guiSplitterForSpectrum.Panel1.Enabled = true;
            });
        }

        public void CommitData(double[,] data)
        {
            // After Stop has cancelled the source, incoming blocks are ignored.
            if (this._cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }
            // When no pooled buffer is free the block is dropped without notice, so the producer
            // is never blocked. TryDequeue can still fail if another thread takes the buffer after
            // the Count check, and in that case the block is dropped too.
            if (this._emptyTrucks.Count > 0)
            {
                if (this._emptyTrucks.TryDequeue(out double[,] truck))
                {
                    // A buffer is reused only when both dimensions match the block; otherwise a
                    // new array of the block's shape replaces it.
                    if (truck.GetLength(0) != data.GetLength(0) || truck.GetLength(1) != data.GetLength(1))
                    {
                        truck = new double[data.GetLength(0), data.GetLength(1)];
                    }
                    // Array.Copy treats both 2-D arrays as flat row-major storage. data.Length is
                    // rows times columns, so the whole block is copied.
                    Array.Copy(data, truck, data.Length);
                    this._dataTrucks.Enqueue(truck);
                }
            }
        }
        /// <summary>
        /// 获取当前显示的分析标签名
        /// </summary>
        /// <returns></returns>
        public List<string> GetAnalysisTabNames()
        {
            List<string> analysisTabNames = new List<string>();
            // Lists the text of every designed page, including pages that are hidden at the
            // moment, in their original order.
            foreach (var item in analysisItemsPageHolder)
            {
                analysisTabNames.Add(item.Text);
            }
            return new List<string>(analysisTabNames);
        }
        /// <summary>
        /// 更新分析标签
        /// </summary>
        public void UpdateAnalysisTab()
        {
            // Clears the tab control and adds back only the enabled pages. Walking the indices in
            // order keeps the designed page order whatever subset is shown.
            _guiFunctionTab.TabPages.Clear(); 
            for (int i = 0; i < this.EnableStateOfAnalysisTabs.Length; i++)
            {
                if (EnableStateOfAnalysisTabs[i])
                {
                    _guiFunctionTab.TabPages.Add(this.analysisItemsPageHolder[i]);
                }
            }
        }

#endregion
    }
}
