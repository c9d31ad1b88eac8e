// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System.Drawing;

namespace SeeSharpTools.JY.GUI
{
    /// <summary>
    /// Settings of the X or Y cursor. Mode Zoom lets the mouse zoom along that axis (ZedGraph's own zoom); the
    /// other settings are kept as values.
    /// </summary>
    public class EasyChartXCursor
    {
        public enum CursorMode
        {
            Disabled,
            None,
            Zoom,
            Both,
            InteractionWithSelection
        }

        public bool AutoInterval { get; set; } = true;
        public Color Color { get; set; } = Color.DeepSkyBlue;
        public double Interval { get; set; } = 0.001D;
        public CursorMode Mode { get; set; }
        public Color SelectionColor { get; set; } = Color.LightGray;
        public double Value { get; set; } = double.NaN;
    }
}
