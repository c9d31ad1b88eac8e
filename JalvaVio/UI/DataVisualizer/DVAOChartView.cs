/*
 * Shows multichannel sample blocks from an AODataPortal as line plots on an EasyChartX chart, one
 * series per channel. CreateInstance builds the chart and must run before any data is drawn. The
 * portal's published data enters through DataRecieved, which hands it to UpdateData and then
 * reports this view's ID back to the portal with Finish. UpdateData clears the chart for null
 * input, ignores empty arrays, and otherwise redraws at most once per configured refresh interval.
 * Dispose detaches DataRecieved from the portal and stops it.
 */
using JalvaVio.Data;
using SeeSharpTools.JY.GUI;
using System;
using System.Threading;
using System.Windows.Forms;

#pragma warning disable CS0168, IDE1006

namespace JalvaVio.UI.DataVisualizer
{
    /// <summary>
    /// 任务显示控制
    /// </summary>
    internal class DVAOChartView : IAODataVisualizer
    {
        /// <summary>
        /// 显示控件对象
        /// </summary>
        SeeSharpTools.JY.GUI.EasyChartX _easyChartX = null;

        /// <summary>
        /// A new GUID is generated per instance and never changes, so each view gives the portal a
        /// distinct key when it calls Finish.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();

        /// <summary>
        /// 记录上一次图像刷新的时间
        /// </summary>
        DateTime _previousUpdateDateTime = DateTime.Now;

        /// <summary>
        /// 图像刷新间隔 单位毫秒
        /// </summary>
        int _updateIntervalMS = (int)Properties.Settings.Default.VAL_UI_REFRESH_INTERVAL;

        /// <summary>
        /// Set through DataPortal; DataRecieved does nothing while it is null, and UpdateData reads
        /// its SampleRate for the time step.
        /// </summary>
        AODataPortal _dataPortal;
        public AODataPortal DataPortal
        {
            get { return _dataPortal; }
            set { _dataPortal = value; }
        }

        /// <summary>
        /// Labels for the plotted series, matched by index to the rows of the data array. It must
        /// be set before data arrives, and it may have no more entries than the data has rows.
        /// </summary>
        public string[] Channels { get; set; }

        #region 接口实现

