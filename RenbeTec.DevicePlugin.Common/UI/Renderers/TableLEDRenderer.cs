/*
 * Draws small status glyphs centred in a cell rectangle: an LED dot, a sliding switch, a check box
 * and an input/output direction badge. Each static Draw method centres a fixed-size shape inside
 * bounds using integer offsets, picks its colours from the state flag, and then swaps them for
 * light gray when enable is false. It turns on anti-aliasing only for its own drawing and sets
 * SmoothingMode to Default when it is done. Pens, brushes and fonts are created on every call and
 * disposed by using blocks, so no drawing state is kept between calls.
 */
using System.Drawing;

namespace RenbeTec.DevicePlugin.Common.UI.Renderers
{
    /// <summary>
    /// Draws a 12 by 12 outline ring with an 8 by 8 filled disc inside it, both in one colour.
    /// </summary>
    internal sealed class LEDRenderer
    {
        /// <summary>
        /// FromArgb(255, ...) makes the named colour fully opaque; it replaces the state colours
        /// whenever enable is false.
        /// </summary>
        private static readonly Color DISABLE_COLOR = Color.FromArgb(255, Color.LightGray);

        internal static void Draw(Graphics g, Rectangle bounds, bool isOn, bool enable)
        {
            var drawMargin = 2;
            var outercircleSize = 12;
            var outercircleHeight = 12;

            // The inner disc is the ring shrunk by the margin on each side: 12 - 2*2 = 8 pixels
            // square.
            var innerCircleWidth = outercircleSize - 2 * drawMargin;
            var innerCircleHeight = outercircleHeight - 2 * drawMargin;



            // Integer centring: for a 20 by 16 cell at (0,0), X = (20-12)/2 = 4 and Y = (16-12)/2
            // = 2. In a cell smaller than 12 pixels the offset turns negative and the glyph
            // reaches past bounds on both sides.
            var ellipseX = bounds.X + (bounds.Width - outercircleSize) / 2;
            var ellipseY = bounds.Y + (bounds.Height - outercircleHeight) / 2;

            // Shifting by the margin keeps the 8-pixel disc concentric with the 12-pixel ring.
            var filledEllipseX = ellipseX + drawMargin;
            var filledEllipseY = ellipseY + drawMargin;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // On is light green and off is a dark green; the enable test runs second, so
            // enable=false gives gray whatever isOn is.
            Color ellipseColor = isOn ? Color.LightGreen : Color.FromArgb(255, 10, 80, 10);
            ellipseColor = enable ? ellipseColor : DISABLE_COLOR;

            using (SolidBrush ledBrush = new SolidBrush(ellipseColor))
            using (Pen borderPeb = new Pen(ellipseColor, 1))
            {
                // The ring is stroked first and the disc filled inside it, which leaves a thin gap
                // between outline and disc.
                g.DrawEllipse(borderPeb, ellipseX, ellipseY, outercircleSize, outercircleHeight);
                g.FillEllipse(ledBrush, filledEllipseX, filledEllipseY, innerCircleWidth, innerCircleHeight);
            }

            // This sets Default, not whatever mode the caller had before the call.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
        }
    }

    /// <summary>
    /// Draws a 20 by 10 track filled with the state colour and a 6 by 6 white knob at the right end
    /// when on and the left end when off.
    /// </summary>
    internal sealed class SwitchRenderer
    {
        private static readonly Color DISABLE_COLOR = Color.FromArgb(255, Color.LightGray);

