/*
 * Data grid that paints with double buffering, draws selected cells in their normal colours, and
 * lets Tab move focus out of the grid.
 */
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common.UI
{
    public class DoubleBufferedDataGridView : DataGridView
    {
        public DoubleBufferedDataGridView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DefaultCellStyle.SelectionBackColor = this.DefaultCellStyle.BackColor;
            this.DefaultCellStyle.SelectionForeColor = this.DefaultCellStyle.ForeColor;
            this.StandardTab = true;
        }
    }
}