        /// <summary>
        /// 创建控件实例
        /// </summary>
        public Control CreateInstance(object option)
        {
            // The option argument is not used. Each call builds a new chart and replaces the
            // stored reference, so later updates go only to the most recent control. The X axis
            // title is Chinese when the UI culture's two-letter language is "zh" and English
            // otherwise. The X cursor zooms, the Y cursor is off, and every series is capped at
            // 4000 points.
            _easyChartX = new EasyChartX()
            {
                AllowDrop = true,
                AutoClear = true,
                AxisX =
            {
                AutoScale = true,
                AutoScalingMode = SeeSharpTools.JY.GUI.EasyChartXAxis.AutoScaleMode.Always,
                AutoZoomReset = false,
                Color = System.Drawing.Color.Black,
                InitWithScaleView = false,
                IsLogarithmic = false,
                LabelAngle = 0,
                LabelEnabled = true,
                LabelFormat = null,
                LogarithmBase = 10D,
                LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Normal,
                MajorGridColor = System.Drawing.Color.Black,
                MajorGridCount = -1,
                MajorGridEnabled = true,
                MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid,
                MaxGridCountPerPixel = 0.012D,
                Maximum = 1D,
                MinGridCountPerPixel = 0.004D,
                Minimum = 0D,
                MinorGridColor = System.Drawing.Color.Black,
                MinorGridEnabled = false,
                MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash,
                ShowLogarithmicLines = false,
                TickLineColor = System.Drawing.Color.Black,
                TickWidth = (float)1F,
                Title = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "时间[秒]" : "Time[s]",
                TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto,
                TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center,
                ViewMaximum = 1000D,
                ViewMinimum = 0D
            },
                AxisX2 =
            {
                AutoScale = true,
                AutoScalingMode = SeeSharpTools.JY.GUI.EasyChartXAxis.AutoScaleMode.Always,
                AutoZoomReset = false,
                Color = System.Drawing.Color.Black,
                InitWithScaleView = false,
                IsLogarithmic = false,
                LabelAngle = 0,
                LabelEnabled = true,
                LabelFormat = null,
                LogarithmBase = 10D,
                LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Normal,
                MajorGridColor = System.Drawing.Color.Black,
                MajorGridCount = -1,
                MajorGridEnabled = true,
                MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid,
                MaxGridCountPerPixel = 0.012D,
                Maximum = 1000D,
                MinGridCountPerPixel = 0.004D,
                Minimum = 0D,
                MinorGridColor = System.Drawing.Color.Black,
                MinorGridEnabled = false,
                MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash,
                ShowLogarithmicLines = false,
                TickLineColor = System.Drawing.Color.Black,
                TickWidth = (float)1F,
                Title = "",
                TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto,
                TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center,
                ViewMaximum = 1000D,
                ViewMinimum = 0D
            },
                AxisY =
            {
                AutoScale = true,
                AutoScalingMode = SeeSharpTools.JY.GUI.EasyChartXAxis.AutoScaleMode.Always,
                AutoZoomReset = false,
                Color = System.Drawing.Color.Black,
                InitWithScaleView = false,
                IsLogarithmic = false,
                LabelAngle = 0,
                LabelEnabled = true,
                LabelFormat = null,
                LogarithmBase = 10D,
                LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Normal,
                MajorGridColor = System.Drawing.Color.Black,
                MajorGridCount = 6,
                MajorGridEnabled = true,
                MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid,
                MaxGridCountPerPixel = 0.012D,
                Maximum = 3D,
                MinGridCountPerPixel = 0.004D,
                Minimum = 0D,
                MinorGridColor = System.Drawing.Color.Black,
                MinorGridEnabled = false,
                MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash,
                ShowLogarithmicLines = false,
                TickLineColor = System.Drawing.Color.Black,
                TickWidth = (float)1F,
                Title = "",
                TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto,
                TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center,
                ViewMaximum = 3.5D,
                ViewMinimum = 0.5D
            },
                AxisY2 =
            {
                AutoScale = true,
                AutoScalingMode = SeeSharpTools.JY.GUI.EasyChartXAxis.AutoScaleMode.Always,
                AutoZoomReset = false,
                Color = System.Drawing.Color.Black,
                InitWithScaleView = false,
                IsLogarithmic = false,
                LabelAngle = 0,
                LabelEnabled = true,
                LabelFormat = null,
                LogarithmBase = 10D,
                LogLabelStyle = SeeSharpTools.JY.GUI.EasyChartXAxis.LogarithmicLabelStyle.Normal,
                MajorGridColor = System.Drawing.Color.Black,
                MajorGridCount = 6,
                MajorGridEnabled = true,
                MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid,
                MaxGridCountPerPixel = 0.012D,
                Maximum = 3.5D,
                MinGridCountPerPixel = 0.004D,
                Minimum = 0.5D,
                MinorGridColor = System.Drawing.Color.Black,
                MinorGridEnabled = false,
                MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash,
                ShowLogarithmicLines = false,
                TickLineColor = System.Drawing.Color.Black,
                TickWidth = (float)1F,
                Title = "",
                TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto,
                TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center,
                ViewMaximum = 3.5D,
                ViewMinimum = 0.5D
            },
                BackColor = System.Drawing.Color.White,
                ChartAreaBackColor = System.Drawing.Color.WhiteSmoke,
                Dock = DockStyle.Fill,
                GradientStyle = SeeSharpTools.JY.GUI.EasyChartX.ChartGradientStyle.None,
                LegendBackColor = System.Drawing.Color.Transparent,
                LegendFont = new System.Drawing.Font("Segoe UI", 8F),
                LegendForeColor = System.Drawing.Color.Black,
                LegendVisible = true,
                Location = new System.Drawing.Point(0, 0),
                Miscellaneous =
            {
                CheckInfinity = false,
                CheckNaN = false,
                CheckNegtiveOrZero = false,
                DataStorage = SeeSharpTools.JY.GUI.DataStorageType.Clone,
                DirectionChartCount = 3,
                Fitting = SeeSharpTools.JY.GUI.EasyChartX.FitType.Range,
                MarkerSize = 7,
                MaxSeriesCount = 64,
                MaxSeriesPointCount = 4000,
                ShowFunctionMenu = true,
                SplitLayoutColumnInterval = 0F,
                SplitLayoutDirection =SeeSharpTools.JY.GUI.EasyChartXUtility.LayoutDirection.LeftToRight,
                SplitLayoutRowInterval = 0F,
                SplitViewAutoLayout = true
            },
                Name = "easyChartX",
                BorderStyle = BorderStyle.FixedSingle,
                SeriesCount = 0,
                Size = new System.Drawing.Size(600, 360),
                SplitView = false,
                TabIndex = 0,
                XCursor =
{
    AutoInterval = true,
    Color = System.Drawing.Color.DeepSkyBlue,
    Interval = 0.001D,
    Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Zoom,
    SelectionColor = System.Drawing.Color.LightGray,
    Value = double.NaN
},
                YCursor =
{
    AutoInterval = true,
    Color = System.Drawing.Color.DeepSkyBlue,
    Interval = 0.001D,
    Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Disabled,
    SelectionColor = System.Drawing.Color.LightGray,
    Value = double.NaN
},
MinimumSize=new System.Drawing.Size(0,0)
            };
            // The caller places this control; Dock is Fill, so it takes the whole client area of
            // its parent.
            return _easyChartX;
        }

