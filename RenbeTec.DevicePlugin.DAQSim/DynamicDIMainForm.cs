/*
 * Provides a Windows Forms panel that sets up a simulated digital-input task (_diTask) and the
 * simulated digital-output source it reads from, then runs acquisition on a BackgroundWorker. The
 * worker puts copies of sample blocks into the shared DataQueue. Start runs on a thread-pool task
 * in this order: Apply copies the control values into _diTask.DIRawTask and its SimDODevice, the
 * output device starts, SamplingInformationChanged fires, then a DoWork handler picked by mode is
 * attached and the worker is launched. Stop cancels the worker, stops both devices and unlocks the
 * basic settings. Failures are reported through TaskTerminated with Cancelled set to true.
 */
using RenbeTec.DevicePlugin.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
    /// <summary>
    /// Simulated Configuration GUI
    /// </summary>
    public partial class DynamicDIMainForm : Form
    {
        private enum DigitalWaveType
        {
            Random = 0x00,
            
        }
        /// <summary>
        /// Eight switches in bit order: the switch at index idx sets bit idx of the byte that
        /// DigitalSwitchClick shows.
        /// </summary>
        private readonly SeeSharpTools.JY.GUI.ButtonSwitch[] DIGITAL_SIGNAL_GENERATOR;
        /// <summary>
        /// Column indexes must match the designer's column order (Port, Enable, Pattern) in
        /// digitalPatternDataGridView.
        /// </summary>
        private const int INDEX_COL_PORT = 0x00;
        private const int INDEX_COL_ENABLE = 0x01;
        private const int INDEX_COL_PATTERN = 0x02;

        /// <summary>
        /// Consumers take blocks from this queue. The worker handlers read the field directly and
        /// skip enqueueing while it is null, so blocks produced with no queue set are dropped.
        /// </summary>
        private ConcurrentQueue<byte[,]> _dataQueue;
        public ConcurrentQueue<byte[,]> DataQueue
        {
            get { return _dataQueue; }
            set
            {
                lock (LockOfSharedMember)
                {
                    _dataQueue = value;
                }
            }
        }
        /// <summary>
        /// Used only by the DataQueue setter; the getter and the worker handlers read _dataQueue
        /// without taking it.
        /// </summary>
        private readonly object LockOfSharedMember = new object();
        public event EventHandler SamplingInformationChanged;
        private SPDAQSimDITask _diTask = null;
        private BackgroundWorker _bgWorker = null;
        /// <summary>
        /// Remembers the handler currently attached to _bgWorker so Start can detach it before
        /// attaching a new one. Without this, a second Start would attach a second handler and both
        /// would run.
        /// </summary>
        private DoWorkEventHandler _bgWorker_DoWork = null;
        public event EventHandler<AsyncCompletedEventArgs> TaskTerminated = null;
        public DynamicDIMainForm(string moduleName, string boardName, string platform)
        {
            InitializeComponent();
            // Cancellation support is required because Stop calls CancelAsync.
            _bgWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
            // The task is keyed by module and board, for example "Mod1" and "BoardA" give
            // "Mod1:BoardA".
            string uniqueSerialNumber = moduleName + ":" + boardName;
            _diTask = new SPDAQSimDITask(uniqueSerialNumber);
            DIGITAL_SIGNAL_GENERATOR = new SeeSharpTools.JY.GUI.ButtonSwitch[]
            {
                                      buttonSwitch1, buttonSwitch2, buttonSwitch3, buttonSwitch4,
                                      buttonSwitch5, buttonSwitch6, buttonSwitch7, buttonSwitch8,
            };
            foreach (var sg in DIGITAL_SIGNAL_GENERATOR)
            {
                // Each switch change recomputes the hex preview from all eight switches.
                sg.ValueChanged += DigitalSwitchClick;
            }
            // Ports 0 and 1 start checked, so Apply finds at least one channel unless the user
            // clears both.
            checkedListBoxPortEnable.SetItemChecked(0x00000000, true);
            checkedListBoxPortEnable.SetItemChecked(0x00000001, true);
            digitalPatternDataGridView.AllowUserToAddRows = false;
            digitalPatternDataGridView.AllowUserToDeleteRows = false;
            digitalPatternDataGridView.AllowUserToResizeRows = false;
            // Adds one row per port (index, enabled, pattern "0"). ApplyForDOSimDevice uses the
            // row index as the port index, so the row count has to stay within
            // DAQSimDITask.PortCount.
            for (int idx = 0x00000000; idx < 0x04; ++idx)
            {
                digitalPatternDataGridView.Rows.Add(new object[] { idx, true, "0" });

            }

            // comboBoxDOMode_SelectedIndexChanged returns early before the handle exists, so the
            // pattern column's locked state is set here instead.
            PatternEnable(false);
            // Index 0 is "Finite", the first mode item added by the designer.
            cbMode.SelectedIndex = 0x00;
            comboBoxDOMode.Items.Clear();
            // The list is filled from the enum names so that Enum.Parse in ApplyForDOSimDevice can
            // turn the selected text back into a value.
            comboBoxDOMode.Items.AddRange(Enum.GetNames(typeof(DAQSimDITask.SimDigitalWaveType)));
            comboBoxDOMode.Text = DAQSimDITask.SimDigitalWaveType.Random.ToString();
        }

        private void DynamicDIMainForm_Load(object sender, EventArgs e)
        {
            new FlexGrid()
            .SetGridContainer(this)
            .AddSegment(_guiBasicGroupBox, -1)
            .AddField(this.cbMode, this.label8, null, null, 6, 2, 2, false)
            .AddField(this.numSampleRate, this.label5, null, null, 6, 2, 2, false)
            .AddField(this.numSampleToAcq, this.labelSampleAcq, null, null, 6, 2, 2, false)
            .AddField(this.checkedListBoxPortEnable, this.label1, null, null, 6, 3, 3, false)
            .AddSegment(_guiGroupBoxSignalGeneration, -1)
            .AddField(this.comboBoxDOMode, this.label3, null, null, 6, 2, 2, false)
            .AddField(this.numericUpDownDigitalLength, this.label4, null, null, 6, 3, 3, false)
            .NewLine()
            .AddField(this.digitalPatternDataGridView, this.label2, this.labelHint, null, 6, 6, 6, false)
            .NewLine()
            .AddField(this.tableLayoutPanelHexGenerator, this.label6, null, null, 6, 6, 6, false)
            .NewLine()
            .AddField(this.buttonUpdate, null, null, null, 6, 2, 2, false)
            .Layout();
        }
        /// <summary>
        /// Produces eight names per configured port, one per bit. For example, ports 0 and 2 give
        /// 16 names, "Port0-0".."Port0-7" then "Port2-0".."Port2-7". The result reflects the
        /// channels from the last Apply.
        /// </summary>
        public void GetSamplingInformation(out string[] channelNames, out double sampleRate)
        {
            {
                channelNames = new string[_diTask.DIRawTask.Channels.Count * 0x08];
                for (int idx = 0x00000000; idx < _diTask.DIRawTask.Channels.Count; ++idx)
                {
                    for (int j = 0x00000000; j < 0x08; ++j)
                    {
                        channelNames[idx * 0x08 + j] = string.Format("Port{0}-{1}", _diTask.DIRawTask.Channels[idx].PortNum, j);
                    }
                }
                sampleRate = _diTask.DIRawTask.SampleRate;
            }
        }
        /// <summary>
        /// Reads controls, so the body is marshalled to the UI thread; Start calls this from a
        /// thread-pool task. EndEdit commits a grid cell still being edited, so pattern text just
        /// typed is included.
        /// </summary>
        public void Apply()
        {
            try
            {
                UIUtil.CrossThreadCallMethod(this, () =>
                {
                    digitalPatternDataGridView.EndEdit();
                    _diTask.DIRawTask.Mode = (DIMode)Enum.Parse(typeof(DIMode), cbMode.Text);
                    _diTask.DIRawTask.SampleRate = (double)numSampleRate.Value;
                    _diTask.DIRawTask.SamplesToAcquire = (int)numSampleToAcq.Value;
                    // Channels are rebuilt from scratch. The checked-list index is passed as the
                    // port number, so item order must match the port numbers.
                    _diTask.DIRawTask.Channels.Clear();
                    for (int chIdx = 0x00000000; chIdx < checkedListBoxPortEnable.Items.Count; ++chIdx)
                    {
                        if (checkedListBoxPortEnable.GetItemChecked(chIdx))
                        {
                            _diTask.DIRawTask.AddChannel(chIdx);
                        }
                    }
                    // With no port checked, acquisition cannot proceed, and this exception is
                    // raised instead.
                    if (_diTask.DIRawTask.Channels.Count == 0x00000000)
                    {
                        throw new Exception("No DI Port Added!");
                    }
                    {
                        ApplyForDOSimDevice();
                    }
                });
            }
            catch (Exception ex)
            {
                // Reports the failure, then throws a new Exception that carries only the original
                // message, not the original exception object.
                TaskTerminated?.Invoke(this, new AsyncCompletedEventArgs(ex, true, null));
                throw new Exception("Invalid DI/O Task in DynamicDIMainForm Apply: " + ex.Message);
            }
        }
        /// <summary>
        /// Returns at once; the work runs on Task.Run. The basic settings are locked first so they
        /// cannot change while running, and Stop unlocks them.
        /// </summary>
        public void Start()
        {
            UIUtil.CrossThreadCallMethod(this, () =>
            {
                _guiBasicGroupBox.Enabled = false;
            });
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    Apply();
                    {
                        // The simulated output source is started before the input task so that
                        // there is data to read.
                        _diTask.DIRawTask.SimDODevice.Start();
                    }
                    // Raised with null args. Channels are set at this point, so subscribers can
                    // call GetSamplingInformation.
                    SamplingInformationChanged?.Invoke(this, null);
                    {
                        if (_bgWorker_DoWork != null)
                        {
                            _bgWorker.DoWork -= _bgWorker_DoWork;
                        }
                        // The handler depends on the mode chosen in Apply, so it is picked again
                        // on every Start.
                        _bgWorker_DoWork = GetDoWorkHandler();
                        _bgWorker.DoWork += _bgWorker_DoWork;
                        // Drops blocks left from a previous run; the drained list is discarded.
                        ClearDataQueue();
                        // The task is started and IsDaqRunning set to true before RunWorkerAsync,
                        // because both handlers return at once when IsDaqRunning is false.
                        _diTask.Start();
                        SetStatus(true);
                        _bgWorker.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the start sequence is reported here and Stop undoes whatever
                    // had started. A failure inside Apply therefore reaches TaskTerminated once
                    // from Apply and once here.
                    TaskTerminated?.Invoke(this, new AsyncCompletedEventArgs(ex, true, null));
                    Stop();
                }
            });
        }
        /// <summary>
        /// CancelAsync only sets a flag that the worker loop checks on its next pass; Stop does not
        /// wait for the worker to exit. The finally block unlocks the basic settings even when a
        /// step throws.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_bgWorker.IsBusy)
                {
                    _bgWorker.CancelAsync();
                }
                if (_diTask.IsDaqRunning)
                {
                    _diTask.Stop();
                }
                _diTask.DIRawTask.SimDODevice.Stop();
                SetStatus(false);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                UIUtil.CrossThreadCallMethod(this, () =>
                {
                    _guiBasicGroupBox.Enabled = true;
                });
            }
        }
        /// <summary>
        /// Copies the signal-generation controls into SimDODevice. Seeding Random with 0 makes the
        /// random sequence restart the same way on each apply. In Pattern mode, each row's text is
        /// parsed into a byte buffer per port.
        /// </summary>
        private void ApplyForDOSimDevice()
        {
            _diTask.DIRawTask.SimDODevice.Random = new Random(0x00000000);
            _diTask.DIRawTask.SimDODevice.OneDigitalSignalLength = (int)numericUpDownDigitalLength.Value;
            _diTask.DIRawTask.SimDODevice.WaveType = (DAQSimDITask.SimDigitalWaveType)Enum.Parse(typeof(DAQSimDITask.SimDigitalWaveType), comboBoxDOMode.Text);
            for (int idx = 0x00000000; idx < digitalPatternDataGridView.RowCount; ++idx)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)digitalPatternDataGridView.Rows[idx].Cells[INDEX_COL_ENABLE];
                _diTask.DIRawTask.SimDODevice.EnablePorts[idx] = (bool)cell.Value;
            }
            if (_diTask.DIRawTask.SimDODevice.WaveType == DAQSimDITask.SimDigitalWaveType.Pattern)
            {
                string[] signalStrings = new string[DAQSimDITask.PortCount];
                for (int idx = 0x00000000; idx < digitalPatternDataGridView.RowCount; ++idx)
                {
                    string str = digitalPatternDataGridView.Rows[idx].Cells[INDEX_COL_PATTERN].Value.ToString();
                    // An empty pattern cell is treated as "0".
                    signalStrings[idx] = string.IsNullOrEmpty(str) ? "0" : str;
                }
                byte[][] buffer = DAQSimDITask.SimulationDODevice.ParseSignalStringToByte(signalStrings);
                // When parsing returns null, each port falls back to a single zero byte.
                if (buffer == null)
                {
                    buffer = new byte[DAQSimDITask.PortCount][];
                    for (int idx = 0x00000000; idx < buffer.Length; ++idx)
                    {
                        buffer[idx] = new byte[0x00000001];
                    }
                }
                _diTask.DIRawTask.SimDODevice.SignalBuffer = buffer;
            }
        }
        /// <summary>
        /// Empties the queue and returns the drained blocks. TryDequeue is checked because another
        /// consumer may take an item between Count and the dequeue.
        /// </summary>
        private List<byte[,]> ClearDataQueue()
        {
            {
                List<byte[,]> list = new List<byte[,]>();
                if (_dataQueue != null)
                {
                    while (_dataQueue.Count > 0x00)
                    {
                        byte[,] vs;
                        if (_dataQueue.TryDequeue(out vs))
                        {
                            list.Add(vs);
                        }
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// Picks the worker loop from the task's mode string. Any other value throws, and Start
        /// catches it.
        /// </summary>
        private DoWorkEventHandler GetDoWorkHandler()
        {
            if (_diTask.GetMode() == "Continuous")
            {
                return BackgroundWorker_DoWork_Continuous;
            }
            else if (_diTask.GetMode() == "Finite")
            {
                return BackgroundWorker_DoWork_Finite;
            }
            else
            {
                throw new Exception("Illegal AI Mode Type");
            }
        }
        /// <summary>
        /// Polls without sleeping. After each read it spins on the stopwatch until at least 10 ms
        /// have passed, then reads one block once a full block of samples is available. It runs
        /// until cancelled or IsDaqRunning becomes false.
        /// </summary>
        private void BackgroundWorker_DoWork_Continuous(object sender, DoWorkEventArgs e)
        {
            try
            {

                if (!_diTask.IsDaqRunning)
                {
                    return;
                }
                BackgroundWorker worker = sender as BackgroundWorker;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                TimeSpan sleepMaxTs = TimeSpan.FromSeconds(0.01);
                // Rows are samples and columns are channels, one byte per port per sample. For
                // example, 200 samples and 2 ports give a 200x2 block.
                var sampleBuffer = new byte[_diTask.GetSamplesToAcquire(), _diTask.DIRawTask.Channels.Count];
                int samplesPerChannels = sampleBuffer.GetLength(0x00000000);
                while (true)
                {
                    if (!_diTask.IsDaqRunning)
                    {
                        break;
                    }
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    if (sw.Elapsed < sleepMaxTs)
                    {
                        continue;
                    }
                    if (_diTask == null || _diTask.DIRawTask == null)
                    {
                        continue;
                    }
                    if (_diTask.GetAvailableSamples() < (ulong)samplesPerChannels)
                    {
                        continue;
                    }
                    _diTask.ReadData(ref sampleBuffer, 10000);
                    if (_dataQueue != null)
                    {
                        // The buffer is reused on every read, so a clone is queued; queuing the
                        // buffer itself would let later reads overwrite blocks already handed out.
                        _dataQueue.Enqueue((byte[,])sampleBuffer.Clone());
                    }
                    sw.Restart();
                }
            }
            catch (Exception ex)
            {
                TaskTerminated?.Invoke(this, new AsyncCompletedEventArgs(ex, true, null));
            }
        }
        /// <summary>
        /// Works like the continuous loop but spaces reads at least 100 ms apart. After each block
        /// it stops and restarts _diTask, so every queued block comes from a fresh finite
        /// acquisition.
        /// </summary>
        private void BackgroundWorker_DoWork_Finite(object sender, DoWorkEventArgs e)
        {
            try
            {

                if (!_diTask.IsDaqRunning)
                {
                    return;
                }
                BackgroundWorker worker = sender as BackgroundWorker;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                TimeSpan sleepMaxTs = TimeSpan.FromSeconds(0.1);
                var sampleBuffer = new byte[_diTask.GetSamplesToAcquire(), _diTask.DIRawTask.Channels.Count];
                while (true)
                {
                    if (!_diTask.IsDaqRunning)
                    {
                        break;
                    }
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    if (sw.Elapsed < sleepMaxTs)
                    {
                        continue;
                    }
                    if (_diTask == null || _diTask.DIRawTask == null)
                    {
                        continue;
                    }
                    if (_diTask.GetAvailableSamples() < (ulong)sampleBuffer.GetLength(0x00000000))
                    {
                        continue;
                    }
                    _diTask.ReadData(ref sampleBuffer, 10000);
                    if (_dataQueue != null)
                    {
                        _dataQueue.Enqueue((byte[,])sampleBuffer.Clone());
                    }
                    _diTask.Stop();
                    // Status is toggled together with the task so IsDaqRunning matches the task
                    // while it restarts.
                    SetStatus(false);
                    _diTask.Start();
                    SetStatus(true);
                    sw.Restart();
                }
            }
            catch (Exception ex)
            {
                TaskTerminated?.Invoke(this, new AsyncCompletedEventArgs(ex, true, null));
            }
        }
        /// <summary>
        /// Writes IsDaqRunning only when the requested state differs from the current one.
        /// </summary>
        private void SetStatus(bool isRunning = false)
        {
            if (isRunning == _diTask.IsDaqRunning)
            {
                return;
            }
            _diTask.IsDaqRunning = isRunning;
        }

        /// <summary>
        /// Unlocks the Pattern column only when the Pattern wave type is chosen. The early return
        /// covers changes made by the constructor before the handle exists.
        /// </summary>
        private void comboBoxDOMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            PatternEnable(comboBoxDOMode.Text == DAQSimDITask.SimDigitalWaveType.Pattern.ToString());
        }

        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds a byte from the switches, where switch idx adds 2^idx. For example, switches 1
        /// and 3 on (idx 0 and 2) give 1 + 4 = 5, shown as "05, ". This is the comma-separated form
        /// shown in the hint label.
        /// </summary>
        private void DigitalSwitchClick(object sender, EventArgs e)
        {
            int val = 0x00;
            for (int idx = 0x00000000; idx < DIGITAL_SIGNAL_GENERATOR.Length; ++idx)
            {
                if (DIGITAL_SIGNAL_GENERATOR[idx].Value)
                {
                    val += 0x00000001 << idx;
                }
            }
            textBoxHexVal.Text = val.ToString("X2") + ", ";
        }
        /// <summary>
        /// Pushes only the signal-generation settings to SimDODevice and calls DeclareUpdate on it.
        /// Ports, mode and rate are not changed.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            ApplyForDOSimDevice();
            _diTask.DIRawTask.SimDODevice.DeclareUpdate();
        }

        /// <summary>
        /// Locks the pattern column and greys it out when disabled. Color.Empty restores the grid's
        /// normal cell colour when enabled.
        /// </summary>
        private void PatternEnable(bool isEnable)
        {
            DataGridViewColumn col = digitalPatternDataGridView.Columns[INDEX_COL_PATTERN];
            if (isEnable)
            {
                col.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                col.ReadOnly = false;
            }
            else
            {
                col.ReadOnly = true;
                col.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            }
        }
    }
}
