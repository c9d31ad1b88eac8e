/*
 * Hosts a single analog-output data panel. Assigning PreparedData stores the array and pushes it
 * straight into the panel's visualizer, so every assignment re-renders. The constructor sets the
 * icon and chart style, and the layout methods only write the form's key.
 */
using JalvaVio.UI.DataVisualizer;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    public partial class AODataForm : DockContent, ILayout
    {
        private double[,] _preparedData;

        public double[,] PreparedData
        {
            get { return _preparedData; }
            set
            {
                // There is no equality check, so assigning the same array again still triggers a
                // render.
                _preparedData = value;
                RenderData();
            }
        }

        public AODataForm()
        {
            InitializeComponent();
            
            Init();
        }

        public void LoadLayout()
        {
        }

        public void SaveLayout()
        {
        }

        public string GetLayoutKey()
        {
            return FormUtil.GetKey(this);
        }

        public void UpdateSelfXmlNode(System.Xml.XmlNode xmlNode)
        {
            System.Xml.XmlAttribute attr = xmlNode.OwnerDocument.CreateAttribute("KEY");
            attr.Value = GetLayoutKey();
            xmlNode.Attributes.Append(attr);
        }

        public void InitSelf(string layoutKey)
        {
        }

        private void Init()
        {
            Icon = Properties.Resources.earthquake_ico;

            aoDataPanel.SetStyle("DVAOChartView");

            // Closing hides the DockPanelSuite content instead of disposing it, so the form and
            // its data survive being reopened.
            HideOnClose = true;
        }

        private void RenderData()
        {
            aoDataPanel.DataVisualizer.UpdateData(_preparedData);
        }
    }
}
