/*
 * Shows a strip chart above a measurement table inside a horizontal split, with each AIDataPanel
 * given its style by name when the form loads. A collapsible drawer wraps that split and holds a
 * channel-selection panel. Each change of selection is pushed to both visualizers. The settings
 * drop-down hosts a number box that sets the display point count on both views. The function
 * button opens a check list whose result replaces the measurement functions passed under the
 * "Funcs" option key. Layout saving only writes the form key; the other ILayout methods do
 * nothing.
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
    public partial class AIStripDomainForm : AIFunctionForm, ILayout
    {
        private WinformDrawer _drawer;
        private DVStripChartView _dvStripChart;
        private DVStripMeasurementView _dvStripMeasurement;
        /// <summary>
        /// Function groups checked by default; sent to the bottom visualizer in Init and replaced
        /// by the dialog's checked items.
        /// </summary>
        object[] _funcs = new object[] { "DC | RMS", "PeakAmp | HighLevel | LowLevel" };
        private NumericUpDown numericUpDownDisplayPoints;

        public AIStripDomainForm()
        {
            InitializeComponent();

            // The box is built in code with a range of 10 to 100000, starting at 100. ValueChanged
            // is attached after Value is set, so the handler does not run during construction.
            numericUpDownDisplayPoints = new NumericUpDown();
            numericUpDownDisplayPoints.Minimum = 10;
            numericUpDownDisplayPoints.Maximum = 100000;
            numericUpDownDisplayPoints.Value = 100;
            numericUpDownDisplayPoints.Width = 80;
            numericUpDownDisplayPoints.ValueChanged += numericUpDownDisplayPoints_ValueChanged;

            var label = new Label();
            label.Text = "Display Points:";
            label.AutoSize = true;

            // A panel joins the label and the box, because ToolStripControlHost wraps a single
            // control.
            var panel = new Panel();
            panel.AutoSize = true;
            panel.Controls.Add(label);
            panel.Controls.Add(numericUpDownDisplayPoints);
            panel.BackColor = Color.Transparent;

            label.Location = new Point(0, 3);
            // Places the box 5 pixels to the right of the label's width.
            numericUpDownDisplayPoints.Location = new Point(label.Width + 5, 0);

            var host = new ToolStripControlHost(panel);

            toolStripDropDownButton1.DropDownItems.Add(host);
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
            // Writes the layout key as a KEY attribute, so the node must belong to a document for
            // OwnerDocument to create it.
            XmlAttribute attr = xmlNode.OwnerDocument.CreateAttribute("KEY");
            attr.Value = GetLayoutKey();
            xmlNode.Attributes.Append(attr);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Init runs before base.OnLoad, so the panels and drawer exist before Load handlers
            // fire.
            Init();
            base.OnLoad(e);
        }

        private void Init()
        {
            SplitContainerUtil.SetHorizontalSplitter(splitContainer, 0.6);
            aiTopDataPanel.SetStyle("StripChartView");
            aiBottomDataPanel.SetStyle("StripMeasurementView");
            aiBottomDataPanel.DataVisualizer.SetOption(new Dictionary<string, object> { { "Funcs", _funcs } });

            HideOnClose = false;

            ChannelSelectionPanel panel = new ChannelSelectionPanel();
            // Both visualizers get the same selection, and each is refreshed with SetOption(null)
            // only once it has channels.
            panel.ChannelSelectionChanged += (sender, e) =>
            {
                var channelSelections = panel.ChannelSelections;
                aiTopDataPanel.DataVisualizer.ChannelSelections = channelSelections;
                if (aiTopDataPanel.DataVisualizer.Channels != null)
                {
                    aiTopDataPanel.DataVisualizer.SetOption(null);
                }
                aiBottomDataPanel.DataVisualizer.ChannelSelections = channelSelections;
                if (aiBottomDataPanel.DataVisualizer.Channels != null)
                {
                    aiBottomDataPanel.DataVisualizer.SetOption(null);
                }
            };

            // The drawer starts collapsed, vertical, on the top or left, with a splitter distance
            // of 60. The data split is its content and the channel panel its drawer.
            this._drawer = new WinformDrawer()
                .Init(drawer =>
                {
                    drawer.IsVertical = true;
                    drawer.SplitterDistance = 60;
                    drawer.DrawerOnTopOrLeft = true;
                    drawer.Expanded = false;
                })
                .SetContent(this.splitContainer, panel);

            // The drawer's split container is placed under the tool strip at y 25 and anchored on
            // all sides. With the 561-pixel client height it starts 536 pixels high.
            SplitContainer child = this._drawer.SplitContainer;
            child.Location = new Point(0, 25);
            child.Size = new Size(this.toolStrip.Width, this.ClientSize.Height - 25);
            child.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.Controls.Add(child);
        }

        private void plotsToolStripButton_Click(object sender, EventArgs e)
        {
            // The sender must be a ToolStripButton; its checked state decides whether the drawer
            // is shown or hidden.
            if ((sender as ToolStripButton).Checked)
            {
                this._drawer.ShowDrawer();
            }
            else
            {
                this._drawer.HideDrawer();
            }
        }

        private void configToolStripButton_Click(object sender, EventArgs e)
        {
            var dlg = new CheckListForm(form =>
            {
                form.Items = new object[]
                {
                        "DC | RMS",  "PeakAmp | HighLevel | LowLevel", "PeakFreq"
                };
                // A null selection is reset to the two default groups before being marked as
                // checked.
                if (this._funcs == null)
                {
                    this._funcs = new object[]
                    {
                            "DC | RMS",  "PeakAmp | HighLevel | LowLevel"
                    };
                }
                form.CheckedListBox.Font = new Font("Tahoma", 9, FontStyle.Bold);
                form.Width = 350;
                form.Height = 200;
                form.CheckedItems = this._funcs;
                form.DisplayFunction = item => string.Format("{0}", item);
                // The title follows the UI culture: Chinese when the two-letter language is "zh",
                // English otherwise.
                form.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "分析方法" : "Function Select";
            });
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Only on OK do the checked items replace _funcs and reach the bottom visualizer.
                this._funcs = dlg.CheckedItems;
                this.aiBottomDataPanel.DataVisualizer.SetOption(new Dictionary<string, object> { { "Funcs", _funcs } });
            }
        }

        private void numericUpDownDisplayPoints_ValueChanged(object sender, EventArgs e)
        {
            // GET
            if (_dvStripChart == null)
            {
                // Views are cast and cached on the first change; the casts assume the styles
                // applied in Init produce these view types.
                _dvStripChart = (DVStripChartView)aiTopDataPanel.DataVisualizer;
                _dvStripMeasurement = (DVStripMeasurementView)aiBottomDataPanel.DataVisualizer;
            }

            // SET
            _dvStripChart.ChartDisplayPoints = (int)numericUpDownDisplayPoints.Value;
            // Both views always show the same number of points.
            _dvStripMeasurement.ChartDisplayPoints = (int)numericUpDownDisplayPoints.Value;
        }
    }
}
