/*
 * Receives multi-channel sample blocks, analyses them on a background task, and shows the latest
 * waveform with per-channel General and Pulse measurement tables in a dockable window. A caller
 * sets channel names and sample rate with SetSamplingInformation and then calls Start. CommitData
 * copies each block into a recycled array taken from _emptyTrucks and queues it in _dataTrucks.
 * ProcessEngine takes at most one block per FrameInterval, fills generalResults and pulseResults
 * for the visible columns, and asks the UI thread to redraw the chart and tables before returning
 * the array to _emptyTrucks. One TimeDomainConfig object holds every checkbox, unit and decimal
 * choice: InitialByConfig pushes it into the controls, and control events write changes back into
 * it. Stop or closing the form cancels the token, which ends the loop and raises TaskCompleted.
 */
using RenbeTec.GUI.Public;
using RenbeTec.Public.Struct;
using SeeSharpTools.JY.GUI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text.Json;
using SeeSharpTools.JY.File;
using SeeSharpTools.JY.ArrayUtility;
using SeeSharpTools.JY.DSP.Utility;
using SeeSharpTools.JY.DSP.Measurements;
using WeifenLuo.WinFormsUI.Docking;

namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// 继承自DockContent，用于AI数据实时结果显示的Form
    /// </summary>
    public partial class RealWaveformTimeDomainAnalysisView : DockContent, IRealWaveformAnalysisView
    {
        #region Constant and readonly variable

        /// <summary>
        /// Maps each General voltage column's bare header text to its column. UpdateUnitHeaderText
        /// rebuilds headers as key plus "(unit)", so "DC" becomes "DC(mV)". Because the key keeps
        /// the bare text captured in the constructor, repeated unit changes replace the suffix
        /// instead of stacking it.
        /// </summary>
        private readonly Dictionary<string, DataGridViewTextBoxColumn> _generalVUnitColumnsDic; // 需要在初始化后赋值
        /// <summary>
        /// Same header-to-column map for the Pulse level columns, which take the Pulse voltage
        /// unit.
        /// </summary>
        private readonly Dictionary<string, DataGridViewTextBoxColumn> _pulseVUnitColumnsDic; // 需要在初始化后赋值
        /// <summary>
        /// Header-to-column map for the Pulse columns that take the time unit. Frequency and duty
        /// cycle are left out because their headers carry fixed "(Hz)" and "(%)" suffixes.
        /// </summary>
        private readonly Dictionary<string, DataGridViewTextBoxColumn> _pulseTimeUnitColumnsDic; // 需要在初始化后赋值
        /// <summary>
        /// General result columns whose cell Format is rewritten to "N" plus the chosen decimal
        /// count. The channel name column is not included, so it is never number-formatted.
        /// </summary>
        private readonly DataGridViewTextBoxColumn[] _generalDecimalableColumns;
        /// <summary>
        /// Pulse result columns that follow the Pulse decimal setting, which includes frequency and
        /// duty cycle.
        /// </summary>
        private readonly DataGridViewTextBoxColumn[] _pulseAnaDecimalableColumns;

        #endregion

        #region private enum
        /// <summary>
        /// The values are multipliers from seconds, and the engine casts them to int before
        /// multiplying. For example, a width of 0.0005 s times ms (1000) is shown as 0.5.
        /// </summary>
        private enum TimeUnit { ms = 1000, us = 1000000 }

        /// <summary>
        /// The values are multipliers from volts. For example, 0.25 V times mV (1000) is shown as
        /// 250. All three members are offered in the combo boxes, because their DataSource is the
        /// full list of enum values.
        /// </summary>
        private enum VoltageUnit { V = 1, mV = 1000, uV = 1000000 }
        #endregion

        #region private class

        /// <summary>
        /// 定义FunctionParameter
        /// </summary>
        private class TimeDomainConfig
        {
            // tab页面
            public bool[] TabPagesState { get; set; }
            // x轴时间刻度或采样点
            public bool IsXcoordSampleCount { get; set; }
            // GeneralPage
            public GeneralAnalysisConfigParameter GeneralAnalysis { get; set; }
            // PulsePage
            public PulseAnalysisConfigParameter PulseAnalysis { get; set; }

            /// <summary>
            /// Serializes the whole configuration, including tab states, to the given path and
            /// creates the folder first if needed. Any failure is shown in a message box and is not
            /// thrown, so the caller cannot tell whether the save worked.
            /// </summary>
            public void SaveToFile(string path)
            {
                try
                {
                    // System.Text.Json writes the public properties. By default the enum
                    // properties are written as their numbers, so mV is stored as 1000, not as the
                    // text "mV".
                    string text = JsonSerializer.Serialize(this);
                    // The path comes from a save dialog, so it is a full path whose directory part
                    // is the folder to create.
                    string filePath = Path.GetDirectoryName(path);
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    // WriteAllText replaces an existing file with the new content.
                    File.WriteAllText(path, text);
                }
                catch (Exception ex)
                {
                    // MyEngineName is a static member of the enclosing form class, which this
                    // nested class can reach.
                    MessageBox.Show(MyEngineName+"配置文件文件创建失败\n" + ex.Message);
                }
            }

            /// <summary>
            /// Returns null when the file is missing, cannot be read, or does not parse as this
            /// shape. Every caller must handle null. LoadConfig_Click replaces null with the
            /// defaults.
            /// </summary>
            public static TimeDomainConfig TryLoadFromFile(string path)
            {
                TimeDomainConfig timeDomainConfig = null;
                // If the file does not exist, the method skips reading and returns null.
                if (File.Exists(path))
                {
                    try
                    {
                        // Properties missing from the JSON keep their defaults. For example, a
                        // file without a GeneralAnalysis object yields null for that property.
                        timeDomainConfig = JsonSerializer.Deserialize<TimeDomainConfig>(File.ReadAllText(path));
                    }
                    catch (JsonException)
                    {
                    }
                    catch (System.Exception)
                    {
                    }
                }
                // The value is null on every failure path, because both catch blocks leave it
                // unassigned.
                return timeDomainConfig;
            }

            /// <summary>
            /// Builds the starting configuration for a form. TabPagesState gets one entry per page
            /// currently in the tab control, all enabled, so the index order matches
            /// _analysisItemsPageHolder when this runs in the constructor before any page is
            /// removed.
            /// </summary>
            public static TimeDomainConfig CreateWithDefaultValue(RealWaveformTimeDomainAnalysisView rForm)
            {
                TimeDomainConfig tmp = new TimeDomainConfig();
                // The array length is taken from the tab control as it is now, not from a fixed
                // count.
                tmp.TabPagesState = new bool[rForm._guiFunctionTab.TabPages.Count];
                for (int i = 0; i < tmp.TabPagesState.Length; i++)
                {
                    tmp.TabPagesState[i] = true;
                }
                // By default the X axis shows sample indices, so _xScale starts at 1.
                tmp.IsXcoordSampleCount = true;
                // These defaults override the designer, where every checkbox starts checked. Once
                // InitialByConfig runs, Vpp and Noise RMS are off and values show four decimals.
                tmp.GeneralAnalysis = new GeneralAnalysisConfigParameter()
                {
                    DCEnable = true,
                    RMSEnable = true,
                    MaxEnable = true,
                    MinEnable = true,
                    VppEnable = false,
                    NoiseRMSEnable = false,
                    VoltageUnitValue = VoltageUnit.V,
                    DecimalValue = 4,
                };
                // Only high level, low level, frequency and duty cycle start enabled. Time-based
                // columns start in milliseconds.
                tmp.PulseAnalysis = new PulseAnalysisConfigParameter()
                {
                    HighLevelEnable = true,
                    LowLevelEnable = true,
                    LevelPkPkEnable = false,
                    PeriodEnable = false,
                    FrequencyEnable = true,
                    PulseWidthEnable = false,
                    DutyCycleEnable = true,
                    RisingTimeEnable = false,
                    FallingTimeEnable = false,
                    VoltageUnitValue = VoltageUnit.V,
                    TimeUnitValue = TimeUnit.ms,
                    DecimalValue = 4
                };
                // The caller stores the result in _timeDomainConfig and then calls InitialByConfig
                // so the controls match it.
                return tmp;
            }
        }

        /// <summary>
        /// 定义GeneralAnalysis配置参数
        /// </summary>
        private class GeneralAnalysisConfigParameter
        {
            /// <summary>
            /// Each flag mirrors one checkbox and the Visible state of one result column.
            /// ProcessEngine checks column visibility, not these flags, when it decides what to
            /// compute.
            /// </summary>
            public bool DCEnable { get; set; }
            public bool RMSEnable { get; set; }
            public bool MaxEnable { get; set; }
            public bool MinEnable { get; set; }
            public bool VppEnable { get; set; }
            // 噪声
            public bool NoiseRMSEnable { get; set; }
            // 电压单位
            public VoltageUnit VoltageUnitValue { get; set; }
            // 小数点
            public int DecimalValue { get; set; }
        }

        /// <summary>
        /// 定义PulseAnalysis配置参数
        /// </summary>
        private class PulseAnalysisConfigParameter
        {
            /// <summary>
            /// Like the General flags, each of these mirrors one Pulse checkbox and the visibility
            /// of its column.
            /// </summary>
            public bool HighLevelEnable { get; set; }
            public bool LowLevelEnable { get; set; }
            public bool LevelPkPkEnable { get; set; }
            public bool PeriodEnable { get; set; }
            public bool FrequencyEnable { get; set; }
            public bool PulseWidthEnable { get; set; }
            public bool DutyCycleEnable { get; set; }
            public bool RisingTimeEnable { get; set; }
            public bool FallingTimeEnable { get; set; }
            // 电压单位
            public VoltageUnit VoltageUnitValue { get; set; }
            // 时间单位
            public TimeUnit TimeUnitValue { get; set; }
            // 小数点
            public int DecimalValue { get; set; }
        }

        /// <summary>
        /// 定义GeneralAnalysis结果数据结构
        /// </summary>
        private class ChannelGeneralAnalysisResult
        {
            // DC
            public double averageValueOfChannels { get; set; }
            // RMS
            public double rmsValueOfChannels { get; set; }
            // Max
            public double maxValueOfChannels { get; set; }
            // Min
            public double minValueOfChannels { get; set; }
            // Vpp
            public double peakToPeakOfChannels { get; set; }
            // Noise RMS
            public double noiseRMSOfChannels { get; set; }

            // 初始化
            public ChannelGeneralAnalysisResult()
            {
                // Starts as NaN so a measurement that has not been computed yet appears as NaN in
                // the grid, not as zero.
                averageValueOfChannels  = Double.NaN;
                rmsValueOfChannels      = Double.NaN;
                maxValueOfChannels      = Double.NaN;
                minValueOfChannels      = Double.NaN;
                peakToPeakOfChannels    = Double.NaN;
                noiseRMSOfChannels      = Double.NaN;
            }
        }

        /// <summary>
        /// 定义PulseAnalysis结果数据结构
        /// </summary>
        private class ChannelPulseAnalysisResult
        {
            // High level
            public double highLevelValueOfChannels { get; set; }
            // Low level
            public double lowLevelValueOfChannels { get; set; }
            // Level Pk-Pk
            public double levelPkPkValueOfChannels { get; set; }
            // Period
            public double periodValueOfChannels { get; set; }
            // Frequency
            public double frequencyValueOfChannels { get; set; }
            // Pulse width
            public double pulseWidthValueOfChannels { get; set; }
            // Duty cycle
            public double dutyCycleValueOfChannels { get; set; }
            // Rising Time
            public double risingTimeValueOfChannels { get; set; }
            // Falling Time
            public double failingTimeValueOfChannels { get; set; }

            // 初始化
            public ChannelPulseAnalysisResult()
            {
                // NaN start values for every pulse measurement. A measurement whose column is
                // hidden keeps its last value or NaN.
                highLevelValueOfChannels = Double.NaN;
                lowLevelValueOfChannels = Double.NaN;
                levelPkPkValueOfChannels = Double.NaN;
                periodValueOfChannels = Double.NaN;
                frequencyValueOfChannels = Double.NaN;
                pulseWidthValueOfChannels = Double.NaN;
                dutyCycleValueOfChannels = Double.NaN;
                risingTimeValueOfChannels = Double.NaN;
                failingTimeValueOfChannels = Double.NaN;
            }
        }
        #endregion

        #region public property
        /// <summary>
        /// 布局参数
        /// </summary>
        public class AITimeDomainLayoutSetting
        {
            /// <summary>
            /// 绘制时间波形图Chart最小的像素点数
            /// </summary>
            public int MinChartPixel { get; set; } = 320;

            /// <summary>
            /// 绘制结果panel面板的像素点数
            /// </summary>
            public int MaxAnalysisResPixel { get; set; } = 380;

            /// <summary>
            /// 结果面板是否可被外部手动隐藏/显示
            /// </summary>
            public bool AnalysisPanelVisible { get; set; } = true;
        }


        /// <summary>
        /// The interval time between each refresh of the analysis chart.
        /// </summary>
        public TimeSpan FrameInterval
        {
            // The engine reads this value on every loop pass, so a new interval takes effect while
            // it is running. The constructor sets it to 50 ms.
            get
            {
                return _frameInterval;
            }
            // There is no lower bound. A zero interval means any queued block is analysed as soon
            // as the loop sees it.
            set
            {
                _frameInterval = value;
            }
        }

        /// <summary>
        /// The total number of data analysis event triggered.
        /// </summary>
        public int AnalysisCount
        {
            // Reset to zero by Start and increased once per processed block in the engine's
            // finally block, whether or not the analysis succeeded.
            get
            {
                return _analysisCount;
            }
        }

        /// <summary>
        /// 分析页面使能状态，依次为GeneralAnalysis,PulseAnalysis
        /// </summary>
        public bool[] EnableStateOfAnalysisTabs
        {
            // The config's own array is returned, so writing an element changes the config
            // directly. The pages on screen only follow after UpdateAnalysisTab. Index 0 is
            // General and index 1 is Pulse, matching _analysisItemsPageHolder.
            get { return _timeDomainConfig.TabPagesState; }
            set { _timeDomainConfig.TabPagesState = value; }
        }

        /// <summary>
        /// X轴坐标样式：采样点或时间单位s
        /// </summary>
        public bool IsXcoordSampleCount
        {
            // Reads the stored choice. Setting it also recomputes _xScale, which the chart uses as
            // the X step.
            get { return _timeDomainConfig.IsXcoordSampleCount; }
            set
            {
                // In time mode, _xScale becomes seconds per sample: at 1000 Hz it is 0.001, so
                // sample 500 plots at 0.5. The sample rate should be set first. ProcessEngine
                // recomputes the scale from the config when it starts anyway.
                _timeDomainConfig.IsXcoordSampleCount = value;
                if (value)
                {
                    _xScale = 1;
                }
                else
                {
                    _xScale = 1 / _sampleRate;
                }
            }
        }
        #endregion public property

        #region public methods
        /// <summary>
        /// 设置通道名称和采样率
        /// </summary>
        public void SetSamplingInformation(string[] channelNames, double sampleRate)
        {
            // The check !(sampleRate > 0) also rejects NaN, which a plain sampleRate <= 0 test
            // would let through.
            if (channelNames == null || channelNames.Length == 0 || !(sampleRate > 0))
            {
                throw new ArgumentException();
            }
            // The names are copied, so later changes to the caller's array do not rename channels.
            // The length fixes the channel count the next engine run uses.
            _channelNames = new string[channelNames.Length];
            Array.Copy(channelNames, _channelNames, channelNames.Length);
            _sampleRate = sampleRate;
        }

        /// <summary>
        /// 启动数据处理引擎
        /// </summary>
        public void Start()
        {
            // The Save menu stays disabled while the engine runs, and Stop enables it again. The
            // change is marshalled because Start may be called off the UI thread.
            GuiUtility.ControlCrossThreadInvoke(this, () => { toolStripButtonSave.Enabled = false; });
            // Clears the count so the status text of the new run starts from zero.
            _analysisCount = 0;

            double[,] truck;
            // Drains blocks left over from an earlier run so they are not analysed with the new
            // settings.
            while (!_dataTrucks.IsEmpty)
            {
                _dataTrucks.TryDequeue(out truck);
            }
            // Exactly one recycled array is kept. So at most one block is queued or in analysis at
            // a time, and CommitData drops data that arrives while that array is busy.
            int truckCount = 1;
            while (_emptyTrucks.Count > truckCount)
            {
                _emptyTrucks.TryDequeue(out truck);
            }
            // The 1×1 placeholder is swapped for a correctly sized array by the first CommitData,
            // because the shapes will not match.
            while (_emptyTrucks.Count < truckCount)
            {
                _emptyTrucks.Enqueue(new double[1, 1]);
            }

            // A new token source is made for each run, since the previous one may already be
            // cancelled by Stop.
            _cancellationTokenSource = new CancellationTokenSource();
            // The engine receives the source so its loop can poll IsCancellationRequested. The
            // same token is also given to the Task itself.
            _processEngine = new Task(() => ProcessEngine(_cancellationTokenSource), _cancellationTokenSource.Token);
            // The created task is handed to TaskUtility.StartEngine together with the engine name.
            TaskUtility.StartEngine(_processEngine, MyEngineName, true, 3000);
        }

        /// <summary>
        /// 停止数据处理引擎
        /// </summary>
        public void Stop()
        {
            // Enables saving again. The actual saves read _analysisedData, which holds the last
            // analysed block.
            GuiUtility.ControlCrossThreadInvoke(this, () => { toolStripButtonSave.Enabled = true; });
            // The null-conditional call lets Stop be called before any Start without error.
            // Cancelling ends the engine loop and leads to TaskCompleted.
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// 提交待分析的数据
        /// </summary>
        public void CommitData(double[,] data)
        {
            // The caller's array is always copied, so the caller may reuse it right after the
            // call. If no empty array is available, the block is silently dropped.
            double[,] truck;
            if (_emptyTrucks.Count > 0 && _emptyTrucks.TryDequeue(out truck))
            {
                // The shape must match exactly. For example, the 1×1 placeholder and a 1000×4
                // block give a new 1000×4 array.
                if (truck.GetLength(0) != data.GetLength(0) || truck.GetLength(1) != data.GetLength(1))
                {
                    truck = new double[data.GetLength(0), data.GetLength(1)];
                    // _analysisedData is resized at the same moment, so the engine's later
                    // Array.Copy into it always has matching length.
                    _analysisedData = new double[data.GetLength(0), data.GetLength(1)];
                }
                // Array.Copy treats both two-dimensional arrays as flat row-major sequences. That
                // is valid here because they have the same shape.
                Array.Copy(data, truck, data.Length);
                // Queuing hands the array to the engine, which returns it to _emptyTrucks after
                // analysing it.
                _dataTrucks.Enqueue(truck);
            }
        }

        /// <summary>
        /// 用于更新_guiFunctionTab
        /// </summary>
        public void UpdateAnalysisTab()
        {
            //1 去掉所有Tab标签
            _guiFunctionTab.TabPages.Clear();

            //2 根据EnableStateOfAnalysisTabs添加
            for (int i = 0; i < EnableStateOfAnalysisTabs.Length; i++)
            {
                // Only enabled pages are added back, in holder order. Disabled pages stay alive in
                // the holder, so they can return later with their controls intact.
                if (EnableStateOfAnalysisTabs[i])
                {
                    // The same page object is reused, so its controls keep their state while the
                    // page is hidden.
                    _guiFunctionTab.TabPages.Add(_analysisItemsPageHolder[i]);
                }
            }
        }

        /// <summary>
        /// 获取Tab名称
        /// </summary>
        /// <returns>返回的为页面中主窗口右侧Tab名称</returns>
        public List<string> GetAnalysisTabNames()
        {
            // Lists every page, hidden or shown, in designer order. This matches the index order
            // of EnableStateOfAnalysisTabs.
            List <string> tmpList = new List<string>();
            foreach (TabPage tabPage in _analysisItemsPageHolder)
            {
                tmpList.Add(tabPage.Text);
            }

            // The caller gets a fresh list, so changing it does not affect the form.
            return new List<string>(tmpList);
        }
        #endregion

        #region private property
        /// <summary>
        /// Read only when the form is first shown, to choose the split and whether the result area
        /// and status bar appear.
        /// </summary>
        private AITimeDomainLayoutSetting _layoutSetting;
        #endregion

        #region private method
        /// <summary>
        /// 构造函数
        /// </summary>
        public RealWaveformTimeDomainAnalysisView(AITimeDomainLayoutSetting layoutSetting) : this()
        {
            // The parameterless constructor runs first and stores a default setting, which this
            // line then replaces.
            _layoutSetting = layoutSetting;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RealWaveformTimeDomainAnalysisView()
        {
            // Everything below relies on the designer controls already existing.
            InitializeComponent();

            // Overrides the designer limit of 32 chart series, so up to 128 channels can each get
            // a series.
            _guiWaveformChart.Miscellaneous.MaxSeriesCount = 128;

            // Default layout for the parameterless constructor.
            _layoutSetting = new AITimeDomainLayoutSetting();

            // The configuration panels start unfolded, matching _isConfigPanel1Collapsed being
            // false, so the button offers "Fold".
            this.toolStripButtonHideConfig.Image = Properties.Resources.pin_off;
            this.toolStripButtonHideConfig.Text = "Fold Configuration";

            // The designer's string items are replaced by enum values. Afterwards SelectedItem is
            // a VoltageUnit value and Text is its name. For the time box, the designer's "1" to
            // "9" become ms and us.
            _guiComboBoxGenerateVUnit.Items.Clear();
            _guiComboBoxGenerateVUnit.DataSource = Enum.GetValues(typeof(VoltageUnit));
            _guiComboBoxPulseVUnit.Items.Clear();
            _guiComboBoxPulseVUnit.DataSource = Enum.GetValues(typeof(VoltageUnit));
            _guiComboBoxPulseTUnit.Items.Clear();
            _guiComboBoxPulseTUnit.DataSource = Enum.GetValues(typeof(TimeUnit));

            // The two queues are shared between CommitData on the producer's thread and the engine
            // task, which is why they are concurrent.
            _dataTrucks = new ConcurrentQueue<double[,]>();
            _emptyTrucks = new ConcurrentQueue<double[,]>();
            // Default gap between analyses. Blocks that arrive faster wait, or are dropped in
            // CommitData when the single array is busy.
            _frameInterval = TimeSpan.FromMilliseconds(50);

            // Keeps a reference to every page before any can be removed. The array index is the
            // same index used in EnableStateOfAnalysisTabs.
            _analysisItemsPageHolder = new TabPage[this._guiFunctionTab.TabPages.Count];
            for (int i = 0; i < _analysisItemsPageHolder.Length; i++)
            {
                _analysisItemsPageHolder[i] = this._guiFunctionTab.TabPages[i];
            }

            // These arrays are built from the designer columns and fixed for the form's lifetime.
            // The engine and the export rely on the same column objects.
            _generalDecimalableColumns = new DataGridViewTextBoxColumn[] { AverageValue , RmsValue, MaxValue, MinValue, PeakToPeakValue, NoiseRms };
            _pulseAnaDecimalableColumns = new DataGridViewTextBoxColumn[] { PulseHighLevel, PulseLowLevel, PulseLevelPeakToPeak, PulsePeriod, PulseFrequency, PulseWidth, PulseDutyCycle, TransitionRisingTime, TransitionFallingTime };
            // The keys are the designer header texts, such as "DC" and "RMS", captured before any
            // unit suffix is appended.
            _generalVUnitColumnsDic = new Dictionary<string, DataGridViewTextBoxColumn>
            {
                { AverageValue.HeaderText,AverageValue},
                { RmsValue.HeaderText, RmsValue },
                { MaxValue.HeaderText, MaxValue },
                { MinValue.HeaderText, MinValue },
                { PeakToPeakValue.HeaderText, PeakToPeakValue },
                { NoiseRms.HeaderText, NoiseRms },
            };
            // Only level columns are listed. Period and width follow the time unit through the
            // next dictionary.
            _pulseVUnitColumnsDic = new Dictionary<string, DataGridViewTextBoxColumn>
            {
                { PulseHighLevel.HeaderText, PulseHighLevel },
                { PulseLowLevel.HeaderText, PulseLowLevel },
                { PulseLevelPeakToPeak.HeaderText, PulseLevelPeakToPeak },
            };
            // Rising and falling time share the time unit with period and width.
            _pulseTimeUnitColumnsDic = new Dictionary<string, DataGridViewTextBoxColumn>
            {
                { PulsePeriod.HeaderText, PulsePeriod },
                { PulseWidth.HeaderText, PulseWidth },
                { TransitionRisingTime.HeaderText, TransitionRisingTime },
                { TransitionFallingTime.HeaderText, TransitionFallingTime },
            };

            // Must come after the page holder and column tables exist, because the defaults size
            // TabPagesState from the tab control and InitialByConfig uses the tables.
            _timeDomainConfig = TimeDomainConfig.CreateWithDefaultValue(this);
            // Applies the default configuration to tabs, checkboxes, units and formats.
            InitialByConfig();
        }

        private void OnAnalysisCompleted(object sender, TaskDataAvailableEventArgs e, CancellationTokenSource cancellationTokenSouce = null)
        {
            // With no subscribers, the method returns at once and the engine does not wait.
            if (AnalysisCompleted != null)
            {
                // The subscribers run on a pool thread, and this loop waits for them by polling
                // every 1 ms. A slow AnalysisCompleted handler therefore holds up the engine.
                // Cancellation ends the wait early, and the result is read only for a finished
                // call.
                var analysisCompleted = AnalysisCompleted;
                Task asyncResult = Task.Run(() => analysisCompleted(sender, e));
                while (!asyncResult.IsCompleted)
                {
                    if (cancellationTokenSouce != null && cancellationTokenSouce.IsCancellationRequested) break;
                    Thread.Sleep(1);
                }
                // An exception thrown by a subscriber is rethrown here. Because this runs in the
                // engine's finally block, it leaves the loop, reaches the outer catch, and ends
                // the engine with an error in TaskCompleted.
                if (asyncResult.IsCompleted) asyncResult.GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// Runs the handlers on a pool thread without waiting, so subscribers must not touch
        /// controls directly.
        /// </summary>
        private void OnTaskCompleted(object sender, TaskCompletedEventArgs e)
            => Task.Run(() => TaskCompleted?.Invoke(sender, e));

        /// <summary>
        /// Also fire-and-forget, so the engine continues with the next measurement while handlers
        /// run.
        /// </summary>
        private void OnAggregateExceptionOccured(object sender, AggregateExceptionOccuredEventArgs e)
            => Task.Run(() => AggregateExceptionOccured?.Invoke(sender, e));

        private void RealWaveformTimeDomainAnalysisView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling ends the engine loop when the form closes, and the engine then raises
            // TaskCompleted.
            _cancellationTokenSource?.Cancel();

        }

        /// <summary>
        /// Saves the last analysed block, not the one currently queued, as CSV or as raw doubles
        /// plus a describing .wvf file. Rows are samples and columns are channels.
        /// </summary>
        private void SaveWaveformData_Click(object sender, EventArgs e)
        {
            string path = "";
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                DateTime now = DateTime.Now;
                sfd.DefaultExt = "bin";
                sfd.Filter = $"binary file (*.bin)|*.bin|csv files (*.csv)|*.csv";
                // The default name combines the current time and the sample rate, so saves made at
                // different times do not collide.
                sfd.FileName = $"{now.ToString("yyyyMMdd_HHmmss")}_wave_{_sampleRate}";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    path = sfd.FileName;
                    // GetExtension includes the dot, so it is compared against ".csv" and ".bin".
                    string fileType = Path.GetExtension(path);
                    try
                    {
                        if (fileType == ".csv")
                        {
                            // A single header row with one channel name per column, matching the
                            // data columns.
                            string[,] headers = new string[1, _channelNames.Length];
                            for (int i = 0; i < _channelNames.Length; i++)
                            {
                                headers[0, i] = _channelNames[i];
                            }
                            // 先写表头，再追加数据
                            CsvHandler.WriteData(path, headers, WriteMode.OverLap);
                            // Appends the samples under the header row written just before in
                            // overwrite mode.
                            CsvHandler.WriteData(path, _analysisedData, WriteMode.Append);
                        }
                        else if (fileType == ".bin")
                        {
                            // 转为Byte
                            byte[] bytes = new byte[_analysisedData.GetLength(0) * _analysisedData.GetLength(1) * sizeof(double)];
                            // The BlockCopy call copies the whole array, whose size matches the
                            // byte count, into the buffer.
                            Buffer.BlockCopy(_analysisedData, 0, bytes, 0, bytes.Length);
                            // Writes the raw bytes, replacing any existing file of that name.
                            WriteDataToBinFile(bytes, 0, bytes.Length, path);

                            // The .wvf file gets the same folder and base name as the .bin file
                            // and records how to read it.
                            string dirFile = Path.GetDirectoryName(path);
                            string fileName = Path.GetFileNameWithoutExtension(path);
                            AnalogWaveformFile newFile = new AnalogWaveformFile(Path.Combine(dirFile, fileName + ".wvf"), FileOperation.CreateNew);
                            newFile.DataType = DataType.Double;
                            newFile.ArchiveInformation.Author = "Signal Analysis View";
                            newFile.DataStartTime = DateTime.Now;
                            newFile.NumberOfChannels = _channelNames.Length;
                            newFile.SampleRate = _sampleRate;
                            // DataLength is the number of rows, which is the number of samples per
                            // channel.
                            newFile.DataLength = _analysisedData.GetLength(0);
                            // Adds one channel entry per name, in column order.
                            foreach (string name in _channelNames)
                            {
                                ChannelInfo currentChannelInfo = new ChannelInfo();
                                currentChannelInfo.Name = name;
                                newFile.Channels.Add(currentChannelInfo);
                            }
                            newFile.Close();
                        }
                        else
                        {
                            // Any other extension reaches the catch below, which reports it like
                            // an I/O error.
                            throw new Exception("Unknow File Type");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Sets the status-bar error text and keeps the message for a click on the
                        // error label.
                        AIDomainExceptionHandle(AITimeDomainException.IOException, ex.Message);
                        MessageBox.Show(ex.Message);
                    }

                }
            }
        }

        private void SaveMeasurementsData_Click(object sender, EventArgs e)
        {
            // SelectDirectory returns null when the dialog is cancelled or the path is blank, and
            // nothing is saved then.
            string directoryPath = SelectDirectory();
            if (directoryPath == null) return;

            DateTime now = DateTime.Now;
            string timeStr = now.ToString("yyyyMMdd_HHmmss");
            // Index 0 is the General page in holder order. Only enabled pages are exported, each
            // into its own file.
            if (EnableStateOfAnalysisTabs[0])
            {
                // Takes the visible columns as shown in the grid, using raw cell values without
                // the display format.
                string[,] filedatas = AnalysisResultStringTranslater(_guiGeneralAnalysisResult);
                try
                {
                    // OverLap mode writes the file from scratch. The name is the shared timestamp
                    // plus "_general.csv".
                    CsvHandler.WriteData(Path.Combine(directoryPath, timeStr + "_general.csv"), filedatas, WriteMode.OverLap);
                }
                catch (Exception ex)
                {
                    AIDomainExceptionHandle(AITimeDomainException.IOException, ex.Message);
                    MessageBox.Show(ex.Message);
                }
            }

            // Index 1 is the Pulse page, exported the same way as the General page.
            if (EnableStateOfAnalysisTabs[1])
            {
                string[,] filedatas = AnalysisResultStringTranslater(_guiPulseAnalysisResult);
                try
                {
                    CsvHandler.WriteData(Path.Combine(directoryPath, timeStr + "_pulse.csv"), filedatas, WriteMode.OverLap);
                }
                catch (Exception ex)
                {
                    AIDomainExceptionHandle(AITimeDomainException.IOException, ex.Message);
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void _guiConfigFunction_Click(object sender, EventArgs e)
        {
            // Opens a modal dialog that is given this form. The toolbar click waits until the
            // dialog closes.
            AnalysisTabSelectForm fSelect = new AnalysisTabSelectForm(this)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            fSelect.ShowDialog();
        }

        private void toolStripButtonChartSetting_Click(object sender, EventArgs e)
        {
            // The chart settings dialog is also modal and is also given this form.
            TimeDomainAnalysisChartSetting chartSetting = new TimeDomainAnalysisChartSetting(this)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            chartSetting.ShowDialog();
        }

        /// <summary>
        /// Pushes the config flags into the checkboxes. Setting Checked fires CheckedChanged only
        /// when the value changes, which hides or shows the matching column. Because the designer
        /// starts all boxes checked, a false flag such as VppEnable unchecks its box and hides
        /// PeakToPeakValue. A true flag leaves the box and the visible column as they are.
        /// </summary>
        private void UpdateStateOfResultComponents()
        {
            _guiCheckBoxGeneralDC.Checked = _timeDomainConfig.GeneralAnalysis.DCEnable;
            _guiCheckBoxGeneralRMS.Checked = _timeDomainConfig.GeneralAnalysis.RMSEnable;
            _guiCheckBoxGeneralMax.Checked = _timeDomainConfig.GeneralAnalysis.MaxEnable;
            _guiCheckBoxGeneralMin.Checked = _timeDomainConfig.GeneralAnalysis.MinEnable;
            _guiCheckBoxGeneralVpp.Checked = _timeDomainConfig.GeneralAnalysis.VppEnable;
            _guiCheckBoxGeneralNoiseRMS.Checked = _timeDomainConfig.GeneralAnalysis.NoiseRMSEnable;
            _guiCheckBoxPulseHighLv.Checked = _timeDomainConfig.PulseAnalysis.HighLevelEnable; ;
            _guiCheckBoxPulseLowLv.Checked = _timeDomainConfig.PulseAnalysis.LowLevelEnable; ;
            _guiCheckBoxPulseLvPkPk.Checked = _timeDomainConfig.PulseAnalysis.LevelPkPkEnable; ;
            _guiCheckBoxPulsePeriod.Checked = _timeDomainConfig.PulseAnalysis.PeriodEnable; ;
            _guiCheckBoxPulseFrequency.Checked = _timeDomainConfig.PulseAnalysis.FrequencyEnable; ;
            _guiCheckBoxPulseWidth.Checked = _timeDomainConfig.PulseAnalysis.PulseWidthEnable; ;
            _guiCheckBoxPulseDutyCyc.Checked = _timeDomainConfig.PulseAnalysis.DutyCycleEnable; ;
            _guiCheckBoxPulseRisingTime.Checked = _timeDomainConfig.PulseAnalysis.RisingTimeEnable; ;
            _guiCheckBoxPulseFallingTime.Checked = _timeDomainConfig.PulseAnalysis.FallingTimeEnable; ;
        }

        /// <summary>
        /// One handler serves every result checkbox. It dispatches on the control's Name string,
        /// stores the flag, and sets the column's Visible state, which the engine reads to decide
        /// what to compute. Renaming a checkbox means changing its case label here.
        /// </summary>
        private void UpdateStateOfResultComponents(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            switch (checkBox.Name)
            {
                case "_guiCheckBoxGeneralDC":
                    _timeDomainConfig.GeneralAnalysis.DCEnable = checkBox.Checked;
                    this.AverageValue.Visible = _timeDomainConfig.GeneralAnalysis.DCEnable;
                    break;
                case "_guiCheckBoxGeneralRMS":
                    _timeDomainConfig.GeneralAnalysis.RMSEnable = checkBox.Checked;
                    this.RmsValue.Visible = _timeDomainConfig.GeneralAnalysis.RMSEnable;
                    break;
                case "_guiCheckBoxGeneralMax":
                    _timeDomainConfig.GeneralAnalysis.MaxEnable = checkBox.Checked;
                    this.MaxValue.Visible = _timeDomainConfig.GeneralAnalysis.MaxEnable;
                    break;
                case "_guiCheckBoxGeneralMin":
                    _timeDomainConfig.GeneralAnalysis.MinEnable = checkBox.Checked;
                    this.MinValue.Visible = _timeDomainConfig.GeneralAnalysis.MinEnable;
                    break;
                case "_guiCheckBoxGeneralVpp":
                    _timeDomainConfig.GeneralAnalysis.VppEnable = checkBox.Checked;
                    this.PeakToPeakValue.Visible = _timeDomainConfig.GeneralAnalysis.VppEnable;
                    break;
                case "_guiCheckBoxGeneralNoiseRMS":
                    _timeDomainConfig.GeneralAnalysis.NoiseRMSEnable = checkBox.Checked;
                    this.NoiseRms.Visible = _timeDomainConfig.GeneralAnalysis.NoiseRMSEnable;
                    break;
                case "_guiCheckBoxPulseHighLv":
                    _timeDomainConfig.PulseAnalysis.HighLevelEnable = checkBox.Checked;
                    this.PulseHighLevel.Visible = _timeDomainConfig.PulseAnalysis.HighLevelEnable;
                    break;
                case "_guiCheckBoxPulseLowLv":
                    _timeDomainConfig.PulseAnalysis.LowLevelEnable = checkBox.Checked;
                    this.PulseLowLevel.Visible = _timeDomainConfig.PulseAnalysis.LowLevelEnable;
                    break;
                case "_guiCheckBoxPulseLvPkPk":
                    _timeDomainConfig.PulseAnalysis.LevelPkPkEnable = checkBox.Checked;
                    this.PulseLevelPeakToPeak.Visible = _timeDomainConfig.PulseAnalysis.LevelPkPkEnable;
                    break;
                case "_guiCheckBoxPulsePeriod":
                    _timeDomainConfig.PulseAnalysis.PeriodEnable = checkBox.Checked;
                    this.PulsePeriod.Visible = _timeDomainConfig.PulseAnalysis.PeriodEnable;
                    break;
                case "_guiCheckBoxPulseFrequency":
                    _timeDomainConfig.PulseAnalysis.FrequencyEnable = checkBox.Checked;
                    this.PulseFrequency.Visible = _timeDomainConfig.PulseAnalysis.FrequencyEnable;
                    break;
                case "_guiCheckBoxPulseWidth":
                    _timeDomainConfig.PulseAnalysis.PulseWidthEnable = checkBox.Checked;
                    this.PulseWidth.Visible = _timeDomainConfig.PulseAnalysis.PulseWidthEnable;
                    break;
                case "_guiCheckBoxPulseDutyCyc":
                    _timeDomainConfig.PulseAnalysis.DutyCycleEnable = checkBox.Checked;
                    this.PulseDutyCycle.Visible = _timeDomainConfig.PulseAnalysis.DutyCycleEnable;
                    break;
                case "_guiCheckBoxPulseRisingTime":
                    _timeDomainConfig.PulseAnalysis.RisingTimeEnable = checkBox.Checked;
                    this.TransitionRisingTime.Visible = _timeDomainConfig.PulseAnalysis.RisingTimeEnable;
                    break;
                case "_guiCheckBoxPulseFallingTime":
                    _timeDomainConfig.PulseAnalysis.FallingTimeEnable = checkBox.Checked;
                    this.TransitionFallingTime.Visible = _timeDomainConfig.PulseAnalysis.FallingTimeEnable;
                    break;
                default:
                    // Reached only if another control is wired to this handler.
                    throw new Exception("No button matched with Name: " + checkBox.Name);
            }
        }

        /// <summary>
        /// Writes the chosen General voltage unit into the config and relabels the General headers.
        /// </summary>
        private void comboBoxUnitGen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before the handle exists, for example during the constructor when DataSource and
            // SelectedItem are set, the event is ignored. InitialByConfig then sets the headers
            // itself.
            if (!this.IsHandleCreated) return;
            // Text is the enum member name, so "mV" parses to VoltageUnit.mV. Values computed
            // after this use the new multiplier.
            _timeDomainConfig.GeneralAnalysis.VoltageUnitValue = (VoltageUnit)Enum.Parse(typeof(VoltageUnit), _guiComboBoxGenerateVUnit.Text);
            UpdateUnitHeaderText(_generalVUnitColumnsDic, _guiComboBoxGenerateVUnit.Text);
        }

        /// <summary>
        /// For example, the key "Max" with unit "mV" becomes "Max(mV)". Every entry is rebuilt from
        /// its bare key.
        /// </summary>
        private void UpdateUnitHeaderText(Dictionary<string, DataGridViewTextBoxColumn> dHeaderTexts, string unit)
        {
            foreach (var dicRef in dHeaderTexts)
            {
                dicRef.Value.HeaderText = dicRef.Key + "(" + unit + ")";
            }
        }
        /// <summary>
        /// Same as the General handler, but only the Pulse level columns are relabelled.
        /// </summary>
        private void comboBoxUnitPulse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated) return;
            _timeDomainConfig.PulseAnalysis.VoltageUnitValue = (VoltageUnit)Enum.Parse(typeof(VoltageUnit), _guiComboBoxPulseVUnit.Text);
            UpdateUnitHeaderText(_pulseVUnitColumnsDic, _guiComboBoxPulseVUnit.Text);
        }

        /// <summary>
        /// "N" formatting adds group separators, so 1234.56789 with four decimals shows as
        /// 1,234.5679. This replaces the designer's "f3" on the DC column.
        /// </summary>
        private void UpdateDisplayDecimal(DataGridViewTextBoxColumn[] columns, int number)
        {
            foreach (var column in columns)
            {
                column.DefaultCellStyle.Format = "N" + number.ToString();
            }
        }

        /// <summary>
        /// One toggle folds or unfolds the configuration side of both pages together, and swaps the
        /// button text and pin image to match.
        /// </summary>
        private void toolStripHideConfig_ItemClicked(object sender, EventArgs e)
        {
            _isConfigPanel1Collapsed = !_isConfigPanel1Collapsed;
            _guiSplitContainerGeneralResultTotal.Panel1Collapsed = _isConfigPanel1Collapsed;
            _guiSplitContainerPulseResultTotal.Panel1Collapsed = _isConfigPanel1Collapsed;
            if (_isConfigPanel1Collapsed)
            {
                this.toolStripButtonHideConfig.Text = "Unfold Configuration";
                this.toolStripButtonHideConfig.Image=Properties.Resources.pin_on;
            }
            else
            {
                this.toolStripButtonHideConfig.Text = "Fold Configuration";
                this.toolStripButtonHideConfig.Image=Properties.Resources.pin_off;
            }
        }

        /// <summary>
        /// Stores the General decimal count and reformats those columns. The designer limits it to
        /// between 1 and 9.
        /// </summary>
        private void _guiNumericUpDownGeneralDecimal_ValueChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated) return;
            _timeDomainConfig.GeneralAnalysis.DecimalValue = (int)_guiNumericUpDownGeneralDecimal.Value;
            UpdateDisplayDecimal(_generalDecimalableColumns, _timeDomainConfig.GeneralAnalysis.DecimalValue);
        }
        /// <summary>
        /// Same as the General handler for the Pulse columns.
        /// </summary>
        private void _guiNumericUpDownPulseDecimal_ValueChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated) return;
            _timeDomainConfig.PulseAnalysis.DecimalValue = (int)_guiNumericUpDownPulseDecimal.Value;
            UpdateDisplayDecimal(_pulseAnaDecimalableColumns, _timeDomainConfig.PulseAnalysis.DecimalValue);
        }

        /// <summary>
        /// Builds a string table whose first row is the visible headers, followed by one row per
        /// channel. It assumes the grid holds as many rows as there are channel names, as the
        /// engine sets up.
        /// </summary>
        private string[,] AnalysisResultStringTranslater(DataGridView dataGridView)
        {
            // Hidden columns are skipped in both the header row and the data rows, so the table
            // width equals the visible column count.
            int visibleColumnCount = dataGridView.Columns.Cast<DataGridViewColumn>().Count(column => column.Visible);
            string[,] data = new string[_channelNames.Length + 1, visibleColumnCount];

            int colIndex = 0;
            for (int colIdx = 0; colIdx < dataGridView.Columns.Count; colIdx++)
            {
                if (dataGridView.Columns[colIdx].Visible)
                {
                    data[0, colIndex] = dataGridView.Columns[colIdx].HeaderText;
                    colIndex++;
                }
            }

            // 输出数据行
            for (int rowIdx = 0; rowIdx < _channelNames.Length; rowIdx++)
            {
                colIndex = 0;
                for (int colIdx = 0; colIdx < dataGridView.Columns.Count; colIdx++)
                {
                    if (dataGridView.Columns[colIdx].Visible)
                    {
                        // Values are written with ToString on the stored double, so the export has
                        // full precision, not the decimals shown in the grid.
                        data[rowIdx + 1, colIndex] = dataGridView.Rows[rowIdx].Cells[colIdx].Value.ToString();
                        colIndex++;
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Stores the time unit parsed from "ms" or "us" and relabels period, width and transition
        /// headers.
        /// </summary>
        private void comboBoxTUnitPulse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated) return;
            _timeDomainConfig.PulseAnalysis.TimeUnitValue = (TimeUnit)Enum.Parse(typeof(TimeUnit), _guiComboBoxPulseTUnit.Text);
            UpdateUnitHeaderText(_pulseTimeUnitColumnsDic, _guiComboBoxPulseTUnit.Text);
        }

        /// <summary>
        /// Saves the current in-memory configuration as JSON at the chosen path.
        /// </summary>
        private void SaveConfig_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.DefaultExt = "json";
                sfd.Filter = $"json file type (*.json)|*.json";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string path = sfd.FileName;
                    _timeDomainConfig.SaveToFile(path);
                }
            }
        }

        /// <summary>
        /// If the dialog is cancelled, the current config is kept. A file that fails to load gives
        /// null, which is replaced by defaults. Either way the controls are refreshed from the
        /// config.
        /// </summary>
        private void LoadConfig_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = "json";
                ofd.Filter = $"json file type (*.json)|*.json";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string path = ofd.FileName;
                    // 读取
                    _timeDomainConfig = TimeDomainConfig.TryLoadFromFile(path);
                }
            }
            // Defaults are rebuilt from the tab control as it is at this moment.
            if (_timeDomainConfig == null) _timeDomainConfig = TimeDomainConfig.CreateWithDefaultValue(this);
            InitialByConfig();
        }

        /// <summary>
        /// Applies the grid's remembered sort column and direction again after the engine
        /// overwrites cell values, then clears the selection. A grid that has never been sorted is
        /// left in row order.
        /// </summary>
        private void KeepDataGridViewSort(DataGridView gridView)
        {
            // 保存排序信息
            string sortedColumnName = gridView.SortedColumn?.Name;
            // Any sort order other than descending, including none, maps to ascending. It is only
            // used when a sorted column exists.
            ListSortDirection sortDirection = gridView.SortOrder == SortOrder.Descending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;

            // 重新应用排序
            if (!string.IsNullOrEmpty(sortedColumnName))
            {
                gridView.Sort(gridView.Columns[sortedColumnName], sortDirection);
            }

            gridView.ClearSelection();
        }

        /// <summary>
        /// Shared by both result grids. Only the channel name columns get natural ordering. For
        /// other columns Handled stays false and the grid compares as usual.
        /// </summary>
        private void _guiGeneralAnalysisResult_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if ((e.Column == this._guiGeneralAnalysisResult.Columns["GenernalResultChannelName"]) ||
                (e.Column == this._guiPulseAnalysisResult.Columns["PulseAnalysisChannelName"]))
            {
                string str1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
                string str2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
                e.SortResult = NaturalCompare(str1, str2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Splits both strings into pairs of text and digits and compares them pair by pair. Text
        /// is compared ignoring case, and digits as numbers. For "AI2" vs "AI10", "AI" ties and
        /// then 2 &lt; 10, so AI2 sorts first, whereas plain string order would put AI10 first.
        /// </summary>
        private int NaturalCompare(string a, string b)
        {
            Regex regex = new Regex(@"(\D*)(\d*)");
            MatchCollection aParts = regex.Matches(a);
            MatchCollection bParts = regex.Matches(b);
            for (int i = 0; i < Math.Min(aParts.Count, bParts.Count); i++)
            {
                string strA = aParts[i].Groups[1].Value;
                string strB = bParts[i].Groups[1].Value;
                int cmp = string.Compare(strA, strB, StringComparison.OrdinalIgnoreCase);
                if (cmp != 0) return cmp;

                int numA = 0, numB = 0;
                // A digit run too long for int fails TryParse and counts as 0. An empty digit
                // group also counts as 0.
                int.TryParse(aParts[i].Groups[2].Value, out numA);
                int.TryParse(bParts[i].Groups[2].Value, out numB);
                if (numA != numB) return numA.CompareTo(numB);
            }
            // When all compared pairs tie, the shorter string sorts first.
            return a.Length.CompareTo(b.Length);
        }

        private void _guiToolStripExceptionBar_Click(object sender, EventArgs e)
        {
            // Shows the full text saved by the last AIDomainExceptionHandle call.
            MessageBox.Show(this._preExceptionMsg);
        }

        /// <summary>
        /// 按Config进行初始化
        /// </summary>
        private void InitialByConfig()
        {
            // Order matters. Pages are first shown or hidden, then the checkboxes set column
            // visibility, then the combo and numeric values. Formats and headers are applied
            // explicitly last, because the change handlers skip their work before the handle
            // exists.
            UpdateAnalysisTab();
            UpdateStateOfResultComponents();
            // SelectedItem is given the enum value itself, which matches an item in the enum
            // DataSource.
            this._guiComboBoxGenerateVUnit.SelectedItem = _timeDomainConfig.GeneralAnalysis.VoltageUnitValue;
            // A NumericUpDown rejects values outside its Minimum to Maximum range, which is 1 to 9
            // here. A loaded DecimalValue must fall in that range.
            this._guiNumericUpDownGeneralDecimal.Value = _timeDomainConfig.GeneralAnalysis.DecimalValue;
            this._guiComboBoxPulseVUnit.SelectedItem = _timeDomainConfig.PulseAnalysis.VoltageUnitValue;
            this._guiComboBoxPulseTUnit.SelectedItem = _timeDomainConfig.PulseAnalysis.TimeUnitValue;
            this._guiNumericUpDownPulseDecimal.Value = _timeDomainConfig.PulseAnalysis.DecimalValue;
            // Applies the formats directly, since the ValueChanged handlers may have returned
            // early.
            UpdateDisplayDecimal(_generalDecimalableColumns, _timeDomainConfig.GeneralAnalysis.DecimalValue);
            UpdateDisplayDecimal(_pulseAnaDecimalableColumns, _timeDomainConfig.PulseAnalysis.DecimalValue);
            // Headers are built from the combo Text, which now shows the unit that was just
            // selected.
            UpdateUnitHeaderText(_generalVUnitColumnsDic, _guiComboBoxGenerateVUnit.Text);
            UpdateUnitHeaderText(_pulseVUnitColumnsDic, _guiComboBoxPulseVUnit.Text);
            UpdateUnitHeaderText(_pulseTimeUnitColumnsDic, _guiComboBoxPulseTUnit.Text);
        }

        /// <summary>
        /// Writes count bytes from data, starting at index, to a new or emptied file. It always
        /// returns 0.
        /// </summary>
        private int WriteDataToBinFile(byte[] data, int index, int count, String filePath)
        {
            FileStream stream = new FileStream(filePath, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(stream);
            if (null == data)
            {
                throw new ArgumentException("data parameter cannot be null!");
            }
            writer.Write(data, index, count);
            writer.Close();
            stream.Close();
            return 0;
        }

        /// <summary>
        /// Returns the chosen folder, or null when the dialog is cancelled or gives a blank path.
        /// </summary>
        private string SelectDirectory()
        {
            string ret = null;
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // ShowDialog 为 true 时，直接获取 SelectedPath
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK
                    && !(string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath)))
                {
                    ret = folderBrowserDialog.SelectedPath;
                }
            }
            return ret;
        }

        private void RealWaveformTimeDomainAnalysisView_Shown(object sender, EventArgs e)
        {
            // When the analysis panel is hidden, the status bar is hidden too, leaving only the
            // chart.
            this.splitContainer2.Panel2Collapsed = !_layoutSetting.AnalysisPanelVisible;
            this._guiStatusStrip.Visible = _layoutSetting.AnalysisPanelVisible;
            // The chart gets the height left after reserving MaxAnalysisResPixel, but never less
            // than MinChartPixel. For a height of 679: 679 − 380 = 299, raised to 320.
            this.splitContainer2.SplitterDistance = Math.Max(_layoutSetting.MinChartPixel, splitContainer2.Size.Height - _layoutSetting.MaxAnalysisResPixel);
        }

        #region FormUpdateAction
        /// <summary>
        /// Records the latest error kind and message. The status label shows the enum name, or
        /// nothing for NoError. The update is marshalled because the engine calls this from its own
        /// thread.
        /// </summary>
        private void AIDomainExceptionHandle(AITimeDomainException aiException, string exceptionMsg="No Information")
        {
            _preAIException = aiException;
            _preExceptionMsg = exceptionMsg;
            string statusText = (aiException == AITimeDomainException.NoError) ? "" : aiException.ToString();
            GuiUtility.ControlCrossThreadInvoke(this, () => { this._guiToolStripExceptionBar.Text = statusText; });
        }
        #endregion
        #endregion

        #region private external method

        #region FormUpdateAction
        /// <summary>
        /// Rebuilds the chart series to one per channel, named after the channels. Any chart
        /// exception is shown and returned, and null is returned on success.
        /// </summary>
        private object FormUpdateAction_外设配置()
        {
            try
            {
                _guiWaveformChart.Clear();
                _guiWaveformChart.Series.Clear();
                // Matches the series count to the channel count. Names are then assigned by index,
                // which is also the column order in each block.
                this._guiWaveformChart.Series.AdaptSeriesCount(this._channelNames.Length);
                for (int i = 0; i < this._channelNames.Length; i++)
                {
                    _guiWaveformChart.Series[i].Name = this._channelNames[i];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{"_guiWaveformChart Error: "}{ex.Message}");
                return ex;
            }
            return null;
        }
        private void FormUpdateAction_Progress_Reset()
        {
            // Runs before each block. The bar then rises by one per channel up to numOfChannels.
            this._guiAnalysisProgressBar.Value = 0;
        }
        private void FormUpdateAction_Progress_Incre()
        {
            // The engine calls this once per analysed channel, so the bar never passes its
            // Maximum.
            this._guiAnalysisProgressBar.Value += 1;
        }
        private void FormUpdateAction_AnalysisCount()
        {
            // Shows the running total of processed blocks.
            this._guiAnalysisStatus.Text = "Analysis Count: " + _analysisCount.ToString();
        }
        #endregion

        #region Thread_ProcessEngine
        /// <summary>
        /// Static, so the nested config class can also use it in its error message.
        /// </summary>
        private static readonly string MyEngineName = "Real Waveform Time Domain Analysis Engine";
        /// <summary>
        /// 数据处理引擎线程
        /// </summary>
        /// <param name="cancellationTokenSource">线程操作</param>
        private void ProcessEngine(CancellationTokenSource cancellationTokenSource)
        {
            // Clears the error label from any previous run.
            AIDomainExceptionHandle(AITimeDomainException.NoError);
            // The default arguments mean normal completion. They are replaced only if the outer
            // catch runs.
            TaskCompletedEventArgs tce = new TaskCompletedEventArgs();
            try
            {
                #region Form外设配置
                // Prepares the chart series on the UI thread before any data is plotted.
                GuiUtility.ControlCrossThreadInvoke(this, FormUpdateAction_外设配置);
                // Measures the time since the last analysed block. It starts now, so even the
                // first block waits one FrameInterval.
                Stopwatch pendingWatch = new Stopwatch();
                pendingWatch.Start();

                Stopwatch performanceStopwatch = new Stopwatch();

                // Collects the elapsed milliseconds of each analysed block.
                StatisticalNumericScalar analyzeDuration = new StatisticalNumericScalar(100);

                // The channel count is fixed for the whole run, so SetSamplingInformation must be
                // called before Start.
                numOfChannels = _channelNames.Length;
                // 初始化结果和表格
                GuiUtility.ControlCrossThreadInvoke(this,
                    () =>
                    {
                        // The grids get exactly one row per channel, because the result update and
                        // the export both address rows by channel index.
                        _guiGeneralAnalysisResult.Rows.Clear();
                        _guiGeneralAnalysisResult.Rows.Add(numOfChannels);
                        _guiPulseAnalysisResult.Rows.Clear();
                        _guiPulseAnalysisResult.Rows.Add(numOfChannels);

                        _guiAnalysisProgressBar.Minimum = 0;
                        _guiAnalysisProgressBar.Maximum = numOfChannels;
                        _guiAnalysisStatus.Text = "Analysis Count: 0";
                    });

                // 1.数据获取
                double[] pendingDataOneChannel = new double[1000];
                // New result lists each run, one entry per channel, all starting at NaN.
                generalResults = new List<ChannelGeneralAnalysisResult>();
                pulseResults = new List<ChannelPulseAnalysisResult>();

                for (int numChannelIdx = 0; numChannelIdx < numOfChannels; numChannelIdx++)
                {
                    generalResults.Add(new ChannelGeneralAnalysisResult());
                    pulseResults.Add(new ChannelPulseAnalysisResult());
                }

                // 2.Pulse分析需要的参数
                HighLowStateSetting highLowStateSetting = new HighLowStateSetting() { Method = HighLowStateMethod.Histogram, HistogramSize = 256 };
                // Output variables for AmplitudeLevelAnalysis, reused for every channel.
                double pulseAmplitude = 0;
                double hightLevel = 0; // 高电平
                double lowLevel = 0; // 低电平
                // Reference levels of 90, 50 and 10 percent of the amplitude, used for the pulse
                // and transition measurements.
                PulseReferenceLevel pulseReferenceLevel = new PulseReferenceLevel() { High = 0.9, Low = 0.1, Middle = 0.5, Unit = PulseReferenceUnit.Percentage };
                // Seconds per sample for the pulse and transition measurements. It is fixed for
                // the run.
                double deltaTime = 1 / _sampleRate;

                // 用于temp
                double pulseWidthValue;
                double dutyCycleValue;
                double periodValue;

                double risingTimeValue;

                PulseMeasurementInfo pulseMeasurementInfo;
                TransitionInfo transitionInfo;
                MeasurementInfo measurementInfo;

                // Recomputes the chart's X step from the saved choice, because the sample rate may
                // have changed since the property was last set.
                if (this._timeDomainConfig.IsXcoordSampleCount)
                {
                    _xScale = 1;
                }
                else
                {
                    _xScale = 1 / _sampleRate;
                }

                #region Get Data and Analysis

                // Runs until Stop or closing the form cancels the source.
                while (!cancellationTokenSource.IsCancellationRequested)
                {
                    // A block is processed only when one is queued and at least FrameInterval has
                    // passed since the last one. Otherwise the loop sleeps 10 ms, so an idle
                    // engine checks about every 10 ms.
                    if (_dataTrucks.Count > 0 && pendingWatch.Elapsed >= _frameInterval)
                    {
                        // A failed dequeue goes back to the top of the loop without sleeping.
                        if (!_dataTrucks.TryDequeue(out pendingData))
                        {
                            continue;
                        }

                        // 反复调用get无需频繁创建临时变量
                        int arrayLength = pendingData.GetLength(0);
                        // Resized only when the number of samples per channel changes, so blocks
                        // of the same length reuse the buffer.
                        if (pendingDataOneChannel.Length != arrayLength)
                        {
                            pendingDataOneChannel = new double[arrayLength];
                        }

                        #region 数据算法
                        try
                        {
                            // Empties the progress bar before the per-channel loop fills it.
                            GuiUtility.ControlCrossThreadInvoke(this, FormUpdateAction_Progress_Reset);
                            performanceStopwatch.Restart();

                            // Channels are analysed one at a time, reusing the single channel
                            // buffer.
                            for (int numChannelIdx = 0; numChannelIdx < numOfChannels; numChannelIdx++)
                            {

                                #region Analysis
                                // Copies column numChannelIdx, which holds one channel's samples,
                                // into the channel buffer.
                                ArrayManipulation.GetArraySubset(pendingData, numChannelIdx, ref pendingDataOneChannel, SeeSharpTools.JY.ArrayUtility.MajorOrder.Column);
                                // Walks the full page holder so the index matches
                                // EnableStateOfAnalysisTabs, whether or not the page is currently
                                // shown.
                                for (int tabPageIdx = 0; tabPageIdx < _analysisItemsPageHolder.Length; tabPageIdx++)
                                {
                                    #region General Analysis
                                    // General measurements are computed only when the page is
                                    // enabled, and each one only when its column is visible.
                                    if (_analysisItemsPageHolder[tabPageIdx] == this.GeneralAnalysis && this.EnableStateOfAnalysisTabs[tabPageIdx])
                                    {
                                        // DC
                                        if (this.AverageValue.Visible)
                                        {
                                            // The mean is scaled by the unit multiplier. A mean of
                                            // 0.0123 V in mV shows as 12.3.
                                            generalResults[numChannelIdx].averageValueOfChannels = pendingDataOneChannel.Average() * (int)this._timeDomainConfig.GeneralAnalysis.VoltageUnitValue;
                                        }
                                        // Max
                                        if (this.MaxValue.Visible || this.PeakToPeakValue.Visible)
                                        {
                                            // Max is also computed when only Vpp is visible,
                                            // because Vpp is derived from max and min.
                                            generalResults[numChannelIdx].maxValueOfChannels = pendingDataOneChannel.Max() * (int)this._timeDomainConfig.GeneralAnalysis.VoltageUnitValue;
                                        }
                                        // Min
                                        if (this.MinValue.Visible || this.PeakToPeakValue.Visible)
                                        {
                                            generalResults[numChannelIdx].minValueOfChannels = pendingDataOneChannel.Min() * (int)this._timeDomainConfig.GeneralAnalysis.VoltageUnitValue;
                                        }
                                        // Vpp
                                        if (this.PeakToPeakValue.Visible)
                                        {
                                            // Max and min are already scaled, so the difference is
                                            // in the same unit: 1.5 − (−0.5) = 2.0.
                                            generalResults[numChannelIdx].peakToPeakOfChannels = generalResults[numChannelIdx].maxValueOfChannels - generalResults[numChannelIdx].minValueOfChannels;
                                        }
                                        // 以下两个Value可能引发异常
                                        try
                                        {
                                            // RMS
                                            if (this.RmsValue.Visible)
                                            {
                                                // Only RMS and Noise RMS are inside this try, so a
                                                // failure in one of them leaves the other General
                                                // results already computed.
                                                generalResults[numChannelIdx].rmsValueOfChannels = ArrayCalculation.RMS(pendingDataOneChannel) * (int)this._timeDomainConfig.GeneralAnalysis.VoltageUnitValue;
                                            }
                                            // Noise RMS
                                            if (this.NoiseRms.Visible)
                                            {
                                                generalResults[numChannelIdx].noiseRMSOfChannels = SystemNoiseCalculation.CalculateSystemNoise(pendingDataOneChannel)* (int)_timeDomainConfig.GeneralAnalysis.VoltageUnitValue;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Both values are set to NaN even if only one call
                                            // failed, so the grid shows NaN for both.
                                            generalResults[numChannelIdx].rmsValueOfChannels = Double.NaN;
                                            generalResults[numChannelIdx].noiseRMSOfChannels = Double.NaN;
                                            string errMsg = $"{MyEngineName}RMS或CalculateSystemNoise方法调用出错\nRMS, NosieRMS分析无法完成\n更多信息：";
                                            AIDomainExceptionHandle(AITimeDomainException.AlgorithmException, errMsg);
                                            OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, errMsg, ex));
                                        }
                                    }
                                    #endregion General Analysis
                                    #region Pulse Analysis
                                    if (_analysisItemsPageHolder[tabPageIdx] == this.PulseAnalysis && this.EnableStateOfAnalysisTabs[tabPageIdx])
                                    {
                                        // Period, Width
                                        if (this.PulseWidth.Visible || this.PulseDutyCycle.Visible || this.PulsePeriod.Visible || this.PulseFrequency.Visible)
                                        {
                                            try
                                            {
                                                WaveformMeasurements.PulseMeasurement(pendingDataOneChannel, deltaTime, highLowStateSetting, default(PulsePolarity), pulseReferenceLevel, 1,
                                                    out periodValue, out pulseWidthValue, out dutyCycleValue, out pulseMeasurementInfo);

                                                // Width and period are scaled from seconds by the
                                                // time unit: 0.0005 s in ms shows as 0.5.
                                                pulseResults[numChannelIdx].pulseWidthValueOfChannels = pulseWidthValue * (int)_timeDomainConfig.PulseAnalysis.TimeUnitValue;
                                                // Duty cycle is turned from a fraction into a
                                                // percent: 0.25 shows as 25.
                                                pulseResults[numChannelIdx].dutyCycleValueOfChannels = dutyCycleValue * 100;
                                                pulseResults[numChannelIdx].periodValueOfChannels = periodValue * (int)_timeDomainConfig.PulseAnalysis.TimeUnitValue;
                                                if (!double.IsNaN(periodValue) && periodValue != 0)
                                                {
                                                    // Frequency uses the unscaled period in seconds, so
                                                    // it stays in Hz whatever the time unit: 0.002 s
                                                    // gives 500. When the period is NaN or zero, the
                                                    // previous frequency is kept.
                                                    pulseResults[numChannelIdx].frequencyValueOfChannels = 1 / periodValue;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // These three are reset on failure, while the period
                                                // keeps its previous value.
                                                pulseResults[numChannelIdx].pulseWidthValueOfChannels = Double.NaN;
                                                pulseResults[numChannelIdx].dutyCycleValueOfChannels = Double.NaN;
                                                pulseResults[numChannelIdx].frequencyValueOfChannels = Double.NaN;
                                                string errMsg = $"{MyEngineName}PulseMeasurement方法调用出错\nPulse With, Duty Cycle, Period分析无法完成\n更多信息：";
                                                AIDomainExceptionHandle(AITimeDomainException.AlgorithmException, errMsg);
                                                OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, errMsg, ex));
                                            }

                                        }
                                        // High Level, Low Level, Pk-Pk
                                        if (this.PulseHighLevel.Visible || this.PulseLowLevel.Visible || this.PulseLevelPeakToPeak.Visible)
                                        {
                                            try
                                            {
                                                // AmplitudeLevelAnalysis returns amplitude, high
                                                // level and low level from the histogram method set
                                                // above.
                                                WaveformMeasurements.AmplitudeLevelAnalysis(pendingDataOneChannel, highLowStateSetting, out pulseAmplitude, out hightLevel, out lowLevel);
                                                // Each level is scaled by the Pulse voltage unit,
                                                // like the General values.
                                                pulseResults[numChannelIdx].highLevelValueOfChannels = hightLevel * (int)_timeDomainConfig.PulseAnalysis.VoltageUnitValue;
                                                pulseResults[numChannelIdx].lowLevelValueOfChannels = lowLevel * (int)_timeDomainConfig.PulseAnalysis.VoltageUnitValue;
                                                pulseResults[numChannelIdx].levelPkPkValueOfChannels = pulseAmplitude * (int)_timeDomainConfig.PulseAnalysis.VoltageUnitValue;
                                            }
                                            catch (Exception ex)
                                            {
                                                pulseResults[numChannelIdx].highLevelValueOfChannels = Double.NaN;
                                                pulseResults[numChannelIdx].lowLevelValueOfChannels = Double.NaN;
                                                pulseResults[numChannelIdx].levelPkPkValueOfChannels = Double.NaN;
                                                string errMsg = $"{MyEngineName}AmplitudeLevelAnalysis方法调用出错，数据分析出错：";
                                                AIDomainExceptionHandle(AITimeDomainException.AlgorithmException, errMsg);
                                                OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, errMsg, ex));
                                            }
                                        }
                                        // Rising Time, Falling Time
                                        if (this.TransitionRisingTime.Visible || this.TransitionFallingTime.Visible)
                                        {
                                            try
                                            {
                                                // rising edge
                                                WaveformMeasurements.TransitionMeasurement(pendingDataOneChannel, deltaTime, highLowStateSetting, EdgePolarity.Rising, pulseReferenceLevel, 1,
                                                    out _, out risingTimeValue, out _, out _, out _);
                                                // Only the rise time output is kept from the
                                                // rising-edge call. The other outputs are discarded.
                                                pulseResults[numChannelIdx].risingTimeValueOfChannels = risingTimeValue * (int)_timeDomainConfig.PulseAnalysis.TimeUnitValue;
                                                // falling edge
                                                WaveformMeasurements.TransitionMeasurement(pendingDataOneChannel, deltaTime, highLowStateSetting, EdgePolarity.Falling, pulseReferenceLevel, 1,
                                                    out _, out risingTimeValue, out _, out transitionInfo, out measurementInfo);
                                                // The falling-edge call writes its edge time into
                                                // the same variable, which is then stored as the
                                                // falling time.
                                                pulseResults[numChannelIdx].failingTimeValueOfChannels = risingTimeValue * (int)_timeDomainConfig.PulseAnalysis.TimeUnitValue;
                                            }
                                            catch (Exception ex)
                                            {
                                                // Both transition results become NaN if either edge
                                                // measurement fails.
                                                pulseResults[numChannelIdx].risingTimeValueOfChannels = Double.NaN;
                                                pulseResults[numChannelIdx].failingTimeValueOfChannels = Double.NaN;
                                                string errMsg = $"{MyEngineName}TransitionMeasurement\nRising Time, Falling Time分析无法完成\n更多信息：";
                                                AIDomainExceptionHandle(AITimeDomainException.AlgorithmException, errMsg);
                                                OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, errMsg, ex));
                                            }
                                        }
                                    }
                                    #endregion Pulse Analysis
                                }
                                #endregion Analysis

                                #region change text
                                // Advances the progress bar once per finished channel.
                                GuiUtility.ControlCrossThreadInvoke(this, FormUpdateAction_Progress_Incre);
                                #endregion change text
                            }

                            #region chart refreash and reslut update
                            // Update chart and result
                            GuiUtility.ControlCrossThreadInvoke(this, WaveformPlotAndResultFreshActionMethod);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Catches failures outside the per-measurement catches, such as a
                            // failed channel extraction. It reports them and keeps the loop
                            // running.
                            string exString = $"{MyEngineName}数据分析出错：";
                            AIDomainExceptionHandle(AITimeDomainException.Unknown, exString + ex.Message);
                            OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, exString, ex));
                        }
                        #endregion 数据算法
                        finally
                        {
                            // Runs after every dequeued block, even a failed one. It restarts the
                            // frame timer, keeps a copy of the block for saving, returns the
                            // array, counts the block, and notifies subscribers.
                            pendingWatch.Restart();
                            // _analysisedData has the same shape as the block, because CommitData
                            // resized both together.
                            Array.Copy(pendingData, _analysisedData, pendingData.Length);
                            // Returning the array lets the next CommitData accept data again.
                            // Until then, committed blocks are dropped.
                            _emptyTrucks.Enqueue(pendingData);
                            _analysisCount++;
                            // Uses the time from before the per-channel loop to now, as measured
                            // by performanceStopwatch.
                            analyzeDuration.Enqueue(performanceStopwatch.ElapsedMilliseconds);
                            // Passes the field's token source, so Stop also ends the wait for slow
                            // AnalysisCompleted handlers.
                            OnAnalysisCompleted(this, new TaskDataAvailableEventArgs(_analysisCount), _cancellationTokenSource);
                            // Updates the "Analysis Count" text after the counter was increased.
                            GuiUtility.ControlCrossThreadInvoke(this, FormUpdateAction_AnalysisCount);
                        }
                    }
                    else
                    {
                        // Sleeps only when no block is due, so a queued block waiting on
                        // FrameInterval is checked about every 10 ms.
                        Thread.Sleep(10);
                    }
                }
                #endregion Get Data and Analysis
                #endregion
            }
            catch (Exception ex)
            {
                // An exception that escapes the loop, including one from an AnalysisCompleted
                // handler, ends the engine. TaskCompleted then reports it.
                tce = new TaskCompletedEventArgs($"{MyEngineName}出错，将结束运行：", ex);
                AIDomainExceptionHandle(AITimeDomainException.Unknown, $"{MyEngineName}出错，将结束运行：");
            }
            finally
            {
                // Always raised once per run, whether the engine ended by cancellation or by
                // error.
                OnTaskCompleted(this, tce);
            }
        }

        /// <summary>
        /// 单个数据波形重绘和GeneralAnalysisPage结果更新
        /// </summary>
        private void WaveformPlotAndResultFreshActionMethod()
        {
            // Runs on the UI thread. It plots pendingData and copies the result lists into both
            // grids, with layout suspended until every cell is set.
            this.SuspendLayout();

            // Plots each column of the block as its own series, starting at X = 0 and stepping by
            // _xScale.
            this._guiWaveformChart.Plot(pendingData, 0, _xScale, SeeSharpTools.JY.GUI.MajorOrder.Column);

            for (int tabPageIdx = 0; tabPageIdx < _analysisItemsPageHolder.Length; tabPageIdx++)
            {
                #region General Analysis Update
                if (_analysisItemsPageHolder[tabPageIdx] == this.GeneralAnalysis && this.EnableStateOfAnalysisTabs[tabPageIdx])
                {
                    for (int numChannelIdx = 0; numChannelIdx < numOfChannels; numChannelIdx++)
                    {
                        // Cells are addressed by column Name, so renaming a designer column means
                        // changing these strings.
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["GenernalResultChannelName"].Value = _channelNames[numChannelIdx];
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["AverageValue"].Value = generalResults[numChannelIdx].averageValueOfChannels;
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["RmsValue"].Value = generalResults[numChannelIdx].rmsValueOfChannels;
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["MaxValue"].Value = generalResults[numChannelIdx].maxValueOfChannels;
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["MinValue"].Value = generalResults[numChannelIdx].minValueOfChannels;
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["PeakToPeakValue"].Value = generalResults[numChannelIdx].peakToPeakOfChannels;
                        _guiGeneralAnalysisResult.Rows[numChannelIdx].Cells["NoiseRms"].Value = generalResults[numChannelIdx].noiseRMSOfChannels;
                    }
                    // Re-sorts by the user's chosen column after the values change.
                    KeepDataGridViewSort(_guiGeneralAnalysisResult);
                }
                #endregion General Analysis Update
                #region Pulse Analysis Update
                if (_analysisItemsPageHolder[tabPageIdx] == this.PulseAnalysis && this.EnableStateOfAnalysisTabs[tabPageIdx])
                {
                    for (int numChannelIdx = 0; numChannelIdx < numOfChannels; numChannelIdx++)
                    {
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseAnalysisChannelName"].Value = _channelNames[numChannelIdx];
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseHighLevel"].Value = pulseResults[numChannelIdx].highLevelValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseLowLevel"].Value = pulseResults[numChannelIdx].lowLevelValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseLevelPeakToPeak"].Value = pulseResults[numChannelIdx].levelPkPkValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulsePeriod"].Value = pulseResults[numChannelIdx].periodValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseFrequency"].Value = pulseResults[numChannelIdx].frequencyValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseWidth"].Value = pulseResults[numChannelIdx].pulseWidthValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["PulseDutyCycle"].Value = pulseResults[numChannelIdx].dutyCycleValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["TransitionRisingTime"].Value = pulseResults[numChannelIdx].risingTimeValueOfChannels;
                        _guiPulseAnalysisResult.Rows[numChannelIdx].Cells["TransitionFallingTime"].Value = pulseResults[numChannelIdx].failingTimeValueOfChannels;
                    }
                    KeepDataGridViewSort(_guiPulseAnalysisResult);
                }
                #endregion Pulse Analysis Update
            }

            // Resumes layout once both grids are filled, so the grids are laid out again in one
            // pass.
            this.ResumeLayout();
        }
        #endregion Thread_ProcessEngine

        /// <summary>
        /// 数据分析完成事件
        /// </summary>
        public event TaskDataAvailableEventHandler AnalysisCompleted;

        /// <summary>
        /// 子线程正常退出事件
        /// </summary>
        public event TaskCompletedEventHandler TaskCompleted;

        /// <summary>
        /// 子线程异常退出事件
        /// </summary>
        public event AggregateExceptionOccuredEventHandler AggregateExceptionOccured;


        #endregion

        #region private property

        /// <summary>
        /// 用于X轴坐标进行校准
        /// </summary>
        private double _xScale = 1;

        // 分析信号源的采样率
        private double _sampleRate = 1;

        /// <summary>
        /// Backing field for FrameInterval, read by the engine on every loop pass.
        /// </summary>
        private TimeSpan _frameInterval;
        /// <summary>
        /// Written only by the engine task and by Start. Other threads read it through
        /// AnalysisCount.
        /// </summary>
        private int _analysisCount;

        // 专用于数据存储，用于 Save resampled data
        private double[,] _analysisedData = new double[1, 1];

        /// <summary>
        /// Set by SetSamplingInformation. The engine, the saves and the exports all use this
        /// array's length as the channel count.
        /// </summary>
        private string[] _channelNames;

        // _guiFunctionTab中每个TabPage的容器备份
        private TabPage[] _analysisItemsPageHolder;

        /// <summary>
        /// The single configuration that the controls, the engine and save/load all share.
        /// LoadConfig_Click replaces the whole object.
        /// </summary>
        private TimeDomainConfig _timeDomainConfig;

        // 用于报错设置
        private AITimeDomainException _preAIException = AITimeDomainException.NoError;
        /// <summary>
        /// The latest error message, shown when the status-bar error label is clicked.
        /// </summary>
        private string _preExceptionMsg = "";

        // 布局调整
        private bool _isConfigPanel1Collapsed;
        #endregion

        #region private field
        /// <summary>
        /// The current engine task, created in Start.
        /// </summary>
        private Task _processEngine;
        /// <summary>
        /// Replaced on each Start. Stop and closing the form cancel whichever one is current.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        // 数据插入和读取的队列公共区
        private ConcurrentQueue<double[,]> _emptyTrucks;
        /// <summary>
        /// Blocks waiting for analysis. Its arrays come from _emptyTrucks and go back there once
        /// analysed.
        /// </summary>
        private ConcurrentQueue<double[,]> _dataTrucks;

        // 数据处理引擎使用的通道数、当前数据和分析结果
        private int numOfChannels;
        /// <summary>
        /// The block the engine is analysing. The chart refresh reads it on the UI thread.
        /// </summary>
        private double[,] pendingData;
        /// <summary>
        /// One entry per channel, filled by the engine and read by the refresh method.
        /// </summary>
        private List<ChannelGeneralAnalysisResult> generalResults;
        private List<ChannelPulseAnalysisResult> pulseResults;
        #endregion

        /// <summary>
        /// Error kinds shown by name in the status bar. NoError clears the label.
        /// </summary>
        private enum AITimeDomainException
        {
            NoError,
            Unknown,
            AlgorithmException,
            IOException
        }
    }
}
