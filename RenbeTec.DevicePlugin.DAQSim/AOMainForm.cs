/*
 * Builds an editor for the simulated board's analog outputs and runs generation from it. The
 * constructor reads the channel count from the raw task and adds one grid row per channel. Start
 * then reads and checks those rows on a background task, builds a sample-by-channel buffer, hands
 * it to DataQueue, and configures and starts the shared task for the chosen mode. The run flag,
 * the task and the published channel list live in the AOTaskGlobalInfo fetched for "module:board",
 * so Start, Stop, the fault path and the finite-completion callback all clear the same
 * IsDaqRunning flag and re-enable the form. A small DIChannel holder closes the file.
 */
using RenbeTec.DevicePlugin.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
    /// <summary>
    /// Main Form for AO
    /// </summary>
    public partial class AOMainForm : System.Windows.Forms.Form
    {
        #region Const 
        /// <summary>
        /// These indexes must follow the column order given to Columns.AddRange in the designer
        /// (Chn, Enable, Min, Max, WaveType, Amp, DCOffset, Freq); reordering the columns there
        /// without updating these makes Start read the wrong cells.
        /// </summary>
        private const int INDEX_COL_CHN = 0;
        private const int INDEX_COL_SELECTED = 1;
        private const int INDEX_COL_MIN = 2;
        private const int INDEX_COL_MAX = 3;
        private const int INDEX_COL_WAVETYPE = 4;
        private const int INDEX_COL_AMP = 5;
        private const int INDEX_COL_DCOFFSET = 6;
        private const int INDEX_COL_FREQ = 7;
        #endregion

        #region Members

        /// <summary>
        /// Taken by the DataQueue setter when a new queue is assigned.
        /// </summary>
        private readonly object LockOfSharedMember = new object();

        /// <summary>
        /// Parameters to apply to configure shared with sppanel
        /// </summary>
        AOTaskGlobalInfo _aoTaskGlobalInfo;

        /// <summary>
        /// The same object is stored into _aoTaskGlobalInfo.AOTask by the constructor; Apply writes
        /// the update rate through this field, while Start reads it back through the global info.
        /// </summary>
        private SPDAQSimAOTask _aoTask;

        /// <summary>
        /// Sets how many grid rows are created, and Start walks rows 0 to this count minus one, so
        /// it must match the row count.
        /// </summary>
        private uint _maxChnNum;
        private double _maxRange;
        private double _minRange;
        private double _maxUpdateRate;
        /// <summary>
        /// Laid out as [sample, channel column] and rebuilt on every Start; the same array is
        /// handed to the queue and to WriteData.
        /// </summary>
        private double[,] _dataToWrite;

        private ConcurrentQueue<double[,]> _dataQueue;
        /// <summary>
        /// When non-null, every Start that has at least one enabled channel enqueues its generated
        /// buffer here; null skips the enqueue.
        /// </summary>
        public ConcurrentQueue<double[,]> DataQueue
        {
            get { return this._dataQueue; }
            set
            {
                lock (LockOfSharedMember)
                {
                    this._dataQueue = value;
                }
            }
        }

        #endregion

        #region Methods

        #region Constructor
        /// <summary>
        /// The global info is fetched for moduleName + ":" + boardName, e.g. module "AO" with board
        /// "Sim0" gives the key "AO:Sim0".
        /// </summary>
        public AOMainForm(string moduleName, string boardName, string platform)
        {
            this.InitializeComponent();

            string key = moduleName + ":" + boardName;
            _aoTaskGlobalInfo = AOTaskGlobalInfo.GetInstance(key);
            _aoTask = new SPDAQSimAOTask(boardName);
            _aoTaskGlobalInfo.AOTask = _aoTask;
            _maxChnNum = (_aoTaskGlobalInfo.AOTask as SPDAQSimAOTask).AORawTask.AOChannelCount;
            _maxUpdateRate = (_aoTaskGlobalInfo.AOTask as SPDAQSimAOTask).AORawTask.MaxUpdateRate;
            _maxRange = 5;
            _minRange = -5;
            // Index 1 maps to "Continuous" in GetAOMode; the assignment raises
            // SelectedIndexChanged before any rows exist, which collapses the sample-count panel.
            this.aoModeComboBox.SelectedIndex = 1;

            this.chnInfoDataGridView.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chnInfoDataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chnInfoDataGridView.RowHeadersVisible = false;
            this.chnInfoDataGridView.AllowUserToAddRows = false;
            this.chnInfoDataGridView.AllowUserToDeleteRows = false;
            this.chnInfoDataGridView.AllowUserToResizeRows = false;

            // Row index equals channel number, which Start relies on when it maps back from
            // _channels; defaults are enabled, range -5 to 5, Sine, amplitude 1, offset 0, 10 Hz.
            for (int i = 0; i < _maxChnNum; ++i)
            {
                this.chnInfoDataGridView.Rows.Add(new object[] { i, true, this._minRange, this._maxRange, "Sine", 1.0, 0.0, 10.0 });
            }
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// The mode is read on the caller's thread before the background work starts. The
        /// surrounding try/catch only sees the synchronous part; failures inside Task.Run reach the
        /// OnlyOnFaulted continuation instead.
        /// </summary>
        public void Start()
        {
            string aoMode = this.GetAOMode();

            try
            {
                if (_aoTaskGlobalInfo.IsDaqRunning)
                {
                    // A run already in progress is stopped first, so calling Start again restarts
                    // with the current grid.
                    _aoTaskGlobalInfo.AOTask.Stop();
                }
                _aoTaskGlobalInfo.IsDaqRunning = true;

                Task.Run(delegate
                {
                    /*Configure Here Because Apply May be Pressed to Update parameters*/
                    UIUtil.CrossThreadCallMethod(this.chnInfoDataGridView, (Action)(() => 
                    {
                        // Committing the pending edit makes a value still being typed part of what
                        // the reads below see.
                        this.chnInfoDataGridView.EndEdit();
                        this.chnInfoDataGridView.Enabled = false;
                    }
                    ));
                    // Runs before GetUpdateRate so the rate typed into numUpdateRate is the one
                    // used to size and shape the buffer.
                    this.Apply();
                    UIUtil.CrossThreadCallMethod(this, (Action)delegate
                    {
                        this.Enabled = false;
                    });

                    double _updateRate = _aoTaskGlobalInfo.AOTask.GetUpdateRate();
                    // One tenth of the update rate: 10000 samples/s gives 1000 samples; Finite
                    // instead takes the sample-number box (100000 by default).
                    int _sampleLen = (int)(_updateRate / 10);
                    if (aoMode == "Finite")
                    {
                        _sampleLen = (int)this.sampleNumberNumericUpDown.Value;
                    }

                    List<int> _channels = new List<int>();
                    for (int i = 0; i < _maxChnNum; ++i)
                    {
                        if ((bool)this.chnInfoDataGridView.Rows[i].Cells[INDEX_COL_SELECTED].Value)
                        {
                            double _max = Convert.ToDouble(this.chnInfoDataGridView.Rows[i].Cells[INDEX_COL_MAX].Value.ToString());
                            double _min = Convert.ToDouble(this.chnInfoDataGridView.Rows[i].Cells[INDEX_COL_MIN].Value.ToString());
                            double _amp = Convert.ToDouble(this.chnInfoDataGridView.Rows[i].Cells[INDEX_COL_AMP].Value.ToString());
                            double _freq = Convert.ToDouble(this.chnInfoDataGridView.Rows[i].Cells[INDEX_COL_FREQ].Value.ToString());

                            if (_max < _min)
                            {
                                throw new ArgumentException(string.Format("Max is less than Min for channel {0}.", i));
                            }

                            _channels.Add(i);
                        }
                    }
                    // Published and announced before the empty check, so listeners also get
                    // notified with an empty channel array when nothing is enabled.
                    _aoTaskGlobalInfo.Channels = _channels.ToArray();
                    this.SamplingInformationChanged?.Invoke(this, null);

                    // With no enabled channel the run ends quietly: the flag is cleared and the
                    // form re-enabled, and TaskTerminated is not raised.
                    if (_channels.Count == 0)
                    {
                        _aoTaskGlobalInfo.IsDaqRunning = false;
                        UIUtil.CrossThreadCallMethod(this, (Action)(() =>
                        {
                            this.Enabled = true;
                            this.chnInfoDataGridView.Enabled = true;
                        }));
                        return;
                    }

                    // Columns follow _channels, not grid rows: with channels 0 and 3 enabled and
                    // 1000 samples the array is [1000, 2] and column 1 holds channel 3.
                    _dataToWrite = new double[_sampleLen, _channels.Count];
                    for (int ch = 0; ch < _channels.Count; ++ch)
                    {
                        double _amp = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[ch]].Cells[INDEX_COL_AMP].Value.ToString());
                        double _dc = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[ch]].Cells[INDEX_COL_DCOFFSET].Value.ToString());
                        double _freq = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[ch]].Cells[INDEX_COL_FREQ].Value.ToString());

                        string _waveType = (string)this.chnInfoDataGridView.Rows[_channels[ch]].Cells[INDEX_COL_WAVETYPE].Value;
                        double[] _chData = GetWaveData(_updateRate, _waveType, _sampleLen, _amp, _dc, _freq);
                        for (int i = 0; i < _sampleLen; ++i)
                        {
                            // A null from GetWaveData, as for a wave type outside its switch,
                            // fills that channel's column with zeros.
                            _dataToWrite[i, ch] = _chData != null ? _chData[i] : 0;
                        }
                    }
                    // The buffer is queued before any mode branch runs, including DDS, which never
                    // writes it.
                    this.OnDataPrepared();
                    _aoTaskGlobalInfo.AOTask.RemoveChannel(-1);
                    double[] buf = new double[_channels.Count];
                    if (aoMode == "SinglePoint")
                    {
                        DCAndDDSConfig();
                    }
                    else if (aoMode == "Finite")
                    {
                        // Finite: the sample count written equals the buffer length, and each
                        // enabled channel is added with its row's Min and Max before the data is
                        // written and the task started.
                        _aoTaskGlobalInfo.AOTask.SetMode("Finite");
                        _aoTaskGlobalInfo.AOTask.SetSamplesToUpdate(_sampleLen);

                        for (int i = 0; i < _channels.Count; ++i)
                        {
                            double initDC = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_DCOFFSET].Value.ToString());
                            buf[i] = initDC;
                            double _minRange = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_MIN].Value.ToString());
                            double _maxRange = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_MAX].Value.ToString());
                            _aoTaskGlobalInfo.AOTask.AddChannel(_channels[i], _minRange, _maxRange);
                        }

                        _aoTaskGlobalInfo.AOTask.WriteData(_dataToWrite, -1);
                        _aoTaskGlobalInfo.AOTask.Start();

                        // The wait runs on another thread so the background task can finish; when
                        // output completes it stops the task, clears the flag and re-enables the
                        // form, and errors here do not reach the fault continuation.
                        new Action(delegate
                        {
                            _aoTaskGlobalInfo.AOTask.WaitUntilDone(-1);
                            _aoTaskGlobalInfo.AOTask.Stop();

                            _aoTaskGlobalInfo.IsDaqRunning = false;

                            UIUtil.CrossThreadCallMethod(this, (Action)delegate
                                 {
                                     this.Enabled = true;
                                     this.chnInfoDataGridView.Enabled = true;
                                 });

                        }).BeginInvoke(null, null);
                    }
                    else if (aoMode == "Continuous")
                    {
                        // Continuous: the buffer is written once with a sample count of 0 and the
                        // form stays disabled until Stop is called.
                        _aoTaskGlobalInfo.AOTask.SetMode("ContinuousWrapping");
                        _aoTaskGlobalInfo.AOTask.SetSamplesToUpdate(0);

                        for (int i = 0; i < _channels.Count; ++i)
                        {
                            double initDC = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_DCOFFSET].Value.ToString());
                            buf[i] = initDC;

                            double min = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_MIN].Value.ToString());
                            double max = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_MAX].Value.ToString());
                            _aoTaskGlobalInfo.AOTask.AddChannel(_channels[i], min, max);
                        }

                        _aoTaskGlobalInfo.AOTask.WriteData(_dataToWrite, -1);
                        _aoTaskGlobalInfo.AOTask.Start();
                    }
                    else if (aoMode == "DDS")
                    {
                        // DDS: no sample buffer is written; each channel gets a DDSConfig carrying
                        // amplitude and frequency only, so the DC offset column is not sent.
                        _aoTaskGlobalInfo.AOTask.SetMode("DDS");
                        _aoTaskGlobalInfo.AOTask.SetSamplesToUpdate(0);
                        List<DDSConfig> configs = new List<DDSConfig>();
                        for (int i = 0; i < _channels.Count; ++i)
                        {
                            double min = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_MIN].Value.ToString());
                            double max = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_MAX].Value.ToString());
                            string wave = (string)this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_WAVETYPE].Value;
                            double amp = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_AMP].Value.ToString());
                            double freq = Convert.ToDouble(this.chnInfoDataGridView.Rows[_channels[i]].Cells[INDEX_COL_FREQ].Value.ToString());

                            _aoTaskGlobalInfo.AOTask.AddChannel(_channels[i], min, max);
                            var config = new DDSConfig()
                            {
                                Amplitude = amp,
                                Frequency = freq
                            };

                            // Square and Triangular also get a 0.5 duty cycle; DC, Noise and any
                            // other text leave WaveformType at its default.
                            switch (wave)
                            {
                                case "Sine":
                                    config.WaveformType = WaveformType.Sine;
                                    break;
                                case "Square":
                                    config.WaveformType = WaveformType.Square;
                                    config.DutyCycle = 0.5;
                                    break;
                                case "Triangular":
                                    config.WaveformType = WaveformType.Triangle;
                                    config.DutyCycle = 0.5;
                                    break;
                                default:
                                    break;
                            }

                            configs.Add(config);
                        }
                        _aoTaskGlobalInfo.AOTask.WriteSinglePoint(configs.ToArray());
                        _aoTaskGlobalInfo.AOTask.Start();
                    }
                }).ContinueWith(t =>
                {
                    // Fault path: clears the flag, re-enables the form and reports the base
                    // exception through TaskTerminated with cancelled set to true.
                    _aoTaskGlobalInfo.IsDaqRunning = false;
                    UIUtil.CrossThreadCallMethod(this, (Action)(() =>
                    {
                        this.Enabled = true;
                        this.chnInfoDataGridView.Enabled = true;
                    }));
                    this.TaskTerminated?.Invoke(this, new AsyncCompletedEventArgs(t.Exception.GetBaseException(), true, null));
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                // Catches failures from the synchronous part, such as the Stop call on a running
                // task.
                this.TaskTerminated?.Invoke(this, new AsyncCompletedEventArgs(ex, true, null));
            }
        }

        /// <summary>
        /// Can be called from any thread since the form is re-enabled through
        /// CrossThreadCallMethod; the flag is cleared even when nothing was running, so repeated
        /// calls are harmless.
        /// </summary>
        public void Stop()
        {
            if (_aoTaskGlobalInfo.IsDaqRunning)
            {
                _aoTaskGlobalInfo.AOTask.Stop();
            }
            _aoTaskGlobalInfo.IsDaqRunning = false;

            UIUtil.CrossThreadCallMethod(this, (Action)(() =>
            {
                this.Enabled = true;
                this.chnInfoDataGridView.Enabled = true;
            }));
        }

        /// <summary>
        /// Call It when[Apply] Button Is Clicked In SignalXPlorer.
        /// Configure Parameters According to mainForm's config.
        /// </summary>
        public void Apply()
        {
            try
            {
                // Any exception from the raw task is swallowed, leaving its previous rate in
                // place; Start then works with whatever GetUpdateRate returns.
                _aoTask.AORawTask.UpdateRate = (double)this.numUpdateRate.Value;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Names follow the published channel array, e.g. channels 0 and 3 give "AO0" and "AO3";
        /// the rate comes from the global info's SampleRate.
        /// </summary>
        public void GetSamplingInformation(out string[] channelNames, out double sampleRate)
        {
            channelNames = new string[_aoTaskGlobalInfo.Channels.Length];
            for (int i = 0; i < _aoTaskGlobalInfo.Channels.Length; i++)
            {
                channelNames[i] = string.Format("AO{0}", _aoTaskGlobalInfo.Channels[i]);
            }
            sampleRate = _aoTaskGlobalInfo.SampleRate;
        }

        /// <summary>
        /// Raised when the selected output channels are updated.
        /// </summary>
        public event EventHandler SamplingInformationChanged;

        /// <summary>
        /// 背景采集时发生异常时被引发
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> TaskTerminated;

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Does nothing while no queue has been assigned through DataQueue.
        /// </summary>
        private void OnDataPrepared()
        {
            if (_dataQueue == null)
            {
                return;
            }

            this._dataQueue.Enqueue(this._dataToWrite);
        }

        /// <summary>
        /// Samples per period are the update rate divided by the frequency, truncated: 10000/10
        /// gives 1000, 10000/3 gives 3333. DC passes the amplitude as the level with a fixed period
        /// of 2 and ignores the offset and frequency. Unrecognised types return null.
        /// </summary>
        internal static double[] GetWaveData(double _updateRate, string _waveType, int _sampleCount, double _amp, double _dc, double _freq)
        {
            switch (_waveType)
            {
                case "DC":
                    return AOUtil.WaveGenerator(AOUtil.EnumWaveType.DC, 0, _amp, 2, _sampleCount);
                case "Sine":
                    return AOUtil.WaveGenerator(AOUtil.EnumWaveType.Sine, _amp, _dc, (int)(_updateRate / _freq), _sampleCount);
                case "Square":
                    return AOUtil.WaveGenerator(AOUtil.EnumWaveType.Rectangle, _amp, _dc, (int)(_updateRate / _freq), _sampleCount);
                case "Triangular":
                    return AOUtil.WaveGenerator(AOUtil.EnumWaveType.Triangle, _amp, _dc, (int)(_updateRate / _freq), _sampleCount);
                case "Noise":
                    return AOUtil.WaveGenerator(AOUtil.EnumWaveType.Noise, _amp, _dc, (int)(_updateRate / _freq), _sampleCount);
                default:
                    return null;
            }
        }

        internal static void DCAndDDSConfig()
        {
        }

        /// <summary>
        /// Finite shows the sample-count panel; SinglePoint sets every row's wave type to DC and
        /// leaves the panel as it was; Continuous and DDS collapse it; a null mode changes nothing.
        /// </summary>
        private void aoModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string aomode = GetAOMode();


            if (aomode == null)
            {
                return;
            }
            else if (aomode == "Finite")
            {
                this.splitContainer.Panel1Collapsed = false;
            }
            else if (aomode == "SinglePoint")
            {
                if (chnInfoDataGridView.Rows.Count == 0) return;

                foreach (DataGridViewRow row in this.chnInfoDataGridView.Rows)
                {
                    row.Cells[INDEX_COL_WAVETYPE].Value = "DC";
                }
                
            }
            else
            {
                this.splitContainer.Panel1Collapsed = true;
            }
        }

        /// <summary>
        /// Index -1, meaning nothing selected, maps to "SinglePoint"; the returned strings are the
        /// exact values Start and the change handler compare against.
        /// </summary>
        private string GetAOMode()
        {
            //SP、FM、CM、DDS
            switch (this.aoModeComboBox.SelectedIndex)
            {
                case -1:
                    return "SinglePoint";
                case 0:
                    return "Finite";
                case 1:
                    return "Continuous";
                case 2:
                    return "DDS";
                default:
                    return null;
            }
        }

        #endregion Private Methods

        #endregion Methods
    }

    /// <summary>
    /// Holds a port number and can only be constructed from inside this assembly.
    /// </summary>
    public sealed class DIChannel
    {
        public int PortNum
        {
            get;set;
        }
        internal DIChannel(int portNum)
        {
            this.PortNum = portNum;
        }
    }
}