        internal static void Draw(Graphics g, Rectangle bounds, bool isOn, bool enable)
        {
            var drawMargin = 1;

            var totalWidth = 20;
            var totalHeight = 10;

            var borderX = bounds.X + (bounds.Width - totalWidth) / 2;
            var borderY = bounds.Y + (bounds.Height - totalHeight) / 2;

            var borderRect = new Rectangle(borderX, borderY, totalWidth, totalHeight);


            var bgColor = Color.Gray;
            var slideColor = Color.White;
            // The track is LimeGreen when on and DimGray when off; the disabled colour replaces
            // both.
            var swcColor = isOn ? Color.FromArgb(255, Color.LimeGreen) : Color.FromArgb(255, Color.DimGray);
            swcColor = enable ? swcColor : DISABLE_COLOR;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush swcBrush = new SolidBrush(swcColor))
            {
                using (SolidBrush slideBrush = new SolidBrush(slideColor))
                using (Pen borderPen = new Pen(bgColor))
                {
                    // The track is filled before the knob so that the knob is painted over it.
                    g.FillRectangle(swcBrush, borderRect);

                    var slideWidth = 6;
                    var slideHeight = 6;

                    // The knob sits drawMargin + 1 = 2 pixels in from the edge: for a track at
                    // X=0, on gives 20-6-1-1 = 12 and off gives 0+1+1 = 2.
                    var slideX = isOn ? borderRect.Right - slideWidth - drawMargin - 1 : borderRect.X + drawMargin + 1;

                    // Centred vertically in the track: (10-6)/2 = 2 pixels below its top.
                    var slideY = borderRect.Y + (borderRect.Height - slideHeight) / 2;

                    var slideRect = new Rectangle(slideX, slideY, slideWidth, slideHeight);

                    g.FillRectangle(slideBrush, slideRect);
                }
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
        }
    }

    /// <summary>
    /// Draws a 10 by 10 rounded outline, with a 6 by 6 filled square in the middle when checked.
    /// </summary>
    internal sealed class CheckBoxRenderer
    {
        private static readonly Color DISABLE_COLOR = Color.FromArgb(255, Color.LightGray);
        internal static void Draw(Graphics g, Rectangle bounds, bool isChecked, bool enable)
        {

            // 计算矩形区域的宽度和高度
            var width = 10;
            var height = 10;

            // 计算开关控件左上角的坐标
            var x = bounds.X + (bounds.Width - width) / 2;
            var y = bounds.Y + (bounds.Height - height) / 2;

            // 计算圆角大小（可自定义调整）
            var cornerRadius = 2;

            // 计算带圆角的矩形的坐标和尺寸
            Rectangle rect = new Rectangle(x, y, width, height);

            // Traces the outline clockwise from the top edge; each straight side stops
            // cornerRadius short of a corner, and AddArc puts a quarter ellipse (start angles 270,
            // 0, 90, 180, sweep 90) in a cornerRadius-sized box at each corner. GraphicsPath links
            // consecutive segments with straight lines, and CloseFigure joins the last arc back to
            // the start.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius, rect.Y);
            path.AddArc(rect.Right - cornerRadius, rect.Y, cornerRadius, cornerRadius, 270, 90);
            path.AddLine(rect.Right, rect.Y + cornerRadius, rect.Right, rect.Bottom - cornerRadius);
            path.AddArc(rect.Right - cornerRadius, rect.Bottom - cornerRadius, cornerRadius, cornerRadius, 0, 90);
            path.AddLine(rect.Right - cornerRadius, rect.Bottom, rect.X + cornerRadius, rect.Bottom);
            path.AddArc(rect.X, rect.Bottom - cornerRadius, cornerRadius, cornerRadius, 90, 90);
            path.AddLine(rect.X, rect.Bottom - cornerRadius, rect.X, rect.Y + cornerRadius);
            path.AddArc(rect.X, rect.Y, cornerRadius, cornerRadius, 180, 90);
            path.CloseFigure();

            // Enabled, the border is opaque DimGray and the mark black; disabled, both turn light
            // gray.
            var borderColor = Color.FromArgb(255, Color.DimGray);
            borderColor = enable ? borderColor : DISABLE_COLOR;

            var innerColor = enable ? Color.Black : DISABLE_COLOR;

            // 创建画笔和画刷对象
            using (Pen borderPen = new Pen(borderColor))
            using (SolidBrush swcBrush = new SolidBrush(innerColor))
            {

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // 绘制带圆角的矩形
                g.DrawPath(borderPen, path);

                // 选中时绘制内部矩形
                if (isChecked)
                {
                    int innerWidth = 6;
                    int innerHeight = 6;
                    // The mark is centred in the box with a (10-6)/2 = 2 pixel inset.
                    int innerX = x + (width - innerWidth) / 2;
                    int innerY = y + (height - innerHeight) / 2;
                    Rectangle innerRect = new Rectangle(innerX, innerY, innerWidth, innerHeight);
                    // The mark is drawn only after the outline, so an unchecked box shows just the
                    // border.
                    g.FillRectangle(swcBrush, innerRect);
                }
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
        }
    }

