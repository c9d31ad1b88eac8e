/*
 * Contracts for hosts that show docking content, and for views that save and restore their layout
 * through an XML node and a key.
 */
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    interface IHasDockPanel
    {
        void ShowDockContent(DockContent dockContent, DockState dockState = DockState.Document);
    }

    interface ILayout
    {
        void LoadLayout();
        void SaveLayout();
        string GetLayoutKey();
        void UpdateSelfXmlNode(XmlNode xmlNode);
        void InitSelf(string layoutKey);
    }
}
