/*
 * Log settings dialog; its designer part binds each control to application settings.
 */
using JalvaVio.UI.Settings;
using System.Windows.Forms;

namespace JalvaVio.UI.Settings
{
    public partial class LogSettingForm : Form
    {
        public LogSettingForm()
        {
            InitializeComponent();
        }
    }
}
