/*
 * A tab-like label that mirrors the text of a bound content control and draws an X close mark at
 * its right end while the mouse is over it. Painting fills a background that turns light blue when
 * IsSelected is true, then draws the text and the mark. A click inside the last drawn mark raises
 * Close and closes the content if it is a Form.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace RenbeTec.GUI.Public
{
    /// <summary>
    /// 带关闭按钮的Label控件：需绑定窗体
    /// 标签自动用绑定窗体的名称(Text)赋值
    /// </summary>
    public class LabelWithClose : Label
    {
        private const int CloseSize = 12; // 关闭按钮大小
        private Rectangle closeRect;
        private bool hover;
        private bool hoverClose;
        public bool IsSelected { get; set; }
        /// <summary>
        /// 委托：关闭窗体事件
        /// </summary>
        public event EventHandler Close; // 关闭事件

        public Control Content { get; set; }
        /// <summary>
        /// 判断鼠标是否在标签上左键按下
        /// </summary>
        public bool LeftMouseDown { get; set; }
        public LabelWithClose(string text, Control content)
        {
            Text = text;
            this.Content = content;
            AutoSize = false; // 禁用自动宽度
            Font = new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Regular);

            RecalculateSize();
            // 其他设置
            Padding = new Padding(0);
            Margin = new Padding(0);

            MouseCaptureChanged += LabelWithClose_MouseCaptureChanged;
            // content is dereferenced here to subscribe to its TextChanged, so it must not be
            // null.
            this.Content.TextChanged += Content_TextChanged;
        }

        private void RecalculateSize()
        {
            Size textSize = TextRenderer.MeasureText(Text, Font);
            // Reserves CloseSize * 2 + 6 = 30 pixels after the text: a text 80 wide gives a label
            // 110 wide, and DrawText clips the text back to 80.
            Size = new Size(textSize.Width + CloseSize * 2 + 6, textSize.Height); // 添加关闭按钮的空间
        }

        /// <summary>
        /// 文本属性变化后刷新标签名
        /// </summary>
        private void Content_TextChanged(object sender, EventArgs e)
        {
            // Keeps the label title in step with the content; the size is recomputed so a longer
            // title does not overlap the close mark.
            Text = Content.Text;
            RecalculateSize();
            OnTextChanged(EventArgs.Empty);
        }

        private void LabelWithClose_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Losing mouse capture clears both hover flags, so the mark is hidden at the next
            // repaint; no Invalidate is issued here.
            if (!Capture)
                hover = hoverClose = false;
        }

        /// <summary>
        /// 触发标签的Click事件
        /// </summary>
        public void OnClick()
        {
            base.OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// 触发关闭事件，并关闭绑定的窗体
        /// </summary>
        public void OnClose()
        {
            Close?.Invoke(this, EventArgs.Empty); // 触发关闭事件
            (Content as Form)?.Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while drawing is swallowed, and base.OnPaint is never called, so the
            // Label's own rendering and the Paint event subscribers do not run.
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                DrawBackground(g);
                DrawText(g);
                DrawClose(g);
            }
            catch
            {
                // ignored
            }
        }

        private void DrawBackground(Graphics g)
        {
            using (var brush = new SolidBrush(IsSelected ? Color.LightBlue : SystemColors.Control))
            {
                g.FillRectangle(brush, 0, 0, Width, Height);
            }
        }

        private void DrawText(Graphics g)
        {
            // 绘制标题文本
            TextRenderer.DrawText(g, Text, Font, new Rectangle(0, 0, Width - CloseSize * 2 - 6, Height), ForeColor, TextFormatFlags.VerticalCenter);
        }

        private void DrawClose(Graphics g)
        {
            if (!hover && !hoverClose)
                return;

            // closeRect is only updated here, while hovering; for a label 110 by 20 it lands at x
            // 90, y 4, 12 by 12. Before the first hover paint it is empty, so clicks cannot hit
            // it, and afterwards it keeps its last position.
            closeRect = new Rectangle(Width - CloseSize - 8, (Height - CloseSize) / 2, CloseSize, CloseSize);

            // 绘制关闭按钮
            using (Pen pen = new Pen(hoverClose ? Color.Red : Color.Gray, 2))
            {
                g.DrawLine(pen, closeRect.Left, closeRect.Top, closeRect.Right, closeRect.Bottom);
                g.DrawLine(pen, closeRect.Right, closeRect.Top, closeRect.Left, closeRect.Bottom);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = hoverClose = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // A click on the mark closes and returns early, so MouseClick subscribers are not
            // notified of it.
            if (closeRect.Contains(e.Location))
            {
                OnClose();
                return;
            }

            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool isClosing = closeRect.Contains(e.Location);
            if (isClosing != hoverClose)
            {
                hoverClose = isClosing;
                Invalidate();
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set only for the left button, but cleared by any button release in OnMouseUp.
            if (e.Button == MouseButtons.Left) LeftMouseDown = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            LeftMouseDown = false;
            base.OnMouseUp(e);
        }
    }
}
