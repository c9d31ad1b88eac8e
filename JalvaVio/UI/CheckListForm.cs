/*
 * The configFn callback sets Items, CheckedItems and DisplayFunction before the list is filled.
 * After that, CheckedItems is rebuilt on every check change, so it holds the checked objects in
 * Items order.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    public partial class CheckListForm : Form
    {
        #region Props
        public object[] CheckedItems { get; set; }
        public object[] Items { get; set; }
        public Func<object, string> DisplayFunction { get; set; }
        public CheckedListBox CheckedListBox
        {
            get
            {
                return checkedListBox;
            }
        }
        #endregion

        public CheckListForm(Action<CheckListForm> configFn)
        {
            this.InitializeComponent();

            if (configFn != null)
            {
                configFn(this);
            }

            this.checkedListBox.Items.Clear();
            if (Items != null)
            {
                foreach (var obj in Items)
                {
                    // DisplayFunction must be set whenever Items is set. Pre-checked objects are
                    // matched with Contains, which uses Equals.
                    var displayStr = this.DisplayFunction(obj);
                    this.checkedListBox.Items.Add(displayStr, CheckedItems != null && CheckedItems.Contains(obj));
                }
            }

            // The handlers are attached after filling, so the initial checks leave the configured
            // CheckedItems as they are. Selecting a row also toggles its check.
            this.checkedListBox.SelectedIndexChanged += (s, e) =>
            {
                if (this.checkedListBox.SelectedIndex >= 0)
                {
                    this.checkedListBox.SetItemChecked(this.checkedListBox.SelectedIndex, !this.checkedListBox.GetItemChecked(this.checkedListBox.SelectedIndex));
                }

                var temp = this.checkedListBox.CheckedIndices.Cast<int>().ToArray();
                this.CheckedItems = temp.Select((int i) => { return this.Items[i]; }).ToArray();
            };

            // ItemCheck fires before the check state changes, so the new state is applied from the event args.
            this.checkedListBox.ItemCheck += (s, e) =>
            {
                // For example, with indices 0 and 2 checked and item 1 being checked, 0 and 2 plus
                // 1, sorted, give 0, 1, 2.
                var indices = this.checkedListBox.CheckedIndices.Cast<int>().Where(i => i != e.Index).ToList();
                if (e.NewValue == CheckState.Checked)
                {
                    indices.Add(e.Index);
                }
                this.CheckedItems = indices.OrderBy(i => i).Select((int i) => { return this.Items[i]; }).ToArray();
            };
        }
    }
}
