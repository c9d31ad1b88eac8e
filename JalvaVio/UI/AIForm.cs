/*
 * Hosts one analog-input channel of a device in a dockable form. InitSelf parses a four-part
 * layout key into plugin, device and channel, gets a data portal for them, then an actuator, and
 * embeds the actuator's own control form in a left-docked pane. SetDataPortal must run before
 * SetActuator, because the actuator is given the portal's DataQueue, and _deviceInfo must already
 * be set, because the pane's key is built from it. When the device reports new sampling
 * information, channel names and units are pushed into every visualizer in the control tree. The
 * toolbar runs either continuous acquisition or a one-shot capture that stops after the first
 * published data, and the dock layout is saved and loaded under this form's key.
 */
using JalvaVio.Data;
using RenbeTec.DevicePlugin.Actuator;
using JalvaVio.Plugin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
namespace JalvaVio.UI
{
    using DB = JalvaVio.DB.Models;

    public partial class AIForm : DockContent, IHasDockPanel, ILayout
    {
        /// <summary>
        /// Plugin name, device name and channel name, in that order, as parsed from the layout key;
        /// child forms are looked up with keys of the form "Prefix-plugin-device-channel".
        /// </summary>
        private Tuple<string, string, string> _deviceInfo;
        private AnalogInputPluginActuator _actuator = null;
        private AIDataPortal _dataPortal = null;
        private Form targetForm;
        internal AIDataPortal DataPortal
        {
            get { return _dataPortal; }
            set { _dataPortal = value; }
        }

