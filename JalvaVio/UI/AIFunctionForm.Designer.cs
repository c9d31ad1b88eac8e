using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    public partial class AIFunctionForm : DockContent
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var win = this.FindInAncestor<AIForm>(30);
            if (win == null)
            {
                return;
            }
            win.PreparingDataVisualizer(this);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            BeforeClosing(this);
        }

        void BeforeClosing(Control control)
        {
            foreach (Control item in control.Controls)
            {
                if (item is DataVisualizer.AIDataPanel)
                {
                    (item as DataVisualizer.AIDataPanel).BeforeClosing();
                }
                BeforeClosing(item);
            }
        }
    }
}
