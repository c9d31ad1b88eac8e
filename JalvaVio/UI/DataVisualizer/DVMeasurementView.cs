/*
 * Shows a per-channel table of measurements for blocks of analog input samples: mean, RMS,
 * peak-to-peak amplitude, frequency, and high and low levels. The data portal raises DataRecieved,
 * which calls UpdateData and then reports completion to the portal under this view's ID.
 * UpdateData first resizes the grid rows on the UI thread. It then computes each selected
 * channel's values on a background task and stores them in _dataList. A throttled UI action reads
 * _dataList, shows or hides columns according to the "Funcs" option, and writes the values into
 * the cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SeeSharpTools.JY.DSP.Measurements;

namespace JalvaVio.UI.DataVisualizer
{
    /// <summary>
    /// 各通道均值、均方根值、峰峰值、频率、高低电平显示
    /// </summary>
    internal class DVMeasurementView : IAIDataVisualizer
    {
        /// <summary>
        /// Unique per instance; DataRecieved passes it to the portal's Finish so the portal can
        /// tell which visualizer has finished with a block.
        /// </summary>
        private readonly string _id = Guid.NewGuid().ToString();
        /// <summary>
        /// Time of the last completed grid refresh; the UI action skips any refresh that comes
        /// sooner than _updateIntervalMS after it.
        /// </summary>
        private DateTime _previousUpdateDateTime = DateTime.Now;
        private readonly int _updateIntervalMS = (int)Properties.Settings.Default.VAL_UI_REFRESH_INTERVAL;
        /// <summary>
        /// Set at the start of UpdateData and cleared right after the background work is scheduled,
        /// not when that work finishes. DataRecieved skips UpdateData while it is set.
        /// </summary>
        private bool _isWorking = false;
        private DataGridView _dataGridView;
        private Data.AIDataPortal _dataPortal;
        /// <summary>
        /// Most recent computed rows, shared between the background task and the UI action. Each
        /// item is {channel name, mean, RMS, amplitude, frequency, high level, low level}, in the
        /// same order as the grid columns.
        /// </summary>
        private List<object[]> _dataList = null;
        /// <summary>
        /// Measurement groups to compute and show. Items are matched whole by string equality, so
        /// an element must be exactly "DC | RMS", "PeakFreq" or "PeakAmp | HighLevel | LowLevel" to
        /// enable that group.
        /// </summary>
        private object[] _funcs = null;

        public Data.AIDataPortal DataPortal
        {
            get { return _dataPortal; }
            set { _dataPortal = value; }
        }

        /// <summary>
        /// One flag per channel column of the incoming data; UpdateData does nothing unless the
        /// length equals the channel count.
        /// </summary>
        public bool[] ChannelSelections { get; set; }

        /// <summary>
        /// Display names indexed by channel number, read through GetChannelName.
        /// </summary>
        public string[] Channels { get; set; }

        public string[] Units { get; set; }


        /// <summary>
        /// Builds the read-only grid with columns 0 to 6: Channel, DC, RMS, Vpp, PeakFreq,
        /// HighLevel, LowLevel. The option argument is not used here; rows are added later by
        /// UpdateData.
        /// </summary>
        public Control CreateInstance(object option)
        {
            _dataGridView = new DoubleBufferedDataGridView();
            _dataGridView.MinimumSize = new System.Drawing.Size(0, 0);

            _dataGridView.Dock = DockStyle.Fill;
            _dataGridView.ScrollBars = ScrollBars.Vertical;
            _dataGridView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            _dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            _dataGridView.AllowUserToAddRows = false;
            _dataGridView.ScrollBars = ScrollBars.Both;
            _dataGridView.Columns.Add("Channel", "Channel");
            _dataGridView.Columns.Add("DC", "DC");
            _dataGridView.Columns.Add("RMS", "RMS");
            _dataGridView.Columns.Add("Vpp", "Vpp");
            _dataGridView.Columns.Add("PeakFreq", "PeakFreq");
            _dataGridView.Columns.Add("HighLevel", "HighLevel");
            _dataGridView.Columns.Add("LowLevel", "LowLevel");
            _dataGridView.ReadOnly = true;
            return _dataGridView;
        }

        public string GetID()
        {
            return _id;
        }

        /// <summary>
        /// Stops without updating when the grid is hidden or no portal is set; otherwise it
        /// measures the block and tells the portal this view is done with it. Exceptions from
        /// UpdateData are swallowed so that Finish is still reached.
        /// </summary>
        public async void DataRecieved(object sender, Data.PublishDataEventArgs e)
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
                if (_isWorking == false)
                {
                    this.UpdateData(d);
                }
                _isWorking = false;
            }
            catch (Exception)
            {
                _isWorking = false;
            }
            _dataPortal.Finish(this.GetID());
        }

        /// <summary>
        /// Only a Dictionary&lt;string, object&gt; is accepted; anything else leaves _funcs
        /// unchanged. A dictionary with no "Funcs" entry, or one whose value is not an object[],
        /// sets _funcs to null, and the view then computes nothing and hides every measurement
        /// column.
        /// </summary>
        public void SetOption(object option)
        {
            if (option == null)
            {
                return;
            }
            if ((!(option is Dictionary<string, object>)))
            {
                return;
            }

            (option as Dictionary<string, object>).TryGetValue("Funcs", out var object1);
            _funcs = object1 as object[];
        }

        /// <summary>
        /// Expects a double[samples, channels] array: dimension 0 is time and dimension 1 is the
        /// channel. Null input, an empty dimension, a missing grid or portal, a zero sample rate,
        /// or a selection array of the wrong length all end the call with nothing done.
        /// </summary>
        public void UpdateData(object data)
        {
            this._isWorking = true;
            double[,] _data = data as double[,];
            if (_data == null)
            {
                return;
            }
            if (_data.GetLength(0) == 0)
            {
                return;
            }
            if(_data.GetLength(1) == 0)
            {
                return;
            }
            if (this._dataGridView == null)
            {
                return;
            }
            if (_dataPortal == null)
            {
                return;
            }
            if (_dataPortal.SampleRate == 0)
            {
                return;
            }
            var totalChannelCount = _data.GetLength(1);
            var samplesCount = _data.GetLength(0);
            if (ChannelSelections == null || ChannelSelections.Length != totalChannelCount)
            {
                return;
            }
            var selectedChnCount = ChannelSelections.Count(x => x);
            double amplitude;
            double highLevel;
            double lowLevel;
            // Levels are found from a 256-bin histogram of the samples; the same setting serves
            // the amplitude and the pulse measurements.
            HighLowStateSetting highLowStateSetting = new HighLowStateSetting()
            {
                Method = HighLowStateMethod.Histogram,
                HistogramSize = 256,
            };

            int cycleNumber = 1;
            // Pulse reference levels at 10%, 50% and 90% of the high-to-low span; with cycleNumber
            // 1 the measurement covers a single cycle.
            PulseReferenceLevel middleReference = new PulseReferenceLevel()
            {
                High = 0.9,
                Low = 0.1,
                Middle = 0.5,
                Unit = PulseReferenceUnit.Percentage,
            };

            double period;
            double pulseWidth;
            double dutyCycle;

            List<object[]> dataList = new List<object[]>();
            // Sample interval in seconds for the pulse measurement; the zero-rate check above
            // keeps this from dividing by zero.
            double dt = 1 / _dataPortal.SampleRate;
            

            // Rebuilds the rows only when their count differs from the number of selected
            // channels. For example, with selections {true, false, true} the grid gets two rows,
            // and after Clear the next block adds them again.
            Util.ControlCrossThreadInvoke(this._dataGridView, () =>
            {
                if (selectedChnCount != this._dataGridView.Rows.Count)
                {
                    Util.SuspendDrawing(_dataGridView);
                    this._dataGridView.Rows.Clear();
                    for (int i = 0; i < totalChannelCount; i++)
                    {
                        if (ChannelSelections[i])
                        {
                            this._dataGridView.Rows.Add();
                        }
                    }
                    Util.ResumeDrawing(_dataGridView);
                }
            });
            System.Action uiUpdateAction = null;
            // Runs on the thread pool through Task.Run. Each selected channel is copied out of the
            // 2-D array and measured, and every group stays NaN unless _funcs enables it or its
            // computation throws.
            async Task StateMachineTask()
            {
                int j = 0;
                for (int i = 0; i < totalChannelCount; i++)
                {
                    double rmsResults;
                    double meanResults;
                    double[] channelData = new double[samplesCount];
                    if (ChannelSelections.Length <=i)
                    {
                        continue;
                    }
                    if (!ChannelSelections[i])
                    {
                        continue;
                    }
                    for (int l = 0; l < samplesCount; l++)
                    {
                        channelData[l] = _data[l, i];
                    }
                    //计算幅值，高电平级这和低电平极值
                    try
                    {
                        amplitude = double.NaN;
                        highLevel = double.NaN;
                        lowLevel = double.NaN;
                        // Amplitude is written to the Vpp column, while highLevel and lowLevel
                        // fill the HighLevel and LowLevel columns.
                        if (_funcs != null && _funcs.Contains("PeakAmp | HighLevel | LowLevel"))
                            WaveformMeasurements.AmplitudeLevelAnalysis(channelData, highLowStateSetting, out amplitude, out highLevel, out lowLevel);
                    }
                    catch (System.Exception)
                    {
                        amplitude = double.NaN;
                        highLevel = double.NaN;
                        lowLevel = double.NaN;
                    }
                    
                    //计算周期，脉冲宽度和占空比
                    DateTime time3 = DateTime.Now;
                    try
                    {
                        period = double.NaN;
                        pulseWidth = double.NaN;
                        dutyCycle = double.NaN;
                        if (_funcs != null && _funcs.Contains("PeakFreq"))
                        {
                            // Only the period is used later; pulse width and duty cycle are
                            // computed but never displayed.
                            WaveformMeasurements.PulseMeasurement(channelData, dt, highLowStateSetting, PulsePolarity.High, middleReference, cycleNumber, out period, out pulseWidth, out dutyCycle, out PulseMeasurementInfo info);
                            double span0 = (DateTime.Now - time3).TotalMilliseconds;
                            Console.WriteLine(string.Format("PulseMeasurement: {0}", span0));
                        }
                            
                    }
                    catch (System.Exception)
                    {
                        double span1 = (DateTime.Now - time3).TotalMilliseconds;
                        Console.WriteLine(string.Format("PulseMeasurement: {0}", span1));
                        period = double.NaN;
                        pulseWidth = double.NaN;
                        dutyCycle = double.NaN;
                    }
                    
                    //计算均方根和均值
                    try
                    {
                        rmsResults = double.NaN;
                        meanResults = double.NaN;
                        if (_funcs != null && _funcs.Contains("DC | RMS"))
                        {
                            #region 自定义均方根和均值计算方法
                            double sum1 = 0;

                            double[] multiplyResult = new double[samplesCount];    //求和
                            for (int n1 = 0; n1 < samplesCount; n1++)
                            {
                                multiplyResult[n1] = channelData[n1] * channelData[n1];		//平方
                                sum1 += multiplyResult[n1];
                            }

                            // RMS is the square root of the mean of the squares. For samples {1,
                            // -1, 1, -1} the sum of squares is 4, 4/4 = 1, so RMS = 1 and the mean
                            // is 0.
                            rmsResults = Math.Sqrt(sum1 / samplesCount);
                            meanResults = channelData.Average();
                            #endregion
                        }
                    }
                    catch (System.Exception)
                    {
                        rmsResults = double.NaN;
                        meanResults = double.NaN;
                    }
                    
                    // Frequency stays NaN when the period is NaN or zero. A period of 0.001 s
                    // gives 1000 Hz.
                    double frequency = double.NaN;
                    if (!double.IsNaN(period) && period != 0)
                    {
                        frequency = 1 / period;
                    }
                    // Limits the results to the number of grid rows, which keeps the row index
                    // valid in the UI action.
                    if (j < _dataGridView.Rows.Count)
                    {
                        dataList.Add(new object[] { GetChannelName(i), meanResults, rmsResults, amplitude, frequency, highLevel, lowLevel });
                        j++;
                    }
                }
                // A UI refresh is posted from here only for the very first result; later results
                // just replace _dataList and are shown by the refresh posted at the end of
                // UpdateData.
                bool uiUpdateRequired = _dataList == null && dataList != null;
                _dataList = dataList;
                if (uiUpdateRequired)
                {
                    try
                    {
                        this._dataGridView.BeginInvoke(uiUpdateAction);
                    }
                    catch
                    {

                    }
                }
            }

            // Runs on the UI thread. It returns early when there is nothing to show or when the
            // last refresh was less than _updateIntervalMS ago, so blocks that arrive faster than
            // that interval are not drawn.
            uiUpdateAction = new System.Action(async () =>
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    return;
                }
                Util.ControlCrossThreadInvoke(this._dataGridView, new Action(() =>
                {
                    try
                    {
                        if (DateTime.Now - _previousUpdateDateTime < TimeSpan.FromMilliseconds(_updateIntervalMS))
                        {
                            return;
                        }
                        Util.SuspendDrawing(_dataGridView);
                        // Column indices match CreateInstance: 3, 5 and 6 are Vpp, HighLevel and
                        // LowLevel, 4 is PeakFreq, and 1 and 2 are DC and RMS.
                        if (_funcs!= null && _funcs.Contains("PeakAmp | HighLevel | LowLevel"))
                        {
                            if (!this._dataGridView.Columns[3].Visible)
                            {
                                this._dataGridView.Columns[3].Visible = true;
                            }
                            if (!this._dataGridView.Columns[5].Visible)
                            {
                                this._dataGridView.Columns[5].Visible = true;
                            }
                            if (!this._dataGridView.Columns[6].Visible)
                            {
                                this._dataGridView.Columns[6].Visible = true;
                            }
                        }
                        else
                        {
                            if (this._dataGridView.Columns[3].Visible)
                            {
                                this._dataGridView.Columns[3].Visible = false;
                            }
                            if (this._dataGridView.Columns[5].Visible)
                            {
                                this._dataGridView.Columns[5].Visible = false;
                            }
                            if (this._dataGridView.Columns[6].Visible)
                            {
                                this._dataGridView.Columns[6].Visible = false;
                            }
                        }

                        if (_funcs!=null && _funcs.Contains("PeakFreq"))
                        {
                            if (!this._dataGridView.Columns[4].Visible)
                            {
                                this._dataGridView.Columns[4].Visible = true;
                            }
                        }
                        else
                        {
                            if (this._dataGridView.Columns[4].Visible)
                            {
                                this._dataGridView.Columns[4].Visible = false;
                            }
                        }

                        if(_funcs != null && _funcs.Contains("DC | RMS"))
                        {
                            if (!this._dataGridView.Columns[1].Visible)
                            {
                                this._dataGridView.Columns[1].Visible = true;
                            }
                            if (!this._dataGridView.Columns[2].Visible)
                            {
                                this._dataGridView.Columns[2].Visible = true;
                            }
                        }
                        else
                        {
                            if (this._dataGridView.Columns[1].Visible)
                            {
                                this._dataGridView.Columns[1].Visible = false;
                            }
                            if (this._dataGridView.Columns[2].Visible)
                            {
                                this._dataGridView.Columns[2].Visible = false;
                            }
                        }

                        // k counts only the rows actually written. An item whose channel name is
                        // null is skipped without moving k, so the following channels move up one
                        // row.
                        int k = 0;
                        foreach (var dataItem in _dataList)
                        {
                            if (dataItem == null || dataItem[0] == null)
                            {
                                continue;
                            }
                            _dataGridView.Rows[k].Cells[0].Value = dataItem[0];
                            // Only the DC cell is left unchanged when its value is NaN; the other
                            // cells are given NumberUtil.ToSIPrefix of the value, NaN included,
                            // with 3 as the second argument.
                            if (!Double.IsNaN((double)dataItem[1]))
                            {
                                _dataGridView.Rows[k].Cells[1].Value = NumberUtil.ToSIPrefix((double)dataItem[1], 3);
                            }
                            _dataGridView.Rows[k].Cells[2].Value = NumberUtil.ToSIPrefix((double)dataItem[2], 3);
                            _dataGridView.Rows[k].Cells[3].Value = NumberUtil.ToSIPrefix((double)dataItem[3], 3);
                            _dataGridView.Rows[k].Cells[4].Value = NumberUtil.ToSIPrefix((double)dataItem[4], 3);
                            _dataGridView.Rows[k].Cells[5].Value = NumberUtil.ToSIPrefix((double)dataItem[5], 3);
                            _dataGridView.Rows[k].Cells[6].Value = NumberUtil.ToSIPrefix((double)dataItem[6], 3);
                            k++;
                        }
                        Util.ResumeDrawing(_dataGridView);
                        _previousUpdateDateTime = DateTime.Now;
                    }
                    catch
                    {
                        _isWorking = false;
                    }
                }));
            });
            // The task is not awaited, so the refresh posted below may still see the previous
            // block's _dataList instead of this one.
            Task.Run(new Func<Task>(StateMachineTask));
            try
            {
                this._dataGridView.BeginInvoke(uiUpdateAction);
            }
            catch
            {

            }
            _isWorking = false;
        }

        /// <summary>
        /// Removes only the rows; the columns and their visibility stay, and the row count no
        /// longer matches, so the next UpdateData rebuilds the rows.
        /// </summary>
        public void Clear()
        {
            if (this._dataGridView == null)
            {
                return;
            }
            Util.ControlCrossThreadInvoke(this._dataGridView, () => this._dataGridView.Rows.Clear());
        }

        /// <summary>
        /// Unsubscribes from the portal before stopping it. Removal works with a new delegate
        /// instance because delegates compare equal when they have the same target and method.
        /// </summary>
        public void Dispose()
        {
            if (this._dataPortal != null)
            {
                this._dataPortal.DataPublished -= new EventHandler<Data.PublishDataEventArgs>(this.DataRecieved);
                this._dataPortal.Stop();
            }
        }

        /// <summary>
        /// Returns null when Channels is missing or too short for the index; the UI action then
        /// skips that row.
        /// </summary>
        private String GetChannelName(int index)
        {
            if (Channels == null)
            {
                return null;
            }
            if (Channels.Length <= index)
            {
                return null;
            }
            return Channels[index];
        }
    }
}
