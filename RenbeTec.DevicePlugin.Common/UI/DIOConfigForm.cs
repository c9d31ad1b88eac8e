/*
 * Hosts a static and a dynamic DIO configuration panel in one form and lets a pair of radio
 * buttons choose which one is active. Init builds a panel for each config map that is not null and
 * picks the mode, with static taking precedence. The getters, UpdateDIData and EnableConfigPanel
 * forward to the panel of the current mode; they return null or do nothing when no mode is set.
 * Mode switches pass through SetSelectedMode, which toggles panel visibility and raises
 * SelectedModeChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common.UI
{
    public partial class DIOConfigForm : Form
    {
        #region Members
        /// <summary>
        /// GetSelectedMode returns these same strings, so callers can compare against them.
        /// </summary>
        private static readonly string STATIC_MODE = "Static";
        private static readonly string DYNAMIC_MODE = "Dynamic";

        private StaticDIOConfigPanel _staticDIOConfigPanel;
        private DynamicDIOConfigPanel _dynamicDIOConfigPanel;

        /// <summary>
        /// Stays null until a radio button becomes checked, which happens only in Init when at
        /// least one map is given.
        /// </summary>
        private string _selectedMode;
        private Dictionary<string, object> _staticConfigMap;
        private Dictionary<string, object> _dynamicConfigMap;
        #endregion
        
        #region Properties
        #endregion
        #region Events
        public event EventHandler PortEnableChanged;
        public event EventHandler DirectionChanged;
        public event EventHandler SelectedModeChanged;
        public event EventHandler<DODataChangedEventArgs> DODataChanged;
        #endregion
        #region Constructor
        public DIOConfigForm()
        {
            InitializeComponent();
            // Captions switch to Chinese only for the exact culture name zh-CN.
            this.modeGroupBox.Text = System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN" ? "模式" : "Mode";
            this.staticModeRadioButton.Text = System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN" ? "静态" : "Static";
            this.dynamicModeRadioButton.Text = System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN" ? "动态" : "Dynamic";
        }
        #endregion
        #region Functions

        /// <summary>
        /// Call this after subscribers attach to PortEnableChanged, DirectionChanged and
        /// DODataChanged. The static panel receives those delegates as they stand at this call, and
        /// because delegates are immutable, handlers added later never reach it.
        /// </summary>
        public void Init(Dictionary<string, object> staticConfigMap, Dictionary<string, object> dynamicConfigMap)
        {
            this._staticConfigMap = staticConfigMap;
            this._dynamicConfigMap = dynamicConfigMap;
            if (staticConfigMap != null)
            {
                this.staticModeRadioButton.Enabled = true;
                this._staticDIOConfigPanel = new StaticDIOConfigPanel(this.PortEnableChanged, this.DirectionChanged, this.DODataChanged);
                this._staticDIOConfigPanel.Dock = DockStyle.Fill;
                this._staticDIOConfigPanel.Init(this._staticConfigMap);
                this.panel.Controls.Add(this._staticDIOConfigPanel);
                // Checking the radio raises CheckedChanged, which sets the mode to Static and
                // raises SelectedModeChanged before the dynamic panel exists.
                this.staticModeRadioButton.Checked = true;
            }
            else
            {
                // A missing map disables its radio button so that mode can't be picked.
                this.staticModeRadioButton.Enabled = false;
            }

            if (dynamicConfigMap != null)
            {
                this.dynamicModeRadioButton.Enabled = true;
                this._dynamicDIOConfigPanel = new DynamicDIOConfigPanel();
                this._dynamicDIOConfigPanel.Dock = DockStyle.Fill;
                this._dynamicDIOConfigPanel.Init(this._dynamicConfigMap);
                this.panel.Controls.Add(this._dynamicDIOConfigPanel);
                // Dynamic mode is chosen here only when no static map was given, so static wins
                // when both are present.
                if (this._selectedMode == null)
                {
                    this.dynamicModeRadioButton.Checked = true;
                }
            }
            else
            {
                this.dynamicModeRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Returns null when no mode is selected, as when Init received two null maps or has not
        /// run.
        /// </summary>
        public bool[] GetPortsEnableStatus()
        {
            if (this._selectedMode == STATIC_MODE)
            {
                return this._staticDIOConfigPanel.GetPortsEnable();
            }
            else if (this._selectedMode == DYNAMIC_MODE)
            {
                return this._dynamicDIOConfigPanel.GetPortsEnable();
            }
            else
            {
                return null;
            }
        }

        public List<bool[]> GetDirectionMap()
        {
            if (this._selectedMode == STATIC_MODE)
            {
                return this._staticDIOConfigPanel.GetDirectionMap();
            }
            else if (this._selectedMode == DYNAMIC_MODE)
            {
                return this._dynamicDIOConfigPanel.GetDirectionMap();
            }
            else
            {
                return null;
            }
        }

        public string GetSelectedMode()
        {
            return this._selectedMode;
        }

        public bool[] GetDOData()
        {
            if (this._selectedMode == STATIC_MODE)
            {
                return this._staticDIOConfigPanel.GetDOData();
            }
            else if (this._selectedMode == DYNAMIC_MODE)
            {
                return this._dynamicDIOConfigPanel.GetDOData();
            }
            else
            {
                return null;
            }
        }

        public void UpdateDIData(bool[] diData)
        {
            if (this._selectedMode == STATIC_MODE)
            {
                this._staticDIOConfigPanel.UpdateDIData(diData);
            }
            else if (this._selectedMode == DYNAMIC_MODE)
            {
                this._dynamicDIOConfigPanel.UpdateDIData(diData);
            }
        }

        public void EnableConfigPanel(bool enable)
        {
            if (this._selectedMode == STATIC_MODE)
            {
                this._staticDIOConfigPanel.EnableConfigPanel(enable);
            }
            else if (this._selectedMode == DYNAMIC_MODE)
            {
                this._dynamicDIOConfigPanel.EnableConfigPanel(enable);
            }
        }
        /// <summary>
        /// The early return means SelectedModeChanged fires only when the mode actually changes;
        /// the null checks cover a mode whose map was null in Init.
        /// </summary>
        private void SetSelectedMode(string mode)
        {
            if (this._selectedMode == mode)
            {
                return;
            }

            if (mode == STATIC_MODE)
            {
                this._selectedMode = STATIC_MODE;
                if (this._staticDIOConfigPanel != null)
                {
                    this._staticDIOConfigPanel.Visible = true;
                }
                if (this._dynamicDIOConfigPanel != null)
                {
                    this._dynamicDIOConfigPanel.Visible = false;
                }
            }
            else if (mode == DYNAMIC_MODE)
            {
                this._selectedMode = DYNAMIC_MODE;
                if (this._staticDIOConfigPanel != null)
                {
                    this._staticDIOConfigPanel.Visible = false;
                }
                if (this._dynamicDIOConfigPanel != null)
                {
                    this._dynamicDIOConfigPanel.Visible = true;
                }
            }
            // Raised with null event args.
            this.SelectedModeChanged?.Invoke(this, null);
        }
        #endregion
        #region EventHandlers
        private void staticModeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked; ignoring that call makes
            // each switch run SetSelectedMode once.
            if (!this.staticModeRadioButton.Checked)
            {
                return;
            }
            SetSelectedMode(STATIC_MODE);
        }

        private void dynamicModeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.dynamicModeRadioButton.Checked)
            {
                return;
            }
            SetSelectedMode(DYNAMIC_MODE);
        }
        #endregion
    }
}
