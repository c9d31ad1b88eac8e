/*
 * Hosts a digital I/O plugin's form in a dockable page and starts or stops the plugin from a
 * toolbar button. The actuator is looked up once in the constructor, and its TargetInstance form
 * is embedded in the panel when the page is first shown. IsRunning is the running flag shared by
 * the click handler, the actuator's TaskTerminated handler and the closing handler, and its setter
 * mirrors it on the button. Closing detaches the handler before stopping, so a termination event
 * is not handled by a page that is going away.
 */
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using RenbeTec.Public.Struct;
using JalvaVio.Plugin;
using JalvaVio.Properties;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    public partial class DIOForm : DockContent
    {
        /// <summary>
        /// Stays null when no actuator matches the module, resource and platform names. A click
        /// then shows a message, and Shown and closing do nothing with it.
        /// </summary>
        private DigitalIOPluginActuator _actuator;
        private bool _isRunning = false;
        /// <summary>
        /// 是否正在运行
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                // Repeated assignments of the same value do nothing. On a change, the button State
                // is set to the opposite of running, and the start or stop image is swapped, with
                // the update run on the UI thread.
                if (_isRunning != value)
                {
                    _isRunning = value;
                    Util.ControlCrossThreadInvoke(this, () =>
                    {
                        this.startOrStopToolStripButton.State = !_isRunning;
                        this.startOrStopToolStripButton.Image = _isRunning ? Resources.stop : Resources.start;
                    });
                }
            }
        }

        public DIOForm(string moduleName, string resourceName, string platformName)
        {
            InitializeComponent();
            _actuator = DevicePluginManager.GetDigitalIOPluginActuator(moduleName, resourceName, platformName);
            if (_actuator == null) return;
            _actuator.TaskTerminated += DIOActuator_TaskTerminated;
        }

        private void StartOrStop_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }

            try
            {
                // The previous value chooses between Stop and Start after the property, and with
                // it the button, has already been flipped. Failures from either call are logged
                // and shown by HandleError.
                bool wasRunning = IsRunning;
                IsRunning = !IsRunning;
                if (wasRunning)
                {
                    _actuator.Stop();
                }
                else
                {
                    _actuator.Start();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void DIOForm_Shown(object sender, EventArgs e)
        {
            if (_actuator == null) return;
            Form frm = (_actuator.TargetInstance) as Form;
            // The plugin's form must be made non-top-level before it can be added as a child of
            // the panel. It is then shown borderless and filling the panel, replacing anything the
            // panel held.
            frm.TopLevel = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;
            panel.Controls.Clear();
            panel.Controls.Add(frm);
            frm.Show();
        }

        private void DIOForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_actuator != null)
                {
                    // The handler is removed before Stop, so no TaskTerminated from this actuator
                    // runs on the page once it starts closing.
                    _actuator.TaskTerminated -= DIOActuator_TaskTerminated;
                    _actuator.Stop();
                }
                // Assigned to the field directly, which skips the setter's button update.
                _isRunning = false;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

        }

        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(DIOForm));
        private void DIOActuator_TaskTerminated(object sender, EventArgs e)
        {
            // Runs when the actuator reports its task has ended. It stops the actuator, then
            // resets IsRunning so the button offers Start again.
            _actuator.Stop();
            GuiUtility.ControlCrossThreadInvoke(this, () => IsRunning = false);
        }

        private void HandleError(Exception ex)
        {
            // The exception is written to the class logger with an empty message, and its message
            // is shown in an error box.
            _log.Error("", ex);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
