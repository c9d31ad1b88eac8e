/*
 * Draws a black 3-pixel frame around a control that fills its parent, plus one divider line set
 * once in the constructor from a dock side and a ratio. The divider sits DockRatio of the way in
 * from the docked edge, and ResizeRedraw makes each size change repaint it at the same proportion.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenbeTec.GUI.Public
{
    /// <summary>
    /// 类DockControl:自定义控件
    /// </summary>
    public class DockControl : UserControl
    {
        public DockStyle DockStyle { get; private set; }
        public float DockRatio { get; private set; } = 0.5f;
        private readonly Pen pen = new Pen(Color.Black, 3f);
        public DockControl(DockStyle dockStyle, float dockRatio = 0.5f)
        {
            DockStyle = dockStyle;
            DockRatio = dockRatio;
            Dock = DockStyle.Fill;
            ResizeRedraw = true;
            Margin = new Padding(3, 3, 3, 3);
            Font= new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Regular);
            ForeColor = Color.Red;
            // Every DockStyle other than None is accepted; Fill matches no branch in OnPaint, so
            // it draws only the frame.
            if (DockStyle == DockStyle.None)
            {
                throw new ArgumentException("不支持None");
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // 绘制外边框
            float penWidth = pen.Width;
            // Inset by half the pen width so the 3-pixel stroke, centred on the path, spans
            // exactly 0 to Width and 0 to Height instead of being half clipped.
            g.DrawRectangle(pen, penWidth / 2f, penWidth / 2f, Width - penWidth, Height - penWidth);

            // 绘制分隔线
            if (DockStyle == DockStyle.Left)
            {
                // Measured from the left edge and truncated to int: Width 200 with ratio 0.3 gives
                // x = 60.
                int x = (int)(Width * DockRatio);
                Point start = new Point(x, 0);
                Point end = new Point(x, Height);
                g.DrawLine(pen, start, end);
            }
            else if (DockStyle == DockStyle.Right)
            {
                // Mirrors the left case from the right edge: Width 200 with ratio 0.3 gives x =
                // 140, 60 pixels from the right.
                int x = (int)(Width * (1 - DockRatio));
                Point start = new Point(x, 0);
                Point end = new Point(x, Height);
                g.DrawLine(pen, start, end);
            }
            else if (DockStyle == DockStyle.Top)
            {
                int y = (int)(Height * DockRatio);
                Point start = new Point(0, y);
                Point end = new Point(Width, y);
                g.DrawLine(pen, start, end);
            }
            else if (DockStyle == DockStyle.Bottom)
            {
                int y = (int)(Height * (1 - DockRatio));
                Point start = new Point(0, y);
                Point end = new Point(Width, y);
                g.DrawLine(pen, start, end);
            }
        }
    }
}
