// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System.Drawing;
using ZedGraph;

namespace SeeSharpTools.JY.GUI
{
    /// <summary>
    /// Settings of one chart axis. The chart hands them to its ZedGraph axis on each paint (looks) and each plot
    /// (range); settings ZedGraph has no counterpart for are kept as values.
    /// </summary>
    public class EasyChartXAxis
    {
        public enum GridStyle
        {
            Solid,
            Dash,
            DashDot,
            Dot
        }

        public enum AxisTextOrientation
        {
            Auto,
            Horizontal
        }

        public enum AxisTextPosition
        {
            Center,
            Far
        }

        public enum LogarithmicLabelStyle
        {
            Normal,
            Power
        }

        public enum AutoScaleMode
        {
            Always
        }

        /// <summary>When true the range follows the data; otherwise it is Minimum to Maximum.</summary>
        public bool AutoScale { get; set; } = true;
        public AutoScaleMode AutoScalingMode { get; set; }
        public bool AutoZoomReset { get; set; }
        public Color Color { get; set; } = Color.Black;
        public bool InitWithScaleView { get; set; }
        public bool IsLogarithmic { get; set; }
        /// <summary>Kept as a value: labels are drawn level.</summary>
        public int LabelAngle { get; set; }
        public bool LabelEnabled { get; set; } = true;
        /// <summary>A .NET number format for the labels; null leaves the format to ZedGraph.</summary>
        public string LabelFormat { get; set; }
        /// <summary>Kept as a value: ZedGraph's log axis is base 10.</summary>
        public double LogarithmBase { get; set; } = 10D;
        public LogarithmicLabelStyle LogLabelStyle { get; set; }
        public Color MajorGridColor { get; set; } = Color.Black;
        public int MajorGridCount { get; set; } = -1;
        public bool MajorGridEnabled { get; set; } = true;
        public GridStyle MajorGridType { get; set; }
        public double MaxGridCountPerPixel { get; set; }
        public double Maximum { get; set; } = 1D;
        public double MinGridCountPerPixel { get; set; }
        public double Minimum { get; set; }
        public Color MinorGridColor { get; set; } = Color.Black;
        public bool MinorGridEnabled { get; set; }
        public GridStyle MinorGridType { get; set; }
        public bool ShowLogarithmicLines { get; set; }
        public Color TickLineColor { get; set; } = Color.Black;
        public float TickWidth { get; set; } = 1F;
        public string Title { get; set; } = "";
        public AxisTextOrientation TitleOrientation { get; set; }
        public AxisTextPosition TitlePosition { get; set; }
        public double ViewMaximum { get; set; } = 1D;
        public double ViewMinimum { get; set; }

        internal void ApplyLooks(Axis axis)
        {
            var type = IsLogarithmic ? AxisType.Log : AxisType.Linear;
            if (axis.Type != type)
            {
                axis.Type = type;
            }
            axis.Color = Color;
            axis.Title.Text = Title ?? "";
            axis.Title.IsVisible = !string.IsNullOrEmpty(Title);
            axis.Scale.IsVisible = LabelEnabled;
            if (LabelFormat != null)
            {
                axis.Scale.Format = LabelFormat;
            }
            else
            {
                axis.Scale.FormatAuto = true;
            }
            axis.MajorTic.Color = axis.MinorTic.Color = TickLineColor;
            axis.MajorTic.PenWidth = axis.MinorTic.PenWidth = TickWidth;
            SetGrid(axis.MajorGrid, MajorGridEnabled, MajorGridColor, MajorGridType);
            SetGrid(axis.MinorGrid, MinorGridEnabled, MinorGridColor, MinorGridType);
        }

        internal void ApplyRange(Axis axis)
        {
            axis.Scale.MinAuto = axis.Scale.MaxAuto = AutoScale;
            if (!AutoScale)
            {
                axis.Scale.Min = Minimum;
                axis.Scale.Max = Maximum;
            }
        }

        private static void SetGrid(MinorGrid grid, bool visible, Color color, GridStyle style)
        {
            grid.IsVisible = visible;
            grid.Color = color;
            switch (style)
            {
                case GridStyle.Solid:
                    grid.DashOn = 1F;
                    grid.DashOff = 0F;
                    break;
                case GridStyle.Dash:
                    grid.DashOn = 5F;
                    grid.DashOff = 5F;
                    break;
                case GridStyle.DashDot:
                    grid.DashOn = 6F;
                    grid.DashOff = 3F;
                    break;
                case GridStyle.Dot:
                    grid.DashOn = 1F;
                    grid.DashOff = 2F;
                    break;
            }
        }
    }
}
