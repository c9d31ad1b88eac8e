/*
 * A dialog for editing a list of channel rows in a grid and choosing which rows are selected.
 * Callers chain SetHeaders, which builds one column per HeaderInfo, then SetChannelInfos, and
 * optionally SetDefaultChannelInfos and SelectChannels, before showing it. Each row travels as a
 * dictionary keyed by column name, and GetChannelInfos reads rows back in the same shape. A
 * snapshot taken when the form is shown is restored on Cancel, while OK runs Apply to publish
 * ChannelInfos and a channel expression built from the selection column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common.UI
{
    public class AIChannelsForm : Form
    {
        #region Members
        /// <summary>
        /// Grid contents captured in OnShown; written back into the grid when the form closes with
        /// DialogResult.Cancel, discarding edits made since the dialog appeared.
        /// </summary>
        private List<Dictionary<string, object>> _backupChannelInfos;
        /// <summary>
        /// Rows that the Reset button reloads; each row dictionary is its own instance, but the
        /// values inside are shared with the caller's.
        /// </summary>
        private List<Dictionary<string, object>> _defaultChannelInfos;
        /// <summary>
        /// Column definitions from SetHeaders; one grid column per entry, in the same order.
        /// </summary>
        private List<HeaderInfo> _headers;
        /// <summary>
        /// Name of the column whose bool values mark a row as selected; SelectChannels, Apply and
        /// the check and uncheck buttons all index cells by it, so SetHeaders must have set it.
        /// </summary>
        private string _selectionColName;

        private Button okBtn;
        private Button cancelBtn;
        private Button checkAllBtn;
        private Button uncheckAllBtn;
        private Button reset2defaultBtn;
        private Button applyAllBtn;
        private Panel panel;
        private SimpleDataGridView dataGridView;
        #endregion
        #region Properties
        /// <summary>
        /// Set only by Apply: one dictionary per grid row, keyed by column name, as the rows stood
        /// at that moment.
        /// </summary>
        public List<Dictionary<string, object>> ChannelInfos { get; private set; }
        /// <summary>
        /// Set by Apply from the selection column's states, taken in row order.
        /// </summary>
        public string ChannelsExpression { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The controls are built first so the font loop has children to visit; the four small
        /// footer buttons are set to 7.5 pt afterwards, overriding the 9 pt font the loop gives
        /// them.
        /// </summary>
        public AIChannelsForm()
        {
            InitComponent();
            
            void setDefaultFont()
            {
                Font font = new Font("Tahoma", 9F);
                // Only direct children are visited; the grid sits inside the panel and takes the
                // panel's font through WinForms ambient font inheritance.
                foreach (Control c in Controls)
                {
                    c.Font = font;
                }
            }
            setDefaultFont();
            this.checkAllBtn.Font = new Font("Tahoma", 7.5F);
            this.uncheckAllBtn.Font = new Font("Tahoma", 7.5F);
            this.reset2defaultBtn.Font = new Font("Tahoma", 7.5F);
            this.applyAllBtn.Font = new Font("Tahoma", 7.5F);
        }
        #endregion
        #region Functions

        /// <summary>
        /// Rebuilds the grid's columns from headers and returns this for chaining. A null or empty
        /// list leaves the existing columns and copy settings untouched.
        /// </summary>
        public AIChannelsForm SetHeaders(List<HeaderInfo> headers)
        {

            // Reads _headers rather than the argument, so it must run after _headers is assigned.
            void init()
            {
                if (this._headers == null || this._headers.Count == 0)
                {
                    return;
                }
                this.dataGridView.Columns.Clear();
                foreach (var header in this._headers)
                {
                    DataGridViewColumn column = null;
                    // The column kind is chosen by priority: a non-null Items array gives a
                    // drop-down listing those items, otherwise a bool DataType gives a check box,
                    // and any other type gives a text box.
                    if (header.Items != null)
                    {
                        column = new DataGridViewComboBoxColumn()
                        {
                            ValueType = header.DataType,
                        };
                        ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                        ((DataGridViewComboBoxColumn)column).FlatStyle = FlatStyle.Flat;
                        foreach (var o in header.Items)
                        {
                            ((DataGridViewComboBoxColumn)column).Items.Add(o);
                        }
                    }
                    else
                    {
                        if (header.DataType == typeof(bool))
                        {
                            column = new DataGridViewCheckBoxColumn()
                            {
                                ValueType = header.DataType,
                            };
                        }
                        else
                        {
                            column = new DataGridViewTextBoxColumn()
                            {
                                ValueType = header.DataType,
                            };
                        }
                    }
                    if (column != null)
                    {
                        column.Name = header.Name;
                        column.HeaderText = header.Title;
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        // Widths of zero or less, including HeaderInfo's default of -1, keep the
                        // grid's own width.
                        if (header.Width > 0)
                        {
                            column.Width = header.Width;
                        }
                        // Columns excluded from copying are shaded grey, even while selected, so
                        // they stand out from editable ones.
                        if (!header.AllowCopy)
                        {
                            column.DefaultCellStyle.BackColor = Color.LightGray;
                            column.DefaultCellStyle.SelectionBackColor = Color.LightGray;
                            column.DefaultCellStyle.SelectionForeColor = Color.Black;
                        }
                        if (header.Readonly)
                        {
                            column.ReadOnly = true;
                        }
                        // If several headers are flagged, the last one wins.
                        if (header.IsSelectionColumn)
                        {
                            this._selectionColName = header.Name;
                        }
                        this.dataGridView.Columns.Add(column);
                    }
                }
            }


            if (headers == null || headers.Count == 0)
            {
                return this;
            }

            // Collects the positions of headers with AllowCopy false; these equal grid column
            // indexes because init adds exactly one column per header. Example: headers Select,
            // Name (AllowCopy false), Range give [1].
            List<int> ignoredColumns = new List<int>();
            int colIndex = 0;
            foreach (var header in headers)
            {
                if (!header.AllowCopy)
                {
                    ignoredColumns.Add(colIndex);
                }
                colIndex++;
            }

            this.dataGridView.IgnoredColsForCopy = ignoredColumns.ToArray();

            this._headers = headers;

            init();

            return this;
        }

        /// <summary>
        /// Keeps a copy for the Reset button: each row dictionary is rebuilt, so later changes to
        /// the caller's dictionaries don't alter the defaults, though the values themselves are
        /// shared.
        /// </summary>
        public AIChannelsForm SetDefaultChannelInfos(List<Dictionary<string, object>> channelInfos)
        {
            this._defaultChannelInfos = new List<Dictionary<string, object>>();
            foreach (var item in channelInfos)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                foreach (var key in item.Keys)
                {
                    dic.Add(key, item[key]);
                }
                this._defaultChannelInfos.Add(dic);
            }
            return this;
        }

        /// <summary>
        /// Replaces all grid rows with one row per dictionary. Every key must match a column name
        /// added by SetHeaders, since cells are looked up by name. Null or empty input leaves the
        /// current rows in place.
        /// </summary>
        public AIChannelsForm SetChannelInfos(List<Dictionary<string, object>> channelInfos)
        {
            if (channelInfos == null || channelInfos.Count == 0)
            {
                return this;
            }

            this.dataGridView.Rows.Clear();
            foreach (var item in channelInfos)
            {
                this.dataGridView.Rows.Add();
                foreach (var key in item.Keys)
                {
                    // Columns with no matching key in the dictionary keep a null cell value.
                    this.dataGridView.Rows[this.dataGridView.Rows.Count - 1].Cells[key].Value = item[key];
                }
            }

            return this;
        }

        /// <summary>
        /// Sets the selection cell to true for each row whose zero-based index
        /// AIUtil.ChannelParsing returns, and to false for the rest. Rows must already be loaded,
        /// because the row count is the total passed to the parser. Example: with 4 rows and
        /// returned indexes {0, 2}, rows 0 and 2 become true and rows 1 and 3 false.
        /// </summary>
        public AIChannelsForm SelectChannels(string channelsExpression)
        {
            if (string.IsNullOrEmpty(channelsExpression))
            {
                return this;
            }
            int totalNum = this.dataGridView.Rows.Count;
            int[] selectedIndexes = AIUtil.ChannelParsing(channelsExpression, totalNum);
            for (int i = 0; i < totalNum; i++)
            {
                this.dataGridView.Rows[i].Cells[this._selectionColName].Value = selectedIndexes.Contains(i);
            }
            return this;
        }
        
        /// <summary>
        /// Reads the grid into ChannelInfos, then collects the selection column's values in row
        /// order and hands them to AIUtil.GetChannelExpression. Every selection cell must hold a
        /// bool for the cast to succeed.
        /// </summary>
        public void Apply()
        {
            this.ChannelInfos = GetChannelInfos();
            bool[] checkStates = (from x in ChannelInfos select (bool)x[this._selectionColName]).ToArray();
            this.ChannelsExpression = AIUtil.GetChannelExpression(checkStates);
        }

        /// <summary>
        /// Returns new dictionaries, one per real row, with an entry for every column even when its
        /// value is null; the new-row placeholder is skipped.
        /// </summary>
        private List<Dictionary<string, object>> GetChannelInfos()
        {
            List<Dictionary<string, object>> channelInfo = new List<Dictionary<string, object>>();
            foreach (DataGridViewRow row in this.dataGridView.Rows)
            {
                if (!row.IsNewRow)
                {
                    Dictionary<string, object> rowInfo = new Dictionary<string, object>();
                    foreach (DataGridViewColumn column in this.dataGridView.Columns)
                    {
                        rowInfo.Add(column.Name, row.Cells[column.Name].Value);
                    }
                    channelInfo.Add(rowInfo);
                }
            }
            return channelInfo;
        }

        /// <summary>
        /// Positions are computed from ClientSize after the 500x600 Size is set: the bottom 50
        /// pixels hold the button row and the panel with the grid fills the rest. Footer buttons
        /// are anchored to the bottom corners.
        /// </summary>
        private void InitComponent()
        {
            this.SuspendLayout();
            // Form
            this.Size = new Size(500, 600);
            this.Name = "AIChnSelectionForm";
            // Each caption uses Chinese text when the UI culture's two-letter language is zh, and
            // English otherwise.
            this.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "AI通道列表" : "AI Channel List";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            // okBtn
            this.okBtn = new Button();
            this.okBtn.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "确认" : "OK";
            this.okBtn.ForeColor = Color.DarkBlue;
            this.okBtn.Location = new Point(ClientSize.Width - 180 + 25, ClientSize.Height - 50 + 13);
            this.okBtn.Size = new Size(70, 23);
            // The button's DialogResult gives the form an OK result, so OnFormClosing keeps the
            // edits; the click handler publishes them through Apply before closing.
            this.okBtn.DialogResult = DialogResult.OK;
            this.okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.okBtn.Click += (sender, e) =>
            {
                this.Apply();
                this.Close();
            };
            this.Controls.Add(this.okBtn);

            // cancelBtn
            this.cancelBtn = new Button();
            this.cancelBtn.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "取消" : "Cancel";
            this.cancelBtn.ForeColor = Color.Firebrick;
            this.cancelBtn.Location = new Point(ClientSize.Width - 90 + 10, ClientSize.Height - 50 + 13);
            this.cancelBtn.Size = new Size(70, 23);
            // A Cancel result makes OnFormClosing restore the snapshot taken in OnShown.
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.cancelBtn.Click += (sender, e) =>
            {
                this.Close();
            };
            this.Controls.Add(this.cancelBtn);

            // checkAllBtn
            this.checkAllBtn = new Button();
            this.checkAllBtn.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "全选" : "Check All";
            this.checkAllBtn.Location = new Point(2, ClientSize.Height - 50 + 15);
            this.checkAllBtn.Size = new Size(70, 20);
            this.checkAllBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.checkAllBtn.Click += (sender, e) =>
            {
                foreach (DataGridViewRow row in this.dataGridView.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        row.Cells[this._selectionColName].Value = true;
                    }
                }
            };
            this.Controls.Add(this.checkAllBtn);

            // uncheckAllBtn
            this.uncheckAllBtn = new Button();
            this.uncheckAllBtn.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "全反选" : "Uncheck All";
            this.uncheckAllBtn.Location = new Point(75, ClientSize.Height - 50 + 15);
            this.uncheckAllBtn.Size = new Size(70, 20);
            this.uncheckAllBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.uncheckAllBtn.Click += (sender, e) =>
            {
                foreach (DataGridViewRow row in this.dataGridView.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        row.Cells[this._selectionColName].Value = false;
                    }
                }
            };
            this.Controls.Add(this.uncheckAllBtn);

            // reset2defaultBtn
            this.reset2defaultBtn = new Button();
            this.reset2defaultBtn.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "恢复默认" : "Reset";
            this.reset2defaultBtn.Location = new Point(150, ClientSize.Height - 50 + 15);
            this.reset2defaultBtn.Size = new Size(70, 20);
            this.reset2defaultBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.reset2defaultBtn.Click += (sender, e) =>
            {
                // Reloads the rows given to SetDefaultChannelInfos; if none were given,
                // SetChannelInfos returns without touching the grid.
                this.SetChannelInfos(this._defaultChannelInfos);
            };
            this.Controls.Add(this.reset2defaultBtn);

            // applyAllBtn
            this.applyAllBtn = new Button();
            this.applyAllBtn.Text = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "应用整列" : "Apply All";
            this.applyAllBtn.Location = new Point(225, ClientSize.Height - 50 + 15);
            this.applyAllBtn.Size = new Size(70, 20);
            this.applyAllBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            // Copies the current cell's value down its whole column. A target cell is overwritten
            // only when it is null or holds a value of the same runtime type. Example: copying
            // 10.0 changes cells holding doubles or null but not one holding a string; copying a
            // null value reaches only null cells, because t is null then.
            this.applyAllBtn.Click += (sender, e) =>
            {
                if (this.dataGridView.CurrentCell != null)
                {
                    int currectRowIndex = this.dataGridView.CurrentCell.RowIndex;
                    int currectColIndex = this.dataGridView.CurrentCell.ColumnIndex;
                    // Nothing is copied from a read-only current cell.
                    if (!this.dataGridView.Rows[currectRowIndex].Cells[currectColIndex].ReadOnly)
                    {
                        object value = this.dataGridView.Rows[currectRowIndex].Cells[currectColIndex].Value;
                        Type t = this.dataGridView.Rows[currectRowIndex].Cells[currectColIndex].Value?.GetType();
                        foreach (DataGridViewRow row in this.dataGridView.Rows)
                        {
                            if (!row.IsNewRow)
                            {
                                var v = row.Cells[currectColIndex].Value;
                                if (v == null || v.GetType() == t)
                                {
                                    row.Cells[currectColIndex].Value = value;
                                }
                            }
                        }
                    }
                }
            };
            this.Controls.Add(this.applyAllBtn);

            // panel
            this.panel = new Panel();
            this.panel.Location = new Point(0, 0);
            // Leaves the bottom 50 pixels free for the button row.
            this.panel.Size = new Size(ClientSize.Width, ClientSize.Height - 50);
            this.panel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.Controls.Add(this.panel);

            // gridview
            this.dataGridView = new SimpleDataGridView();
            this.dataGridView.Location = new Point(0, 0);
            this.dataGridView.Dock = DockStyle.Fill;
            // Rows come only from SetChannelInfos, so users can neither add nor delete them.
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView.RowHeadersVisible = false;
            this.panel.Controls.Add(this.dataGridView);

            this.ResumeLayout(false);
        }
        #endregion
        #region Overrides
        protected override CreateParams CreateParams
        {
            // 禁用标题栏的close按钮
            get
            {
                // Clearing the WS_SYSMENU style bit removes the window's system menu and, with it,
                // the title-bar close box.
                const int WS_SYSMENU = 0x80000;
                CreateParams cp = base.CreateParams;
                cp.Style = (cp.Style & ~WS_SYSMENU);
                return cp;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Taken after the caller has loaded and selected rows, so Cancel returns the grid to
            // the state the dialog opened with.
            this._backupChannelInfos = GetChannelInfos();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only the grid is restored; ChannelInfos and ChannelsExpression keep whatever the
            // last Apply set.
            if (this.DialogResult == DialogResult.Cancel)
            {
                SetChannelInfos(this._backupChannelInfos);
            }
        }
        #endregion
    }

    /// <summary>
    /// Describes one grid column for SetHeaders; Name serves both as the column name and as the key
    /// in channel dictionaries.
    /// </summary>
    public class HeaderInfo
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public Type DataType { get; set; }
        public Array Items { get; set; }
        /// <summary>
        /// Values of zero or less keep the grid's default width.
        /// </summary>
        public int Width { get; set; } = -1;
        public bool AllowCopy { get; set; } = true;
        public bool IsSelectionColumn { get; set; } = false;
        public bool Readonly { get; set; } = false;
    }
}
