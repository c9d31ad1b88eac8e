/*
 * Shows blocks of multi-channel acquisition data as scrolling strip-chart traces. CreateInstance
 * builds and returns the configured StripChartX, and SetOption adds one named series for each
 * selected channel. The data portal's DataPublished event drives DataRecieved, which calls
 * UpdateData and then reports completion to the portal with this instance's ID. UpdateData
 * transposes each samples-by-channels block and copies the selected channel rows into _totalData
 * on a worker task. It then posts a plot of that array to the chart's UI thread, skipping any plot
 * that comes within _updateIntervalMS of the last one. CreateInstance must run before Clear,
 * SetOption, DataRecieved or UpdateData, because they all use the chart it creates.
 */
using System;
using System.Linq;
using JalvaVio.Data;
using JalvaVio.UI;
using SeeSharpTools.JY.GUI;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace JalvaVio.UI.DataVisualizer
{
    /// <summary>
    /// 显示通道数量，进行参数设置的对象
    /// </summary>
    class DVStripChartView : IAIDataVisualizer
    {
        /// <summary>
        /// Unique per instance; GetID returns it, and DataRecieved passes it to the portal's Finish
        /// call to identify this visualizer.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        /// <summary>
        /// Index-aligned with Channels; UpdateData drops any block whose column count differs from
        /// this array's length.
        /// </summary>
        public bool[] ChannelSelections { get; set; }

        public string[] Channels { get; set; }

        public string[] Units { get; set; }

        /// <summary>
        /// Write-only; the stored value reaches the chart only when Clear runs, while
        /// CreateInstance sets DisplayPoints to 100 directly.
        /// </summary>
        public int ChartDisplayPoints
        {
            set
            {
                _chartDisplayPoints = value;
            }
        }

        /// <summary>
        /// 上一次更新的时间点
        /// </summary>
        private DateTime _previousUpdateDateTime = DateTime.Now;
        private AIDataPortal _dataPortal;
        /// <summary>
        /// Must be set before data can be shown: DataRecieved and UpdateData both return early
        /// while it is null.
        /// </summary>
        public AIDataPortal DataPortal
        {
            get { return _dataPortal; }
            set
            {
                _dataPortal = value;
            }
        }
        /// <summary>
        /// 更新时间间隔
        /// </summary>
        private int _updateIntervalMS = 10;

        /// <summary>
        /// Runs on the chart's thread through Util.ControlCrossThreadInvoke, so it may be called
        /// from an acquisition thread; it removes plotted data and reapplies the stored
        /// ChartDisplayPoints value.
        /// </summary>
        public void Clear()
        {
            Util.ControlCrossThreadInvoke(_chartX,() => {
                _chartX.Clear();
                _chartX.DisplayPoints = _chartDisplayPoints;
            });

        }
        /// <summary>
        /// 创建示例对象声明控件
        /// </summary>
        /// <param name="option">参数</param>
        /// <returns>StripChartX控件</returns>
        public Control CreateInstance(object option)
        {
            // The option argument is not read; every setting below is fixed, and the created
            // control is kept in _chartX for later calls.
            _chartX = new SeeSharpTools.JY.GUI.StripChartX();
            // 
            // the settings of the axis X
            // 
            _chartX.AxisX.AutoScale = true;
            _chartX.AxisX.AutoZoomReset = false;
            _chartX.AxisX.Color = System.Drawing.Color.Black;
            _chartX.AxisX.InitWithScaleView = false;
            _chartX.AxisX.IsLogarithmic = false;
            _chartX.AxisX.LabelAngle = 0;
            _chartX.AxisX.LabelEnabled = true;
            _chartX.AxisX.LabelFormat = null;
            _chartX.AxisX.MajorGridColor = System.Drawing.Color.Black;
            _chartX.AxisX.MajorGridCount = -1;
            _chartX.AxisX.MajorGridEnabled = true;
            _chartX.AxisX.Maximum = 1000D;
            _chartX.AxisX.Minimum = 0D;
            _chartX.AxisX.MinorGridColor = System.Drawing.Color.DarkGray;
            _chartX.AxisX.MinorGridEnabled = true;
            _chartX.AxisX.TickLineColor = System.Drawing.Color.Black;
            _chartX.AxisX.TickWidth = 1;
            _chartX.AxisX.Title = "";
            _chartX.AxisX.ViewMaximum = 1000D;
            _chartX.AxisX.ViewMinimum = 0D;
            // 
            // the settings of the axis X2
            // 
            _chartX.AxisX2.AutoScale = true;
            _chartX.AxisX2.AutoZoomReset = false;
            _chartX.AxisX2.Color = System.Drawing.Color.Black;
            _chartX.AxisX2.InitWithScaleView = false;
            _chartX.AxisX2.IsLogarithmic = false;
            _chartX.AxisX2.LabelAngle = 0;
            _chartX.AxisX2.LabelEnabled = true;
            _chartX.AxisX2.LabelFormat = null;
            _chartX.AxisX2.MajorGridColor = System.Drawing.Color.Black;
            _chartX.AxisX2.MajorGridCount = -1;
            _chartX.AxisX2.MajorGridEnabled = true;
            _chartX.AxisX2.Maximum = 1000D;
            _chartX.AxisX2.Minimum = 0D;
            _chartX.AxisX2.MinorGridColor = System.Drawing.Color.Black;
            _chartX.AxisX2.MinorGridEnabled = false;
            _chartX.AxisX2.TickLineColor = System.Drawing.Color.Black;
            _chartX.AxisX2.TickWidth = 1;
            _chartX.AxisX2.Title = "";
            _chartX.AxisX2.ViewMaximum = 1000;
            _chartX.AxisX2.ViewMinimum = 0;
            // 
            // the settings of the axis Y
            // 
            _chartX.AxisY.AutoScale = true;
            _chartX.AxisY.AutoZoomReset = false;
            _chartX.AxisY.Color = System.Drawing.Color.Black;
            _chartX.AxisY.InitWithScaleView = false;
            _chartX.AxisY.IsLogarithmic = false;
            _chartX.AxisY.LabelAngle = 0;
            _chartX.AxisY.LabelEnabled = true;
            _chartX.AxisY.LabelFormat = null;
            _chartX.AxisY.MajorGridColor = System.Drawing.Color.Black;
            // Six major grid divisions on Y, while both X axes leave the count at -1.
            _chartX.AxisY.MajorGridCount = 6;
            _chartX.AxisY.MajorGridEnabled = true;
            _chartX.AxisY.Maximum = 3D;
            _chartX.AxisY.Minimum = 0D;
            _chartX.AxisY.MinorGridColor = System.Drawing.Color.DarkGray;
            _chartX.AxisY.MinorGridEnabled = true;
            _chartX.AxisY.TickLineColor = System.Drawing.Color.Black;
            _chartX.AxisY.TickWidth = 1;
            _chartX.AxisY.Title = "";
            _chartX.AxisY.ViewMaximum = 3.5D;
            _chartX.AxisY.ViewMinimum = 0.5D;
            // 
            // the settings of the axis Y2
            // 
            _chartX.AxisY2.AutoScale = true;
            _chartX.AxisY2.AutoZoomReset = false;
            _chartX.AxisY2.Color = System.Drawing.Color.Black;
            _chartX.AxisY2.InitWithScaleView = false;
            _chartX.AxisY2.IsLogarithmic = false;
            _chartX.AxisY2.LabelAngle = 0;
            _chartX.AxisY2.LabelEnabled = true;
            _chartX.AxisY2.LabelFormat = null;
            _chartX.AxisY2.MajorGridColor = System.Drawing.Color.Black;
            _chartX.AxisY2.MajorGridCount = 6;
            _chartX.AxisY2.MajorGridEnabled = true;
            _chartX.AxisY2.Maximum = 3.5D;
            _chartX.AxisY2.Minimum = 0.5D;
            _chartX.AxisY2.MinorGridColor = System.Drawing.Color.Black;
            _chartX.AxisY2.MinorGridEnabled = false;
            _chartX.AxisY2.TickLineColor = System.Drawing.Color.Black;
            _chartX.AxisY2.TickWidth = 1;
            _chartX.AxisY2.Title = "";
            _chartX.AxisY2.ViewMaximum = 3.5D;
            _chartX.AxisY2.ViewMinimum = 0.5D;
            _chartX.BackColor = System.Drawing.Color.White;
            _chartX.ChartAreaBackColor = System.Drawing.Color.WhiteSmoke;
            _chartX.Dock = System.Windows.Forms.DockStyle.Fill;
            _chartX.LegendBackColor = System.Drawing.Color.Transparent;
            _chartX.LegendFont = new System.Drawing.Font("Tahoma", 8F);
            _chartX.LegendForeColor = System.Drawing.Color.Black;
            _chartX.LegendVisible = true;
            _chartX.Location = new System.Drawing.Point(0, 0);
            _chartX.Miscellaneous.CheckInfinity = false;
            _chartX.Miscellaneous.CheckNaN = false;
            _chartX.Miscellaneous.CheckNegtiveOrZero = false;
            _chartX.Miscellaneous.DirectionChartCount = 3;
            // Allows up to 64 series, the most channels SetOption can usefully add.
            _chartX.Miscellaneous.MaxSeriesCount = 64;
            _chartX.Miscellaneous.SplitLayoutColumnInterval = 0F;
            _chartX.Miscellaneous.SplitLayoutRowInterval = 0F;
            _chartX.Miscellaneous.SplitViewAutoLayout = true;
            _chartX.Name = "easyChartX";
            _chartX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // No series exist yet; SetOption adds one per selected channel.
            _chartX.SeriesCount = 0;
            _chartX.Size = new System.Drawing.Size(600, 360);
            _chartX.SplitView = false;
            _chartX.TabIndex = 0;
            // 
            // the settings of the cursor X
            // 
            _chartX.XCursor.AutoInterval = true;
            _chartX.XCursor.Color = System.Drawing.Color.DeepSkyBlue;
            _chartX.XCursor.Interval = 0.001;
            _chartX.XCursor.SelectionColor = System.Drawing.Color.LightGray;
            _chartX.XCursor.Value = double.NaN;
            // 
            // the settings of the cursor Y
            // 
            _chartX.YCursor.AutoInterval = true;
            _chartX.YCursor.Color = System.Drawing.Color.DeepSkyBlue;
            _chartX.YCursor.Interval = 0.001;
            _chartX.YCursor.SelectionColor = System.Drawing.Color.LightGray;
            _chartX.YCursor.Value = double.NaN;


            // This later assignment wins over the false set above, so infinity checking ends up
            // enabled.
            _chartX.Miscellaneous.CheckInfinity = true;
            // UpdateData compares each block's sample count with this value, so blocks longer than
            // 100 samples are rejected until DisplayPoints is raised.
            _chartX.DisplayPoints = 100;
            return _chartX;

        }
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">PublishDataEventArgs类型</param>
        public void DataRecieved(object sender, JalvaVio.Data.PublishDataEventArgs e)
        {
            // A hidden chart skips the block entirely, including the Finish call below.
            if(!_chartX.Visible)
            {
                return;
            }
            if(_dataPortal == null)
            {
                return;
            }
            double[,] data = e.Data;

            try
            {
                // UpdateData runs only when no earlier update has left _isWorking set; an
                // exception from it is caught below, so the portal is still told this visualizer
                // has finished.
                if (!_isWorking)
                {
                    UpdateData(data);
                    _isWorking = false;
                }
            }
            catch (Exception)
            {
                _isWorking = false;
            }

            // Reports to the portal, by ID, that this visualizer has handled the current block.
            _dataPortal.Finish(GetID());
        }




        /// <summary>
        /// 释放资源的方法声明
        /// </summary>
        public void Dispose()
        {
            // Detaches the handler and stops the portal; the chart control itself is not disposed
            // here.
            if (_dataPortal != null)
            {
                _dataPortal.DataPublished -= DataRecieved;
                _dataPortal.Stop();
            }
        }
        /// <summary>
        /// 获取示例对象的ID
        /// </summary>
        /// <returns>示例对象的ID</returns>
        public string GetID()
        {
            return _id;
        }
        /// <summary>
        /// Limits the sample-count warning in UpdateData to one message box; SetOption resets it so
        /// the warning can show again after settings change.
        /// </summary>
        bool haveShowEx = false;
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="option">具体参数</param>
        public void SetOption(object option )
        {
            haveShowEx = false;
            // Rebuilds the series list on the chart's thread, and the order of series follows the
            // order of selected channels. For example, Channels {A,B,C} with selections
            // {true,false,true} yields series A then C. An index error, such as ChannelSelections
            // shorter than Channels, is swallowed, leaving the series added before it.
            Util.ControlCrossThreadInvoke(_chartX, () => {
                
                _chartX.Clear();
                try
                {
                    int j = 0;
                    for (int i = 0; i < Channels.Length; i++)
                    {
                        if (!ChannelSelections[i])
                        {
                            continue;
                        }
                        StripChartXSeries _series = new StripChartXSeries();

                        _chartX.Series.Add(_series);

                        _series.Name = Channels[i];
                        j++;
                    }
                }
                catch (Exception)
                {
                }
            });
           

        }


        private bool _isWorking = false;
        /// <summary>
        /// Default matches the DisplayPoints value set in CreateInstance.
        /// </summary>
        private int _chartDisplayPoints = 100;

        private StripChartX _chartX;
        /// <summary>
        /// Latest selected-channel block, laid out as channels by samples; written by the worker
        /// task and read by the UI plot action.
        /// </summary>
        private double[,] _totalData;
        /// <summary>
        /// Reused transpose buffer, reallocated only when the incoming block's shape changes.
        /// </summary>
        private double[,] _dataTranposed;
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="data">具体更新的数据</param>
        public void UpdateData(object data)
        {
            _isWorking = true;

            double[,] _data = data as double[,];

            // Plotting more samples than the chart displays is refused. For example, 200 samples
            // against DisplayPoints 100 shows the message once and then silently drops later
            // oversize blocks.
            if(_data != null && _data.GetLength(0) > _chartX.DisplayPoints)
            {
                //THe data length is overed the display point of strip chart. It will be wrong if plot the data.
                //数据长度超过了条带形图的展示点数，更新数据会有问题，所以提示用户调整。
                if(haveShowEx)
                {
                    return;
                }
                MessageBox.Show("Sample to Acquire设置超过Strip Chart最大展示点数。\n降低Sample to Acquire值或调大Strip Chart的DisplayPoints");
                haveShowEx = true;
                return;
            }

            if (_data == null)
            {
                _isWorking = false;
                return;
            }

            if (_data.GetLength(0) == 0)
            {
                _isWorking = false;
                return;

            }
            if (_data.GetLength(1) == 0)
            {
                _isWorking = false;
                return;
            }
            if (_chartX == null)
            {
                _isWorking = false;
                return;

            }

            if (_dataPortal == null)
            {
                _isWorking = false;
                return;
            }

            // A zero sample rate means the portal is not configured, so the block is skipped.
            if (_dataPortal.SampleRate == 0)
            {
                _isWorking = false;
                return;
            }

            // For a 100-sample, 4-channel block the buffer becomes 4 by 100, and it is reused
            // while later blocks keep that shape.
            if(_dataTranposed == null || _dataTranposed.GetLength(0) != _data.GetLength(1) || _dataTranposed.GetLength(1) != _data.GetLength(0))
            {
                _dataTranposed = new double[_data.GetLength(1), _data.GetLength(0)];
            }

            for (int i = 0; i < _data.GetLength(0); i++)
            {
                for (int j = 0; j < _data.GetLength(1); j++)
                {
                    _dataTranposed[j, i] = _data[i, j];
                }
            }

            int _totalChannelCount = _data.GetLength(1);
            int samplesCount = _data.GetLength(0);

            // The selection array has to describe every column; when the lengths differ, the whole
            // block is dropped rather than guessed at.
            if (ChannelSelections == null || ChannelSelections.Length != _totalChannelCount)
            {
                _isWorking = false;
                return;
            }

            int _selectedChnCount = ChannelSelections.Count(x => x == true);

            // With no channel selected, all series are removed from the chart and nothing is
            // plotted.
            if (_selectedChnCount == 0)
            {
                Util.ControlCrossThreadInvoke(_chartX, () =>
                {
                     Util.SuspendDrawing(_chartX);
                    _chartX.Series.Clear();


                     Util.ResumeDrawing(_chartX);
                   
                });

                _isWorking = false;
                return;
            }




            // Reads _totalData at the moment it runs on the UI thread, so it draws whatever block
            // was stored last.
            Action uiUpdateAction = async () =>
            {
                if (_totalData == null)
                {
                    return;
                }

                Util.ControlCrossThreadInvoke(this._chartX, () =>
                {

                    try
                    {
                        // Check everything is right
                        if (DateTime.Now - _previousUpdateDateTime < TimeSpan.FromMilliseconds(_updateIntervalMS))
                        {
                            return;
                        }

                        if (_totalData != null && _chartX.Visible)
                        {
                            Util.SuspendDrawing(_chartX);

                            // Caps each series at 4000 points before plotting the
                            // channels-by-samples array.
                            _chartX.Miscellaneous.MaxSeriesPointCount = 4000;
                            _chartX.Plot(_totalData);

                            Util.SuspendDrawing(_chartX);
                            Util.ResumeDrawing(_chartX);



                            // Updated only after a successful plot, so a skipped or failed plot
                            // does not restart the throttle window.
                            _previousUpdateDateTime = DateTime.Now;

                        }
                    }
                    catch (Exception)
                    {

                        _isWorking = false;
                    }
                });


            };

            Task storeTask = Task.Run(async delegate 
            {
                double[,] totalDataTemp = null;
                // With every channel selected, the transposed buffer is copied whole, so the next
                // block with the same shape does not overwrite the array being plotted.
                if (_selectedChnCount == _totalChannelCount)
                {

                    totalDataTemp = (double[,])_dataTranposed.Clone();
                }
                else
                {
                    // Copies only the selected rows, packed in channel order. For example, 4
                    // channels with selections {true,false,true,false} and 50 samples give a 2 by
                    // 50 array holding rows 0 and 2.
                    totalDataTemp = new double[_selectedChnCount, samplesCount];

                    int j = 0;
                    for (int i = 0; i < ChannelSelections.Length; i++)
                    {
                        if (ChannelSelections[i])
                        {
                            for (int k = 0; k < samplesCount; k++)
                            {
                                totalDataTemp[j, k] = _dataTranposed[i, k];
                            }

                            j++;
                        }


                    }
                }

                // A single reference assignment publishes the finished array, so the UI action
                // never sees a partly filled one.
                _totalData = totalDataTemp;
            });



            #region Plot开始
            try
            {
               
                // Posted once the task above has stored this block, so it draws this block.
                storeTask.ContinueWith(t =>
                {
                    try
                    {
                        // BeginInvoke queues the plot on the chart's UI thread without waiting; a
                        // failure to post, for example when the control has no handle, is
                        // swallowed.
                        this._chartX.BeginInvoke(uiUpdateAction);
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
            #endregion
            
            // Cleared as soon as the work is handed off, before the worker task or the UI plot has
            // finished.
            _isWorking = false;
        }


        /// <summary>
        /// 对二维数组转置
        /// </summary>
        /// <param name="matrix">准备转置的二维数组</param>
        /// <returns>转置后的二维数组</returns>
        public static int[,] Transpose(int[,] matrix)
        {
            // Rows and columns swap: a 2 by 3 input gives a 3 by 2 result where result[j, i]
            // equals matrix[i, j].
            int w = matrix.GetLength(0);
            int h = matrix.GetLength(1);
            int[,] result = new int[h, w];

            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    result[j, i] = matrix[i, j];
                }
            }

            return result;
        }
    }
}
