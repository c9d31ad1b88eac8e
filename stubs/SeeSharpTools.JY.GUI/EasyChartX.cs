// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace SeeSharpTools.JY.GUI
{
    /// <summary>
    /// A waveform chart drawn by ZedGraph: Plot draws each line of a 2-D array as one series over x0 + i * dx.
    /// </summary>
    public class EasyChartX : UserControl
    {
        public enum ChartGradientStyle
        {
            None
        }

        public enum FitType
        {
            Range,
            Vertical,
            CohenSutherland
        }

        private readonly PlotView _view = new PlotView();

        public EasyChartX()
        {
            Controls.Add(_view);
            _view.BeforePaint += ApplySettings;
        }

        /// <summary>Kept as a value: each Plot replaces the drawn data.</summary>
        public bool AutoClear { get; set; } = true;
        public EasyChartXAxis AxisX { get; } = new EasyChartXAxis();
        public EasyChartXAxis AxisX2 { get; } = new EasyChartXAxis();
        public EasyChartXAxis AxisY { get; } = new EasyChartXAxis();
        public EasyChartXAxis AxisY2 { get; } = new EasyChartXAxis();
        public Color ChartAreaBackColor { get; set; }
        /// <summary>Kept as a value: the chart area is filled plainly.</summary>
        public ChartGradientStyle GradientStyle { get; set; }
        public Color LegendBackColor { get; set; } = Color.Transparent;
        public Font LegendFont { get; set; }
        public Color LegendForeColor { get; set; } = Color.Black;
        public bool LegendVisible { get; set; } = true;
        public EasyChartXMiscellaneous Miscellaneous { get; } = new EasyChartXMiscellaneous();
        public EasyChartXSeriesCollection Series { get; } = new EasyChartXSeriesCollection();

        public int SeriesCount
        {
            get { return Series.Count; }
            set { Series.Count = value; }
        }

        /// <summary>Kept as a value: all series are drawn in one view.</summary>
        public bool SplitView { get; set; }
        public EasyChartXCursor XCursor { get; } = new EasyChartXCursor();
        public EasyChartXCursor YCursor { get; } = new EasyChartXCursor();

        /// <summary>
        /// Draws each row (MajorOrder.Row) or column (MajorOrder.Column) of yData as one series, sample i at
        /// xStart + i * xIncrement. The series list is fitted to the number of lines, up to MaxSeriesCount.
        /// </summary>
        public void Plot(double[,] yData, double xStart, double xIncrement, MajorOrder majorOrder = MajorOrder.Row)
        {
            bool byRow = majorOrder == MajorOrder.Row;
            int lineCount = Math.Min(yData.GetLength(byRow ? 0 : 1), Miscellaneous.MaxSeriesCount);
            int pointCount = yData.GetLength(byRow ? 1 : 0);
            Series.AdaptSeriesCount(lineCount);
            var pane = _view.GraphPane;
            pane.CurveList.Clear();
            var line = new double[pointCount];
            for (int s = 0; s < lineCount; s++)
            {
                for (int i = 0; i < pointCount; i++)
                {
                    line[i] = byRow ? yData[s, i] : yData[i, s];
                }
                var points = PlotView.MakePoints(line, xStart, xIncrement, Miscellaneous.MaxSeriesPointCount);
                pane.AddCurve(Series[s].Name, points, PlotView.Palette[s % PlotView.Palette.Length], SymbolType.None);
            }
            Rescale();
        }

        /// <summary>Removes the drawn data; the series settings stay.</summary>
        public void Clear()
        {
            _view.GraphPane.CurveList.Clear();
            Rescale();
        }

        /// <summary>Undoes any mouse zoom.</summary>
        public void ZoomReset()
        {
            _view.ZoomOutAll(_view.GraphPane);
        }

        private void Rescale()
        {
            var pane = _view.GraphPane;
            // A mouse zoom stays until ZoomReset.
            if (pane.ZoomStack.IsEmpty)
            {
                AxisX.ApplyRange(pane.XAxis);
                AxisY.ApplyRange(pane.YAxis);
            }
            _view.AxisChange();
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
                ((LineItem)curves[i]).Line.Width = (float)Series[i].Width;
            }
        }
    }
}
