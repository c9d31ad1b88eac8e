using System.Windows.Forms;

namespace JalvaVio.UI.DataVisualizer
{
    /// <summary>
    /// Hosts one AO data visualizer, made from a style name through DVUtil.
    /// </summary>
    public class AODataPanel : UserControl
    {
        public IAODataVisualizer DataVisualizer { get; private set; }

        public void SetStyle(string style)
        {
            DataVisualizer = DVUtil.CreateDataVisualizer<IAODataVisualizer>(style);
            var control = DataVisualizer.CreateInstance(null);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }
    }
}
