/*
 * Hosts pages, each a LabelWithClose tab paired with a content control, inside one
 * TableLayoutPanel that can be split into a main region and a sub region. Every page sits in
 * either _mainLabelList or _subLabelList: ReLayoutLabel places the tabs into grid cells by list
 * order, and ShowLabelContent spans the selected page's content over the cells of its region for
 * the current SplitterOrientation. Holding a tab for 300 ms starts a drag onto
 * DockPositionSelectionForm, whose ControlDocked event moves tabs between the lists and sets the
 * orientation and ratio. Dragging the splitter draws a line on _splitIndicatorPanel, and releasing
 * it turns the line position into a ratio for AdjustSplitRatio.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RenbeTec.GUI.Public
{
    public partial class DockContainer : UserControl
    {
        /// 是否存在分隔
        Orientation? _splitterOrientation =null;
        /// <summary>
        /// Null means a single region with the splitter hidden. Horizontal puts the splitter in row
        /// 2 across every column, so the regions sit one above the other. Vertical puts it in
        /// column _maxCountPerPart + 1 across every row, so the regions sit side by side.
        /// </summary>
        internal Orientation? SplitterOrientation
        {
            get { return _splitterOrientation; }
            set
            {
                // Returning on an unchanged value skips a needless relayout; callers set this
                // freely on every dock and relayout.
                if (_splitterOrientation == value) return;

                _splitterOrientation = value;
                if (!_splitterOrientation.HasValue)
                {
                    _splitter.Hide();
                }
                else
                {
                    tableLayoutPanel1.SuspendLayout();
                    if (_splitterOrientation == Orientation.Horizontal)
                    {
                        tableLayoutPanel1.SetCellPosition(_splitter, new TableLayoutPanelCellPosition
                        {
                            Row = 2,
                            Column = 0
                        });
                        tableLayoutPanel1.SetColumnSpan(_splitter, tableLayoutPanel1.ColumnCount);
                        tableLayoutPanel1.SetRowSpan(_splitter, 1);
                        _splitter.Show();
                    }
                    else
                    {
                        // With 8 tab slots this is column 9, the absolute _splitterWidth column
                        // from Initialize, between main filler column 8 and the sub tab slots
                        // 10–17.
                        tableLayoutPanel1.SetCellPosition(_splitter,
                            new TableLayoutPanelCellPosition
                            {
                                Row = 0,
                                Column = _maxCountPerPart + 1
                            });
                        tableLayoutPanel1.SetColumnSpan(_splitter, 1);
                        tableLayoutPanel1.SetRowSpan(_splitter, tableLayoutPanel1.RowCount);
                        _splitter.Show();
                    }

                    tableLayoutPanel1.ResumeLayout();
                }
            }
        }
        /// <summary>
        /// 分隔面板
        /// </summary>
        Panel _splitter;
        /// <summary>
        /// 分隔器指示器
        /// </summary>
        SplitIndicatorForm _splitIndicator;
        /// <summary>
        /// 分隔器指示面板
        /// </summary>
        SplitIndicatorPanel _splitIndicatorPanel;
        /// <summary>
        /// main面板占用的比例
        /// </summary>
        float _splitRatio;
        /// <summary>
        /// 可停靠选择（中间）面板
        /// </summary>
        DockPositionSelectionForm _dockPositionSelectionForm;
        /// <summary>
        /// 每个部分最多标签数量
        /// </summary>
        int _maxCountPerPart = 8;
        /// <summary>
        /// Pixel thickness shared by splitter row 2, splitter column 9 and the indicator, so the
        /// drawn line matches the real bar.
        /// </summary>
        int _splitterWidth = 3;
        /// <summary>
        /// Set only by a left-button MouseDown and cleared by MouseUp; MouseMove ignores the mouse
        /// while it is false.
        /// </summary>
        bool _splitterIsDragging = false;
        /// <summary>
        /// Tab order in each region follows list order. The two lists together hold at most 8
        /// labels, a limit AddPage enforces.
        /// </summary>
        List<LabelWithClose> _mainLabelList = new List<LabelWithClose>();
        List<LabelWithClose> _subLabelList = new List<LabelWithClose>();

        /// <summary>
        /// Initialize must run first because it rebuilds the grid and creates the splitter. The
        /// indicator panel is added after the grid and fills the control, and BringToFront keeps
        /// the grid above it until a splitter drag brings the panel forward.
        /// </summary>
        public DockContainer()
        {
            InitializeComponent();
            _dockPositionSelectionForm = new DockPositionSelectionForm();
            _dockPositionSelectionForm.Opacity = 0.3;
            _dockPositionSelectionForm.ControlDocked += DockForm_ControlDocked;
            Initialize();
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Padding = new Padding(0);
            _splitIndicatorPanel = new SplitIndicatorPanel();
            Controls.Add(_splitIndicatorPanel);
            _splitIndicatorPanel.Dock = DockStyle.Fill;
            tableLayoutPanel1.BringToFront();
        }

        /// <summary>
        /// Discards the designer's styles and controls and builds a 19-column, 5-row grid (with 8
        /// slots per part). Columns 0–7 are 1 px main tab slots, 8 is the 50% main filler, 9 the
        /// splitter, 10–17 the sub tab slots and 18 the 50% sub filler. Rows are: 0 tabs, 1 main
        /// content, 2 splitter, 3 sub tabs for a horizontal split, 4 sub content.
        /// </summary>
        void Initialize()
        {
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel1.RowStyles.Clear();
            tableLayoutPanel1.ColumnStyles.Clear();
            tableLayoutPanel1.Controls.Clear();
            for (var x = 0; x < _maxCountPerPart; x++)
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.Absolute, Width = 1 });
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.Percent, Width = 50 });
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.Absolute, Width = _splitterWidth });
            for (var x = 0; x < _maxCountPerPart; x++)
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.Absolute, Width = 1 });
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle { SizeType = SizeType.Percent, Width = 50 });

            tableLayoutPanel1.RowStyles.Add(new RowStyle { SizeType = SizeType.Absolute, Height = 30 });
            tableLayoutPanel1.RowStyles.Add(new RowStyle { SizeType = SizeType.Percent, Height = 50 });
            tableLayoutPanel1.RowStyles.Add(new RowStyle { SizeType = SizeType.Absolute, Height = _splitterWidth });
            tableLayoutPanel1.RowStyles.Add(new RowStyle { SizeType = SizeType.Absolute, Height = 30 });
            tableLayoutPanel1.RowStyles.Add(new RowStyle { SizeType = SizeType.Percent, Height = 50 });

            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.ColumnCount = _maxCountPerPart + 1 + 1 + _maxCountPerPart + 1;

            // add splitter


            _splitter = new Panel();
            // Fill lets the bar take whatever cell span SplitterOrientation assigns.
            _splitter.Dock = DockStyle.Fill;
            _splitter.BackColor = SystemColors.ControlDark;
            _splitter.Margin = new Padding(0);
            _splitter.Padding = new Padding(0);
            _splitter.Hide();
            tableLayoutPanel1.Controls.Add(_splitter);
            _splitter.MouseDown += Splitter_MouseDown;
            _splitter.MouseUp += Splitter_MouseUp;
            _splitter.MouseMove += Splitter_MouseMove;
            // The cursor change is tied to MouseHover, so it appears after the hover delay, not on
            // entry.
            _splitter.MouseHover += Splitter_MouseEnter;
            _splitter.MouseLeave += Splitter_MouseLeave;

            tableLayoutPanel1.ResumeLayout();

            // Borderless, translucent and manually positioned. MinimumSize zero allows a 3 px
            // thick window.
            _splitIndicator = new SplitIndicatorForm();
            _splitIndicator.FormBorderStyle = FormBorderStyle.None;
            _splitIndicator.BackColor = SystemColors.ControlDark;
            _splitIndicator.ShowInTaskbar = false;
            _splitIndicator.Opacity = 0.4;
            _splitIndicator.StartPosition = FormStartPosition.Manual;
            _splitIndicator.AutoSize = false;
            _splitIndicator.MinimumSize = new Size(0, 0);
            _splitIndicator.Width = 3;
            _splitIndicator.Height = 3;
            _splitIndicator.IndicatorWidth = _splitterWidth;
        }

        /// <summary>
        /// dockRatio is the share given to the region where the label lands: Top/Left put it in
        /// main, Bottom/Right in sub. If the label already sits in the target region and no branch
        /// matches, the lists stay as they are and only orientation, selection and ratio change.
        /// </summary>
        private void DockForm_ControlDocked(LabelWithClose label, DockStyle dockStyle, float dockRatio)
        {
            if (dockStyle == DockStyle.Top || dockStyle == DockStyle.Left)
            {
                SplitterOrientation = dockStyle == DockStyle.Top ? Orientation.Horizontal : Orientation.Vertical;
                // Splitting a single region: main [A,B,C] with B docked Left gives main [B], sub
                // [A,C], and C becomes the sub selection.
                if (_mainLabelList.Contains(label) && _mainLabelList.Count > 1 && _subLabelList.Count == 0)
                {
                    _subLabelList.AddRange(_mainLabelList.Where(t => t != label));
                    _mainLabelList.RemoveAll(t => t != label);
                    _subLabelList.LastOrDefault()?.OnClick();
                }
                else if (_subLabelList.Contains(label) && _subLabelList.Count == 1 && _mainLabelList.Count > 0)
                {
                    _subLabelList.AddRange(_mainLabelList);
                    _subLabelList.Remove(label);
                    _mainLabelList.Clear();
                    _mainLabelList.Add(label);
                }
                else if (_subLabelList.Contains(label))
                {
                    // If the moved label was the sub selection, the last remaining sub label is
                    // clicked so the sub region still shows a page.
                    _subLabelList.Remove(label);
                    _mainLabelList.Add(label);
                    if (label.IsSelected) _subLabelList.LastOrDefault()?.OnClick();
                }

                // Relayout runs before the clicks, so each content is placed using the final
                // lists.
                ReLayoutLabel();
                label.OnClick();
                _subLabelList.FirstOrDefault(t => t.IsSelected)?.OnClick(); //这一句为了显示选中的
                AdjustSplitRatio(dockRatio);
            }
            else if (dockStyle == DockStyle.Bottom || dockStyle == DockStyle.Right)
            {
                // This mirrors the Top/Left branch: a lone main label docked to Bottom/Right swaps
                // regions, and any other main label moves to sub.
                SplitterOrientation = dockStyle == DockStyle.Bottom ? Orientation.Horizontal : Orientation.Vertical;
                if (_mainLabelList.Contains(label) && _mainLabelList.Count == 1 && _subLabelList.Count > 0)
                {
                    _mainLabelList.AddRange(_subLabelList);
                    _mainLabelList.Remove(label);
                    _subLabelList.Clear();
                    _subLabelList.Add(label);
                }
                else if (_mainLabelList.Contains(label))
                {
                    _mainLabelList.Remove(label);
                    _subLabelList.Add(label);
                    if (label.IsSelected) _mainLabelList.LastOrDefault()?.OnClick();
                }

                ReLayoutLabel();
                label.OnClick();
                _mainLabelList.FirstOrDefault(t => t.IsSelected)?.OnClick(); //这一句为了显示选中的
                // AdjustSplitRatio takes the main region's share, so the sub region's dockRatio is
                // given as its complement.
                AdjustSplitRatio(1 - dockRatio);
            }
            else if (dockStyle == DockStyle.Fill)
            {
                // Fill merges every tab back into main and removes the split.
                SplitterOrientation = null;
                _mainLabelList.AddRange(_subLabelList);
                _subLabelList.Clear();
                ReLayoutLabel();
                label.OnClick();
            }
        }

        /// <summary>
        /// Puts tabs into their cells, sizes the tab slot columns and first collapses the split
        /// when it cannot be kept. With a horizontal split both tab rows use columns 0–7, so a
        /// column's width follows the widest tab in it.
        /// </summary>
        private void ReLayoutLabel()
        {
            tableLayoutPanel1.SuspendLayout();
            // && binds tighter than ||, so the split collapses when main is empty but sub is not,
            // when sub is empty, or when there is no orientation. Setting SplitterOrientation to
            // null here also hides the splitter.
            if (_mainLabelList.Count == 0 && _subLabelList.Count > 0 || _subLabelList.Count == 0 || SplitterOrientation == null)
            {
                _mainLabelList.AddRange(_subLabelList);
                _subLabelList.Clear();
                SplitterOrientation = null;
            }

            // Only the first _maxCountPerPart labels of each list get a slot.
            for (var x = 0; x < _maxCountPerPart; x++)
            {
                if (_mainLabelList.Count <= x)
                {
                    tableLayoutPanel1.ColumnStyles[x].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[x].Width = 1;
                    continue;
                }

                var label = _mainLabelList[x];
                tableLayoutPanel1.SetCellPosition(label, new TableLayoutPanelCellPosition { Row = 0, Column = x });
                tableLayoutPanel1.ColumnStyles[x].SizeType = SizeType.AutoSize;
            }

            if (_splitterOrientation == Orientation.Horizontal)
            {
                for (var x = 0; x < _maxCountPerPart; x++)
                {
                    // These columns were already sized in the main loop, so only columns holding a
                    // sub tab are touched here.
                    if (_subLabelList.Count <= x) break;
                    var label = _subLabelList[x];
                    tableLayoutPanel1.SetCellPosition(label, new TableLayoutPanelCellPosition { Row = 3, Column = x });
                    tableLayoutPanel1.ColumnStyles[x].SizeType = SizeType.AutoSize;
                }
            }
            else if (_splitterOrientation == Orientation.Vertical)
            {
                for (var x = 0; x < _maxCountPerPart; x++)
                {
                    // Sub slots start after main slots 0–7, filler 8 and splitter 9: x = 0 maps to
                    // column 10.
                    var xaxis = _maxCountPerPart + 1 + 1 + x;
                    if (_subLabelList.Count <= x)
                    {
                        tableLayoutPanel1.ColumnStyles[xaxis].SizeType = SizeType.Absolute;
                        tableLayoutPanel1.ColumnStyles[xaxis].Width = 1;
                        continue;
                    }

                    var label = _subLabelList[x];
                    tableLayoutPanel1.SetCellPosition(label, new TableLayoutPanelCellPosition { Row = 0, Column = xaxis });
                    tableLayoutPanel1.ColumnStyles[xaxis].SizeType = SizeType.AutoSize;
                }
            }
            else if (_splitterOrientation == null)
            {
                // With one region, the sub slots shrink back to 1 px so the main filler takes
                // their room.
                for (var x = 0; x < _maxCountPerPart; x++)
                {
                    var xaxis = _maxCountPerPart + 1 + 1 + x;
                    tableLayoutPanel1.ColumnStyles[xaxis].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[xaxis].Width = 1;
                }
            }

            tableLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Hides the content of any other selected label in the same list, then spans this content
        /// over its region. Main with no split: rows 1–4, all columns. Main with a horizontal
        /// split: row 1 only. Main with a vertical split: rows 1–4, columns 0–8. Sub with a
        /// horizontal split: row 4, all columns. Sub with a vertical split: rows 1–4 from column
        /// 10, nine columns wide. A sub label with no split keeps its cell.
        /// </summary>
        private void ShowLabelContent(LabelWithClose label)
        {
            tableLayoutPanel1.SuspendLayout();
            if (_mainLabelList.Contains(label))
            {
                foreach (var x in _mainLabelList)
                {
                    if (x == label || !x.IsSelected) continue;
                    x.IsSelected = false;
                    x.Invalidate();
                    x.Content.Hide();
                }

                if (_splitterOrientation == null)
                    SetCententPosition(label.Content, 1, 0, 4, tableLayoutPanel1.ColumnCount);
                else if (_splitterOrientation == Orientation.Horizontal)
                    SetCententPosition(label.Content, 1, 0, 1, tableLayoutPanel1.ColumnCount);
                else
                    SetCententPosition(label.Content, 1, 0, 4, _maxCountPerPart + 1);
            }
            else
            {
                foreach (var x in _subLabelList)
                {
                    if (x == label || !x.IsSelected) continue;
                    x.IsSelected = false;
                    x.Invalidate();
                    x.Content.Hide();
                }

                if (_splitterOrientation == Orientation.Horizontal)
                    SetCententPosition(label.Content, 4, 0, 1, tableLayoutPanel1.ColumnCount);
                else if (_splitterOrientation == Orientation.Vertical)
                    SetCententPosition(label.Content, 1, _maxCountPerPart + 1 + 1, 4, _maxCountPerPart + 1);
            }

            tableLayoutPanel1.ResumeLayout();

            // Selection and visibility are set after ResumeLayout, once the content has its final
            // cells.
            label.IsSelected = true;
            label.Invalidate();
            label.Content.Show();
        }


        /// <summary>
        /// If another control occupies the target top-left cell, it is shrunk to one cell and moved
        /// to a free column of row 1 before this control takes the cell and spans.
        /// </summary>
        void SetCententPosition(Control control, int row, int column, int rowSpan, int columnSpan)
        {
            var original = tableLayoutPanel1.GetControlFromPosition(column, row);
            if (original != null && original != control)
            {
                tableLayoutPanel1.SetRowSpan(original, 1);
                tableLayoutPanel1.SetColumnSpan(original, 1);
                for (var x = 0; x < tableLayoutPanel1.ColumnCount; x++)
                {
                    if (tableLayoutPanel1.GetControlFromPosition(x, 1) != null) continue;
                    tableLayoutPanel1.SetCellPosition(original, new TableLayoutPanelCellPosition { Row = 1, Column = x });
                }
            }

            tableLayoutPanel1.SetCellPosition(control, new TableLayoutPanelCellPosition { Row = row, Column = column });
            tableLayoutPanel1.SetRowSpan(control, rowSpan);
            tableLayoutPanel1.SetColumnSpan(control, columnSpan);
        }

        /// <summary>
        /// Unhooks the handlers this control added, detaches label and content from the grid and
        /// drops the label from its list. It then shows the label that took its index, or the
        /// list's last label, or else main's selected or first label.
        /// </summary>
        void Remove(LabelWithClose label)
        {
            label.TextChanged -= TitleLabel_TextChanged;
            label.MouseDown -= TitleLabel_MouseDown;
            label.Close -= TitleLabel_Close;
            label.Click -= TitleLabel_Click;
            label.QueryContinueDrag -= TitleLabel_QueryContinueDrag;
            tableLayoutPanel1.Controls.Remove(label);
            tableLayoutPanel1.Controls.Remove(label.Content);
            var list = _mainLabelList;
            if (_subLabelList.Contains(label)) list = _subLabelList;
            // The index is kept so the neighbour that slides into this position can be selected.
            // Main [A,B,C]: removing B shows C, and removing C then shows B.
            var index = list.IndexOf(label);
            list.RemoveAt(index);
            // The list is read after ReLayoutLabel, which may have merged sub labels into main
            // when a region became empty.
            ReLayoutLabel();
            LabelWithClose findLabel = null;
            if (list.Count > index)
                findLabel = list[index];
            else
                findLabel = list.LastOrDefault();

            if (findLabel == null)
            {
                findLabel = _mainLabelList.FirstOrDefault(t => t.IsSelected);
                if (findLabel == null && _mainLabelList.Count > 0)
                    findLabel = _mainLabelList.First();
            }

            if (findLabel != null)
                ShowLabelContent(findLabel);
        }

        /// <summary>
        /// ratio is the main region's share, from 0 to 1, and nothing happens without a split.
        /// Percent rows are weighed against each other, so fractions like 0.3 and 0.7 work as
        /// weights.
        /// </summary>
        void AdjustSplitRatio(float ratio)
        {
            if (SplitterOrientation.HasValue)
            {
                tableLayoutPanel1.SuspendLayout();
                if (_splitterOrientation == Orientation.Horizontal)
                {
                    tableLayoutPanel1.RowStyles[1].Height = ratio;
                    tableLayoutPanel1.RowStyles[tableLayoutPanel1.RowCount - 1].Height = 1 - ratio;
                }
                else if (_splitterOrientation == Orientation.Vertical)
                {
                    // The main filler's percent is chosen so main tabs plus filler cover ratio of
                    // the width. For width 600, ratio 0.5, main tabs 100 and sub tabs 80: total
                    // 300, available 420, (300-100)/420*100 gives 47, so the columns become 47 and
                    // 53.
                    var width = tableLayoutPanel1.Width;
                    var mainWidth = _mainLabelList.Sum(t => t.Width);
                    var subWidth = _subLabelList.Sum(t => t.Width);
                    var total = (int)(width * ratio);
                    var avaliable = width - mainWidth - subWidth;
                    var ratio1 = (int)((total - mainWidth) * 1.0 / avaliable * 100);
                    // This clamps the value to 0–100 when the tabs alone already exceed or miss
                    // the target share.
                    if (ratio1 < 0) ratio1 = 0;
                    if (ratio1 >= 100) ratio1 = 100;
                    tableLayoutPanel1.ColumnStyles[_maxCountPerPart].Width = ratio1;
                    tableLayoutPanel1.ColumnStyles[tableLayoutPanel1.ColumnCount - 1].Width = 100 - ratio1;
                }

                tableLayoutPanel1.ResumeLayout();
            }
        }


        private void Splitter_MouseLeave(object sender, EventArgs e)
        {
            // Cursor.Current only affects the cursor until Windows Forms next resets it.
            Cursor.Current = Cursors.Default;
        }

        private void Splitter_MouseEnter(object sender, EventArgs e)
        {
            if (_splitterOrientation == Orientation.Horizontal) Cursor.Current = Cursors.HSplit;
            else if (_splitterOrientation == Orientation.Vertical) Cursor.Current = Cursors.VSplit;
        }

        /// <summary>
        /// Timestamp of the last indicator move, used to drop moves that come within 10 ms of it.
        /// </summary>
        DateTime _lastChangeLocationTime = DateTime.MinValue;
        /// <summary>
        /// The splitter holds mouse capture while dragging, so moves still arrive outside it. Each
        /// point is converted to indicator panel coordinates, a full-width or full-height line is
        /// drawn there, and the panel is raised above the grid so the line is visible.
        /// </summary>
        private void Splitter_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_splitterIsDragging) return;
            if ((DateTime.Now - _lastChangeLocationTime).TotalMilliseconds <= 10) return;//这里只是为了限制鼠标移动的速度
            _lastChangeLocationTime = DateTime.Now;
            if (_splitterOrientation == Orientation.Horizontal)
            {
                var controlP = _splitter.PointToScreen(e.Location);
                var tempP = _splitIndicatorPanel.PointToClient(controlP);
                _splitIndicatorPanel.IndicatorLocation = new Point(0, tempP.Y);
                _splitIndicatorPanel.Orientation = Orientation.Horizontal;
                _splitIndicatorPanel.Invalidate();
                _splitIndicatorPanel.BringToFront();
            }
            else if (_splitterOrientation == Orientation.Vertical)
            {
                var controlP = _splitter.PointToScreen(e.Location);
                var tempP = _splitIndicatorPanel.PointToClient(controlP);
                _splitIndicatorPanel.IndicatorLocation = new Point { X = tempP.X, Y = 0 };
                _splitIndicatorPanel.Orientation = Orientation.Vertical;
                _splitIndicatorPanel.Invalidate();
                _splitIndicatorPanel.BringToFront();
            }
        }

        /// <summary>
        /// Ends the drag, lowers the indicator panel behind the grid again and turns the line's
        /// position into a share of the grid. For example Y 206 in a 412 px high grid gives 0.5.
        /// </summary>
        private void Splitter_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_splitterIsDragging) return;
            _splitterIsDragging = false;
            _splitter.Capture = false;
            _splitIndicatorPanel.SendToBack();
            var screenPoint = _splitIndicatorPanel.PointToScreen(_splitIndicatorPanel.IndicatorLocation);
            var controlI = tableLayoutPanel1.PointToClient(screenPoint);
            var ratio = 0.0;
            if (_splitterOrientation == Orientation.Horizontal)
            {
                ratio = (controlI.Y * 1.0 / tableLayoutPanel1.Height);
            }
            else if (_splitterOrientation == Orientation.Vertical)
            {
                ratio = (controlI.X * 1.0 / tableLayoutPanel1.Width);
            }
            // Values outside 0–1 are snapped to 0.05 or 0.95. Values inside pass unchanged, even
            // near 0 or 1.
            if (ratio < 0) ratio = 0.05;
            if (ratio > 1) ratio = 0.95;
            AdjustSplitRatio((float)ratio);
        }

        /// <summary>
        /// Only the left button starts a drag. It records the start point and captures the mouse so
        /// MouseUp arrives even off the splitter.
        /// </summary>
        private void Splitter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _splitterIsDragging = true;
                var downP = _splitIndicatorPanel.PointToClient(_splitter.PointToScreen(e.Location));
                _splitIndicatorPanel.IndicatorLocation = _splitterOrientation == Orientation.Horizontal
                    ? new Point(0, downP.Y)
                    : new Point(downP.X, 0);
                _splitter.Capture = true;
                _splitIndicator.BringToFront();
            }
        }

        /// <summary>
        /// Adds to main, lays out and clicks the new tab so its content is placed and shown.
        /// </summary>
        public void AddPage(string title, Control content)
        {
            var label = AddPage(title, content, true);
            ReLayoutLabel();
            label.OnClick();
        }

        /// <summary>
        /// The orientation is set before the ratio because AdjustSplitRatio does nothing without a
        /// split. Clicking both new tabs shows both contents, one in each region.
        /// </summary>
        public void AddPage(string mainTitle, Control main, string subTitle, Control sub, float splitRatio, Orientation orientation)
        {
            SplitterOrientation = orientation;
            AdjustSplitRatio(splitRatio);
            var mainLabel = AddPage(mainTitle, main, true);
            var subLabel = AddPage(subTitle, sub, false);
            ReLayoutLabel();
            mainLabel.OnClick();
            subLabel.OnClick();
        }

        /// <summary>
        /// Throws when the control belongs to no page.
        /// </summary>
        public void SetActivePage(Control control)
        {
            var find = _mainLabelList.FirstOrDefault(t => t.Content == control);
            if (find == null) find = _subLabelList.FirstOrDefault(t => t.Content == control);
            if (find == null)
                throw new InvalidOperationException("此控件未加入到Container或者已经移除");
            find.OnClick();
        }

        public void RemovePage(Control control)
        {
            var find = _mainLabelList.FirstOrDefault(t => t.Content == control);
            if (find == null) find = _subLabelList.FirstOrDefault(t => t.Content == control);
            if (find == null)
                throw new InvalidOperationException("此控件未加入到Container或者已经移除");
            Remove(find);
        }

        /// <summary>
        /// Creates the tab and prepares its content without laying them out; callers must call
        /// ReLayoutLabel and click a tab. The 8-page limit counts both regions together.
        /// </summary>
        LabelWithClose AddPage(string title, Control content, bool layoutInMain = true)
        {
            if (_mainLabelList.Count + _subLabelList.Count >= 8) throw new InvalidOperationException("暂时只支持最多显示8个标签");

            var label = new LabelWithClose(title, content);
            var form = content as Form;
            if (form != null)
            {
                // A Form must stop being top-level before it can be a child of the grid, and its
                // border is removed to fit the cell.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            // Content stays hidden until its tab is selected, then fills its cell span.
            content.Hide();
            content.Dock = DockStyle.Fill;
            content.Margin = new Padding(0);
            content.Padding = new Padding(0);

            tableLayoutPanel1.Controls.Add(label);
            tableLayoutPanel1.Controls.Add(label.Content);

            if (layoutInMain)
                _mainLabelList.Add(label);
            else
            {
                _subLabelList.Add(label);
            }

            label.MouseDown += TitleLabel_MouseDown;
            label.TextChanged += TitleLabel_TextChanged;
            label.QueryContinueDrag += TitleLabel_QueryContinueDrag;
            label.Close += TitleLabel_Close;
            label.Click += TitleLabel_Click;
            return label;
        }

        /// <summary>
        /// A new title changes the tab's width, and the AutoSize columns need a relayout to follow
        /// it.
        /// </summary>
        private void TitleLabel_TextChanged(object sender, EventArgs e)
        {
            (sender as LabelWithClose).Invalidate();
            ReLayoutLabel();
        }

        private void TitleLabel_Click(object sender, EventArgs e)
        {
            var label = sender as LabelWithClose;
            ShowLabelContent(label);
        }

        private void TitleLabel_Close(object sender, EventArgs e)
        {
            var label = sender as LabelWithClose;
            Remove(label);
        }

        /// <summary>
        /// On drop or cancel the selection overlay is hidden and LeftMouseDown is cleared, so a
        /// later MouseDown does not start a drag on its own.
        /// </summary>
        private void TitleLabel_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.Action == DragAction.Drop || e.Action == DragAction.Cancel)
            {
                _dockPositionSelectionForm.Hide();
                (sender as LabelWithClose).LeftMouseDown = false;
            }
        }


        /// <summary>
        /// Starts a drag only when another page exists to dock against. The press must still be
        /// held after 300 ms, so a plain click only selects the tab.
        /// </summary>
        private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
        {
            var label = sender as LabelWithClose;
            if (_mainLabelList.Count + _subLabelList.Count > 1)
            {
                //由于label没办法捕获到大于一个的，所以，只好这样弄
                Task.Delay(300).ContinueWith(t =>
                {
                    // ContinueWith runs off the UI thread, so the check, the overlay and
                    // DoDragDrop are marshalled back through Invoke.
                    this.Invoke((Action)(() =>
                    {
                        if (label.LeftMouseDown)
                        {
                            _dockPositionSelectionForm.ShowAtCenterOf(tableLayoutPanel1);
                            label.DoDragDrop(label, DragDropEffects.Move);
                        }
                    }));
                });
            }
        }
    }
}
