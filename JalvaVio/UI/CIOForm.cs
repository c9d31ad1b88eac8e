/*
 * Hosts a counter I/O plugin's own form inside a dockable page and lets the user start and stop
 * that plugin from one toolbar button. The constructor looks up the actuator and subscribes to
 * TaskTerminated. Shown embeds the actuator's TargetInstance form in the panel. The button click
 * flips IsRunning and then calls Start or Stop, and closing unsubscribes and stops. IsRunning is
 * the one running flag shared by the click, termination and closing paths, and its setter keeps
 * the button's text, colour and image in step with it.
 */
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using JalvaVio.Plugin;
using JalvaVio.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    public partial class CIOForm : DockContent
    {
        /// <summary>
        /// Null when the plugin manager finds no actuator for the given names. The click, Shown and
        /// closing handlers check for that, and the termination handler is only subscribed when it
        /// is set.
        /// </summary>
        private CounterIOPluginActuator _actuator;
        private bool _isRunning = false;
        /// <summary>
        /// 是否正在运行
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                // Acts only on a change and runs the button update on the UI thread. The button
                // State is the inverse of running: State true (stopped) goes with the start image,
                // and false (running) goes with the stop image.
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

        public CIOForm(string moduleName, string resourceName, string platformName, string counterID)
        {
            InitializeComponent();
            // For example, counterID "2" gives the caption "Counter 2".
            Text = "Counter " + counterID;
            _actuator = DevicePluginManager.GetCounterIOPluginActuator(moduleName, resourceName, platformName, counterID);
            if (_actuator == null) return;
            _actuator.TaskTerminated += CIOActuator_TaskTerminated;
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
                // The old value is kept so the button can flip before the actuator call while the
                // right call is still chosen. An exception from Start or Stop goes to HandleError.
                bool wasRunning = _isRunning;
                IsRunning = !_isRunning;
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

        private void CIOForm_Shown(object sender, EventArgs e)
        {
            if (_actuator == null) return;
            Form frm = (_actuator.TargetInstance) as Form;
            // A Form must stop being top-level before it can be added to another control's
            // Controls, and Fill makes it follow the panel's size. Clearing the panel first leaves
            // a single embedded form if Shown runs again.
            frm.TopLevel = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;
            panel.Controls.Clear();
            panel.Controls.Add(frm);
            frm.Show();
        }

        private void CIOForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_actuator != null)
                {
                    // Unsubscribing before Stop means a TaskTerminated raised after this point no
                    // longer reaches this closing form.
                    _actuator.TaskTerminated -= CIOActuator_TaskTerminated;
                    _actuator.Stop();
                }
                // Set through the field, not through IsRunning, so no button update is queued for
                // a closing form.
                _isRunning = false;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

        }

        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(CIOForm));
        private void CIOActuator_TaskTerminated(object sender, EventArgs e)
        {
            // Raised by the actuator when its task ends. It stops the actuator and clears
            // IsRunning, which returns the button to its start look.
            _actuator.Stop();
            GuiUtility.ControlCrossThreadInvoke(this, () => IsRunning = false);
        }

        private void HandleError(Exception ex)
        {
            // Logs an empty message together with the exception, then shows the user only the
            // exception's message.
            _log.Error("", ex);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
