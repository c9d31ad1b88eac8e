using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    internal class DockPanelUtil
    {
        internal static void ShowDockContent(DockPanel dockPanel, DockContent dockContent, DockState dockState = DockState.Document)
        {
            dockContent.Show(dockPanel, dockState);
        }

        /// <summary>
        /// Hosts that wrap their own DockPanel decide how the content is shown.
        /// </summary>
        internal static void ShowDockContent(IHasDockPanel dockPanel, DockContent dockContent, DockState dockState = DockState.Document)
        {
            dockPanel.ShowDockContent(dockContent, dockState);
        }

        /// <summary>
        /// 在任意窗口悬停时, 都保持和目标Content的最小可见区域
        /// </summary>
        /// <param name="dockState">窗口悬停位置</param>
        /// <param name="dockPanel">DockPanel控件</param>
        /// <param name="targetContent">目标Content</param>
        /// <param name="margin">DockPanel边缘边距</param>
        internal static void SetMinSize(DockState dockState, DockPanel dockPanel, Control targetContent, int margin = 4)
        {
            // Sets the dock portion so that side is as wide or tall as the target's client area
            // plus margin. For example, width 300 plus margin 4 in a 1216-wide panel gives 304 /
            // 1216 = 0.25. 1.0 forces floating-point division. Document, float and auto-hide
            // states are left unchanged.
            if (dockState == DockState.DockLeft)
            {
                dockPanel.DockLeftPortion = 1.0 * (targetContent.ClientSize.Width + margin) / dockPanel.Width;
                return;
            }

            if (dockState == DockState.DockRight)
            {
                dockPanel.DockRightPortion = 1.0 * (targetContent.ClientSize.Width + margin) / dockPanel.Width;
                return;
            }

            if (dockState == DockState.DockTop)
            {
                dockPanel.DockTopPortion = 1.0 * (targetContent.ClientSize.Height + margin) / dockPanel.Height;
                return;
            }

            if (dockState == DockState.DockBottom)
            {
                dockPanel.DockBottomPortion = 1.0 * (targetContent.ClientSize.Height + margin) / dockPanel.Height;
                return;
            }
        }

        internal static void CloseAllDockForms(DockPanel dockPanel)
        {
            // Copied to an array because closing a form removes it from Contents during the loop.
            foreach (var item in dockPanel.Contents.ToArray())
            {
                if (item is Form f && !f.IsDisposed)
                    f.Close();
            }
        }
    }
}
