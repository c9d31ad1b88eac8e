/*
 * Shows per-channel waveform measurements for a live multichannel sample stream in a read-only
 * grid. Incoming blocks reach DataRecieved and are appended to a StripChartArray, which keeps the
 * most recent ChartDisplayPoints samples per channel. UpdateData then measures each selected
 * channel on a background task and stores the result rows in _dataList. A separate action, posted
 * to the grid's UI thread, copies _dataList into the grid no more often than the configured
 * refresh interval, showing only the columns whose measurement group is named in the "Funcs"
 * option. The _isWorking flag keeps a new block from starting a second measurement job while one
 * runs, and CreateInstance must run before data arrives because it builds the grid and the buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SeeSharpTools.JY.DSP.Measurements;

namespace JalvaVio.UI.DataVisualizer
{
    class DVStripMeasurementView : IAIDataVisualizer
    {
        private string _id = Guid.NewGuid().ToString();
        /// <summary>
        /// True from the moment UpdateData starts a measurement job until that job finishes; it is
        /// also cleared when a failure is caught in DataRecieved or in the grid refresh.
        /// </summary>
        private bool _isWorking = false;
        private DataGridView _dataGridView = null;
        private JalvaVio.Data.AIDataPortal _dataPortal;
        /// <summary>
        /// Latest measurement rows, one object[] per selected channel, in grid column order: name,
        /// mean, RMS, amplitude, frequency, high level, low level.
        /// </summary>
        private List<object[]> _dataList;
        /// <summary>
        /// Names of the measurement groups to compute and show, taken from the "Funcs" entry in
        /// SetOption; null hides and skips every measurement.
        /// </summary>
        private object[] _funcs;
        private StripChartArray stripChartArray;

        public JalvaVio.Data.AIDataPortal DataPortal
        {
            get => _dataPortal;
            set => _dataPortal = value;
        }
        public bool[] ChannelSelections { get; set; }
        public string[] Channels { get; set; }
        public string[] Units { get; set; }

        private int _chartDisplayPoints = 100;
        /// <summary>
        /// Window length in samples, applied only when the strip buffer is next reset, which
        /// happens on the first block after creation or after Clear.
        /// </summary>
        public int ChartDisplayPoints { set => _chartDisplayPoints = value; }

        public Control CreateInstance(object option)
        {
            _dataGridView = new DoubleBufferedDataGridView();
            _dataGridView.MinimumSize = new System.Drawing.Size(0, 0);
            _dataGridView.Dock = DockStyle.Fill;
            _dataGridView.ScrollBars = ScrollBars.Vertical;
            // Both fonts pass 134 as the GDI character set argument of the Font constructor.
            _dataGridView.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            _dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            _dataGridView.AllowUserToAddRows = false;

            _dataGridView.ScrollBars = ScrollBars.Both;
            // Column order matters: the update code addresses columns and cells by index 0 to 6 in
            // exactly this order.
            _dataGridView.Columns.Add("Channel", "Channel");
            _dataGridView.Columns.Add("DC", "DC");
            _dataGridView.Columns.Add("RMS", "RMS");
            _dataGridView.Columns.Add("Vpp", "Vpp");
            _dataGridView.Columns.Add("PeakFreq", "PeakFreq");
            _dataGridView.Columns.Add("HighLevel", "HighLevel");
            _dataGridView.Columns.Add("LowLevel", "LowLevel");
            _dataGridView.ReadOnly = true;

            // Created with IsRecording false so the first UpdateData call sizes the buffer from
            // the real channel count.
            stripChartArray = new StripChartArray() { IsRecording = false };

            return _dataGridView;
        }

        public string GetID()
        {
            return _id;
        }

        /// <summary>
        /// Whether or not a block is processed, it is reported back to the portal with this view's
        /// id once handling ends; a block is dropped while the grid is hidden, no portal is set, or
        /// a job is still running.
        /// </summary>
        public async void DataRecieved(object sender, JalvaVio.Data.PublishDataEventArgs e)
        {
            if (!_dataGridView.Visible)
            {
                return;
            }

            if (_dataPortal == null)
            {
                return;
            }

            double[,] d = e.Data;
            try
            {
                if (!_isWorking)
                {
                    UpdateData(d);
                }
            }
            catch (Exception)
            {
                _isWorking = false;
            }
            _dataPortal.Finish(GetID());
        }

        public void SetOption(object option)
        {
            if (option == null)
            {
                return;
            }


            if (!(option is Dictionary<string, object>))
            {
                return;
            }
            (option as Dictionary<string, object>).TryGetValue("Funcs", out object d);

            _funcs = d as object[];
        }

        /// <summary>
        /// Check-and-return guards keep empty blocks out; the sample-rate check matters because dt
        /// is derived from it.
        /// </summary>
        public void UpdateData(object data)
        {
            DateTime tick = DateTime.Now;

            double[,] _data = data as double[,];
            if (_data == null) { return; }
            if (_data.GetLength(0) == 0) { return; }
            if (_data.GetLength(1) == 0) { return; }
            if (_dataGridView == null) { return; }
            if (_dataPortal == null) { return; }
            if (_dataPortal.SampleRate == 0) { return; }

            // The buffer is reset only when not recording, so its channel count stays fixed to the
            // first block's column count until Clear is called.
            if(!stripChartArray.IsRecording)
            {
                stripChartArray.ResetDataBuff(_chartDisplayPoints, _data.GetLength(1));
                stripChartArray.IsRecording = true;
            }

            // From here _data holds the buffered window rather than just the new block, so
            // measurements run over up to _chartDisplayPoints recent samples.
            _data = stripChartArray.TryInsertDataBuff(_data);

            int totalChannelCount = _data.GetLength(1);
            int samplesCount = _data.GetLength(0);

            // A selection array whose length differs from the channel count stops the update here,
            // after the block has already been added to the buffer.
            if (ChannelSelections == null || ChannelSelections.Length != totalChannelCount) { return; }

            int selectedChnCount = ChannelSelections.Count(x => x == true);

            int cycleNumber = 1;
            double dt = 1 / _dataPortal.SampleRate;

            Util.ControlCrossThreadInvoke(_dataGridView, () => {
                // Rows are rebuilt only when the number of selected channels changes, giving one
                // row per selected channel in channel order.
                if (selectedChnCount != _dataGridView.Rows.Count)
                {
                    Util.SuspendDrawing(_dataGridView);
                    _dataGridView.Rows.Clear();
                    for (int i = 0; i < totalChannelCount; i++)
                    {
                        if (ChannelSelections[i])
                        {
                            _dataGridView.Rows.Add();
                        }
                    }
                    Util.ResumeDrawing(_dataGridView);
                }
            });

            // Writes the current _dataList into the grid; it runs on the grid's thread and exits
            // early if the last refresh is younger than _updateIntervalMS.
            System.Action uiUpdateAction = new System.Action(async () => {
                if (_dataList == null || _dataList.Count == 0) { return; }
                Util.ControlCrossThreadInvoke(_dataGridView, () => {
                        try
                        {
                            if ((DateTime.Now - _previousUpdateDateTime) < TimeSpan.FromMilliseconds(_updateIntervalMS)) { return; }
                            Util.SuspendDrawing(_dataGridView);
                            int i = 0;

                            // Each measurement group shows or hides its columns as a set; the
                            // Visible property is checked first so it is written only when it
                            // changes.
                            if (_funcs != null && _funcs.Contains("PeakAmp | HighLevel | LowLevel"))
                            {
                                if (!_dataGridView.Columns[3].Visible) { _dataGridView.Columns[3].Visible = true; }
                                if (!_dataGridView.Columns[5].Visible) { _dataGridView.Columns[5].Visible = true; }
                                if (!_dataGridView.Columns[6].Visible) { _dataGridView.Columns[6].Visible = true; }
                            }
                            else
                            {
                                if (_dataGridView.Columns[3].Visible) { _dataGridView.Columns[3].Visible = false; }
                                if (_dataGridView.Columns[5].Visible) { _dataGridView.Columns[5].Visible = false; }
                                if (_dataGridView.Columns[6].Visible) { _dataGridView.Columns[6].Visible = false; }
                            }

                            if (_funcs != null && _funcs.Contains("PeakFreq"))
                            {
                                if (!_dataGridView.Columns[4].Visible) { _dataGridView.Columns[4].Visible = true; }
                            }
                            else
                            {
                                if (_dataGridView.Columns[4].Visible) { _dataGridView.Columns[4].Visible = false; }
                            }

                            if (_funcs != null && _funcs.Contains("DC | RMS"))
                            {
                                if (!_dataGridView.Columns[1].Visible) { _dataGridView.Columns[1].Visible = true; }
                                if (!_dataGridView.Columns[2].Visible) { _dataGridView.Columns[2].Visible = true; }
                            }
                            else
                            {
                                if (_dataGridView.Columns[1].Visible) { _dataGridView.Columns[1].Visible = false; }
                                if (_dataGridView.Columns[2].Visible) { _dataGridView.Columns[2].Visible = false; }
                            }

                            foreach (object[] reslut in _dataList)
                            {
                                // A row with a null channel name is skipped without advancing i,
                                // so later results move up one grid row.
                                if (reslut == null) { continue; }
                                if (reslut[0] == null) { continue; }
                                _dataGridView.Rows[i].Cells[0].Value = reslut[0];
                                // Only the DC cell keeps its previous text when the value is NaN;
                                // the other cells are formatted whatever their value.
                                if (!double.IsNaN((double)reslut[1])) { _dataGridView.Rows[i].Cells[1].Value = NumberUtil.ToSIPrefix((double)reslut[1], 3); }
                                _dataGridView.Rows[i].Cells[2].Value = NumberUtil.ToSIPrefix((double)reslut[2], 3);
                                _dataGridView.Rows[i].Cells[3].Value = NumberUtil.ToSIPrefix((double)reslut[3], 3);
                                _dataGridView.Rows[i].Cells[4].Value = NumberUtil.ToSIPrefix((double)reslut[4], 3);
                                _dataGridView.Rows[i].Cells[5].Value = NumberUtil.ToSIPrefix((double)reslut[5], 3);
                                _dataGridView.Rows[i].Cells[6].Value = NumberUtil.ToSIPrefix((double)reslut[6], 3);
                                i++;
                            }
                            Util.ResumeDrawing(_dataGridView);
                            _previousUpdateDateTime = DateTime.Now;
                        }
                        catch
                        {
                            _isWorking = false;
                        }
                });
            });

            // Measures every selected channel on a worker thread and replaces _dataList with the
            // new rows when finished.
            async Task UpdateJobAsync()
            {
                List<object[]> dataList = new List<object[]>();
                // High and low states come from a 256-bin histogram; the pulse reference levels
                // are 90, 50 and 10 percent of that range.
                HighLowStateSetting setting = new HighLowStateSetting() { Method = HighLowStateMethod.Histogram, HistogramSize = 256 };
                PulseReferenceLevel refLevel = new PulseReferenceLevel() { High = 0.9, Low = 0.1, Middle = 0.5, Unit = PulseReferenceUnit.Percentage };

                int count = 0;
                for (int i = 0; i < totalChannelCount; i++)
                {
                    double[] sampleData = new double[samplesCount];

                    if (ChannelSelections.Length <= i || !ChannelSelections[i]) { continue; } // channel is not selected.

                    for (int j = 0; j < samplesCount; j++)
                    {
                        sampleData[j] = _data[j, i];
                    }

                    double amplitude = double.NaN, highLevel = double.NaN, lowLevel = double.NaN;
                    try
                    {
                        if (_funcs != null && _funcs.Contains("PeakAmp | HighLevel | LowLevel"))
                        {
                            // Fills amplitude, high level and low level, which end up in the Vpp,
                            // HighLevel and LowLevel columns; any exception resets all three to
                            // NaN.
                            WaveformMeasurements.AmplitudeLevelAnalysis(sampleData, setting, out amplitude, out highLevel, out lowLevel);
                        }

                    }
                    catch (Exception)
                    {
                        amplitude = double.NaN;
                        highLevel = double.NaN;
                        lowLevel = double.NaN;
                    }

                    double period = double.NaN, pulseWidth = double.NaN, dutyCycle = double.NaN;
                    PulseMeasurementInfo info;
                    DateTime t1 = DateTime.Now;
                    try
                    {
                        if (_funcs != null && _funcs.Contains("PeakFreq"))
                        {
                            // Pulse measurement over one cycle with the sample interval dt; only
                            // the period is used, and it becomes the PeakFreq value below.
                            WaveformMeasurements.PulseMeasurement(sampleData, dt, setting, PulsePolarity.High, refLevel, cycleNumber, out period, out pulseWidth, out dutyCycle, out info);
                            var t2 = DateTime.Now;
                            var span = (t2 - t1).TotalMilliseconds;
                            Console.WriteLine($"PulseMeasurement: {span}");
                        }                        
                    }
                    catch (Exception)
                    {
                        var t2 = DateTime.Now;
                        var span = (t2 - t1).TotalMilliseconds;
                        Console.WriteLine($"PulseMeasurement: {span}");
                        period = double.NaN;
                        pulseWidth = double.NaN;
                        dutyCycle = double.NaN;
                    }

                    double rmsResults = double.NaN, meanResults = double.NaN;
                    try
                    {
                        if (_funcs != null && _funcs.Contains("DC | RMS"))
                        {
                            double[] squaredData = new double[samplesCount];
                            double summationResults = 0;
                            for (int j = 0; j < samplesCount; j++)
                            {
                                squaredData[j] = sampleData[j] * sampleData[j];
                                summationResults += squaredData[j];
                            }
                            // RMS is the square root of the mean of squares; for samples 1, -1, 3,
                            // -3 the squares sum to 20, 20 / 4 = 5, so RMS is about 2.236 while
                            // the mean is 0.
                            rmsResults = Math.Sqrt(summationResults / samplesCount);
                            meanResults = sampleData.Average();
                        }
                    }
                    catch (Exception)
                    {
                        rmsResults = double.NaN;
                        meanResults = double.NaN;
                    }

                    double frequency = double.NaN;
                    // Frequency is the reciprocal of the period, so a period of 0.002 s gives 500
                    // Hz; a zero or NaN period leaves it NaN.
                    if (!double.IsNaN(period) && period != 0) { frequency = 1 / period; }

                    // Results are capped at the current number of grid rows, so the row indexes
                    // used by the refresh stay in range.
                    if (count < _dataGridView.Rows.Count)
                    {
                        dataList.Add(new object[]
                        {
                        GetChannelName(i),
                        meanResults,
                        rmsResults,
                        amplitude,
                        frequency,
                        highLevel,
                        lowLevel
                        });
                        count++;
                    }

                }


                // On the first job _dataList is still null, so the refresh posted by UpdateData
                // finds nothing; the grid is refreshed again here once the first results exist.
                if (_dataList == null && dataList != null)
                {
                    _dataList = dataList;
                    try
                    {
                        _dataGridView.BeginInvoke(uiUpdateAction);
                    }
                    catch { }
                }
                else
                {
                    _dataList = dataList;
                }
            }
            // Marks an update in progress, so DataRecieved skips incoming blocks until the
            // background job clears this flag.
            _isWorking = true;
            // The flag is cleared in finally so a faulting job does not block all later blocks.
            Task.Run(async () => { try { await UpdateJobAsync(); } finally { _isWorking = false; } });

            try
            {
                // Posts a refresh at once using the previous job's results, which lets the grid
                // keep updating while the new job runs.
                _dataGridView.BeginInvoke(uiUpdateAction);
            }
            catch { }
        }

        public void Clear()
        {
            // Turning recording off makes the next UpdateData rebuild the buffer, dropping all
            // buffered samples.
            stripChartArray.IsRecording = false;

            if (_dataGridView == null) { return; }
            Util.ControlCrossThreadInvoke(_dataGridView, () => { _dataGridView.Rows.Clear(); });
        }

        public void Dispose()
        {
            // Unsubscribes from the portal's publish event and stops the portal, so no more blocks
            // reach this view.
            if (_dataPortal != null)
            {
                _dataPortal.DataPublished -= DataRecieved;
                _dataPortal.Stop();
            }
        }

        private string GetChannelName(int index)
        {
            // A missing or too-short Channels array yields a null name, which the grid refresh
            // treats as a row to skip.
            if (Channels == null) { return null; }
            if (Channels.Length <= index) { return null; }
            return Channels[index];
        }

        private DateTime _previousUpdateDateTime = DateTime.Now;
        /// <summary>
        /// Minimum gap between grid refreshes, read from the application settings and truncated to
        /// whole milliseconds.
        /// </summary>
        private int _updateIntervalMS = (int)Properties.Settings.Default.VAL_UI_REFRESH_INTERVAL;

        /// <summary>
        /// Rolling window of the newest samples per channel, stored oldest first with the newest
        /// row at the bottom.
        /// </summary>
        private class StripChartArray
        {
            public int DataBuffSampleSize { get; private set; }
            public int DataBuffChannelSize { get; private set; }
            public bool IsRecording { get; set; }

            private double[,] _dataBuff;
            private int _sampleCounter;

            public void ResetDataBuff(int sampleSize, int channelSize)
            {
                DataBuffSampleSize = sampleSize;
                DataBuffChannelSize = channelSize;
                _dataBuff = new double[sampleSize, channelSize];
                _sampleCounter = 0;
            }

            /// <summary>
            /// Builds a fresh window by copying rows backward, first from the new block and then
            /// from the old buffer, until DataBuffSampleSize rows are filled. With a size of 100, a
            /// first block of 30 rows fills rows 70 to 99 and a 30-row array is returned; a next
            /// block of 80 fills rows 20 to 99, and the newest 20 old rows fill rows 0 to 19.
            /// </summary>
            public double[,] TryInsertDataBuff(double[,] org)
            {
                double[,] arrData;
                arrData = new double[DataBuffSampleSize, DataBuffChannelSize];

                int counter = 0;
                for (int i = 0; i < org.GetLength(0); i++)
                {
                    // A block longer than the window contributes only its last DataBuffSampleSize
                    // rows.
                    if (counter >= DataBuffSampleSize) { break; }
                    for (int j = 0; j < DataBuffChannelSize; j++)
                    {
                        arrData[DataBuffSampleSize - counter - 1, j] = org[org.GetLength(0) - i - 1, j];
                    }                    
                    counter++;
                }

                for (int i = 0; i < _sampleCounter; i++)
                {
                    if (counter >= DataBuffSampleSize) { break; }
                    for (int j = 0; j < DataBuffChannelSize; j++)
                    {
                        arrData[DataBuffSampleSize - counter - 1, j] = _dataBuff[_dataBuff.GetLength(0) - i - 1, j];
                    }
                    counter++;
                }

                _sampleCounter = counter;
                _dataBuff = arrData;

                // Until the window is full, only the filled rows are returned, in time order, so
                // measurements never see the zero rows at the top.
                if (_sampleCounter < DataBuffSampleSize)
                {
                    double[,] returnArray;
                    returnArray = new double[_sampleCounter, DataBuffChannelSize];

                    for (int i = 0; i < _sampleCounter; i++)
                    {
                        for (int j = 0; j < DataBuffChannelSize; j++)
                        {
                            returnArray[_sampleCounter - i - 1, j] = _dataBuff[DataBuffSampleSize - i - 1, j];
                        }
                    }
                    return returnArray;
                }
                return _dataBuff;
            }
        }
    }

    /// <summary>
    /// A DataGridView with optimized double buffering turned on, which cuts flicker when many cells
    /// change during a refresh.
    /// </summary>
    public class DoubleBufferedDataGridView : DataGridView
    {
        public DoubleBufferedDataGridView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
