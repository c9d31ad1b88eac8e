/*
 * A dockable window for one device, named by its module, alias and platform names. The constructor
 * keeps copies of these names and resolves a device actuator. It then shows either the WeifenLuo
 * DockPanel or the Unix DockContainer, depending on ApplicationGlobal.UseUnixDockContainer, and
 * hides the other. When the form is shown, toolbar buttons appear only for supported functions,
 * the counter menu is filled and one function page opens automatically. Each button looks up its
 * child form by an ID string in FormUtil, creates and registers it if it is missing, and then
 * shows it in whichever container is active.
 */
using System;
using System.Windows.Forms;
using RenbeTec.EventLogger;
using JalvaVio.Plugin;
using JalvaVio.UI;
using RenbeTec.DevicePlugin.Actuator;
using System.IO;
using RenbeTec.GUI.Public;
using System.Linq;
using System.Text.RegularExpressions;
using JalvaVio.Properties;
using RenbeTec.Public.Struct;
using WeifenLuo.WinFormsUI.Docking;
using RenbeTec.GUI;

namespace JalvaVio
{
    public partial class DAQForm : DockContent, IHasDockPanel
    {
        /// <summary>
        /// One logger shared by every instance; used for the pin-path error and by HandleError.
        /// </summary>
        private static readonly IEventLogger _log = LoggerManager.GetLogger(typeof(DAQForm));

        private string _deviceModuleName;
        private string _deviceAliasName;
        private string _devicePlatformName;

        /// <summary>
        /// Checked with exact, case-sensitive matches such as "AI" or "CIO" when setting button
        /// visibility and choosing the first page.
        /// </summary>
        private string[] _supportedFunctionNames;

        private DeviceInfoPluginActuator _deviceActuator;

        /// <summary>
        /// Full path of the pin image. It is built in DAQForm_Shown and read by
        /// GuiPinoutDiagram_Click, and it stays null until that path has been built.
        /// </summary>
        private string _devicePinAddress;

        /// <summary>
        /// supportedFunctionNames must not be null. Its elements are copied into a new array, so
        /// the caller can change or reuse its own array afterwards.
        /// </summary>
        public DAQForm(string moduleName, string resourceName, string platformName, string[] supportedFunctionNames)
        {
            _deviceModuleName = moduleName;
            _deviceAliasName = resourceName;
            _devicePlatformName = platformName;

            _supportedFunctionNames = new string[supportedFunctionNames.Length];
            for (int i = 0; i < supportedFunctionNames.Length; i++)
            {
                _supportedFunctionNames[i] = supportedFunctionNames[i];
            }
            // Must come before the container setup below, which hides and themes controls created
            // here.
            InitializeComponent();

            // Caption joins module and alias names with a colon, for example "ABC5110:Dev1".
            this.Text = _deviceModuleName + ":" + _deviceAliasName;

            // Resolved once per window; DAQForm_Shown later asks it for the counter list.
            _deviceActuator = DevicePluginManager.GetDeviceInfoPluginActuator(_deviceModuleName, _deviceAliasName, _devicePlatformName);

            // Window Theme
            if (ApplicationGlobal.UseUnixDockContainer)
            {
                // The same flag is checked again in ShowDockContent and in every click handler, so
                // pages always go into the container left visible here.
                _guiDockPanel.Hide();
            }
            else
            {
                _guiUnixDockContainer.Hide();
                // Only the DockPanel gets a theme; the Unix container keeps its own look.
                var dockTheme = new WeifenLuo.WinFormsUI.Docking.VS2015LightTheme();
                // this background color can not be copied from toolStrip.BackColor (because that color belongs to tool strip itselft)
                dockTheme.ColorPalette.MainWindowActive.Background = System.Drawing.Color.White;
                _guiDockPanel.Theme = dockTheme;
            }
        }

