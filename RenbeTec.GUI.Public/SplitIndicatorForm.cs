/*
 * A form whose paint fills a strip IndicatorWidth thick in its BackColor, along the top edge when
 * Orientation is Horizontal and along the left edge otherwise, without calling base.OnPaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RenbeTec.GUI.Public
{
    public class SplitIndicatorForm:Form
    {
        public Orientation Orientation { get; set; }
        public int IndicatorWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var brush = new SolidBrush(this.BackColor);
            if (Orientation== Orientation.Horizontal)
            {
                e.Graphics.FillRectangle(brush, new Rectangle(0, 0, this.Width, IndicatorWidth));
            }
            else
            {
                e.Graphics.FillRectangle(brush, new Rectangle(0, 0, IndicatorWidth, this.Height));
            }
        }
    }
}
