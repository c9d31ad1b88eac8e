using System.Windows.Forms;
using JalvaVio.Data;

namespace JalvaVio.UI.DataVisualizer
{
    /// <summary>
    /// Hosts one AI data visualizer, made from a style name through DVUtil, and joins it to the
    /// data portal of the AIForm the panel sits in.
    /// </summary>
    public class AIDataPanel : UserControl
    {
        public IAIDataVisualizer DataVisualizer { get; private set; }

        public void SetStyle(string style)
        {
            DataVisualizer = DVUtil.CreateDataVisualizer<IAIDataVisualizer>(style);
            var control = DataVisualizer.CreateInstance(null);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        /// <summary>
        /// Subscribes the visualizer to the portal of the enclosing AIForm.
        /// </summary>
        public new void Load()
        {
            AIDataPortal.SetDataPortal(this.FindInAncestor<AIForm>().DataPortal, DataVisualizer);
        }

        public void Clear()
        {
            DataVisualizer.Clear();
        }

        public void BeforeClosing()
        {
            if (DataVisualizer.DataPortal != null)
                AIDataPortal.RemoveDataPortal(DataVisualizer.DataPortal, DataVisualizer);
        }
    }
}
