using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RenbeTec.GUI.Public
{
    /// <summary>
    /// 为控件提供SplitIndicatorForm的功能(无需增加窗体)
    /// </summary>
    public class SplitIndicatorPanel : UserControl
    {
        /// <summary>
        /// 伸缩指示器的方向
        /// </summary>
        public Orientation Orientation { get; set; }
        /// <summary>
        /// 分隔条位置(分隔条左上角点的坐标)
        /// </summary>
        public Point IndicatorLocation { get; set; }
        /// <summary>
        /// 分割条宽度
        /// </summary>
        public int IndicatorWidth { get; set; } = 5;

        public SplitIndicatorPanel()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer lets the shape set in OnPaint
            // show without a separate background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw // redraw when the size changes
                | ControlStyles.AllPaintingInWmPaint |// use the same painting for wm_paint and wm_erasebkgnd
                ControlStyles.DoubleBuffer, true);
            BackColor = Color.DarkGray;
            DoubleBuffered = true;
            _repaintTimer.Tick += (s, a) =>
            {
                _repaintTimer.Stop();
                _lastPaintTime = DateTime.MinValue;
                Invalidate();
            };
        }

        private readonly Timer _repaintTimer = new Timer { Interval = 33 };
        DateTime _lastPaintTime = DateTime.Now;
        private bool _isFirst=true;

        /// <summary>
        /// The base background is painted only while _isFirst is true, so background painting of
        /// the whole control depends on that flag.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_isFirst)
            {
                base.OnPaintBackground(e);
                _isFirst = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints closer than 33 ms apart are dropped, which caps region updates at about 30
            // per second; a dropped paint leaves the previous Region in place until a later repaint.
            if ((DateTime.Now - _lastPaintTime).TotalMilliseconds < 33)
            {
                if (!_repaintTimer.Enabled)
                {
                    _repaintTimer.Start();
                }
                return;
            }

            _lastPaintTime = DateTime.Now;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int width;
            int height;
            if (Orientation == Orientation.Horizontal)
            {
                width = Width;
                height = IndicatorWidth;
            }
            else
            {
                width = IndicatorWidth;
                height = Height;
            }

            // The control is clipped to the bar alone: for Horizontal at (0, 40) with
            // IndicatorWidth 5 on a 300-wide panel, only the 300 by 5 strip at y 40 stays visible.
            Rectangle newRegion = new Rectangle(IndicatorLocation.X, IndicatorLocation.Y, width, height);
            Region = new Region(newRegion);
        }
    }
}
