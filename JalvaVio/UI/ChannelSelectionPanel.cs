/*
 * Shows channels as check boxes and keeps a caller's bool array in step with the checks, raising
 * ChannelSelectionChanged on each change. SetValues fills the list, and the select and unselect
 * buttons set items through the same ItemCheck handler.
 */
using System;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    public partial class ChannelSelectionPanel : UserControl
    {
        private string[] _channelNames;        
        private string[] _units;
        /// <summary>
        /// This holds the array passed to SetValues itself, so checking items writes straight into
        /// the caller's array.
        /// </summary>
        private bool[] _channelSelections;
        public bool[] ChannelSelections
        {
            get
            {
                return _channelSelections;
            }
        }

        public event EventHandler ChannelSelectionChanged;

        public ChannelSelectionPanel()
        {
            this.InitializeComponent();

            // A Chinese UI culture gets Chinese button labels; any other culture gets English.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                this.selectAllToolStripButton.Text = "全选";
                this.unselectAllToolStripButton.Text = "全反选";
            }
            else
            {
                this.selectAllToolStripButton.Text = "Select All";
                this.unselectAllToolStripButton.Text = "Unselect all";
            }
        }

        /// <summary>
        /// Each label is the name plus the unit in brackets when a unit exists at that index; for
        /// example, Ch1 and V give Ch1[V]. Selections need at least as many entries as names. If
        /// names or selections are null, the fields are still stored but the list keeps its old
        /// items.
        /// </summary>
        public void SetValues(string[] channelNames, string[] units, bool[] channelSelections)
        {
            this._channelNames = channelNames;            
            this._units = units;
            this._channelSelections = channelSelections;

            if (this._channelNames == null || this._channelSelections == null)
            {
                return;
            }
            Util.ControlCrossThreadInvoke(this, () =>
                {
                    this.checkedListBox.Items.Clear();
                    for (int i = 0; i < _channelNames.Length; i++)
                    {
                        if (_units != null && _units.Length > i && _units[i] != null)
                        {
                            this.checkedListBox.Items.Add(this._channelNames[i] + "[" + _units[i] + "]", this._channelSelections[i]);
                        }
                        else
                        {
                            this.checkedListBox.Items.Add(this._channelNames[i], this._channelSelections[i]);
                        }
                    }
                }
                );
        }

        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // With no selection array, the check is cancelled by restoring the current value.
            if (this._channelSelections == null)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            // e.Index indexes the array directly, so list order must match the order used in
            // SetValues.
            this._channelSelections[e.Index] = e.NewValue == CheckState.Checked;
            this.ChannelSelectionChanged?.Invoke(this, null);
        }

        private void selectAllToolStripButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.checkedListBox.Items.Count; i++)
            {
                this.checkedListBox.SetItemChecked(i, true);
            }
        }

        private void unselectAllToolStripButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.checkedListBox.Items.Count; i++)
            {
                this.checkedListBox.SetItemChecked(i, false);
            }
        }
    }
}
