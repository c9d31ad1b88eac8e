/*
 * Turns this form's inputs into a configuration for a simulated analog-input task, runs the
 * acquisition, and pushes scaled sample blocks into DataQueue for a consumer. Start runs on a
 * thread-pool task: it applies the signal-generation and channel settings to the task, opens a
 * waveform file in Record mode, chooses one of three BackgroundWorker loops by mode, and starts
 * the task. Each loop checks the task on a timer, scales each block with the per-channel gains and
 * offsets, and enqueues it until the running flag clears or the worker is cancelled. Stop cancels
 * the worker, stops the task and, in Record mode, closes the file. Errors reach the host through
 * TaskTerminated instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using RenbeTec.DevicePlugin.Common;
using RenbeTec.DevicePlugin.Common.UI;
using SeeSharpTools.JY.File;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public partial class AIMainForm : Form
    {
        /// <summary>
        /// Settings and running state held per module/board key. Apply writes channels, gains and
        /// offsets here. The worker loops read them back, and IsDaqRunning is the flag that keeps
        /// those loops going.
        /// </summary>
        AITaskGlobalInfo _aiTaskGlobalInfo;

        /// <summary>
        /// The simulated task built in the constructor. It is the same object stored in
        /// _aiTaskGlobalInfo.AITask, so writes through either reference reach the same task.
        /// </summary>
        SPDAQSimAITask _aiTask;
        /// <summary>
        /// One worker is reused for every run. Start swaps its DoWork handler before each
        /// RunWorkerAsync.
        /// </summary>
        BackgroundWorker _bgWorker; 
        /// <summary>
        /// The handler currently attached to _bgWorker. It is kept so Start can detach it, which
        /// stops handlers for earlier modes from piling up on the worker.
        /// </summary>
        DoWorkEventHandler _bgWorker_DoWork;

        /// <summary>
        /// Only the DataQueue setter takes this lock. The worker loops and ClearDataQueue read
        /// _dataQueue directly.
        /// </summary>
        readonly object LockOfSharedMember=new object();  // 定义一个本地对象，存放需要线程同步的资料
        private ConcurrentQueue<double[,]> _dataQueue;
        /// <summary>
        /// Set by the consumer. While it is null the worker loops still read from the task but drop
        /// every block.
        /// </summary>
        public ConcurrentQueue<double[,]> DataQueue { 
            get{return _dataQueue;} 
            set{
                lock(LockOfSharedMember)
                {
                    _dataQueue=value;
                }
            }  
        }

        //AIChannelsForm
        AIChannelsForm aiChannelsForm;
        /// <summary>
        /// Number of rows offered in the channel dialog, AI0 to AI127. A row's position becomes its
        /// channel number in Apply.
        /// </summary>
        const int      MaxChannelCount = 128;

        //录制写文件实例
        AnalogWaveformFile _analogWaveformRecordFile = null;
        /// <summary>
        /// Output file path derived from the record path in ConfigRecordFile, with the extension
        /// switched to .wvf.
        /// </summary>
        string _JYAnalogWaveFormFilePath = "";
        /// <summary>
        /// Guards SaveToFile so the file is closed once, even when both Stop and the record loop
        /// try to save.
        /// </summary>
        bool _isSaved = false;
        /// <summary>
        /// Sleep in milliseconds between record preview reads. Apply takes it from
        /// numericUpDownInterval (0 to 5000, default 100).
        /// </summary>
        int _recordInterval = 100;

        #region CONSTRUCTOR
        /// <summary>
        /// The controls must exist before anything else here, so InitializeComponent runs first.
        /// After that the task, the channel dialog, the combo contents, the default file path and
        /// the grid layout are set up.
        /// </summary>
        public AIMainForm(string moduleName, string boardName, string platform)
        {
            InitializeComponent(); 
          	_bgWorker=new BackgroundWorker();
          	// Without this flag CancelAsync in Stop would throw, and the loops could never see
          	// CancellationPending.
          	_bgWorker.WorkerSupportsCancellation = true;

            // The global info is looked up with the key "moduleName:boardName", so the lookup
            // depends on both names.
            var key=moduleName+":"+boardName;
            _aiTaskGlobalInfo= AITaskGlobalInfo.GetInstance(key);

            //模式选择
            UIUtil.CrossThreadCallMethod(this,()=>
            {
                // This raises cbMode_SelectedIndexChanged, but that handler returns early while
                // the window handle does not exist yet. The record group therefore stays in the
                // state set further down.
                this.cbMode.SelectedIndex = 0;                    
            });
            

            //接收循环
            _aiTask=new SPDAQSimAITask(boardName);
            // This must come before InitAiChannelsForm and Apply, because Start and the worker
            // loops reach the task only through the global info.
            this._aiTaskGlobalInfo.AITask = _aiTask;

            InitAiChannelsForm();

            this.comboBox1_triggerType.Items.Add("Trigger");
            this.comboBox1_triggerType.SelectedIndex = 0;
            
            //Data Type          
            this._guiComboBoxDataType.Items.AddRange(Enum.GetNames(typeof(Common.DataType)));
            // Index 3 of the DataType names is the default. cbMode_SelectedIndexChanged selects
            // the same index again each time Record mode is chosen.
            this._guiComboBoxDataType.SelectedIndex = 3;
            //Record-Mode
            this.comboBoxRecordType.Items.AddRange(Enum.GetNames(typeof(RecordMode)));
            this.comboBoxRecordType.SelectedIndex = 0;
            // Recording settings stay disabled until Record mode is chosen in cbMode.
            this._guiGroupBoxRecord.Enabled = false;
            
            //生成一个绝对不重复的文件名
            string desktopPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string	dateTimeFormatString = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // The default file is "Stream_" plus a timestamp in yyyyMMdd_HHmmss form with a .bin
            // extension, inside a "Signal Panel Waveform Data" folder under the user's Personal
            // folder. Apply creates the folder if it is missing.
            this._guiTextBoxPath.Text = System.IO.Path.Combine(desktopPath, "Signal Panel Waveform Data", "Stream_" +  dateTimeFormatString +".bin");


            //GUI
            FlexGrid grid=new FlexGrid();
            // Places the controls in four segments: basic, record, signal generation and status.
            // AddField takes the control, its label, an optional unit label and button, then
            // layout numbers. Layout performs the final arrangement.
            grid.SetGridContainer(this)
	                .AddSegment(this._guiBasicGroupBox)
	                    .AddField(this.cbMode, label8)
	                    .AddField(this.tbx_ChannelsConfig,label1,label3, moreBtn,6,4,4,false)
	                    .NewLine()
	                    .AddField(this.numSampleRate,label5)
	                    .AddField(this.comboBox1_triggerType, labelTrgType)
	                    .AddField(this.numSampleToAcq,labelSampleAcq)
	                .AddSegment(this._guiGroupBoxRecord)
	                    .AddField(this.comboBoxRecordType,labelRecordType)
	                    .AddField(this._guiNumericUpDownTimeSetting, labelTimeSelect)
	                    .AddField(this.numericUpDownInterval,labelInterval)
	                    .AddField(_guiTextBoxPath,labelFilePath,null,_guiButtonPathSelect,6,6,6,false)
	                .NewLine()
                    .AddField(this.textBoxDescription, labelDescription,null,null,6,6,6,false)
                    .NewLine()
	                    .AddField(this._guiComboBoxDataType,labelDataType,null,null,6,3,3,false)
	                .AddSegment(this._guiSignalGenerationParam)
		                .AddField(this._guiToneFrequency, this.label4,null,null,6,3,3,false)
		                .AddField(this._guiToneAmplitude, this.label9,null,null,6,3,3,false)
		                .AddField(this._guiNoiseAmplitude, this.label10,null,null,6,3,3,false)
		            .NewLine()
                    .NewLine()
	                    .AddField(this.label13, null,null,null,6,2,2,true)
	                .NewLine()
                        .AddField(this._guiFreqIncBetweenChannel,this.label7,null,null,6,3,2,false)
                        .AddField(this._guiAmpIncBetweenChannel,this.label11,null,null,6,3,2,false)
                        .AddField(this._guiPhaseIncBetweenChannel,this.label12,null,null,6,3,2,false)
                    .NewLine()
                        .AddField(this._guiUpdateSpectrumParam,null,null,null,6,3,2,false)	   
                .AddSegment(this.groupBoxStatus)
		                .AddField(this._guiLabelExcutionTime,this.labelExeTime,null,null,6,3,3,false)		
		                .Layout();
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region EVENT
        /// <summary>
        /// Raised from Start on a thread-pool thread once the new settings are applied, so the host
        /// can call GetSamplingInformation. The event args are null.
        /// </summary>
        public event EventHandler SamplingInformationChanged;
        /// <summary>
        /// Raised with cancelled set to true and the exception on any failure in Start or in the
        /// loops. The record loop also raises it with null args when a recording finishes normally.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> TaskTerminated;
        #endregion

        /// <summary>
        /// Returns at once. The real work runs on a thread-pool task, and any failure is reported
        /// through TaskTerminated.
        /// </summary>
        public void Start() 
        {
            try {
                // A task still running from an earlier Start is stopped before it is reconfigured.
                if(_aiTaskGlobalInfo.IsDaqRunning)
                {
                    _aiTaskGlobalInfo.AITask.Stop();
                }
                // 下面的代码可能会引发异常，直接使用UI线程会导致界面卡顿，因此使用线程池线程处理，然后通过捕获异常的方式通知UI线程有异常
                Task.Run(()=>{
                    try
                    {
                        // Pushes the current tone and noise values into the task before every run,
                        // whether or not the update button was pressed.
                        this.GuiUpdateSignalGenerationParam_Click(this,null);
                        this.Apply();
                        if(_aiTaskGlobalInfo.AITask.GetMode() == AIMode.Record.ToString())
                        {
                            // This runs after Apply, because Apply fills in the Record.FilePath
                            // and channel list that it reads.
                            ConfigRecordFile();
                        }

                        //采样参数改变，通知主界面更新
                        if (this.SamplingInformationChanged != null)
                        {
                            this.SamplingInformationChanged(this, null);
                        }
                                
                        // Removing the old handler keeps exactly one loop per run. Without this, a
                        // mode switch would run both the old and the new handlers.
                        if(_bgWorker_DoWork!=null){
                            _bgWorker.DoWork -= _bgWorker_DoWork;
                        }
                        _bgWorker_DoWork=GetDoWorkHandler();
                        _bgWorker.DoWork+=_bgWorker_DoWork;

                        // Blocks left over from the previous run are drained and thrown away, so
                        // the consumer never sees data from an earlier configuration.
                        ClearDataQueue();
                        _aiTaskGlobalInfo.AITask.Start();
                        // The flag must be true before RunWorkerAsync. Each DoWork handler returns
                        // immediately if it finds IsDaqRunning false.
                        SetStatus(isRunning:true);
                        //控件可见性
                        UIUtil.CrossThreadCallMethod(this, () => 
                        {
                            this.SetGroupComponentVisible(true);    
                        });
                        this._bgWorker.RunWorkerAsync();
                    }
                    catch(Exception ex)
                    {
                        // Failures in Apply, ConfigRecordFile or task start end up here, on the
                        // pool thread.
                        TaskTerminated?.Invoke(this,new AsyncCompletedEventArgs(ex,cancelled:true,userState:null));
                    }
                });
            } 
            catch(Exception ex) {
                // Only catches failures from the synchronous stop above or from scheduling the
                // task.
                TaskTerminated?.Invoke(this,new AsyncCompletedEventArgs(ex,cancelled:true,userState:null));
            }
        }

        /// <summary>
        /// Cancelling the worker only requests a stop. The loop sees CancellationPending on its
        /// next pass. The task is stopped here directly, so no more samples are produced meanwhile.
        /// </summary>
        public void Stop()
        {
            if(_bgWorker.IsBusy)
                _bgWorker.CancelAsync();
            if(_aiTaskGlobalInfo.IsDaqRunning)
            {
                _aiTaskGlobalInfo.AITask.Stop();
                if(_aiTaskGlobalInfo.AITask.GetMode() == AIMode.Record.ToString())
                {
                    // The file is closed here when the user stops a recording. If the record loop
                    // also calls SaveToFile, the _isSaved flag turns that call into a no-op.
                    SaveToFile();
                }  
            }
            SetStatus(isRunning:false);

            //UI控件可见性设置
            UIUtil.CrossThreadCallMethod(this, () => {
                SetGroupComponentVisible(isRunning: false);
            });
        }

        /// <summary>
        /// Builds names from the last applied channel numbers. For example, channels [0, 2] give
        /// "AI0" and "AI2". The sample rate is read from the global info, not from numSampleRate.
        /// </summary>
        public void GetSamplingInformation(out string[] channelNames, out double sampleRate)
        {
            channelNames = new string[_aiTaskGlobalInfo.Channels.Length];
            for (int i = 0; i < _aiTaskGlobalInfo.Channels.Length; i++)
            {
                channelNames[i] = string.Format("AI{0}", _aiTaskGlobalInfo.Channels[i]);
            }
            sampleRate = _aiTaskGlobalInfo.SampleRate;
        }

        #region GUI

        /// <summary>
        /// Creates the channel dialog with MaxChannelCount rows. Every row starts selected with
        /// range 5, gain 1, offset 0 and unit "V". The selection then narrows to the expression in
        /// tbx_ChannelsConfig, and Apply commits it.
        /// </summary>
        private void InitAiChannelsForm()
        {
            aiChannelsForm = new AIChannelsForm();
            aiChannelsForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            var channelInfos = new List<Dictionary<string, Object>>();
            for (int i = 0; i < MaxChannelCount; i++)
            {
                channelInfos.Add(new Dictionary<string, Object>() 
                            { { "selected", true }, { "channelName", "AI" + i.ToString() }, { "range", DefaultRange }, { "gain", DefaultGain }, { "offset", DefaultOffset }, { "unit", DefaultUnit } });
            }
            var headerList = new List<HeaderInfo>()
            {
                new HeaderInfo{Name="selected", Title="", DataType=typeof(bool), AllowCopy=false, IsSelectionColumn=true}
                ,new HeaderInfo{Name="channelName", Title="Channel", DataType=typeof(string), AllowCopy=false, Readonly=true}
                ,new HeaderInfo{Name="range", Title="Range", DataType=typeof(double)}
                ,new HeaderInfo{Name="gain", Title="Gain", DataType=typeof(double)}
                ,new HeaderInfo{Name="offset", Title="Offset", DataType=typeof(double)}
                ,new HeaderInfo{Name="unit", Title="Unit", DataType=typeof(string)}
            };
            // SetChannelInfos gets the same list that was passed as the defaults.
            aiChannelsForm
            .SetHeaders(headerList)
            .SetDefaultChannelInfos(channelInfos)
            .SetChannelInfos(channelInfos)
            .SelectChannels(tbx_ChannelsConfig.Text)
            .Apply();
        }
        
        #endregion


        #region WORK

        const double DefaultRange = 5.0;
        const double DefaultGain = 1.0;
        const double DefaultOffset = 0.0;
        const string DefaultUnit = "V";

        /// <summary>
        /// Copies the selected dialog rows and the form values into the task and the global info.
        /// Start calls it before every run.
        /// </summary>
        public void Apply()
        {
            // The text box expression is re-applied first, so an edit typed without opening the
            // dialog still takes effect.
            aiChannelsForm?.SelectChannels(tbx_ChannelsConfig.Text).Apply();

            try
            {
                // The channel list is rebuilt from scratch, so channels from the previous run do
                // not remain.
                this._aiTask.AIRawTask.Channels.Clear();
                Int32 i = 0;

                List<int> channels = new List<int>();
                List<string> units = new List<string>();
                List<double> gains = new List<double>();
                List<double> offsets = new List<double>();                

                List<Dictionary<string, object>> channelInfos = aiChannelsForm.ChannelInfos;

                // Starts from double.MinValue so the first selected range always replaces it. If
                // no row is selected, it stays double.MinValue.
                _aiTaskGlobalInfo.MaxRange = double.MinValue;
                foreach (var channelInfo in channelInfos)
                {
                    // A missing or non-bool "selected" value counts as unselected.
                    if (channelInfo["selected"] as bool? ?? false)
                    {
                        // The channel number is the row position, not a parsed name. If rows 0 and
                        // 2 are selected, Channels becomes [0, 2] and the parallel arrays hold
                        // their units, gains and offsets at indexes 0 and 1.
                        var channel = i;
                        var unit = (string)channelInfo["unit"];
                        var gain = (double)channelInfo["gain"];
                        var offset = (double)channelInfo["offset"];
                        var range = (double)channelInfo["range"];

                        channels.Add(channel);
                        units.Add(unit);
                        gains.Add(gain);
                        offsets.Add(offset);

                        _aiTask.AIRawTask.Channels.Add(new AIChannel(channel, range));
                        _aiTaskGlobalInfo.MaxRange = Math.Max(_aiTaskGlobalInfo.MaxRange, range);
                    }
                    // Counts every row, selected or not, so numbering stays aligned with row
                    // positions.
                    i += 1;
                }
                _aiTaskGlobalInfo.IsDaqReady = true;

                // Channels, Gains and Offsets share one order. LinearScaleData in the loops and
                // ConfigRecordFile rely on those indexes lining up.
                _aiTaskGlobalInfo.Channels = channels.ToArray();
                _aiTaskGlobalInfo.Units = units.ToArray();
                _aiTaskGlobalInfo.Gains = gains.ToArray();
                _aiTaskGlobalInfo.Offsets = offsets.ToArray();


                // 这些UI界面的读取是从前面板导出配置或导入配置时执行此方法。由于前面板通讯是异步线程，因此需要跨线程调用
                UIUtil.CrossThreadCallMethod(this, () => 
                {
                    // The mode name in cbMode's text must parse as an AIMode value.
                    // GetDoWorkHandler later picks the loop from this mode.
                    this._aiTask.AIRawTask.Mode = (AIMode)Enum.Parse(typeof(AIMode), cbMode.Text);
                    this._aiTask.AIRawTask.SampleRate = (double)numSampleRate.Value;
                    this._aiTask.AIRawTask.SamplesToAcquire = (int)numSampleToAcq.Value;
                    
                    if (this._aiTask.AIRawTask.Mode == AIMode.Record)
                    {
                        string path = this._guiTextBoxPath.Text;
                        string dir = Path.GetDirectoryName(path);
                        // The folder of a new default path may not exist yet, so it is created
                        // before the file path is handed to the task.
                        if (!Directory.Exists(dir))
                            Directory.CreateDirectory(dir);
                            
                        this._aiTask.AIRawTask.Record.FilePath = path;
                        this._aiTask.AIRawTask.Record.Mode = (RecordMode)Enum.Parse(typeof(RecordMode), comboBoxRecordType.Text, true);
                        this._aiTask.AIRawTask.Record.Length = (double)this._guiNumericUpDownTimeSetting.Value;                                                
                        this._aiTask.AIRawTask.RecordDataType = (Common.DataType)Enum.Parse(typeof(Common.DataType), this._guiComboBoxDataType.Text, true);
                        // This value is read only in Record mode, between preview reads.
                        this._recordInterval = (int)this.numericUpDownInterval.Value;

                        this._aiTaskGlobalInfo.RecordDescription = textBoxDescription.Text;
                    }
                });
            }
            catch(Exception) {
                // Any exception in this block, including a failed cast of a row value, is replaced
                // by one with the message "Invalid AI Task".
                throw new Exception("Invalid AI Task");
            }
        }

        /// <summary>
        /// The handler is chosen by comparing the task's mode string with "Continuous", "Finite"
        /// and the Record name. Any other string throws, which Start reports through
        /// TaskTerminated.
        /// </summary>
        private DoWorkEventHandler GetDoWorkHandler()
        {
            if (_aiTaskGlobalInfo.AITask.GetMode() == "Continuous")
            {
                return this.BackgroundWorker_DoWork_Continuous;
            }
            else if (_aiTaskGlobalInfo.AITask.GetMode() == "Finite")
            {
                return this.BackgroundWorker_DoWork_Finite;
            }
            else if (_aiTaskGlobalInfo.AITask.GetMode() == AIMode.Record.ToString())
            {
                return this.BackgroundWorker_DoWork_Record;
            }
            else
            {
                throw new Exception("Illegal AI Mode Type");
            }
        }

        /// <summary>
        /// Dequeues until the count reaches zero and returns what was removed. Start ignores the
        /// returned list. When the queue is null, the result is an empty list.
        /// </summary>
        private List<double[,]> ClearDataQueue()
        {
            List<double[,]> datas = new List<double[,]>();
            if (this._dataQueue != null)
            {
                while (_dataQueue.Count > 0)
                {
                    double[,] data = null;
                    if (_dataQueue.TryDequeue(out data))
                    {
                        datas.Add(data);
                    }
                }
            }
            return datas;
        }

        /// <summary>
        /// Writes the shared flag only when it changes. Clearing it is what tells every worker loop
        /// to leave.
        /// </summary>
        private void SetStatus(bool isRunning=false)
        {
            if(isRunning==_aiTaskGlobalInfo.IsDaqRunning)
                return;
            _aiTaskGlobalInfo.IsDaqRunning = isRunning;
        }

        /// <summary>
        /// Every 0.1 s this loop polls the record status and shows the recorded length. While
        /// recording continues, it enqueues a scaled preview block. When the status reports
        /// finished, it closes the file.
        /// </summary>
        private void BackgroundWorker_DoWork_Record(object sender, DoWorkEventArgs e)
        {
            double recordedLength;

            try
            {
                if (!_aiTaskGlobalInfo.IsDaqRunning)
                    return;

                BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                var checkInterval = TimeSpan.FromSeconds(.1);
                // The buffer is sized once as samples-to-acquire rows by channel-count columns and
                // reused on every read.
                double[,] data = new double[(int)_aiTaskGlobalInfo.AITask.GetSamplesToAcquire(), _aiTaskGlobalInfo.Channels.Length];

                while (true)
                {
                    // If something else clears the running flag, the loop stops the task and
                    // closes the file before it leaves.
                    if (!_aiTaskGlobalInfo.IsDaqRunning)
                    {
                        _aiTaskGlobalInfo.AITask.Stop();
                        SaveToFile();
                        break;
                    }

                    if (backgroundWorker.CancellationPending)
                    {
                        // The loop leaves on cancel without saving, because Stop saves the file
                        // itself.
                        e.Cancel = true;
                        break;
                    }

                    // Between checks the loop spins without sleeping until 0.1 s have passed.
                    if (stopwatch.Elapsed >= checkInterval)
                    {
                        if (_aiTaskGlobalInfo != null && _aiTaskGlobalInfo.AITask != null)
                        {
                            bool isRecordFinished;
                            _aiTaskGlobalInfo.AITask.GetRecordStatus(out recordedLength, out isRecordFinished);

                            UIUtil.CrossThreadCallMethod(this, () => 
                            {
                                // Shown with one decimal, so a recorded length of 3.14 appears as
                                // "3.1".
                                this._guiLabelExcutionTime.Text = recordedLength.ToString("F1");
                            });


                            if (isRecordFinished)
                            {
                                _aiTaskGlobalInfo.AITask.Stop();
                                SaveToFile();
                                TaskTerminated?.Invoke(this,null);
                                break;
                            }
                            else
                            {
                                //读数据部分
                                _aiTaskGlobalInfo.AITask.GetRecordPreviewData(ref data, -1);
                                // Each column is scaled with the gain and offset at the same index
                                // in the global arrays.
                                double[,] scaledData = Common.AIUtil.LinearScaleData(data, _aiTaskGlobalInfo.Gains, _aiTaskGlobalInfo.Offsets);
                                
                                if (this._dataQueue != null)
                                    _dataQueue.Enqueue(scaledData);

                                // The stopwatch restarts before the sleep, so the next poll comes
                                // about _recordInterval ms plus 0.1 s later. With the default 100
                                // ms, that is about every 0.2 s.
                                stopwatch.Restart();
                                //采样间隔
                                System.Threading.Thread.Sleep(_recordInterval);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskTerminated?.Invoke(this,new AsyncCompletedEventArgs(ex,cancelled:true,userState:null));
            }
        }

        /// <summary>
        /// Every 10 ms this loop checks whether a full block is available. If it is, the loop
        /// reads, scales and enqueues it, and repeats until the running flag clears or the worker
        /// is cancelled.
        /// </summary>
        private void BackgroundWorker_DoWork_Continuous(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!_aiTaskGlobalInfo.IsDaqRunning)   // gui is in pause state
                    return;

                BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                var checkInterval = TimeSpan.FromSeconds(0.01);
                double[,] data = new double[(int)_aiTaskGlobalInfo.AITask.GetSamplesToAcquire(), _aiTaskGlobalInfo.Channels.Length];

                // A read happens only when the task holds at least this many samples, so each
                // enqueued block has exactly samples-to-acquire rows. With the default 5000
                // samples at 50000 S/s, that is about one block every 0.1 s.
                int readCount = data.GetLength(0);

                while (true)
                {
                    if (!_aiTaskGlobalInfo.IsDaqRunning)
                        break;

                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    if (stopwatch.Elapsed >= checkInterval)
                    {
                        // A failed check skips the read but does not restart the stopwatch, so the
                        // check repeats on the next pass with no further wait.
                        if (_aiTaskGlobalInfo == null)
                            continue;
                        if (_aiTaskGlobalInfo.AITask == null)
                            continue;
                        if (_aiTaskGlobalInfo.AITask.GetAvailableSamples() < readCount)
                            continue;

                        _aiTaskGlobalInfo.AITask.ReadData(ref data, -1);

                        double[,] scaledData = AIUtil.LinearScaleData(data, _aiTaskGlobalInfo.Gains, _aiTaskGlobalInfo.Offsets);

                        if (_dataQueue != null)
                            _dataQueue.Enqueue(scaledData);

                        stopwatch.Restart();
                    }
                }   
            }
            catch (Exception ex)
            {
                TaskTerminated?.Invoke(this,new AsyncCompletedEventArgs(ex,cancelled:true,userState:null));
            }
        }

        /// <summary>
        /// Same polling as the continuous loop, at 0.1 s intervals. After each full block, the task
        /// is stopped and started again so the next finite acquisition begins, and the loop keeps
        /// producing blocks until stopped.
        /// </summary>
        private void BackgroundWorker_DoWork_Finite(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!_aiTaskGlobalInfo.IsDaqRunning)   // gui is in pause state
                    return;

                BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                var checkInterval = TimeSpan.FromSeconds(0.1);
                double[,] data = new double[(int)_aiTaskGlobalInfo.AITask.GetSamplesToAcquire(), _aiTaskGlobalInfo.Channels.Length];
                
                while (true)
                {
                    if (!_aiTaskGlobalInfo.IsDaqRunning)
                        break;

                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    if (stopwatch.Elapsed >= checkInterval)
                    {
                        if (_aiTaskGlobalInfo == null)
                            continue;
                        if (_aiTaskGlobalInfo.AITask == null)
                            continue;
                        if (_aiTaskGlobalInfo.AITask.GetAvailableSamples() < data.GetLength(0))
                            continue;

                        _aiTaskGlobalInfo.AITask.ReadData(ref data, -1);

                        double[,] scaledData = AIUtil.LinearScaleData(data, _aiTaskGlobalInfo.Gains, _aiTaskGlobalInfo.Offsets);

                        if (_dataQueue != null)
                            _dataQueue.Enqueue(scaledData);

                        _aiTaskGlobalInfo.AITask.Stop();
                        // The flag is cleared and then set again around the restart. While it is
                        // false, another thread checking IsDaqRunning can see the task as stopped.
                        SetStatus(isRunning:false);
                        _aiTaskGlobalInfo.AITask.Start();
                        SetStatus(isRunning:true);

                        stopwatch.Restart();
                    }
                }   
            }
            catch (Exception ex)
            {
                TaskTerminated?.Invoke(this,new AsyncCompletedEventArgs(ex,cancelled:true,userState:null));
            }        
        }
        #endregion 


        #region 录制写文件
        //Record:常规参数配置
        //创建文件
        private void ConfigRecordFile()
        {
            // Reads the path that Apply stored in the task. That is why this must run after Apply.
            string path = ((SPDAQSimAITask)_aiTaskGlobalInfo.AITask).AIRawTask.Record.FilePath;
            if (File.Exists(path))
            {
                try
                {
                    // An old file at this path is deleted. If deletion fails, TaskTerminated is
                    // raised and the method returns without opening a waveform file.
                    File.Delete(path);
                }
                catch (Exception)
                {
                    var args=new AsyncCompletedEventArgs(new Exception("Failed to delete the existing wave file"),cancelled:true,userState:null);
                    TaskTerminated?.Invoke(this,args);
                    return;
                }
            }
            String dir = System.IO.Path.GetDirectoryName(path);

            // A path ending in ".bin" becomes the same name with ".wvf". For example,
            // "D:\rec\Stream_a.bin" becomes "D:\rec\Stream_a.wvf".
            if (path.EndsWith(".bin", StringComparison.Ordinal))
            {
                String file = System.IO.Path.GetFileNameWithoutExtension(path);
                _JYAnalogWaveFormFilePath = System.IO.Path.Combine(dir, file + ".wvf");
            }
            else
            {
                _JYAnalogWaveFormFilePath = System.IO.Path.Combine(dir, ".wvf");
            }

            // A file left open from an earlier run is closed before it is replaced.
            if (_analogWaveformRecordFile != null)
            {
                _analogWaveformRecordFile.Close();
            }

            // These casts between the Common enums and the library enums depend on matching
            // numeric values.
            _analogWaveformRecordFile = new AnalogWaveformFile(_JYAnalogWaveFormFilePath, (SeeSharpTools.JY.File.FileOperation)RenbeTec.DevicePlugin.Common.FileOperation.Create);

            _analogWaveformRecordFile.FileFormat = (SeeSharpTools.JY.File.FileFormat)Common.FileFormat.Stream;            
            _analogWaveformRecordFile.DataType = (SeeSharpTools.JY.File.DataType)_aiTask.AIRawTask.RecordDataType;
            _analogWaveformRecordFile.ArchiveInformation.Author = "SPDAQSimulation";
            _analogWaveformRecordFile.DataStartTime = DateTime.Now;
            _analogWaveformRecordFile.ArchiveInformation.Description = this._aiTaskGlobalInfo.RecordDescription;

            // The count comes from the global Channels array and the entries from the task's
            // channel list. Apply fills both from the same selected rows, so they match.
            _analogWaveformRecordFile.NumberOfChannels = this._aiTaskGlobalInfo.Channels.Length;
            _analogWaveformRecordFile.Channels = new List<ChannelInfo>();
            foreach(var i in _aiTask.AIRawTask.Channels){
                var ichannelInfo = new ChannelInfo();
                ichannelInfo.Name = "AI" + i.ChannelID.ToString();
                ichannelInfo.RangeHigh = i.Range;
                // Each channel records a symmetric range. A range of 5 gives RangeLow -5 and
                // RangeHigh 5.
                ichannelInfo.RangeLow = -i.Range;

                if ((Common.DataType)this._analogWaveformRecordFile.DataType == Common.DataType.Int8)
                {
                    // For integer types, Scale is the channel range divided by the type's scale
                    // constant, so the largest stored integer maps back to the full range. For any
                    // other data type, Scale is 1.
                    ichannelInfo.Scale = i.Range / DAQSimAITask.INT_8_SCALE_SIZE;
                }
                else if ((Common.DataType)this._analogWaveformRecordFile.DataType == Common.DataType.Int16)
                {
                    ichannelInfo.Scale = i.Range / DAQSimAITask.INT_16_SCALE_SIZE;
                }
                else if ((Common.DataType)this._analogWaveformRecordFile.DataType == Common.DataType.Int32)
                {
                    ichannelInfo.Scale = i.Range / DAQSimAITask.INT_32_SCALE_SIZE;
                }
                else
                {
                    ichannelInfo.Scale = (double)1;
                }               
                _analogWaveformRecordFile.Channels.Add(ichannelInfo);
                
            }

            _analogWaveformRecordFile.SampleRate = this._aiTaskGlobalInfo.SampleRate;
            // Clearing the flag arms SaveToFile for this file.
            _isSaved = false;
        }


        //保存文件
        private void SaveToFile()
        {
            if (!_isSaved)
            {
                try
                {
                    double recordedLength;
                    bool isRecordFinished;
                    // The final length is read from the task again, so the file header matches
                    // what was actually recorded.
                    _aiTaskGlobalInfo.AITask.GetRecordStatus(out recordedLength, out isRecordFinished);

                    // Length multiplied by sample rate, truncated. For example, 2.5 at 50000 gives
                    // a DataLength of 125000.
                    _analogWaveformRecordFile.DataLength = (long)(recordedLength * _aiTaskGlobalInfo.SampleRate);
                    _analogWaveformRecordFile.Close();                    
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Runs even if closing threw, so the file is never closed twice and the
                    // reference is released.
                    _isSaved = true;
                    _analogWaveformRecordFile = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// While running, both settings groups are locked. When stopped, the basic group is
        /// unlocked, and the record group only if the task's current mode is Record.
        /// </summary>
        private void SetGroupComponentVisible(bool isRunning)
        {
            if(isRunning)
            {
                
                _guiBasicGroupBox.Enabled = false;
                _guiGroupBoxRecord.Enabled = false;
            }
            else
            {
                _guiBasicGroupBox.Enabled = true;
                AIMode mode = this._aiTask.AIRawTask.Mode;
                switch (mode)
                {                   
                    case AIMode.Record:
                        _guiGroupBoxRecord.Enabled = true;                       
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Copies tone and channel-step values into the task's signal-generation settings, then
        /// asks the task to refresh them. It runs from the button and from every Start.
        /// </summary>
        private void GuiUpdateSignalGenerationParam_Click(object sender, EventArgs e)
        {
            SPDAQSimAITask aiTask = _aiTaskGlobalInfo.AITask as SPDAQSimAITask;

            // Only the SPDAQSimAITask type carries these settings, so any other task object is
            // left unchanged.
            if (aiTask == null)
                return;
            
            AISignalGenerationParam signalGenParam = aiTask.AIRawTask.SignalGeneration;
            UIUtil.CrossThreadCallMethod(this, () =>
            {
                signalGenParam.ToneFrequency=(double)this._guiToneFrequency.Value;
                signalGenParam.ToneAmplitude=(double)this._guiToneAmplitude.Value;
                // The noise control is read in thousandths, and the result is floored at 1e-7
                // times the tone amplitude. With noise 10 and tone 1, this gives max(1e-7, 0.01) =
                // 0.01.
                double noiseAmp=Math.Max(signalGenParam.ToneAmplitude*0.0000001,(double)this._guiNoiseAmplitude.Value*0.001);
                // A tone amplitude below 1e-6 truncates to 0 here. The noise is then fixed at
                // 1e-6, so a zero tone still gets a small noise floor.
                if(((long)(signalGenParam.ToneAmplitude*1e6))==0)
                    noiseAmp=0.000001;
                signalGenParam.NoiseAmplitude=noiseAmp;

                signalGenParam.ChannelAdjust.FrequencyIncrement = (double)this._guiFreqIncBetweenChannel.Value;
                signalGenParam.ChannelAdjust.AmplitudeIncrement = (double)this._guiAmpIncBetweenChannel.Value;
                signalGenParam.ChannelAdjust.PhaseIncrement = (double)this._guiPhaseIncBetweenChannel.Value;
            });
            // This runs after the cross-thread block has written the new values.
            aiTask.AIRawTask.RefreshSignalGenerationParam();
        }

        /// <summary>
        /// Preselects the rows named by the text box expression before the dialog opens. If the
        /// expression cannot be parsed, the error is shown and the dialog does not open. On OK, the
        /// dialog's selection is written back as an expression.
        /// </summary>
        private void moreBtn_Click(object sender, EventArgs e)
        {
            try {
                aiChannelsForm?.SelectChannels(tbx_ChannelsConfig.Text);
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
                return;
            }
            if (aiChannelsForm.ShowDialog() == DialogResult.OK)
                tbx_ChannelsConfig.Text = aiChannelsForm.ChannelsExpression;
        }

        // 保存路径设置
        private void _guiButtonPathSelect_Click(object sender, EventArgs e)
        {
            // On cancel the path text box keeps its previous value. On OK it takes the chosen file
            // name. The default name and .bin extension match the constructor's default path.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                //默认文件名
                string selectedTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                saveFileDialog.FileName = "Stream_" + selectedTime;
                //默认后缀
                saveFileDialog.DefaultExt = "bin";
                //历史目录直接使用，不需要再次加入判断。
                saveFileDialog.Filter = "file type (*.bin)|*.bin";
                var curPath="";
                //保存按钮
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    curPath = saveFileDialog.FileName;
                    this._guiTextBoxPath.Text= curPath;
                }
            }
        }

        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Skipped while the form is still being built, including the selection made in the
            // constructor.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // The item text must parse as an AIMode, ignoring case.
            AIMode a = (AIMode)Enum.Parse(typeof(AIMode), cbMode.Text, true);
            switch (a)
            {
                case AIMode.Continuous:                    
                    this._guiGroupBoxRecord.Enabled = false;
                    this.comboBox1_triggerType.Enabled = true;
                    break;
                case AIMode.Finite:
                    this._guiGroupBoxRecord.Enabled = false;
                    this.comboBox1_triggerType.Enabled = true;
                    break;
                case AIMode.Record:
                    this.comboBox1_triggerType.Enabled = false;
                    this._guiGroupBoxRecord.Enabled = true;
                    // Choosing Record resets the data type to index 3 each time, overwriting any
                    // earlier choice.
                    this._guiComboBoxDataType.SelectedIndex = 3;
                    break;
                default:
                    MessageBox.Show("UnKnow AI Mode");
                    break;
            }   
        }

        private void comboBox1_triggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
        }

        /// <summary>
        /// Enables the duration field only for Finite recording. Every other record mode disables
        /// it.
        /// </summary>
        private void comboBoxRecordType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }  
            RecordMode a=(RecordMode)Enum.Parse(typeof(RecordMode), this.comboBoxRecordType.Text, true);
            switch (a)
            {
                case RecordMode.Finite:
                    // The duration is editable only for Finite recording.
                    this._guiNumericUpDownTimeSetting.Enabled = true;
                    break;
                default:
                    this._guiNumericUpDownTimeSetting.Enabled = false;
                    break;
            }
        }
    }
}
