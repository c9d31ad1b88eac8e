/*
 * Builds a chart control and keeps it fed with blocks of samples that an AIDataPortal publishes.
 * Each block goes DataRecieved → UpdateData. A thread-pool task copies the selected channel
 * columns into _filteredData. An action posted to the chart's UI thread then plots that array, at
 * most once per refresh interval. _isWorking, _filteredData and _previousUpdateDateTime are shared
 * between the calling thread, the task and the UI thread without locks. CreateInstance has to run
 * before the other members, because every one of them works on the chart it creates.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SeeSharpTools.JY.GUI;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using JalvaVio.Properties;
using JalvaVio.Data;

namespace JalvaVio.UI.DataVisualizer
{
    using Settings = JalvaVio.Properties.Settings;

    class DVChartView : IAIDataVisualizer
    {
        /// <summary>
        /// Per-instance GUID string returned by GetID; DataRecieved passes it to DataPortal.Finish
        /// so the portal can tell which visualizer finished.
        /// </summary>
        string _id = Guid.NewGuid().ToString();

        #region Members

        /// <summary>
        /// Set by UpdateData and reset on each of its exits, and also by DataRecieved and the
        /// plot's catch. DataRecieved skips a block while it is true.
        /// </summary>
        private bool _isWorking = false;

        #endregion

        #region Properties

        /// <summary>
        /// Time of the last successful plot. It starts at construction time, so the first plot can
        /// happen only after one full refresh interval has passed.
        /// </summary>
        private DateTime _previousUpdateDateTime = DateTime.Now;
        /// <summary>
        /// Minimum gap in milliseconds between two plots, read once from settings and truncated to
        /// int.
        /// </summary>
        private int _updateIntervalMS = (int)Settings.Default.VAL_UI_REFRESH_INTERVAL;
        private SeeSharpTools.JY.GUI.EasyChartX _easyChartX;

        private AIDataPortal _dataPortal;

        public AIDataPortal DataPortal
        {
            get
            {
                return _dataPortal;
            }
            set
            {
                _dataPortal = value;
            }
        }

        /// <summary>
        /// Latest channel-filtered block, laid out as [sample, selected channel]. It is written by
        /// the Update task and read by the UI-thread plot action. When every channel is selected,
        /// it is the incoming array itself, not a copy.
        /// </summary>
        private double[,] _filteredData;

        #endregion

        #region ViewOptions Properties

        public bool[] ChannelSelections { get; set; }
        public string[] Channels { get; set; }
        public string[] Units { get; set; }

        #endregion

        #region IDataVisualizer Members

        /// <summary>
        /// Creates the chart, stores it in _easyChartX and returns it for the caller to host. It
        /// starts with no series (SeriesCount 0); SetOption later sizes and names them. The option
        /// argument is not read.
        /// </summary>
        public Control CreateInstance(object option)
        {
            _easyChartX = new SeeSharpTools.JY.GUI.EasyChartX();
            // 
            // _easyChartX
            // 
            _easyChartX.AutoClear = true;
            _easyChartX.AxisX.AutoScale = true;
            _easyChartX.AxisX.AutoZoomReset = false;
            _easyChartX.AxisX.Color = System.Drawing.Color.Black;
            _easyChartX.AxisX.InitWithScaleView = false;
            _easyChartX.AxisX.IsLogarithmic = false;
            _easyChartX.AxisX.LabelAngle = 0;
            _easyChartX.AxisX.LabelEnabled = true;
            _easyChartX.AxisX.LabelFormat = null;
            _easyChartX.AxisX.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisX.MajorGridCount = -1;
            _easyChartX.AxisX.MajorGridEnabled = true;
            _easyChartX.AxisX.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisX.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisX.Maximum = 1000;
            _easyChartX.AxisX.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisX.Minimum = 0;
            _easyChartX.AxisX.MinorGridColor = System.Drawing.Color.DarkGray;
            _easyChartX.AxisX.MinorGridEnabled = true;
            _easyChartX.AxisX.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisX.ShowLogarithmicLines = false;
            _easyChartX.AxisX.TickLineColor = System.Drawing.Color.Black;
            _easyChartX.AxisX.TickWidth = 1F;
            _easyChartX.AxisX.Title = "";
            _easyChartX.AxisX.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisX.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            _easyChartX.AxisX.ViewMaximum = 1000;
            _easyChartX.AxisX.ViewMinimum = 0;
            _easyChartX.AxisX2.AutoScale = true;
            _easyChartX.AxisX2.AutoZoomReset = false;
            _easyChartX.AxisX2.Color = System.Drawing.Color.Black;
            _easyChartX.AxisX2.InitWithScaleView = false;
            _easyChartX.AxisX2.IsLogarithmic = false;
            _easyChartX.AxisX2.LabelAngle = 0;
            _easyChartX.AxisX2.LabelEnabled = true;
            _easyChartX.AxisX2.LabelFormat = null;
            _easyChartX.AxisX2.LogarithmBase = 10D;
            _easyChartX.AxisX2.LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Power;
            _easyChartX.AxisX2.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisX2.MajorGridCount = -1;
            _easyChartX.AxisX2.MajorGridEnabled = true;
            _easyChartX.AxisX2.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisX2.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisX2.Maximum = 1000;
            _easyChartX.AxisX2.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisX2.Minimum = 0;
            _easyChartX.AxisX2.MinorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisX2.MinorGridEnabled = false;
            _easyChartX.AxisX2.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisX2.ShowLogarithmicLines = false;
            _easyChartX.AxisX2.TickLineColor = System.Drawing.Color.Black;
            _easyChartX.AxisX2.TickWidth = 1F;
            _easyChartX.AxisX2.Title = "";
            _easyChartX.AxisX2.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisX2.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            _easyChartX.AxisX2.ViewMaximum = 1000;
            _easyChartX.AxisX2.ViewMinimum = 0;
            _easyChartX.AxisY.AutoScale = true;
            _easyChartX.AxisY.AutoZoomReset = false;
            _easyChartX.AxisY.Color = System.Drawing.Color.Black;
            _easyChartX.AxisY.InitWithScaleView = false;
            _easyChartX.AxisY.IsLogarithmic = false;
            _easyChartX.AxisY.LabelAngle = 0;
            _easyChartX.AxisY.LabelEnabled = true;
            _easyChartX.AxisY.LabelFormat = null;
            _easyChartX.AxisY.LogarithmBase = 10D;
            _easyChartX.AxisY.LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Power;
            _easyChartX.AxisY.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY.MajorGridCount = 6;
            _easyChartX.AxisY.MajorGridEnabled = true;
            _easyChartX.AxisY.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisY.MaxGridCountPerPixel = 0.012;
            // Y is the only axis given a fixed major grid count (6). Its range is 0..3, with an
            // initial view of 0.5..3.5 that AxisY2 matches.
            _easyChartX.AxisY.Maximum = 3;
            _easyChartX.AxisY.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisY.Minimum = 0;
            _easyChartX.AxisY.MinorGridColor = System.Drawing.Color.DarkGray;
            _easyChartX.AxisY.MinorGridEnabled = true;
            _easyChartX.AxisY.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisY.ShowLogarithmicLines = false;
            _easyChartX.AxisY.TickLineColor = System.Drawing.Color.Black;
            _easyChartX.AxisY.TickWidth = 1F;
            _easyChartX.AxisY.Title = "";
            _easyChartX.AxisY.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisY.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            _easyChartX.AxisY.ViewMaximum = 3.5D;
            _easyChartX.AxisY.ViewMinimum = 0.5D;
            _easyChartX.AxisY2.AutoScale = true;
            _easyChartX.AxisY2.AutoZoomReset = false;
            _easyChartX.AxisY2.Color = System.Drawing.Color.Black;
            _easyChartX.AxisY2.InitWithScaleView = false;
            _easyChartX.AxisY2.IsLogarithmic = false;
            _easyChartX.AxisY2.LabelAngle = 0;
            _easyChartX.AxisY2.LabelEnabled = true;
            _easyChartX.AxisY2.LabelFormat = null;
            _easyChartX.AxisY2.LogarithmBase = 10D;
            _easyChartX.AxisY2.LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Power;
            _easyChartX.AxisY2.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY2.MajorGridCount = 6;
            _easyChartX.AxisY2.MajorGridEnabled = true;
            _easyChartX.AxisY2.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisY2.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisY2.Maximum = 3.5D;
            _easyChartX.AxisY2.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisY2.Minimum = 0.5D;
            _easyChartX.AxisY2.MinorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY2.MinorGridEnabled = false;
            _easyChartX.AxisY2.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisY2.ShowLogarithmicLines = false;
            _easyChartX.AxisY2.TickLineColor = System.Drawing.Color.Black;
            _easyChartX.AxisY2.TickWidth = 1F;
            _easyChartX.AxisY2.Title = "";
            _easyChartX.AxisY2.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisY2.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            _easyChartX.AxisY2.ViewMaximum = 3.5D;
            _easyChartX.AxisY2.ViewMinimum = 0.5D;
            _easyChartX.BackColor = System.Drawing.Color.White;
            _easyChartX.ChartAreaBackColor = System.Drawing.Color.WhiteSmoke;
            _easyChartX.Dock = System.Windows.Forms.DockStyle.Fill;
            _easyChartX.GradientStyle = SeeSharpTools.JY.GUI.EasyChartX.ChartGradientStyle.None;
            _easyChartX.LegendBackColor = System.Drawing.Color.Transparent;
            _easyChartX.LegendFont = new System.Drawing.Font("Tahoma", 8F);
            _easyChartX.LegendForeColor = System.Drawing.Color.Black;
            _easyChartX.LegendVisible = true;
            _easyChartX.Location = new System.Drawing.Point(0, 0);
            _easyChartX.Miscellaneous.CheckInfinity = false;
            _easyChartX.Miscellaneous.CheckNaN = false;
            _easyChartX.Miscellaneous.CheckNegtiveOrZero = false;
            // Single-threaded storage fits this class, which only touches the chart through
            // Invoke/BeginInvoke on its UI thread.
            _easyChartX.Miscellaneous.DataStorage = SeeSharpTools.JY.GUI.DataStorageType.SingleThreaded;
            _easyChartX.Miscellaneous.DirectionChartCount = 3;
            _easyChartX.Miscellaneous.Fitting = SeeSharpTools.JY.GUI.EasyChartX.FitType.Vertical;
            _easyChartX.Miscellaneous.MarkerSize = 7;
            // Caps the chart at 64 series, so more selected channels than that cannot all be
            // shown.
            _easyChartX.Miscellaneous.MaxSeriesCount = 64;
            _easyChartX.Miscellaneous.ShowFunctionMenu = true;
            _easyChartX.Miscellaneous.SplitLayoutColumnInterval = 0F;
            _easyChartX.Miscellaneous.SplitLayoutDirection = SeeSharpTools.JY.GUI.EasyChartXUtility.LayoutDirection.Horizontal;
            _easyChartX.Miscellaneous.SplitLayoutRowInterval = 0F;
            _easyChartX.Miscellaneous.SplitViewAutoLayout = true;
            _easyChartX.Name = "easyChartX";
            _easyChartX.BorderStyle = BorderStyle.FixedSingle;
            _easyChartX.SeriesCount = 0;
            _easyChartX.Size = new System.Drawing.Size(600, 360);
            _easyChartX.SplitView = false;
            _easyChartX.TabIndex = 0;
            _easyChartX.XCursor.AutoInterval = true;
            _easyChartX.XCursor.Color = System.Drawing.Color.DeepSkyBlue;
            _easyChartX.XCursor.Interval = 0.001D;
            // Only the X cursor is interactive with selection; the Y cursor is disabled below.
            _easyChartX.XCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.InteractionWithSelection;
            _easyChartX.XCursor.SelectionColor = System.Drawing.Color.LightGray;
            _easyChartX.XCursor.Value = double.NaN;
            _easyChartX.YCursor.AutoInterval = true;
            _easyChartX.YCursor.Color = System.Drawing.Color.DeepSkyBlue;
            _easyChartX.YCursor.Interval = 0.001D;
            _easyChartX.YCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Disabled;
            _easyChartX.YCursor.SelectionColor = System.Drawing.Color.LightGray;
            _easyChartX.YCursor.Value = double.NaN;                        
            // Comes after the earlier CheckInfinity = false, so the final setting is true.
            _easyChartX.Miscellaneous.CheckInfinity = true;
            return _easyChartX;
        }

        public string GetID()
        {
            return _id;
        }
        /// <summary>
        /// Handler for the portal's DataPublished event (Dispose detaches it). It runs UpdateData
        /// unless a previous call is still marked working, then always reports Finish. The two
        /// early returns below leave before Finish is called. The method awaits nothing, so it runs
        /// synchronously on the publisher's thread.
        /// </summary>
        public async void DataRecieved(object sender, PublishDataEventArgs e)
        {
            if (!this._easyChartX.Visible) return;
            if (_dataPortal == null) return;
            var loopData = e.Data;

            //Format filtered data for ui
            try
            {
                // Drops the block instead of queueing it while _isWorking is set, so under load
                // some blocks are never plotted.
                if (!_isWorking)
                {
                    UpdateData(loopData);
                    _isWorking = false;
                }
            }
            catch (Exception e1)
            {
                // Any exception from UpdateData is swallowed here. The flag is cleared so later
                // blocks are still processed, and Finish below still runs.
                _isWorking = false;
            }

            DataPortal.Finish(GetID());
        }

        /// <summary>
        /// Resizes the chart's series to the number of selected channels and names them in channel
        /// order. For example, Channels {A,B,C} with selections {true,false,true} gives two series
        /// named A and C. Any exception, such as a null array or a selection array shorter than
        /// Channels, is caught silently and the remaining steps do not run.
        /// </summary>
        public void SetOption(object option)
        {
            Util.ControlCrossThreadInvoke(_easyChartX, () =>
            {
                try
                {
                    // The index overload of Where pairs each channel with the selection flag at
                    // the same position.
                    var channels = this.Channels.Where((channel, i) => this.ChannelSelections[i]).ToArray();
                    this._easyChartX.Series.AdaptSeriesCount(channels.Length);

                    for (int i = 0; i < channels.Length; i++)
                    {
                        this._easyChartX.Series[i].Name = channels[i];
                    }
                }
                catch
                { }
            });
        }

        private double _dt = 1.0D;
        /// <summary>
        /// Validates the block, builds the filtered copy on a thread-pool task and posts a
        /// throttled plot to the UI thread. It returns without waiting for either step. Blocks that
        /// are not double[,], have zero rows or columns, or whose column count differs from
        /// ChannelSelections.Length are ignored.
        /// </summary>
        public void UpdateData(object data)
        {
            _isWorking = true;

            var dataArray = data as double[,];
            if (dataArray == null)
            {
                _isWorking = false;
                return;
            }

            if (dataArray.GetLength(0) == 0)
            {
                _isWorking = false;
                return;
            }
            if (dataArray.GetLength(1) == 0)
            {
                _isWorking = false;
                return;
            }

            if (_easyChartX == null)
            {
                _isWorking = false;
                return;
            }

            var totalChannelCount = dataArray.GetLength(1);
            var samplesCount = dataArray.GetLength(0);

            // The selection array must have exactly one flag per column, because the copy loop
            // below indexes the data by these positions.
            if (ChannelSelections == null || ChannelSelections.Length != totalChannelCount)
            {
                _isWorking = false;
                return;
            }

            var selectedChnCount = ChannelSelections.Count(x => x);

            // When no channel is selected, the chart's series are cleared on the UI thread instead
            // of plotting an empty array.
            if (selectedChnCount == 0)
            {
                Util.ControlCrossThreadInvoke(_easyChartX, () =>
                {
                    Util.SuspendDrawing(_easyChartX);
                    _easyChartX.Series.Clear();
                    Util.ResumeDrawing(_easyChartX);
                });
                _isWorking = false;
                return;
            }

            // Sample spacing on the X axis, the inverse of the portal's sample rate. For example,
            // 1000 samples/s gives 0.001 per sample, so 4000 samples span 0 to about 4.
            _dt = 1.0D / _dataPortal.SampleRate;
            // Plot step that UpdateData posts to the chart's UI thread. It does nothing until a
            // filtered block exists. Because it always plots the newest _filteredData, a block
            // replaced before the action runs is never drawn.
            Action uiUpdateAction = async () =>
            {
                if (_filteredData == null) return;
                Util.ControlCrossThreadInvoke(_easyChartX, () => {
                        try
                        {
                            // Throttle: with a 100 ms interval, a call 40 ms after the last plot
                            // returns without drawing. The skipped block is not retried, so the
                            // next post shows whatever is newest then.
                            if ((DateTime.Now - _previousUpdateDateTime) <
                                                    TimeSpan.FromMilliseconds(_updateIntervalMS))
                            {
                                return;
                            }
                            // Rechecked on the UI thread because the chart may have been hidden
                            // after the block arrived.
                            if (_filteredData != null && _easyChartX.Visible)
                            {
                                Util.SuspendDrawing(_easyChartX);
                                // Set on every plot so the chart thins each series to at most 4000
                                // points.
                                _easyChartX.Miscellaneous.MaxSeriesPointCount = 4000;
                                // X starts at 0 with step _dt. MajorOrder.Column matches the
                                // [sample, channel] layout, giving one series per selected
                                // channel.
                                _easyChartX.Plot(_filteredData, 0, _dt, MajorOrder.Column);
                                Util.ResumeDrawing(_easyChartX);
                                _previousUpdateDateTime = DateTime.Now;
                            }
                        }
                        catch (Exception e)
                        {
                            _isWorking = false;
                        }
                });
            };

            // Local function run on the thread pool. It captures dataArray, the counts and
            // ChannelSelections from this call, so ChannelSelections is read again while it runs.
            async Task Update()
            {
                double[,] filteredData;
                // When every channel is selected, the incoming array is reused without copying.
                if (selectedChnCount == totalChannelCount)
                {
                    filteredData = dataArray;
                }
                else
                {
                    filteredData = new double[samplesCount, selectedChnCount];
                    // chn advances only on selected columns, packing them left. For example,
                    // selections {true,false,true} copy source column 0 to column 0 and source
                    // column 2 to column 1.
                    for (int i = 0, chn = 0; i < ChannelSelections.Length; ++i)
                    {
                        if (ChannelSelections[i])
                        {
                            for (int j = 0; j < samplesCount; ++j)
                            {
                                filteredData[j, chn] = dataArray[j, i];
                            }
                            ++chn;
                        }
                    }
                }

                // True only when the first block arrives. It covers the case where the plot posted
                // by UpdateData ran before this task stored any data and so returned without
                // drawing.
                bool needUIUpdate = (_filteredData == null && filteredData != null);
                _filteredData = filteredData;


                if (needUIUpdate)
                {
                    try
                    {
                        _easyChartX.BeginInvoke(uiUpdateAction);
                    }
                    catch { }
                }

            }

            // Fire-and-forget: the task is not awaited, so the plot posted just below may see the
            // previous block or none at all.
            Task.Run(Update);

            try
            {
                // Posted on every call, even if the filtering task has not finished; errors from
                // BeginInvoke, such as an unavailable window handle, are swallowed.
                _easyChartX.BeginInvoke(uiUpdateAction);
            }
            catch { }
            
            // Cleared as soon as the work is dispatched, not when plotting finishes, so the next
            // block is accepted while this one may still be filtering or drawing.
            _isWorking = false;
        }

        public void Clear()
        {
            // Marshals the chart's Clear to its UI thread through Util.ControlCrossThreadInvoke.
            Util.ControlCrossThreadInvoke(_easyChartX, () => { _easyChartX.Clear(); });
        }

        /// <summary>
        /// Detaches DataRecieved and stops the portal when one is set. The chart control itself is
        /// left to its host.
        /// </summary>
        public void Dispose()
        {
            if (_dataPortal != null)
            {
                _dataPortal.DataPublished -= DataRecieved;
                _dataPortal.Stop();
            }
        }

        #endregion

    }
}
