// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace SeeSharpTools.JY.GUI
{
    /// <summary>One line of a strip chart: its legend name and the samples it still shows.</summary>
    public class StripChartXSeries
    {
        public string Name { get; set; }

        internal readonly List<double> Samples = new List<double>();
    }

    public class StripChartXSeriesCollection : Collection<StripChartXSeries>
    {
        internal void Adapt(int count)
        {
            while (Count > count)
            {
                RemoveAt(Count - 1);
            }
            while (Count < count)
            {
                Add(new StripChartXSeries { Name = "Series" + (Count + 1) });
            }
        }
    }

    /// <summary>
    /// A scrolling chart drawn by ZedGraph: each Plot appends samples to the lines, the newest on the right, and
    /// the chart shows the last DisplayPoints samples (x is the sample number).
    /// </summary>
    public class StripChartX : UserControl
    {
        private readonly PlotView _view = new PlotView();
        private long _sampleCount;

        public StripChartX()
        {
            Controls.Add(_view);
            _view.BeforePaint += ApplySettings;
        }

        public EasyChartXAxis AxisX { get; } = new EasyChartXAxis();
        public EasyChartXAxis AxisX2 { get; } = new EasyChartXAxis();
        public EasyChartXAxis AxisY { get; } = new EasyChartXAxis();
        public EasyChartXAxis AxisY2 { get; } = new EasyChartXAxis();
        public Color ChartAreaBackColor { get; set; }
        public Color LegendBackColor { get; set; } = Color.Transparent;
        public Font LegendFont { get; set; }
        public Color LegendForeColor { get; set; } = Color.Black;
        public bool LegendVisible { get; set; } = true;
        public EasyChartXMiscellaneous Miscellaneous { get; } = new EasyChartXMiscellaneous();
        public StripChartXSeriesCollection Series { get; } = new StripChartXSeriesCollection();

        public int SeriesCount
        {
            get { return Series.Count; }
            set { Series.Adapt(value); }
        }

        /// <summary>Kept as a value: all series are drawn in one view.</summary>
        public bool SplitView { get; set; }
        public EasyChartXCursor XCursor { get; } = new EasyChartXCursor();
        public EasyChartXCursor YCursor { get; } = new EasyChartXCursor();

        /// <summary>How many of the latest samples each line shows.</summary>
        public int DisplayPoints { get; set; } = 1000;

        /// <summary>
        /// Appends row s of yData to line s (one column per new sample); missing series are added, up to
        /// MaxSeriesCount lines.
        /// </summary>
        public void Plot(double[,] yData)
        {
            int lineCount = Math.Min(yData.GetLength(0), Miscellaneous.MaxSeriesCount);
            int newCount = yData.GetLength(1);
            if (Series.Count < lineCount)
            {
                Series.Adapt(lineCount);
            }
            _sampleCount += newCount;
            var pane = _view.GraphPane;
            pane.CurveList.Clear();
            for (int s = 0; s < lineCount; s++)
            {
                var samples = Series[s].Samples;
                for (int i = 0; i < newCount; i++)
                {
                    samples.Add(yData[s, i]);
                }
                if (samples.Count > DisplayPoints)
                {
                    samples.RemoveRange(0, samples.Count - DisplayPoints);
                }
                var points = PlotView.MakePoints(samples.ToArray(), _sampleCount - samples.Count, 1D, Miscellaneous.MaxSeriesPointCount);
                pane.AddCurve(Series[s].Name, points, PlotView.Palette[s % PlotView.Palette.Length], SymbolType.None);
            }
            if (pane.ZoomStack.IsEmpty)
            {
                AxisX.ApplyRange(pane.XAxis);
                AxisY.ApplyRange(pane.YAxis);
                if (AxisX.AutoScale)
                {
                    // Fills from the left, then scrolls: the newest sample sits at the right edge.
                    pane.XAxis.Scale.Min = Math.Max(0, _sampleCount - DisplayPoints);
                    pane.XAxis.Scale.Max = Math.Max(DisplayPoints, _sampleCount);
                    pane.XAxis.Scale.MinAuto = pane.XAxis.Scale.MaxAuto = false;
                }
            }
            _view.AxisChange();
            _view.Invalidate();
        }

        /// <summary>Removes the series and their samples.</summary>
        public void Clear()
        {
            Series.Clear();
            _sampleCount = 0;
            _view.GraphPane.CurveList.Clear();
            _view.Invalidate();
        }

        private void ApplySettings()
        {
            _view.ApplyLooks(AxisX, AxisX2, AxisY, AxisY2, BackColor, ChartAreaBackColor, LegendVisible, LegendFont,
                LegendForeColor, LegendBackColor, Miscellaneous, XCursor, YCursor);
            var curves = _view.GraphPane.CurveList;
            for (int i = 0; i < curves.Count && i < Series.Count; i++)
            {
                curves[i].Label.Text = Series[i].Name;
            }
        }
    }
}
