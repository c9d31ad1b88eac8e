/*
 * Settings form whose designer part binds a number box straight to the VAL_FREQ_MAX_POINTS
 * setting.
 */
using System.Windows.Forms;

using JalvaVio.Properties;
namespace JalvaVio.UI.Settings
{
    public partial class AIFuncSettingForm : System.Windows.Forms.Form
    {
        public AIFuncSettingForm()
        {
            InitializeComponent();
        }
    }
}
