using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    internal static class DockPanelUtil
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
        /// Shows the form registered under formKey, made through FormUtil.GetForm when missing.
        /// </summary>
        internal static void ShowDockContent(this IHasDockPanel dockPanel, string formType, string formKey)
        {
            dockPanel.ShowDockContent(FormUtil.GetForm(formType, formKey) as DockContent);
        }

        /// <summary>
        /// The panel's layout XML; the node of each ILayout content carries that content's key.
        /// </summary>
        internal static string SaveLayoutAsString(DockPanel dockPanel)
        {
            var stream = new MemoryStream();
            dockPanel.SaveAsXml(stream, Encoding.UTF8);
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(stream.ToArray()));
            // Content nodes are written in the order of dockPanel.Contents.
            var nodes = doc.SelectNodes("//Contents/Content");
            for (int i = 0; i < nodes.Count; i++)
            {
                (dockPanel.Contents[i] as ILayout)?.UpdateSelfXmlNode(nodes[i]);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// Restores a layout saved by SaveLayoutAsString; each keyed content is the form FormUtil
        /// holds (or makes) under its key, and contents without a key are left out.
        /// </summary>
        internal static void LoadLayoutFromString(DockPanel dockPanel, string formType, string layoutKey, string layoutValue)
        {
            var doc = new XmlDocument();
            doc.LoadXml(layoutValue);
            var keys = new Queue<string>(doc.SelectNodes("//Contents/Content").Cast<XmlNode>().Select(n => n.Attributes["KEY"]?.Value));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(layoutValue)))
            {
                // Called once per content node, in node order; the persist string is the content's
                // full type name.
                dockPanel.LoadFromXml(stream, persistString =>
                {
                    var key = keys.Dequeue();
                    return key == null ? null : FormUtil.GetForm(persistString.Split('.').Last(), key) as IDockContent;
                });
            }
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

        /// <summary>
        /// On Unix the pages sit in the dock container instead of the DockPanel; their forms are
        /// closed too, so the closing handlers run as they do on Windows.
        /// </summary>
        internal static void CloseAllDockForms(DockPanel dockPanel, RenbeTec.GUI.Public.DockContainer unixDockContainer)
        {
            CloseAllDockForms(dockPanel);
            foreach (var form in unixDockContainer.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Form>()).ToArray())
            {
                if (!form.IsDisposed)
                    form.Close();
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
