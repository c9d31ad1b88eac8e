/*
 * Shows analog-input data as a chart panel above a measurement panel, inside a split container
 * that sits in a collapsible drawer beside a channel selection panel. Init runs on load: it styles
 * both panels, gives the measurement view its function list, and wires channel selection changes
 * to both visualizers. The plots button shows or hides the drawer. The config button opens a
 * checklist dialog, and an OK result replaces _funcs and is pushed to the bottom visualizer. The
 * layout methods only record the form's key.
 */
using JalvaVio.UI.DataVisualizer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace JalvaVio.UI
{
    public class AITimeDomainForm : AIFunctionForm, ILayout
    {
        /// <summary>
        /// Measurement function groups sent to the bottom visualizer under the "Funcs" option; each
        /// string is one group, and the checklist dialog's OK result replaces the whole array.
        /// </summary>
        private object[] _funcs = new object[] { "DC | RMS",
                "PeakAmp | HighLevel | LowLevel"};

        private WinformDrawer _drawer;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton plotsToolStripButton;
        private SplitContainer splitContainer;
        private AIDataPanel aiTopDataPanel;
        private AIDataPanel aiBottomDataPanel;
        private ToolStripButton configToolStripButton;

        public AITimeDomainForm()
        {
            InitializeComponent();
        }

        public string GetLayoutKey()
        {
            return FormUtil.GetKey(this);
        }

        public void InitSelf(string layoutKey)
        {
        }

        public void LoadLayout()
        {
        }

        public void SaveLayout()
        {
        }

        public void UpdateSelfXmlNode(XmlNode xmlNode)
        {
            XmlAttribute attr = xmlNode.OwnerDocument.CreateAttribute("KEY");
            attr.Value = GetLayoutKey();
            xmlNode.Attributes.Append(attr);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Init runs before base.OnLoad, so the drawer and visualizer options already exist
            // when Load handlers run.
            Init();

            base.OnLoad(e);
        }

        private void Init()
        {
            SplitContainerUtil.SetHorizontalSplitter(splitContainer, 0.6);

            aiTopDataPanel.SetStyle("ChartView");
            aiBottomDataPanel.SetStyle("MeasurementView");
            aiBottomDataPanel.DataVisualizer.SetOption(new Dictionary<string, object>() { { "Funcs", _funcs } });

            HideOnClose = false;

            var channelSelectionPanel = new ChannelSelectionPanel();
            channelSelectionPanel.ChannelSelectionChanged += (sender, e) =>
            {
                var cs = channelSelectionPanel.ChannelSelections;
                aiTopDataPanel.DataVisualizer.ChannelSelections = cs;
                // A null option is sent only once the visualizer has channels, so a selection made
                // before any channels exist just stores the selection.
                if (aiTopDataPanel.DataVisualizer.Channels != null)
                {
                    aiTopDataPanel.DataVisualizer.SetOption(null);
                }

                aiBottomDataPanel.DataVisualizer.ChannelSelections = cs;
                if (aiBottomDataPanel.DataVisualizer.Channels != null)
                {
                    aiBottomDataPanel.DataVisualizer.SetOption(null);
                }
            };

            // The drawer starts collapsed, which matches the plots button starting unchecked, and
            // it puts the channel panel on the top or left side of its own split container.
            _drawer = new WinformDrawer().Init((drawer) =>
            {
                drawer.IsVertical = true;
                drawer.SplitterDistance = 60;
                drawer.DrawerOnTopOrLeft = true;
                drawer.Expanded = false;
            }).SetContent(splitContainer, channelSelectionPanel);

            // The drawer's container is placed 25 pixels down to clear the toolbar, with its
            // height reduced by the same amount, and all four anchors let it resize with the form.
            var drawerContainer = _drawer.SplitContainer;
            drawerContainer.Location = new Point(0, 25);
            drawerContainer.Size = new Size(this.toolStrip.Width, this.ClientSize.Height - 25);
            drawerContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(drawerContainer);
        }

        private void plotsToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            // With CheckOnClick set, each click flips Checked, so every click alternates between
            // showing and hiding the drawer.
            if ((sender as ToolStripButton).Checked)
            {
                _drawer.ShowDrawer();
            }
            else
            {
                _drawer.HideDrawer();
            }
        }

        private void configToolStripButton_Click(object sender, EventArgs e)
        {
            var dialog = new CheckListForm((form) =>
            {
                // The dialog offers "PeakFreq" as well, which is not in the default selection.
                form.Items = new object[] { "DC | RMS",
                        "PeakAmp | HighLevel | LowLevel",
                        "PeakFreq"};

                // If an earlier OK left _funcs null, the default pair is restored so the dialog
                // has items to pre-check.
                if (_funcs == null)
                {
                    _funcs = new object[] { "DC | RMS",
                        "PeakAmp | HighLevel | LowLevel"};
                }

                form.CheckedListBox.Font = new Font("Tahoma", 9, FontStyle.Bold);
                form.Width = 350;
                form.Height = 200;
                form.CheckedItems = _funcs;
                form.DisplayFunction = (item) => $"{item}";
                // The title is Chinese when the UI culture's two-letter language is "zh", and
                // English otherwise.
                form.Text = (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh") ? "分析方法" : "Function Select";
            });

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Cancel leaves both _funcs and the visualizer unchanged.
                _funcs = dialog.CheckedItems;
                aiBottomDataPanel.DataVisualizer.SetOption(new Dictionary<string, object>() { { "Funcs", _funcs } });
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AITimeDomainForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.aiTopDataPanel = new JalvaVio.UI.DataVisualizer.AIDataPanel();
            this.aiBottomDataPanel = new JalvaVio.UI.DataVisualizer.AIDataPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.plotsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.configToolStripButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.aiTopDataPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.aiBottomDataPanel);
            // 
            // aiTopDataPanel
            // 
            this.aiTopDataPanel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.aiTopDataPanel, "aiTopDataPanel");
            this.aiTopDataPanel.Name = "aiTopDataPanel";
            // 
            // aiBottomDataPanel
            // 
            this.aiBottomDataPanel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.aiBottomDataPanel, "aiBottomDataPanel");
            this.aiBottomDataPanel.Name = "aiBottomDataPanel";
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plotsToolStripButton,
            this.configToolStripButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Name = "toolStrip";
            // 
            // plotsToolStripButton
            // 
            this.plotsToolStripButton.CheckOnClick = true;
            this.plotsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.plotsToolStripButton, "plotsToolStripButton");
            this.plotsToolStripButton.Image = global::JalvaVio.Properties.Resources.channels;
            this.plotsToolStripButton.Name = "plotsToolStripButton";
            this.plotsToolStripButton.CheckedChanged += new System.EventHandler(this.plotsToolStripButton_CheckedChanged);
            // 
            // configToolStripButton
            // 
            this.configToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.configToolStripButton, "configToolStripButton");
            this.configToolStripButton.Image = global::JalvaVio.Properties.Resources.function;
            this.configToolStripButton.Name = "configToolStripButton";
            this.configToolStripButton.Click += new System.EventHandler(this.configToolStripButton_Click);
            // 
            // AITimeDomainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "AITimeDomainForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
