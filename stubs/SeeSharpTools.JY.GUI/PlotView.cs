// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace SeeSharpTools.JY.GUI
{
    /// <summary>
    /// The ZedGraph control the charts draw in. Before each paint it lets its chart hand over the current
    /// settings, so a setting made after a plot still shows.
    /// </summary>
    public class PlotView : ZedGraphControl
    {
        internal event Action BeforePaint;

        public PlotView()
        {
            Dock = DockStyle.Fill;
            var pane = GraphPane;
            pane.Title.IsVisible = false;
            pane.IsFontsScaled = false;
            pane.Border.IsVisible = false;
            pane.XAxis.Title.IsVisible = false;
            pane.YAxis.Title.IsVisible = false;
            // A waveform fills the X range without a margin.
            pane.XAxis.Scale.MinGrace = pane.XAxis.Scale.MaxGrace = 0;
        }

        /// <summary>The drawn lines.</summary>
        public CurveList Series
        {
            get { return GraphPane.CurveList; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            BeforePaint?.Invoke();
            base.OnPaint(e);
        }

        /// <summary>
        /// Points of one line at x0 + i * dx. Above maxPoints, each stretch of the line gives only its minimum and
        /// maximum, in their order, so peaks stay visible.
        /// </summary>
        internal static PointPairList MakePoints(double[] y, double x0, double dx, int maxPoints)
        {
            var list = new PointPairList();
            int stretch = (maxPoints >= 2 && y.Length > maxPoints) ? (int)Math.Ceiling(y.Length / (maxPoints / 2.0)) : 1;
            for (int start = 0; start < y.Length; start += stretch)
            {
                int end = Math.Min(start + stretch, y.Length), iMin = start, iMax = start;
                for (int i = start + 1; i < end; i++)
                {
                    if (y[i] < y[iMin]) iMin = i;
                    if (y[i] > y[iMax]) iMax = i;
                }
                int first = Math.Min(iMin, iMax), second = Math.Max(iMin, iMax);
                list.Add(x0 + first * dx, y[first]);
                if (second != first)
                {
                    list.Add(x0 + second * dx, y[second]);
                }
            }
            return list;
        }

        /// <summary>Line colours, used in turn.</summary>
        internal static readonly Color[] Palette =
        {
            Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta,
            Color.Olive, Color.Navy, Color.DeepPink, Color.DarkCyan
        };

        /// <summary>Hands the looks shared by the charts to the pane.</summary>
        internal void ApplyLooks(EasyChartXAxis axisX, EasyChartXAxis axisX2, EasyChartXAxis axisY, EasyChartXAxis axisY2,
            Color backColor, Color chartAreaBackColor, bool legendVisible, Font legendFont, Color legendForeColor,
            Color legendBackColor, EasyChartXMiscellaneous miscellaneous, EasyChartXCursor xCursor, EasyChartXCursor yCursor)
        {
            var pane = GraphPane;
            axisX.ApplyLooks(pane.XAxis);
            axisX2.ApplyLooks(pane.X2Axis);
            axisY.ApplyLooks(pane.YAxis);
            axisY2.ApplyLooks(pane.Y2Axis);
            pane.Fill = new Fill(backColor);
            pane.Chart.Fill = chartAreaBackColor.IsEmpty ? new Fill() : new Fill(chartAreaBackColor);
            pane.Legend.IsVisible = legendVisible;
            if (legendFont != null)
            {
                pane.Legend.FontSpec.Family = legendFont.FontFamily.Name;
                pane.Legend.FontSpec.Size = legendFont.SizeInPoints;
            }
            pane.Legend.FontSpec.FontColor = legendForeColor;
            pane.Legend.Fill = new Fill(legendBackColor);
            IsShowContextMenu = miscellaneous.ShowFunctionMenu;
            IsEnableHZoom = xCursor.Mode == EasyChartXCursor.CursorMode.Zoom;
            IsEnableVZoom = yCursor.Mode == EasyChartXCursor.CursorMode.Zoom;
        }
    }
}
