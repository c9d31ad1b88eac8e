/*
 * Renders a live per-channel amplitude spectrum of incoming multichannel sample blocks in a chart
 * control. CreateInstance builds and returns the chart, SetOption adds one series per selected
 * channel, and DataRecieved passes each published block to UpdateData. UpdateData checks the block
 * and runs a Hanning-windowed power spectrum per selected channel on a background task. It stores
 * the result in _fftData and posts a throttled plot of it to the UI thread. _fftData, _df and
 * _previousUpdateDateTime are shared between those threads, and CreateInstance must run before
 * anything touches _easyChartX.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SeeSharpTools.JY.GUI;
using JalvaVio.Properties;
using JalvaVio.Data;
using SeeSharpTools.JY.DSP.Fundamental;
using System.Threading.Tasks;

namespace JalvaVio.UI.DataVisualizer
{
    using Settings = JalvaVio.Properties.Settings;

    /// <summary>
    /// Instances are created by style name through DVUtil; each gets its own GUID id, which is used
    /// when reporting back to the data portal.
    /// </summary>
    class DVSpectrumView : IAIDataVisualizer
    {
        private string _id = Guid.NewGuid().ToString();
        /// <summary>
        /// Raised at the start of UpdateData and lowered on every exit path; DataRecieved skips a
        /// block while it is set.
        /// </summary>
        private bool _isWorking = false;
        /// <summary>
        /// Time of the last plot that was actually drawn; redraws closer together than
        /// _updateIntervalMS are dropped.
        /// </summary>
        private DateTime _previousUpdateDateTime = DateTime.Now;
        /// <summary>
        /// Latest spectra, one row per selected channel and one column per frequency bin; null
        /// until the first background computation finishes.
        /// </summary>
        private double[,] _fftData;
        /// <summary>
        /// Both limits are read from application settings once, when the instance is constructed.
        /// </summary>
        private int _updateIntervalMS = (int)Settings.Default.VAL_UI_REFRESH_INTERVAL;
        /// <summary>
        /// Caps the number of bins per channel; the FFT length is at most twice this value.
        /// </summary>
        private int _maxSpectrumPoints = (int)Settings.Default.VAL_FREQ_MAX_POINTS;
        /// <summary>
        /// Spacing between frequency bins, overwritten by each spectrum call and used as the x step
        /// when plotting.
        /// </summary>
        private double _df = 1.0;
        private AIDataPortal _dataPortal;
        public DVSpectrumView()
        {
        }

        public AIDataPortal DataPortal
        {
            get { return _dataPortal; }
            set { _dataPortal = value; }
        }
        /// <summary>
        /// Parallel to Channels and to the channel dimension of incoming data; UpdateData drops any
        /// block whose channel count differs from this array's length.
        /// </summary>
        public bool[] ChannelSelections { get; set; }
        public string[] Channels { get; set; }
        public string[] Units { get; set; }


        /// <summary>
        /// Builds the chart and keeps it in _easyChartX, which every other member dereferences; the
        /// option argument is not used.
        /// </summary>
        public Control CreateInstance(object option)
        {
            _easyChartX = new SeeSharpTools.JY.GUI.EasyChartX();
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
            _easyChartX.AxisX.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            _easyChartX.AxisX.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisX.Maximum = 1000;
            _easyChartX.AxisX.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisX.Minimum = 0;
            _easyChartX.AxisX.MinorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisX.MinorGridEnabled = false;
            _easyChartX.AxisX.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisX.TickWidth = 1F;
            _easyChartX.AxisX.Title = "";
            _easyChartX.AxisX.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisX.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Far;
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
            _easyChartX.AxisX2.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisX2.MajorGridCount = -1;
            _easyChartX.AxisX2.MajorGridEnabled = true;
            _easyChartX.AxisX2.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            _easyChartX.AxisX2.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisX2.Maximum = 1000;
            _easyChartX.AxisX2.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisX2.Minimum = 0;
            _easyChartX.AxisX2.MinorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisX2.MinorGridEnabled = false;
            _easyChartX.AxisX2.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisX2.TickWidth = 1F;
            _easyChartX.AxisX2.Title = "";
            _easyChartX.AxisX2.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisX2.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Far;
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
            _easyChartX.AxisY.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY.MajorGridCount = 6;
            _easyChartX.AxisY.MajorGridEnabled = true;
            _easyChartX.AxisY.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            _easyChartX.AxisY.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisY.Maximum = 3.5;
            _easyChartX.AxisY.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisY.Minimum = 0.5;
            _easyChartX.AxisY.MinorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY.MinorGridEnabled = false;
            _easyChartX.AxisY.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisY.TickWidth = 1F;
            _easyChartX.AxisY.Title = "";
            _easyChartX.AxisY.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisY.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Far;
            _easyChartX.AxisY.ViewMaximum = 3.5;
            _easyChartX.AxisY.ViewMinimum = 0.5;
            _easyChartX.AxisY2.AutoScale = true;
            _easyChartX.AxisY2.AutoZoomReset = false;
            _easyChartX.AxisY2.Color = System.Drawing.Color.Black;
            _easyChartX.AxisY2.InitWithScaleView = false;
            _easyChartX.AxisY2.IsLogarithmic = false;
            _easyChartX.AxisY2.LabelAngle = 0;
            _easyChartX.AxisY2.LabelEnabled = true;
            _easyChartX.AxisY2.LabelFormat = null;
            _easyChartX.AxisY2.MajorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY2.MajorGridCount = 6;
            _easyChartX.AxisY2.MajorGridEnabled = true;
            _easyChartX.AxisY2.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            _easyChartX.AxisY2.MaxGridCountPerPixel = 0.012;
            _easyChartX.AxisY2.Maximum = 3.5;
            _easyChartX.AxisY2.MinGridCountPerPixel = 0.004;
            _easyChartX.AxisY2.Minimum = 0.5;
            _easyChartX.AxisY2.MinorGridColor = System.Drawing.Color.Black;
            _easyChartX.AxisY2.MinorGridEnabled = false;
            _easyChartX.AxisY2.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dot;
            _easyChartX.AxisY2.TickWidth = 1F;
            _easyChartX.AxisY2.Title = "";
            _easyChartX.AxisY2.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            _easyChartX.AxisY2.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Far;
            _easyChartX.AxisY2.ViewMaximum = 3.5;
            _easyChartX.AxisY2.ViewMinimum = 0.5;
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
            // Series are held with automatic trimming and a cap of 4000 points each; UpdateData
            // sets the same cap again before every plot.
            _easyChartX.Miscellaneous.DataStorage = SeeSharpTools.JY.GUI.DataStorageType.AutoTrimming;
            _easyChartX.Miscellaneous.DirectionChartCount = 3;
            _easyChartX.Miscellaneous.Fitting = SeeSharpTools.JY.GUI.EasyChartX.FitType.CohenSutherland;
            _easyChartX.Miscellaneous.MarkerSize = 7;
            _easyChartX.Miscellaneous.MaxSeriesCount = 64;
            _easyChartX.Miscellaneous.MaxSeriesPointCount = 4000;
            _easyChartX.Miscellaneous.ShowFunctionMenu = true;
            _easyChartX.Miscellaneous.SplitLayoutColumnInterval = 0F;
            _easyChartX.Miscellaneous.SplitLayoutDirection = SeeSharpTools.JY.GUI.EasyChartXUtility.LayoutDirection.Vertical;
            _easyChartX.Miscellaneous.SplitLayoutRowInterval = 0F;
            _easyChartX.Miscellaneous.SplitViewAutoLayout = true;
            _easyChartX.Name = "_easyChartX";
            _easyChartX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Starts with no series; SetOption adds them.
            _easyChartX.SeriesCount = 0;
            _easyChartX.Size = new System.Drawing.Size(600, 360);
            _easyChartX.SplitView = false;
            _easyChartX.TabIndex = 0;
            _easyChartX.XCursor.AutoInterval = true;
            _easyChartX.XCursor.Color = System.Drawing.Color.DeepSkyBlue;
            _easyChartX.XCursor.Interval = 0.001;
            _easyChartX.XCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Both;
            _easyChartX.XCursor.SelectionColor = System.Drawing.Color.LightGray;
            _easyChartX.XCursor.Value = double.NaN;
            _easyChartX.YCursor.AutoInterval = true;
            _easyChartX.YCursor.Color = System.Drawing.Color.DeepSkyBlue;
            _easyChartX.YCursor.Interval = 0.001;
            _easyChartX.YCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.None;
            _easyChartX.YCursor.SelectionColor = System.Drawing.Color.LightGray;
            _easyChartX.YCursor.Value = double.NaN;
            _easyChartX.Miscellaneous.CheckInfinity = true;
            return _easyChartX;
        }

        private EasyChartX _easyChartX;

        public string GetID()
        {
            return _id;
        }


        /// <summary>
        /// Blocks are ignored while the chart is hidden or no portal is set, and those two early
        /// returns do not reach the Finish call below.
        /// </summary>
        public async void DataRecieved(object sender, PublishDataEventArgs e)
        {
            if (!_easyChartX.Visible)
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
                // A block that arrives while UpdateData is running is skipped rather than queued,
                // but Finish is still called for it.
                if (_isWorking == false)
                {
                    UpdateData(d);
                    _isWorking = false;
                }
            }
            catch
            {
                _isWorking = false;
            }
            // Reports to the portal under this instance's id whether the block was plotted,
            // skipped or failed.
            _dataPortal.Finish(GetID());
        }

        /// <summary>
        /// Rebuilds the series list on the UI thread: one series per selected channel, named after
        /// it and added in channel order, so series k lines up with row k of the spectrum array. An
        /// exception, such as ChannelSelections being shorter than Channels, is swallowed and
        /// leaves the series added so far.
        /// </summary>
        public void SetOption(object option)
        {
            Util.ControlCrossThreadInvoke(_easyChartX, new System.Action(() =>
            {
                _easyChartX.Series.Clear();
                try
                {
                    int j = 0;
                    for (int i = 0; i < Channels.Length; i++)
                    {
                        if (ChannelSelections[i] == true)
                        {
                            SeeSharpTools.JY.GUI.EasyChartXSeries ws = new EasyChartXSeries();
                            _easyChartX.Series.Add(ws);
                            ws.Name = Channels[i];
                            j++;
                        }
                    }
                }
                catch { }
            }));
        }

        /// <summary>
        /// Prints the time elapsed since beginningTime with a label and returns the current time,
        /// so successive calls can time consecutive steps.
        /// </summary>
        DateTime OutputTimeDuration(DateTime beginningTime, string content)
        {
            DateTime now = DateTime.Now;
            Console.WriteLine($"{content} :{now - beginningTime}");
            return now;
        }
        /// <summary>
        /// Runs on the caller's thread and expects a [sample, channel] array. It returns early on a
        /// non-array or empty input, a missing chart or portal, a zero sample rate, or a selection
        /// array whose length differs from the channel count.
        /// </summary>
        public void UpdateData(object data)
        {
            _isWorking = true;
            var _data = data as double[,];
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
            if (_easyChartX == null)
            {
                _isWorking = false;
                return;
            }
            if (_dataPortal == null)
            {
                _isWorking = false;
                return;
            }
            if (_dataPortal.SampleRate == 0) 
            {
                _isWorking = false;
                return;
            }

            int totalChannelCount = _data.GetLength(1);
            int samplesCount = _data.GetLength(0);
            if (this.ChannelSelections == null || this.ChannelSelections.Length != totalChannelCount)
            {
                _isWorking = false;
                return;
            }
            int selectedChnCount = this.ChannelSelections.Count(x => x == true);
            // With nothing selected the chart is cleared on the UI thread instead, with drawing
            // suspended around the change.
            if (selectedChnCount == 0)
            {
                Util.ControlCrossThreadInvoke(_easyChartX, new System.Action(() => {
                    Util.SuspendDrawing(_easyChartX);
                    _easyChartX.Series.Clear();
                    Util.ResumeDrawing(_easyChartX);
                }));

                _isWorking = false;
                return;
            }
            // Plots whatever _fftData holds at that moment, not necessarily the block passed in.
            // It does nothing before the first result exists, and it drops the redraw if the last
            // one was less than _updateIntervalMS ago.
            var uiUpdateAction = new System.Action(async () => {
                if (_fftData == null)
                {
                    return;
                }

                Util.ControlCrossThreadInvoke(_easyChartX, new System.Action(() =>
                {
                    try
                    {
                        if (DateTime.Now - _previousUpdateDateTime < TimeSpan.FromMilliseconds(_updateIntervalMS))
                        {
                            return;
                        }

                        if (_fftData != null && _easyChartX.Visible)
                        {
                            Util.SuspendDrawing(_easyChartX);
                            _easyChartX.Miscellaneous.MaxSeriesPointCount = 4000;
                            // Each row of _fftData becomes one series, with x starting at 0 and
                            // advancing by _df per bin, so bin k is drawn at k × _df.
                            _easyChartX.Plot(_fftData, 0, _df);
                            Util.ResumeDrawing(_easyChartX);

                            _previousUpdateDateTime = DateTime.Now;
                        }
                    }
                    catch
                    {
                        _isWorking = false;
                    }
                }));
            });

            // The spectra are computed off the UI thread. UpdateData returns without waiting for
            // this task, so _isWorking covers only the synchronous part.
            Task.Run(async () =>
            {
                // Example: 10000 samples with _maxSpectrumPoints 2000 give fftPoints = min(10000,
                // 4000) = 4000 and 2000 bins. 1001 samples give fftPoints 1001 and 500 bins. Only
                // the first fftPoints samples of each channel are used.
                int fftPoints = Math.Min(samplesCount, _maxSpectrumPoints * 2);
                int specPoints = fftPoints / 2;
                double[,] fftData = new double[selectedChnCount, specPoints];
                // One buffer is shared by all channels; each result is copied into its row of
                // fftData before the next channel overwrites it.
                double[] spec = new double[specPoints];
                int currentSelectedChn = 0;
                for (int i = 0; i < totalChannelCount; i++)
                {
                    if (this.ChannelSelections[i] == true)
                    {
                        double[] singleChnSig = new double[fftPoints];
                        for (int j = 0; j < fftPoints; j++)
                        {
                            // Copies column i of the [sample, channel] input into a contiguous
                            // buffer for the spectrum call.
                            singleChnSig[j] = _data[j, i];
                        }
                        try
                        {
                            // Writes the bin amplitudes into spec, using a Hanning window and
                            // Volts RMS units, and writes the bin spacing into _df.
                            Spectrum.PowerSpectrum(singleChnSig,
                                                _dataPortal.SampleRate,
                                                ref spec,
                                                out _df,
                                                SpectrumUnits.Volts_RMS,
                                                WindowType.Hanning);
                            for (int j = 0; j < specPoints; j++)
                            {
                                fftData[currentSelectedChn, j] = spec[j];
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // If the spectrum call throws, that row keeps its zero initial values. The
                        // counter still advances, so later channels stay on the rows that match
                        // their series.
                        currentSelectedChn++;
                    }
                }

                // Only the first result posts a redraw itself; later results are drawn by the plot
                // that the next UpdateData call posts.
                var updateUserinterface = _fftData == null;
                // The new array is filled completely before it replaces the field.
                _fftData = fftData;
                if (updateUserinterface)
                {
                    try
                    {
                        _easyChartX.BeginInvoke(uiUpdateAction);
                    }
                    catch { }
                }
            });

            try
            {
                // Posted on every call, so it redraws the spectra from the most recent finished
                // computation. BeginInvoke exceptions, such as those raised before the control has
                // a handle, are swallowed.
                _easyChartX.BeginInvoke(uiUpdateAction);
            }
            catch { }
            _isWorking = false;
        }

        /// <summary>
        /// Removes all series on the UI thread; _fftData is not reset.
        /// </summary>
        public void Clear()
        {
            Util.ControlCrossThreadInvoke(_easyChartX, new System.Action(() =>
            {
                _easyChartX.Series.Clear();
            }));
        }

        /// <summary>
        /// Detaches DataRecieved from the portal's DataPublished event and stops the portal; the
        /// chart control itself is not touched.
        /// </summary>
        public void Dispose()
        {
            if (_dataPortal != null)
            {
                _dataPortal.DataPublished -= DataRecieved;
                _dataPortal.Stop();
            }
        }
    }
}
