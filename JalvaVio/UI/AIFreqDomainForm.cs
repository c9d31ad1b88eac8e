/*
 * Frequency-domain child view: the top data panel shows a spectrum and the bottom one runs the
 * analysis functions chosen in a dialog. A collapsible drawer on the left holds a channel
 * selection panel whose choices are copied to both panels. Init runs before base.OnLoad, so when
 * AIFunctionForm's load hands channel information down the control tree, the drawer's panel is
 * already attached and receives it too. The layout methods keep no state beyond the form's key.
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
    public partial class AIFreqDomainForm : AIFunctionForm, ILayout
    {
        /// <summary>
        /// Current analysis functions, passed to the bottom visualizer under the "Funcs" option; it
        /// starts with both entries selected.
        /// </summary>
        object[] _funcs = new object[] { "THD", "THDN | SFDR | SNR | ENOB" };
        WinformDrawer _drawer;
        public AIFreqDomainForm()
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
            var att = xmlNode.OwnerDocument.CreateAttribute("KEY");
            att.Value = GetLayoutKey();
            xmlNode.Attributes.Append(att);
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Init();
            base.OnLoad(e);
        }

        void Init()
        {
            // Gives the top spectrum panel 0.6 of the height.
            this.splitContainer.SetHorizontalSplitter(0.6);

            this.aiTopDataPanel.SetStyle("SpectrumView");
            this.aiBottomDataPanel.SetStyle("SignalAnalysisView");
            this.aiBottomDataPanel.DataVisualizer.SetOption(new Dictionary<string, object> { { "Funcs", _funcs } });

            // With HideOnClose off, closing the dock content closes the form instead of hiding it.
            base.HideOnClose = false;

            var plotPanel = new ChannelSelectionPanel();
            // One selection array is shared by both panels; each is refreshed only once it already
            // has channels.
            plotPanel.ChannelSelectionChanged += (sender, e) =>
            {
                bool[] channelSelections = plotPanel.ChannelSelections;
                aiTopDataPanel.DataVisualizer.ChannelSelections = channelSelections;
                aiBottomDataPanel.DataVisualizer.ChannelSelections = channelSelections;

                if (aiTopDataPanel.DataVisualizer.Channels != null)
                {
                    aiTopDataPanel.DataVisualizer.SetOption(null);
                }
                if (aiBottomDataPanel.DataVisualizer.Channels != null)
                {
                    aiBottomDataPanel.DataVisualizer.SetOption(null);
                }
            };

            // The drawer wraps the split container and the channel panel, sits on the left, starts
            // collapsed and uses a splitter distance of 60.
            _drawer = new WinformDrawer().Init(drawer => {
                drawer.IsVertical = true;
                drawer.SplitterDistance = 60;
                drawer.DrawerOnTopOrLeft = true;
                drawer.Expanded = false;
            }).SetContent(splitContainer, plotPanel);

            var content = _drawer.SplitContainer;
            // Puts the wrapper below the 25-pixel toolbar and anchors it on all sides so it fills
            // the rest of the form.
            content.Location = new Point(0, 25);
            content.Size = new Size(toolStrip.Width, this.ClientSize.Height - 25);
            content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(content);
        }

        private void plotsToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as ToolStripButton).Checked)
            {
                _drawer.ShowDrawer();
            }
            else
            {
                _drawer.HideDrawer();
            }
        }

		/// <summary>
		/// The dialog always offers the same two items and preselects _funcs, which is reset to
		/// both entries when null. Its title is Chinese when the UI language is "zh" and English
		/// otherwise. Only OK replaces _funcs and reconfigures the bottom panel; any other result
		/// leaves both unchanged.
		/// </summary>
		private void configToolStripButton_Click(object sender, EventArgs e)
		{
			var checkListForm = new CheckListForm(form => {
				form.Items = new object[] { "THD", "THDN | SFDR | SNR | ENOB" };
				if (_funcs == null) _funcs = new object[] { "THD", "THDN | SFDR | SNR | ENOB" };
				form.CheckedListBox.Font = new Font("Tahoma", 9, FontStyle.Bold);
				form.Width = 350;
				form.Height = 200;
				form.CheckedItems = _funcs;
				form.DisplayFunction = (item) => { return string.Format("{0}", item); };
                form.Text = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "分析方法" : "Function Select";
            });

			var result = checkListForm.ShowDialog();
			if (result == DialogResult.OK)
			{
				_funcs = checkListForm.CheckedItems;
				aiBottomDataPanel.DataVisualizer.SetOption(new Dictionary<string, object> { { "Funcs", _funcs } });
			}
		}
	}
}
