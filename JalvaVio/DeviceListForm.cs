/*
 * Shows a top-most picker dialog that lists known devices in a tree, grouped under platform
 * headers, and a drawer that lists loaded device plugins. The tree and drawer are built in Init
 * when the form is first shown, not in the constructor. Double-clicking a device copies its model,
 * alias, platform and function list from the node's tuple Tag into SelectedDeviceInfo, sets
 * DialogResult to OK and closes, so the caller reads that property afterwards. The expand button
 * toggles the plugin drawer and re-centres the form after changing its width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenbeTec.EventLogger;
using JalvaVio.Plugin;
using JalvaVio.UI;

namespace JalvaVio
{
    public partial class DeviceListForm : Form
    {
		/// <summary>
		/// Shared by every instance, and used only by HandleError.
		/// </summary>
		private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(DeviceListForm));

		/// <summary>
		/// Tag value that marks platform header nodes, so the double-click handler can tell them
		/// apart from device nodes, whose Tag holds the device tuple.
		/// </summary>
		private const string CLASS_NODE = "ClassNode";

		#region PUBLIC PROPERTIES

		/// <summary>
		/// Filled only by a successful double-click on a device node, so read it only after the
		/// dialog returns OK.
		/// </summary>
		public SelectedDeviceInfo SelectedDeviceInfo
        {
            get { return _selectedDeviceInfo; }
            set { _selectedDeviceInfo = value; }

        }


        #endregion

        /// <summary>
        /// Current drawer state, flipped by expandBtn_Click through SetExpand.
        /// </summary>
        private bool _isExpanded;

        /// <summary>
        /// Collapsed form width, and the splitter distance given to the drawer, which also feeds
        /// the expanded width in SetExpand.
        /// </summary>
        private int _oldWidth = 313;
        private int _drawerWidth = 250;

        private WinformDrawer _drawer;

		#region UI CONTROLS CONSTRUCTOR

		private ListBox _devicePLuginsListBox;
		private SelectedDeviceInfo _selectedDeviceInfo;

		#endregion
		#region UI CONFIG

		public DeviceListForm()
        {
            InitializeComponent();

            // Created up front so the SelectedDeviceInfo property is never null, even when the
            // dialog is cancelled.
            _selectedDeviceInfo = new SelectedDeviceInfo();
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Builds the drawer and fills both lists here, so the layout work runs on first
            // display and SetExpand finds _drawer already set.
            Init();
        }


        #region INITIALIZE

        private void Init()
        {
            _devicePLuginsListBox = new JalvaVio.UI.TwoLineListBox()
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                Line1Font = new Font("黑体", 10f, FontStyle.Bold),
                Line2Font = new Font("黑体", 7.5f, FontStyle.Italic),
                Line1Color = Color.SteelBlue,
                Line2Color = Color.DimGray,
                Margin = new Padding(5, 5, 0, 0)
            };


            // A vertical split at _drawerWidth with a 10-pixel splitter, starting collapsed, with
            // the device tree and plugin list as its two contents.
            _drawer = new WinformDrawer().Init(d =>
            {
                d.IsVertical             = true;
                d.SplitterDistance       = _drawerWidth;
                d.DrawerOnTopOrLeft      = false;
                d.Expanded               = false;
                d.SplitterWidth          = 10;
            }).SetContent(deviceTreeView,_devicePLuginsListBox);

            var sp = _drawer.SplitContainer;
            sp.Dock        = DockStyle.Fill;
            // Replaces whatever the panel held from the designer with the split container, which
            // now hosts the tree view.
            panel.Controls.Clear();
            panel.Controls.Add(sp);
	        
            RenderDeviceTree();
            RenderDevicePluginListBox();
	        
	        // Starts collapsed, which also sets the button image and centres the form at
	        // _oldWidth.
	        SetExpand(false);
        }


        private void RenderDevicePluginListBox()
        {
            // One two-line item per plugin: its name on the first line and its assembly path on
            // the second.
            List<DevicePluginInfo> plugins = JalvaVio.Plugin.DevicePluginManager.plugins;
            _devicePLuginsListBox.Items.Clear();
            foreach (DevicePluginInfo plugin in plugins)
            {
                _devicePLuginsListBox.Items.Add(new TwoLineListItem()
                {
                    Line1 = plugin.Name,
                    Line2 = plugin.AssemblyFileFullPath
                });
            }
        }

        private void RenderDeviceTree()
        {
            // Cleared first so that rendering again does not duplicate nodes.
            deviceTreeView.Nodes.Clear();

            // Each header gets a distinct key and image index 1, while device nodes below use
            // image index 0.
            var tnUSB     = deviceTreeView.Nodes.Add("Type=1;log_id=0", "USB", 1, 1);
            tnUSB.NodeFont     = new Font("黑体", 9f, FontStyle.Regular);
            var tnPCI     = deviceTreeView.Nodes.Add("Type=1;log_id=1", "PCI", 1, 1);
            tnPCI.NodeFont     = new Font("黑体", 9f, FontStyle.Regular);
            var tnPXI     = deviceTreeView.Nodes.Add("Type=1;log_id=2", "PXI", 1, 1);
            tnPXI.NodeFont     = new Font("黑体", 9f, FontStyle.Regular);
            var tnPCIe    = deviceTreeView.Nodes.Add("Type=1;log_id=3", "PCIe", 1, 1);
            tnPCIe.NodeFont    = new Font("黑体", 9f, FontStyle.Regular);
            var tnPXIe    = deviceTreeView.Nodes.Add("Type=1;log_id=4", "PXIe", 1, 1);
            tnPXIe.NodeFont    = new Font("黑体", 9f, FontStyle.Regular);
            var tnDDA     = deviceTreeView.Nodes.Add("Type=1;log_id=5", "DDA", 1, 1);
            tnDDA.NodeFont     = new Font("黑体", 9f, FontStyle.Regular);
            var tnVirtual = deviceTreeView.Nodes.Add("Type=1;log_id=6", "Simulation", 1, 1);
            tnVirtual.NodeFont = new Font("黑体", 9f, FontStyle.Regular);
            var tnOther   = deviceTreeView.Nodes.Add("Type=1;log_id=7", "Other", 1, 1);

            // Maps a tuple's platform string to its header node; any unlisted or null value falls
            // to the Other node.
            TreeNode getClassNode(string platform)
            {
	            switch (platform)
	            {
		            case "USB":
			            return tnUSB;
		            case "PCI":
			            return tnPCI;
		            case "PXI":
			            return tnPXI;
		            case "PCIe":
			            return tnPCIe;
		            case "PXIe":
			            return tnPXIe;
		            case "DDA":
			            return tnDDA;
		            case "Simulation":
			            return tnVirtual;
		            default:
			            return tnOther;
	            }
            }
            tnVirtual.NodeFont  = new Font("黑体", 9f, FontStyle.Regular);


            tnUSB.Tag     = CLASS_NODE;
            tnPCI.Tag     = CLASS_NODE;
            tnPXI.Tag     = CLASS_NODE;
            tnPCIe.Tag    = CLASS_NODE;
            tnPXIe.Tag    = CLASS_NODE;
            tnDDA.Tag     = CLASS_NODE;
            tnVirtual.Tag = CLASS_NODE;
            tnOther.Tag   = CLASS_NODE;

            // Each entry is a tuple of model name, alias, platform and supported functions, the
            // same shape the double-click handler casts back to.
            foreach (var item in Program.deviceInfos)
            {

                var modelName = item.Item1;
                var aliasName = item.Item2;

                TreeNode platformNode = getClassNode(item.Item3);
                var name      = modelName + ":" + aliasName;

                // Text and key are "model:alias", for example "M1:Bench", and the whole tuple is
                // kept as the Tag for selection.
                platformNode.Nodes.Add(name, name, 0, 0).Tag = item;
            }

            // Headers that received no devices are removed, so only platforms with at least one
            // device appear.
            if (tnUSB.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnUSB);
            }

            if (tnPCI.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnPCI);
            }

            if (tnPXI.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnPXI);
            }

            if (tnPCIe.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnPCIe);
            }

            if (tnPXIe.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnPXIe);
            }

	        if (tnDDA.Nodes.Count == 0)
	        {
		        deviceTreeView.Nodes.Remove(tnDDA);
	        }

            if (tnVirtual.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnVirtual);
            }

            if (tnOther.Nodes.Count == 0)
            {
                deviceTreeView.Nodes.Remove(tnOther);
            }

            deviceTreeView.ExpandAll();

        }

        #endregion


        #region EVENT HANDLERS

        private void deviceTreeView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                var selectNode = deviceTreeView.SelectedNode;
                if (selectNode == null) { return; }
                var item = selectNode.Tag as object;
                if (item == null) { return; }

                // Header nodes carry the CLASS_NODE string as their Tag, so double-clicking a
                // header does nothing.
                if (new string[] { CLASS_NODE }.Contains(item))
                    return;

                _selectedDeviceInfo.ModelName   = (item as Tuple<string, string, string, string[]>).Item1;
                _selectedDeviceInfo.AliasName   = (item as Tuple<string, string, string, string[]>).Item2;
                _selectedDeviceInfo.PlatformType = (item as Tuple<string, string, string, string[]>).Item3;

                // Copies the function list into a new array, so SelectedDeviceInfo does not share
                // the array held in the node's tuple.
                _selectedDeviceInfo.SupportedFunctions = new string[(item as Tuple<string, string, string, string[]>).Item4.Length];
                Array.Copy((item as Tuple<string, string, string, string[]>).Item4, _selectedDeviceInfo.SupportedFunctions, _selectedDeviceInfo.SupportedFunctions.Length);

                // Setting DialogResult before Close lets a ShowDialog caller see OK and then read
                // SelectedDeviceInfo.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void expandBtn_Click(object sender, EventArgs e)
        {
            SetExpand(!_isExpanded);
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Stores the state, swaps the arrow image, resizes, re-centres, and then shows or hides
        /// the drawer.
        /// </summary>
        private void SetExpand(bool expanded)
        {
           _isExpanded = expanded;


	        expandBtn.Image = (expanded
		        ? Properties.Resources.navigate_before
		        : Properties.Resources.navigate_next);

            if (_isExpanded)
            {

                // Expanded width is 313 + 250 + 100 = 663 pixels, and the collapsed width returns
                // to 313.
                Width = _oldWidth + _drawerWidth + 100;
                SetToCenter();
                _drawer.ShowDrawer();
            }
            else
            {

                Width = _oldWidth;
                SetToCenter();
                _drawer.HideDrawer();
            }



        }

        /// <summary>
        /// Switches to manual positioning so the Left and Top set here take effect.
        /// </summary>
        private void SetToCenter()
        {
            StartPosition = FormStartPosition.Manual;
            // On a primary working area 1920 wide, a 663-wide form gets Left = (1920 - 663) / 2 =
            // 628.
            Left = (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;
            Top = (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2;
        }

        /// <summary>
        /// Logs the full exception and shows only its message to the user.
        /// </summary>
        private void HandleError(Exception ex)
        {
            _log.Error("", ex);

            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }






    /// <summary>
    /// Result of a device pick, holding the tuple fields and an independent copy of the function
    /// array.
    /// </summary>
    public class SelectedDeviceInfo
    {
        public string ModelName { get; set; }
        public string AliasName { get; set; }
        public string PlatformType { get; set; }
        public string[] SupportedFunctions { get; set; }
    }
}