        /// <summary>
        /// Runs after the window is first displayed. Any exception outside the inner try ends the
        /// remaining setup and is reported through HandleError.
        /// </summary>
        private void DAQForm_Shown(object sender, EventArgs e)
        {


            try
            {
                _guiAI.Visible = _supportedFunctionNames.Contains("AI");
                _guiAO.Visible = _supportedFunctionNames.Contains("AO");
                _guiDIO.Visible = _supportedFunctionNames.Contains("DIO");
                _guiCIO.Visible = _supportedFunctionNames.Contains("CIO");
                _guiDynamicDI.Visible = _supportedFunctionNames.Contains("DynamicDI");


                // Each counter ID becomes one menu item, for example "0" gives the text "Counter
                // 0" with Tag "0". GuiCIO_DropDownItemClicked reads the Tag back. Clearing first
                // keeps items from being duplicated if this code runs again.
                if (_supportedFunctionNames.Contains("CIO"))
                {
                    string[] counters = _deviceActuator.GetCounterList(_deviceModuleName);
                    _guiCIO.DropDownItems.Clear();
                    for (int i = 0; i < counters.Length; i++)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem("Counter " + counters[i]);
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        item.Tag = counters[i];
                        _guiCIO.DropDownItems.Add(item);
                    }
                }

                // A separate try, so a failure while building the pin path is only logged and the
                // automatic page opening below still runs.
                try
                {
                    // Strips the leading non-digit prefix. For example, module "ABC5110" on
                    // platform "P" gives ZALBERIO_P-5110.png. A module name without such a prefix
                    // is used whole.
                    string devmodel = Regex.Replace(_deviceModuleName, @"^\D+", "");
                    // The image is looked up only in this fixed Windows directory.
                    _devicePinAddress = Path.Combine(@"C:\ZALBERIO\JYDM\PinImages", "ZALBERIO_" + _devicePlatformName + "-" + devmodel + ".png");
                    // The pin button stays hidden when no image file exists for this platform and
                    // model.
                    toolStripButtonPin.Visible = File.Exists(_devicePinAddress);
                }
                catch (Exception)
                {
                    // _devicePinAddress can still be null here if the failure happened before it
                    // was assigned.
                    _log.Error("Error when extracting pin image path." + _devicePinAddress);
                }


                // Opens the first supported function in the order AI, AO, DIO. CIO and DynamicDI
                // never open on their own. Passing null event args works because the handlers do
                // not read them.
                if (_supportedFunctionNames.Contains("AI"))
                {
                    GuiAI_Click(this, null);
                }
                else if (_supportedFunctionNames.Contains("AO"))
                {
                    GuiAO_Click(this, null);
                }
                else if (_supportedFunctionNames.Contains("DIO"))
                {
                    GuiDIO_Click(this, null);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }



        /// <summary>
        /// Closes child windows in both containers, whichever one is in use.
        /// </summary>
        private void DAQForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DockPanelUtil.CloseAllDockForms(_guiDockPanel, _guiUnixDockContainer);
        }

        /// <summary>
        /// In Unix mode dockState is ignored and the page title comes from dockContent.Text;
        /// otherwise the content docks into the DockPanel in the requested state.
        /// </summary>
        public void ShowDockContent(DockContent dockContent, DockState dockState = DockState.Document)
        {
            if (ApplicationGlobal.UseUnixDockContainer)
            {
                _guiUnixDockContainer.AddPage(dockContent.Text, dockContent);
            }
            else
            {
                dockContent.Show(_guiDockPanel, dockState);
            }
        }

