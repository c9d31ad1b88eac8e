/*
 * Dialog that edits a shared AIFormPlusSetting object in place. The constructor copies
 * ProcessLengthAuto into the two radio buttons and ProcessLengthInSamples into the numeric box. OK
 * writes both values back before closing; Cancel closes without writing. The sample box is
 * editable only while the manual option is checked.
 */
using AIFormPlusSetting = JalvaVio.UI.AIFormPlus.AIFormPlusSetting;
using System;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    /// <summary>
    /// AI的“Setting”窗口
    /// </summary>
    public partial class AISettingForm : Form
    {
        private AIFormPlusSetting _aiFormPlusSetting;

        /// <summary>
        /// Initializes a new instance of the <see cref="AISettingForm"/> class.
        /// </summary>
        /// <param name="aiFormPlusSetting">The ai form plus setting.</param>
        public AISettingForm(AIFormPlusSetting aiFormPlusSetting)
        {
            InitializeComponent();
            _aiFormPlusSetting = aiFormPlusSetting;
            _guiProcessLengthAuto.Checked = aiFormPlusSetting.ProcessLengthAuto;
            _guiProcessLengthManual.Checked = !aiFormPlusSetting.ProcessLengthAuto;
            _guiProcessLengthInSamples.Enabled = !_guiProcessLengthAuto.Checked;
            // NumericUpDown rejects values outside its designer range of 10 to 10,000,000 with an
            // ArgumentOutOfRangeException, so a stored length outside that range fails
            // construction.
            _guiProcessLengthInSamples.Value = _aiFormPlusSetting.ProcessLengthInSamples;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _aiFormPlusSetting.ProcessLengthAuto = _guiProcessLengthAuto.Checked;
            _aiFormPlusSetting.ProcessLengthInSamples = (int)_guiProcessLengthInSamples.Value;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GuiControlEnabledState_Changed(object sender, EventArgs e)
        {
            // Setting Checked in the constructor raises CheckedChanged before the handle exists,
            // so the handler returns early there, and the constructor sets Enabled itself on the
            // line after.
            if (!IsHandleCreated)
            {
                return;
            }
            _guiProcessLengthInSamples.Enabled = !_guiProcessLengthAuto.Checked;
        }
    }
}
