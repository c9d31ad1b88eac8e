/*
 * Settings form with no controls; building it only applies the layout resources from its designer
 * part.
 */
using System.Windows.Forms;

using JalvaVio.Properties;

namespace JalvaVio.UI.Settings
{
    public partial class ColorSettingForm : System.Windows.Forms.Form
    {
        public ColorSettingForm()
        {
            InitializeComponent();
        }
    }
}