        private void GuiAI_Click(object sender, EventArgs e)
        {
            try
            {
                // The ID covers function and device, for example "AIForm-ABC5110-Dev1-P". A second
                // click therefore reuses the form registered in FormUtil instead of creating a
                // duplicate.
                string formID = "AIForm-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName;
                var aiForm = FormUtil.GetForm(formID);
                // A null lookup means no form is registered under this ID yet; the result also
                // decides below whether to add a new Unix page or activate an existing one.
                bool isNewInstance = (aiForm == null);
                if (isNewInstance)
                {
                    aiForm = new AIFormPlus(_deviceModuleName, _deviceAliasName, _devicePlatformName);
                    FormUtil.AddForm(formID, aiForm);
                }

                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNewInstance)
                    {
                        _guiUnixDockContainer.AddPage(aiForm.Text, aiForm);
                    }
                    else
                    {
                        // The form already has a page, so it is brought to the front rather than
                        // added a second time.
                        _guiUnixDockContainer.SetActivePage(aiForm);
                    }
                }
                else
                {
                    (aiForm as DockContent).Show(_guiDockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiAO_Click(object sender, EventArgs e)
        {
            try
            {
                // Same lookup-or-create pattern as GuiAI_Click, keyed by an "AOForm-" prefix.
                string formID = "AOForm-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName;
                var aoForm = FormUtil.GetForm(formID);
                bool isNewInstance = (aoForm == null);
                if (isNewInstance)
                {
                    aoForm = new AOForm(_deviceModuleName, _deviceAliasName, _devicePlatformName);
                    FormUtil.AddForm(formID, aoForm);
                }

                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNewInstance)
                    {
                        _guiUnixDockContainer.AddPage(aoForm.Text, aoForm);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(aoForm);
                    }
                }
                else
                {
                    (aoForm as DockContent).Show(_guiDockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiDIO_Click(object sender, EventArgs e)
        {
            try
            {
                // Same lookup-or-create pattern, keyed by a "DIOForm-" prefix.
                var formID = "DIOForm-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName;
                var dioForm = FormUtil.GetForm(formID);
                bool isNewInstance = (dioForm == null);
                if (isNewInstance)
                {
                    dioForm = new DIOForm(_deviceModuleName, _deviceAliasName, _devicePlatformName);
                    FormUtil.AddForm(formID, dioForm);
                }
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNewInstance)
                    {
                        _guiUnixDockContainer.AddPage(dioForm.Text, dioForm);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(dioForm);
                    }
                }
                else
                {
                    (dioForm as DockContent).Show(_guiDockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Each counter gets its own form, because the counter ID is added to the key, for example
        /// "CIOForm-ABC5110-Dev1-P-0".
        /// </summary>
        private void GuiCIO_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The Tag holds the raw counter ID set when the menu was filled in DAQForm_Shown.
                string counter = (e.ClickedItem as ToolStripMenuItem).Tag.ToString();
                var formID = "CIOForm-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName + "-" + counter;
                var cioForm = FormUtil.GetForm(formID);
                bool isNewInstance = (cioForm == null);
                if (isNewInstance)
                {
                    cioForm = new CIOForm(_deviceModuleName, _deviceAliasName, _devicePlatformName, counter);
                    FormUtil.AddForm(formID, cioForm);
                }
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNewInstance)
                    {
                        _guiUnixDockContainer.AddPage(cioForm.Text, cioForm);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(cioForm);
                    }
                }
                else
                {
                    (cioForm as DockContent).Show(_guiDockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Same lookup-or-create pattern as the other function buttons, keyed by a "DynamicDIForm-"
        /// prefix.
        /// </summary>
        private void GuiDynamicDI_Click(object sender, EventArgs e)
        {
            try
            {
                var formID = "DynamicDIForm-" + _deviceModuleName + "-" + _deviceAliasName + "-" + _devicePlatformName;
                var dynamicDIForm = FormUtil.GetForm(formID);
                bool isNewInstance = (dynamicDIForm == null);
                if (isNewInstance)
                {
                    dynamicDIForm = new DynamicDIForm(_deviceModuleName, _deviceAliasName, _devicePlatformName);
                    FormUtil.AddForm(formID, dynamicDIForm);
                }
                if (ApplicationGlobal.UseUnixDockContainer)
                {
                    if (isNewInstance)
                    {
                        _guiUnixDockContainer.AddPage(dynamicDIForm.Text, dynamicDIForm);
                    }
                    else
                    {
                        _guiUnixDockContainer.SetActivePage(dynamicDIForm);
                    }
                }
                else
                {
                    (dynamicDIForm as DockContent).Show(_guiDockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void GuiPinoutDiagram_Click(object sender, EventArgs e)
        {
            // The file is checked again because it may have been removed since DAQForm_Shown set
            // the button visibility, or the path may never have been built.
            if (string.IsNullOrEmpty(_devicePinAddress) || !File.Exists(_devicePinAddress))
            {
                MessageBox.Show(@"Pin 脚图文件不存在。", @"错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A plain, temporary window is built for each click; nothing keeps it once the dialog
            // closes.
            Form pinImageForm = new Form()
            {
                Text = @"Device Pin",
                Size = new System.Drawing.Size(800, 600),
                StartPosition = FormStartPosition.CenterParent
            };

            // Zoom mode scales the image to fit the window while keeping its aspect ratio.
            PictureBox pictureBox = new PictureBox()
            {
                Image = System.Drawing.Image.FromFile(_devicePinAddress),
                SizeMode = PictureBoxSizeMode.Zoom,
                Dock = DockStyle.Fill
            };

            pinImageForm.Controls.Add(pictureBox);
            // Modal with this form as owner; the call returns only when the image window is
            // closed.
            pinImageForm.ShowDialog(this);
        }

        /// <summary>
        /// Shared error path for the handlers: the full exception goes to the log with an empty
        /// message, and only its Message text is shown to the user.
        /// </summary>
        private void HandleError(Exception ex)
        {
            _log.Error("", ex);
            MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