        /// <summary>
        /// 接受数据.
        /// </summary>
        public void DataRecieved(object sender, PublishDataEventArgs e)
        {
            // Without a portal there is no sample rate for the time axis and nothing to report
            // completion to, so the block is dropped.
            if (_dataPortal == null)
            {
                return;
            }

            var data = e.Data;

            // Throttled, empty or null blocks still return here normally, so Finish below runs for
            // every block that reaches this point, drawn or not.
            UpdateData(data);

            // Tells the portal that this view, identified by its GUID, has finished with the
            // published block.
            _dataPortal.Finish(GetID());
        }

        /// <summary>
        /// 获取显示控件的ID号
        /// </summary>
        public string GetID()
        {
            return _id;
        }

        /// <summary>
        /// 设置控件参数
        /// </summary>
        public void SetOption(object option)
        {

        }

        /// <summary>
        /// 刷新显示内容
        /// </summary>
        public void UpdateData(object data)
        {
            // The expected layout is [channel, sample], so row i holds the samples of channel i.
            var _data = data as double[,]; // [ch, n]

            // A non-array or null payload means "reset": zoom is undone and all series are
            // removed. Any exception during the reset is swallowed.
            if (_data is null)
            {
                Util.ControlCrossThreadInvoke(_easyChartX, () =>
                {
                    try
                    {
                        // Suspending and resuming around the calls lets zoom reset and clearing
                        // appear as one repaint.
                        Util.SuspendDrawing(_easyChartX);
                        _easyChartX.ZoomReset();
                        _easyChartX.Clear();
                        Util.ResumeDrawing(_easyChartX);
                    }
                    catch { }
                });

                return;
            }

            // An array with no channels or no samples leaves the current plot as it is, unlike the
            // null case, which clears it.
            if (_data.GetLength(0) == 0)
            {
                return;
            }
            if (_data.GetLength(1) == 0)
            {
                return;
            }

            // Data sent before CreateInstance has been called is ignored.
            if (_easyChartX is null)
            {
                return;
            }
            // The X step between samples is the reciprocal of the portal's sample rate, so sample
            // k of every channel is placed at k times dt seconds from zero.
            double dt = 1 / _dataPortal.SampleRate; // 采样间隔

            Util.ControlCrossThreadInvoke(_easyChartX, () =>
            {
                // The throttle is checked on each call, and blocks inside the interval are
                // discarded, not queued. With a 100 ms interval and blocks every 20 ms, only about
                // every fifth block is drawn.
                if ((DateTime.Now - _previousUpdateDateTime) < TimeSpan.FromMilliseconds(_updateIntervalMS))
                {
                    return;
                }

                // A hidden chart is not redrawn and the timestamp is not advanced, so the first
                // block after the chart becomes visible is drawn at once.
                if (!(_data is null) && _easyChartX.Visible == true)
                {
                    Util.SuspendDrawing(_easyChartX);

                    // Both the series collection and the plotted data are emptied, so the new plot
                    // does not keep stale channels when the channel count shrinks.
                    _easyChartX.Series.Clear();
                    _easyChartX.Clear();
                    // The per-series point cap is set again before every plot, so it is 4000
                    // whatever value it held before this redraw.
                    _easyChartX.Miscellaneous.MaxSeriesPointCount = 4000;

                    // Row-major plotting turns each row into one series, starting at X = 0 with
                    // spacing dt. For a 2×500 array this gives two series of 500 points.
                    _easyChartX.Plot(_data, 0, dt, SeeSharpTools.JY.GUI.MajorOrder.Row);
                    // Series are addressed by index, so Channels[i] names the series built from
                    // row i, and each line is drawn thin.
                    for (var i = 0; i < Channels.Length; i++)
                    {
                        _easyChartX.Series[i].Name = Channels[i];
                        _easyChartX.Series[i].Width = SeeSharpTools.JY.GUI.EasyChartXSeries.LineWidth.Thin;
                    }
                    
                    Util.ResumeDrawing(_easyChartX);
                    // The timestamp is taken after drawing completes, so the interval is measured
                    // from the end of one redraw to the start of the next check.
                    _previousUpdateDateTime = DateTime.Now;
                }
            });
        }

        /// <summary>
        /// Only the portal link is released here; the chart control stays with whatever container
        /// holds it.
        /// </summary>
        public void Dispose()
        {
            if (_dataPortal is object)
            {
                // Once DataRecieved is detached, later publications no longer reach this view, and
                // then the portal is stopped.
                _dataPortal.DataPublished -= DataRecieved;
                _dataPortal.Stop();
            }
        }

        #endregion
    }
}
