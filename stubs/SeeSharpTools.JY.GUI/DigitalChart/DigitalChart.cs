// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System;
using System.Windows.Forms;
using ZedGraph;

namespace SeeSharpTools.JY.GUI.DigitalChart
{
    /// <summary>Element type of the samples a DigitalChart is given (1, 8, 16 or 32 lines).</summary>
    public enum DigitalChartInputType
    {
        Bool,
        Byte,
        UnsignedShort,
        UnsignedInt
    }

    /// <summary>
    /// A logic-analyser view drawn by ZedGraph: Plot draws one step trace per bit of the samples, bit 0 at the
    /// top, each trace in its own band.
    /// </summary>
    public class DigitalChart : UserControl
    {
        public DigitalChart()
        {
            Chart = new PlotView();
            Controls.Add(Chart);
            var pane = Chart.GraphPane;
            pane.XAxis.Title.Text = "Sample";
            pane.XAxis.Title.IsVisible = true;
            pane.YAxis.Scale.IsVisible = false;
            pane.YAxis.MajorTic.IsAllTics = false;
            pane.YAxis.MinorTic.IsAllTics = false;
            pane.Legend.Position = LegendPos.Right;
        }

        /// <summary>The ZedGraph view; Chart.Series holds one trace per bit.</summary>
        public PlotView Chart { get; }

        public void Plot(bool[] data)
        {
            Plot(data.Length, 1, i => data[i] ? 1u : 0u);
        }

        public void Plot(byte[] data)
        {
            Plot(data.Length, 8, i => data[i]);
        }

        public void Plot(ushort[] data)
        {
            Plot(data.Length, 16, i => data[i]);
        }

        public void Plot(uint[] data)
        {
            Plot(data.Length, 32, i => data[i]);
        }

        private void Plot(int sampleCount, int bitCount, Func<int, uint> sample)
        {
            var pane = Chart.GraphPane;
            pane.CurveList.Clear();
            for (int bit = 0; bit < bitCount; bit++)
            {
                // Each trace is 1 high within a band of 1.5, bit 0 in the top band.
                double baseLine = (bitCount - 1 - bit) * 1.5;
                var points = new PointPairList();
                for (int i = 0; i < sampleCount; i++)
                {
                    points.Add(i, baseLine + ((sample(i) >> bit) & 1u));
                }
                var curve = pane.AddCurve("Bit" + bit, points, PlotView.Palette[bit % PlotView.Palette.Length], SymbolType.None);
                curve.Line.StepType = StepType.ForwardStep;
            }
            pane.XAxis.Scale.Min = 0;
            pane.XAxis.Scale.Max = Math.Max(sampleCount - 1, 1);
            pane.YAxis.Scale.Min = -0.25;
            pane.YAxis.Scale.Max = (bitCount - 1) * 1.5 + 1.25;
            Chart.AxisChange();
            Chart.Invalidate();
        }
    }
}
