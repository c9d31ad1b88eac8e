using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenbeTec.GUI.Public
{
    /// <summary>
    /// 停靠位置选择事件:label 被拖放到 dockStyle 位置,dockRatio 为停靠一侧所占比例
    /// </summary>
    public delegate void ControlDockedEventHandler(LabelWithClose label, DockStyle dockStyle, float dockRatio);

    /// <summary>
    /// 可停靠选择（中间）面板: shown over the container while a page label is dragged; one
    /// DockControl per position (top, left, fill, right, bottom) takes the drop and raises
    /// ControlDocked with its DockStyle and DockRatio.
    /// </summary>
    public class DockPositionSelectionForm : Form
    {
        public event ControlDockedEventHandler ControlDocked;

        public DockPositionSelectionForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Size = new Size(240, 240);
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 3, ColumnCount = 3 };
            for (var i = 0; i < 3; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3f));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            }
            table.Controls.Add(CreateDockControl(DockStyle.Top), 1, 0);
            table.Controls.Add(CreateDockControl(DockStyle.Left), 0, 1);
            table.Controls.Add(CreateDockControl(DockStyle.Fill), 1, 1);
            table.Controls.Add(CreateDockControl(DockStyle.Right), 2, 1);
            table.Controls.Add(CreateDockControl(DockStyle.Bottom), 1, 2);
            Controls.Add(table);
        }

        private DockControl CreateDockControl(DockStyle dockStyle)
        {
            var dockControl = new DockControl(dockStyle) { AllowDrop = true };
            dockControl.DragEnter += (s, e) =>
            {
                e.Effect = e.Data.GetDataPresent(typeof(LabelWithClose)) ? DragDropEffects.Move : DragDropEffects.None;
            };
            dockControl.DragDrop += (s, e) =>
            {
                if (e.Data.GetData(typeof(LabelWithClose)) is LabelWithClose label)
                {
                    ControlDocked?.Invoke(label, dockControl.DockStyle, dockControl.DockRatio);
                }
            };
            return dockControl;
        }

        /// <summary>
        /// Shows the form over the center of control, in screen coordinates.
        /// </summary>
        public void ShowAtCenterOf(Control control)
        {
            var center = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            Location = new Point(center.X - Width / 2, center.Y - Height / 2);
            Show();
        }
    }
}
