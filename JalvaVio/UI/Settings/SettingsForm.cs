using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JalvaVio.UI.Settings
{
    /// <summary>
    /// Settings dialog: lists the setting pages that SettingFormProvider loads and shows the
    /// chosen one beside the list.
    /// </summary>
    public class SettingsForm : Form
    {
        private readonly ListBox _guiPageList = new ListBox { Dock = DockStyle.Left, Width = 180, IntegralHeight = false };
        private readonly Panel _guiPagePanel = new Panel { Dock = DockStyle.Fill };

        public SettingsForm()
        {
            Text = "Settings";
            Size = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_guiPagePanel);
            Controls.Add(_guiPageList);
            _guiPageList.SelectedIndexChanged += (s, e) => ShowPage((_guiPageList.SelectedItem as ListItem)?.Tag as Form);

            SettingFormProvider.LoadAllSettingForms();
            foreach (var page in SettingFormProvider.SettingFormMap.Values.Where(f => !f.IsDisposed))
            {
                _guiPageList.Items.Add(new ListItem { Text = string.IsNullOrEmpty(page.Text) ? page.Name : page.Text, Tag = page });
            }
            if (_guiPageList.Items.Count > 0)
            {
                _guiPageList.SelectedIndex = 0;
            }
        }

        private void ShowPage(Form page)
        {
            if (page == null) return;
            _guiPagePanel.Controls.Clear();
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            _guiPagePanel.Controls.Add(page);
            page.Show();
        }

        /// <summary>
        /// Mono's modal loop disables every open form when the dialog starts, the cached pages
        /// among them, so they are enabled again once it shows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            foreach (var page in SettingFormProvider.SettingFormMap.Values) page.Enabled = true;
        }

        /// <summary>
        /// The pages stay cached in SettingFormProvider, so they are taken out before the dialog
        /// disposes its controls.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _guiPagePanel.Controls.Clear();
            base.OnFormClosed(e);
        }
    }
}