        private bool _isRunning;
        /// <summary>
        /// The setter acts only on a real change. It swaps the start and stop image and disables
        /// the one-shot button while running, so the two acquisition modes cannot be started
        /// together from the toolbar.
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                if (_isRunning != value)
                {
                    _isRunning = value;
                    this.ControlCrossThreadInvoke(() =>
                    {
                        startOrStopToolStripButton.State = !_isRunning;
                        startOrStopToolStripButton.Image = _isRunning ? Properties.Resources.stop : Properties.Resources.start;
                        oneshotToolStripButton.Enabled = !_isRunning;
                        toolStrip.Invalidate();
                    });
                }
            }
        }

        private bool _isOneShotMode;
        private bool _isOneShotModeRunning;
        /// <summary>
        /// Holds only a flag with no UI side effects; IsOneShotModeRunning also writes it.
        /// </summary>
        public bool IsOneShotMode
        {
            get { return _isOneShotMode; }
            set
            {
                if (_isOneShotMode != value)
                {
                    _isOneShotMode = value;
                }
            }
        }

        /// <summary>
        /// Setting this also sets IsOneShotMode to the same value. While a one-shot runs, the
        /// start/stop button is disabled, mirroring how IsRunning disables the one-shot button.
        /// </summary>
        public bool IsOneShotModeRunning
        {
            get { return _isOneShotModeRunning; }
            set
            {
                if (_isOneShotModeRunning != value)
                {
                    _isOneShotModeRunning = value;
                    _isOneShotMode = value;
                    this.ControlCrossThreadInvoke(() =>
                    {
                        oneshotToolStripButton.State = _isOneShotModeRunning ? false : true;
                        startOrStopToolStripButton.Enabled = !_isOneShotModeRunning;
                        toolStrip.Invalidate();
                    });
                }
            }
        }

        public AIForm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// A null portal only shows a message and leaves the current portal in place; otherwise the
        /// portal is stored and started with the idle publish interval of 50, the same value the
        /// stop branch of startOrStopToolStripButton_Click restores.
        /// </summary>
        public void SetDataPortal(AIDataPortal dataPortal)
        {
            if (dataPortal == null)
            {
                MessageBox.Show("Failed to create data portal.");
                return;
            }
            _dataPortal = dataPortal;
            _dataPortal.PublishIntervalTime = 50;
            _dataPortal.Start();
        }
        /// <summary>
        /// Filled by the SamplingInformationChanged handler in SetActuator and read by
        /// PreparingDataVisualizer, which does nothing while the names are still null.
        /// </summary>
        string[] _samplingInfoChannelNames;
        string[] _units;
        double _samplingInfoSampleRate;
        public void SetActuator(AnalogInputPluginActuator actuator)
        {
            if (actuator == null)
            {
                return;
            }

            _actuator = actuator;

            _actuator.SamplingInformationChanged += (s, e) =>
            {
                _actuator.GetSamplingInformation(out string[] channelNames, out _samplingInfoSampleRate);

                // Raw channel names carry an optional unit after "@@": "Ch1@@V" yields name "Ch1"
                // and unit "V", while "Ch2" yields name "Ch2" and an empty unit.
                _samplingInfoChannelNames = channelNames.Select(x => x.Split(new string[] { "@@" }, StringSplitOptions.None)[0]).ToArray();
                _units = channelNames.Select(x =>
                {
                    var ss = x.Split(new string[] { "@@" }, StringSplitOptions.None);
                    if (ss.Length < 2) return "";
                    return ss[1];
                }).ToArray();

                _dataPortal.SampleRate = _samplingInfoSampleRate;

                // Starts at this form, so every nested channel panel and data panel gets the new
                // channels.
                PreparingDataVisualizer(this);
            };

            // When the device task ends on its own, the actuator is stopped and IsRunning is
            // reset, which restores the start image and re-enables the one-shot button.
            _actuator.TaskTerminated += (s, e) =>
            {
                if (_actuator == null)
                {
                    MessageBox.Show("Please set device first.");
                    return;
                }
                this._actuator.Stop();
                IsRunning = false;
            };

            // The actuator writes samples into the portal's queue, so _dataPortal has to be set
            // before this call.
            _actuator.DataQueue = _dataPortal.DataQueue;

            // The actuator's control form is turned into a borderless child control that fills its
            // host.
            targetForm = _actuator.TargetInstance as Form;
            targetForm.TopLevel = false;
            targetForm.FormBorderStyle = FormBorderStyle.None;
            targetForm.Dock = DockStyle.Fill;

            var key = $"AIForm-ControlPanel-{_deviceInfo.Item1}-{_deviceInfo.Item2}-{_deviceInfo.Item3}";
            var form = FormUtil.GetForm("DockContent", key) as DockContent;
            // A control panel that is already visible is left as it is.
            if (form.Visible) return;

            form.Controls.Add(targetForm);
            form.Text = targetForm.Text;
            form.CloseButtonVisible = false;
            form.DockHandler.AllowEndUserDocking = false;
            form.DockHandler.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft;
            form.BringToFront();
            var state = DockState.DockLeft;
            this.ShowDockContent(form, state);
            DockPanelUtil.SetMinSize(state, dockPanel, targetForm, 4);
            targetForm.Show();
        }

        /// <summary>
        /// Walks the control tree depth-first. Each ChannelSelectionPanel gets the names, the units
        /// and a selection of all channels, and each AIDataPanel's visualizer gets the same data
        /// and is refreshed with SetOption(null). AIFunctionForm calls this on load, so child forms
        /// opened later also receive the current channels.
        /// </summary>
        public void PreparingDataVisualizer(Control control)
        {
            if (this._samplingInfoChannelNames == null) return;
            if (control is ChannelSelectionPanel)
            {
                (control as ChannelSelectionPanel).SetValues(this._samplingInfoChannelNames,
                    this._units, this._samplingInfoChannelNames.Select(x => { return true; }).ToArray());
            }
            else if (control is DataVisualizer.AIDataPanel)
            {
                (control as DataVisualizer.AIDataPanel).DataVisualizer.ChannelSelections = this._samplingInfoChannelNames.Select(x => { return true; }).ToArray();
                (control as DataVisualizer.AIDataPanel).DataVisualizer.Channels = this._samplingInfoChannelNames;
                (control as DataVisualizer.AIDataPanel).DataVisualizer.Units = this._units;
                (control as DataVisualizer.AIDataPanel).DataVisualizer.SetOption(null);
            }

            if (control.Controls == null || control.Controls.Count == 0) return;
            foreach (Control item in control.Controls)
            {
                this.PreparingDataVisualizer(item);
            }
        }

        public void ShowDockContent(DockContent dockContent, DockState dockState = DockState.Document)
        {
            dockContent.Show(dockPanel, dockState);
        }

        /// <summary>
        /// Accepts only keys that split on '-' into exactly four parts, the first being "AIForm":
        /// "AIForm-PluginA-Dev1-ai0" gives ("PluginA", "Dev1", "ai0"). A name that itself contains
        /// '-' yields more parts and the key is ignored. If nothing is stored for this form's own
        /// key, the default time and frequency layout is shown.
        /// </summary>
        public void InitSelf(string layoutKey)
        {
            if (string.IsNullOrEmpty(layoutKey))
            {
                return;
            }
            var ss = layoutKey.Split('-');
            if (ss.Length != 4)
            {
                return;
            }
            if (ss[0] != nameof(AIForm))
            {
                return;
            }

            var devicePluginName = ss[1];
            var deviceName = ss[2];
            var channelName = ss[3];

            _deviceInfo = new Tuple<string, string, string>(devicePluginName, deviceName, channelName);

            this.SetDataPortal(AnalogDataPortalProvider.GetAIDataPortal(AIDataPortal.GetName(new Tuple<string, string, string>(devicePluginName, deviceName, channelName))));
            this.SetActuator(PluginManager.GetAnalogInputPluginActuator(devicePluginName, deviceName, channelName));

            var currentLayoutKey = GetLayoutKey();
            if (string.IsNullOrEmpty(currentLayoutKey))
            {
                return;
            }


            string layoutValue = DB.Layout.GetValue(currentLayoutKey);
            if (string.IsNullOrEmpty(layoutValue))
            {
                this.DefaultLayout();
            }
        }

        /// <summary>
        /// Restores the dock arrangement saved by SaveLayout; without a key or a stored value the
        /// panel is left unchanged.
        /// </summary>
        public void LoadLayout()
        {
            var layoutKey = GetLayoutKey();
            if (string.IsNullOrEmpty(layoutKey))
            {
                return;
            }
            string layoutValue = DB.Layout.GetValue(layoutKey);
            if (string.IsNullOrEmpty(layoutValue))
            {
                return;
            }
            DockPanelUtil.LoadLayoutFromString(dockPanel, nameof(AIForm), layoutKey, layoutValue);
        }

        /// <summary>
        /// Records this form's key as a "KEY" attribute on the node it is given.
        /// </summary>
        public void UpdateSelfXmlNode(XmlNode xmlNode)
        {
            var att = xmlNode.OwnerDocument.CreateAttribute("KEY");
            att.Value = GetLayoutKey();
            xmlNode.Attributes.Append(att);
        }

        public string GetLayoutKey()
        {
            return FormUtil.GetKey(this);
        }

        /// <summary>
        /// Stores the serialized dock panel under this form's key; an empty layout or key skips the
        /// save.
        /// </summary>
        public void SaveLayout()
        {
            var layout = DockPanelUtil.SaveLayoutAsString(dockPanel);
            if (string.IsNullOrEmpty(layout))
            {
                return;
            }
            var layoutKey = GetLayoutKey();
            if (string.IsNullOrEmpty(layoutKey))
            {
                return;
            }

            DB.Layout.Save(layoutKey, layout);
        }

        /// <summary>
        /// Both flags already default to false, so these setters see no change and leave the
        /// designer's initial button states untouched.
        /// </summary>
        void Init()
        {
            IsRunning = false;
            IsOneShotModeRunning = false;

            var theme = new VS2015LightTheme();
            theme.ColorPalette.MainWindowActive.Background = Color.WhiteSmoke;
            dockPanel.Theme = theme;
        }

        /// <summary>
        /// Shows the frequency form as a document, then docks the time form into the left half
        /// (0.50) of the frequency form's pane. If either form is missing or is not a DockContent,
        /// nothing is shown.
        /// </summary>
        void DefaultLayout()
        {
            var key1 = $"AITimeDomainForm-{_deviceInfo.Item1}-{_deviceInfo.Item2}-{_deviceInfo.Item3}";
            var key2 = $"AIFreqDomainForm-{_deviceInfo.Item1}-{_deviceInfo.Item2}-{_deviceInfo.Item3}";

            var timeDomainFrom = FormUtil.GetForm("AITimeDomainForm", key1);
            var freqDomainForm = FormUtil.GetForm("AIFreqDomainForm", key2);

            if (timeDomainFrom == null || freqDomainForm == null) return;
            if (!(timeDomainFrom is DockContent) || !(freqDomainForm is DockContent)) return;

            this.ShowDockContent(nameof(AIFreqDomainForm), key2);
            (timeDomainFrom as DockContent).Show((freqDomainForm as DockContent).Pane, DockAlignment.Left, 0.50);
        }

        /// <summary>
        /// Calls Load and then Clear on every AIDataPanel in the tree, so plots start empty for a
        /// new acquisition.
        /// </summary>
        void LoadAIDataPanel(Control control)
        {
            if (control is DataVisualizer.AIDataPanel)
            {
                (control as DataVisualizer.AIDataPanel).Load();
                (control as DataVisualizer.AIDataPanel).Clear();
            }

            if (control.Controls == null || control.Controls.Count == 0) return;
            foreach (Control item in control.Controls)
            {
                this.LoadAIDataPanel(item);
            }
        }

        /// <summary>
        /// The old state is captured before IsRunning flips. Stopping restores the 50 interval and
        /// drains the queue, dropping any samples left over. Starting resets the panels, clears any
        /// cancel function left by a one-shot and publishes at interval 1. A background thread then
        /// disables the button for one second so a quick second click cannot toggle the device
        /// again.
        /// </summary>
        private void startOrStopToolStripButton_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }
            var isRunning = this.IsRunning;
            this.IsRunning = !this.IsRunning;

            if (isRunning)
            {
                this._actuator.Stop();
                _dataPortal.PublishIntervalTime = 50;
                while (_dataPortal.DataQueue.TryDequeue(out var aiData)) ;
            }
            else
            {
                this.LoadAIDataPanel(this);
                _dataPortal.CancelPublishFn = null;
                _dataPortal.PublishIntervalTime = 1;
                this._actuator.Start();
            }

            new Thread(() =>
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        startOrStopToolStripButton.Enabled = false;
                    }));
                }
                Thread.Sleep(1000);
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        startOrStopToolStripButton.Enabled = true;
                    }));
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// From idle, subscribes the local handler and starts the device. The first DataPublished
        /// then sets a cancel function returning true, stops the device, unsubscribes and clears
        /// the running flag. Clicking while a one-shot is running stops it by hand.
        /// </summary>
        private void measureToolStripButton_Click(object sender, EventArgs e)
        {
            if (_actuator == null)
            {
                MessageBox.Show("Please set device first.");
                return;
            }

            if (IsOneShotModeRunning)
            {
                this._actuator.Stop();
                _dataPortal.DataPublished -= dataPublished;
            }
            else
            {
                this.LoadAIDataPanel(this);
                _dataPortal.CancelPublishFn = null;
                _dataPortal.DataPublished += dataPublished;
                this._actuator.Start();
            }

            IsOneShotModeRunning = !IsOneShotModeRunning;

            void dataPublished(object s1, PublishDataEventArgs e1)
            {
                _dataPortal.CancelPublishFn = () => { return true; };
                this._actuator.Stop();
                _dataPortal.DataPublished -= dataPublished;
                IsOneShotModeRunning = false;
            }
        }

        /// <summary>
        /// Opens the time-domain form for the same plugin, device and channel.
        /// </summary>
        private void timeToolStripButton_Click(object sender, EventArgs e)
        {
            var key = $"AITimeDomainForm-{_deviceInfo.Item1}-{_deviceInfo.Item2}-{_deviceInfo.Item3}";
            this.ShowDockContent(nameof(AITimeDomainForm), key);
        }

        /// <summary>
        /// Opens the frequency-domain form for the same plugin, device and channel.
        /// </summary>
        private void freqToolStripButton_Click(object sender, EventArgs e)
        {
            var key = $"AIFreqDomainForm-{_deviceInfo.Item1}-{_deviceInfo.Item2}-{_deviceInfo.Item3}";
            this.ShowDockContent(nameof(AIFreqDomainForm), key);
        }

        /// <summary>
        /// Stops the device if one was set and removes this form's portal from the provider.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            _actuator?.Stop();
            AnalogDataPortalProvider.RemoveAIDataPortal(_dataPortal);
        }

        /// <summary>
        /// Opens the strip form for the same plugin, device and channel.
        /// </summary>
        private void StripToolStripButton_Click(object sender, System.EventArgs e)
        {
            var key = $"AIStripDomainForm-{_deviceInfo.Item1}-{_deviceInfo.Item2}-{_deviceInfo.Item3}";
            this.ShowDockContent(nameof(AIStripDomainForm), key);
        }
    }
}