    /// <summary>
    /// Draws a 14 by 14 rounded square with a faint fill, an opaque border and a bold "O" for
    /// output or "I" for input centred in it.
    /// </summary>
    internal sealed class DIODirectionSymbolRender
    {
        private static readonly Color DISABLE_COLOR = Color.FromArgb(255, Color.LightGray);

        internal static void Draw(Graphics g, Rectangle bounds, bool isOutput, bool enable)
        {
            // 计算矩形区域的宽度和高度
            var width = 14;
            var height = 14;

            // 计算开关控件左上角的坐标
            var x = bounds.X + (bounds.Width - width) / 2;
            var y = bounds.Y + (bounds.Height - height) / 2;

            // 计算圆角大小（可自定义调整）
            var cornerRadius = 2;

            // 计算带圆角的矩形的坐标和尺寸
            var rect = new Rectangle(x, y, width, height);

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius, rect.Y);
            path.AddArc(rect.Right - cornerRadius, rect.Y, cornerRadius, cornerRadius, 270, 90);
            path.AddLine(rect.Right, rect.Y + cornerRadius, rect.Right, rect.Bottom - cornerRadius);
            path.AddArc(rect.Right - cornerRadius, rect.Bottom - cornerRadius, cornerRadius, cornerRadius, 0, 90);
            path.AddLine(rect.Right - cornerRadius, rect.Bottom, rect.X + cornerRadius, rect.Bottom);
            path.AddArc(rect.X, rect.Bottom - cornerRadius, cornerRadius, cornerRadius, 90, 90);
            path.AddLine(rect.X, rect.Bottom - cornerRadius, rect.X, rect.Y + cornerRadius);
            path.AddArc(rect.X, rect.Y, cornerRadius, cornerRadius, 180, 90);
            path.CloseFigure();

            // Alpha 50 keeps the fill faint over the cell, while the border uses the same hue
            // fully opaque; output is LightBlue and input DodgerBlue.
            var bgColor = isOutput ? Color.FromArgb(50, Color.LightBlue) : Color.FromArgb(50, Color.DodgerBlue);
            var borderColor = isOutput ? Color.FromArgb(255, Color.LightBlue) : Color.FromArgb(255, Color.DodgerBlue);
            var textColor = isOutput ? Color.Blue : Color.DodgerBlue;

            // The disabled fill keeps some transparency (alpha 100), but the border and letter
            // turn opaque gray.
            bgColor = enable ? bgColor : Color.FromArgb(100, DISABLE_COLOR);
            borderColor = enable ? borderColor : Color.FromArgb(255, DISABLE_COLOR);
            textColor = enable ? textColor : Color.FromArgb(255, DISABLE_COLOR);

            string directionText = isOutput ? "O" : "I";

            // 创建画笔和画刷对象
            using (SolidBrush innerBrush = new SolidBrush(bgColor))
            using (Pen borderPen = new Pen(borderColor))
            using (Font font = new Font("Tahoma",8, FontStyle.Bold))
            using (SolidBrush textBrush = new SolidBrush(textColor))
            {

                // The fill comes before the outline so that the border stroke is not covered.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // 绘制带圆角的矩形
                g.FillPath(innerBrush, path);
                g.DrawPath(borderPen, path);

                // 绘制文字
                var textSize = g.MeasureString(directionText, font);
                var textX = x + (width - textSize.Width) / 2;
                var textY = y + (height - textSize.Height) / 2;
                g.DrawString(directionText, font, textBrush, new PointF(textX, textY));
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
        }
    }
}
