/*
 * Owner-draws a ListBox whose rows are TwoLineListItem objects, each shown as a first line and a
 * smaller second line. Every row has a fixed height of 50 pixels. The font and colour properties
 * are read on each draw. Hovering a row puts its second line in a tooltip. Items of any other type
 * get only a background.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    public class TwoLineListItem
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
    }

    /// <summary>
    /// Rows are drawn by OnDrawItem, because the constructor switches to fixed-height owner
    /// drawing.
    /// </summary>
    public class TwoLineListBox : ListBox
    {
        /// <summary>
        /// A single tooltip serves the whole control, and its text is replaced as the mouse moves
        /// over rows.
        /// </summary>
        private ToolTip toolTip = new ToolTip();
        public TwoLineListBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = 50;
        }

        [Category("Appearance"), Description("The font of the first line")]
        public Font Line1Font { get { return _line1Font; } set { _line1Font = value; } }

        [Category("Appearance"), Description("The font of the second line")]
        public Font Line2Font { get { return _line2Font; } set { _line2Font = value; } }

        [Category("Appearance"), Description("The color of the first line")]
        public Color Line1Color { get { return _line1Color; } set { _line1Color = value; } }

        [Category("Appearance"), Description("The color of the second line")]
        public Color Line2Color { get { return _line2Color; } set { _line2Color = value; } }

        [Category("Appearance"), Description("The color of the selected item background")]
        public Color SelectionBgColor { get { return _selectionBgColor; } set { _selectionBgColor = value; } }

        // Internal fields to the properties
        private Font _line1Font = new Font("Tahoma", 9);
        private Font _line2Font = new Font("Tahoma", 7.5f);
        private Color _line1Color = Color.Black;
        private Color _line2Color = Color.DimGray;
        private Color _selectionBgColor = Color.AliceBlue;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The index is -1 when the list asks for a draw with no item, so nothing is drawn.
            if (e.Index < 0) return;
            e.DrawBackground();

            // Draw selection background if focused
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                e.Graphics.FillRectangle(new SolidBrush(_selectionBgColor), e.Bounds);

            // Items that are not TwoLineListItem stop here with only their background drawn.
            if (!(this.Items[e.Index] is TwoLineListItem item)) return;

            var padding = new Padding(5, 5, 5, 5);
            // A 5-pixel inset on each side. For example, bounds of (0, 50, 200, 50) give an area
            // of (5, 55, 190, 40). The two 20-pixel lines then sit at y 55 and y 75 and fill the
            // 40 pixels.
            Rectangle fullArea = new Rectangle(e.Bounds.Left + padding.Left,
                                e.Bounds.Top + padding.Top,
                                e.Bounds.Width - padding.Left - padding.Right,
                                e.Bounds.Height - padding.Top - padding.Bottom);
            RectangleF rectLine1 = new RectangleF(fullArea.Left, fullArea.Top, fullArea.Width, 20);
            RectangleF rectLine2 = new RectangleF(fullArea.Left, fullArea.Top + 20, fullArea.Width, 20);

            e.Graphics.DrawString(item.Line1, _line1Font, new SolidBrush(this._line1Color), rectLine1);
            e.Graphics.DrawString(item.Line2, _line2Font, new SolidBrush(this._line2Color), rectLine2);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // IndexFromPoint returns -1 over empty space below the items, which the range check
            // filters out.
            var index = this.IndexFromPoint(e.Location);
            if (index >= 0 && index < this.Items.Count)
            {
                var dataObj = Items[index];
                if (dataObj is TwoLineListItem model)
                {
                    var toolTipText = model.Line2;
                    // The tooltip is attached to the whole list, so its text switches to the
                    // hovered row's second line.
                    toolTip.SetToolTip(this, toolTipText);
                }
            }
        }
    }
}
