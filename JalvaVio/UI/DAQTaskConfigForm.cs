/*
 * An empty docked form whose only layout behaviour is writing its key as a "KEY" attribute; its
 * other layout methods do nothing.
 */
using JalvaVio.UI.DataVisualizer;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace JalvaVio.UI
{
    public partial class DAQTaskConfigForm : DockContent, ILayout
    {
        public DAQTaskConfigForm()
        {
            InitializeComponent();
        }

        public string GetLayoutKey()
        {
            return FormUtil.GetKey(this);
        }

        public void InitSelf(string layoutKey)
        {
           
        }

        public void LoadLayout()
        {
        }

        public void SaveLayout()
        {
        }

        public void UpdateSelfXmlNode(XmlNode xmlNode)
        {
            // The attribute comes from the node's owner document, and appending it replaces any
            // existing "KEY" attribute on that node.
            XmlAttribute attr = xmlNode.OwnerDocument.CreateAttribute("KEY");
            attr.Value = GetLayoutKey();
            xmlNode.Attributes.Append(attr);
        }
    }
}
