/*
 * Offers two UI languages and saves the chosen culture tag to VAL_LANG whenever the selection
 * changes.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using JalvaVio.Properties;

namespace JalvaVio.UI.Settings
{
    using Settings = JalvaVio.Properties.Settings;

    public partial class LangSettingForm : System.Windows.Forms.Form
    {
        public LangSettingForm()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            var items = new ListItem[]
            {
                new ListItem(){ Text = "English",Tag = "en-US"},
                new ListItem(){Text = "中文",Tag = "zh-CN"},
            };
            foreach (var item in items)
            {
                langComboBox.Items.Add(item);
            }
            // An empty setting counts as en-US, which matches the first item's Tag.
            var lang = string.IsNullOrEmpty(Settings.Default.VAL_LANG) ? "en-US" : Settings.Default.VAL_LANG;
            // A saved value that matches no Tag gives null and leaves nothing selected; a match
            // raises SelectedIndexChanged, which saves the same tag again.
            langComboBox.SelectedItem = items.FirstOrDefault(x => x.Tag.ToString() == lang);
        }

        private void langComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag holds the culture name, such as zh-CN for the second item.
            var lang = (langComboBox.SelectedItem as ListItem).Tag.ToString();
            Settings.Default.VAL_LANG = lang;
            Settings.Default.Save();
        }

        private void restartAppBtn_Click(object sender, EventArgs e)
        {
            var lang = string.IsNullOrEmpty(Settings.Default.VAL_LANG) ? "en-US" : Settings.Default.VAL_LANG;
            Application.Restart();
        }
    }
}
