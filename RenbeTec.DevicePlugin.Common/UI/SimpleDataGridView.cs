/*
 * Extends DataGridView with copy and paste of rectangular cell blocks through the Windows
 * clipboard, driven by Ctrl+C, Ctrl+V and a right-click menu. Copy puts the grid's own clipboard
 * content on the clipboard and records the selected cell positions and their row and column bounds
 * in fields. Paste splits the clipboard's CSV text into lines. For each recorded position it pulls
 * the matching field through GetCopiedCellData, converts it to the column's value type and writes
 * it to the same column, shifted so the first copied row lands on the current cell's row. The CSV
 * paste therefore depends on an earlier Copy in this grid instance; without one it writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common.UI
{
    /// <summary>
    /// 添加了复制粘贴功能的DataGridView
    /// </summary>
    public class SimpleDataGridView : DataGridView
    {
        /// <summary>
        /// Bounds and positions captured by the last Copy; Paste and GetCopiedCellData use them to
        /// map each copied cell to a line and field of the clipboard text.
        /// </summary>
        private int _cellsToCopyStartRowIndex = -1;
        private int _cellsToCopyEndRowIndex = -1;
        private int _cellsToCopyStartColIndex = -1;
        private int _cellsToCopyEndColIndex = -1;
        private List<Tuple<int, int>> _cellsToCopyPosList = null;
        private int _cellsToCopyLinesCount = 0;
        private int _cellsToCopyColsCount = 0;
        /// <summary>
        /// Clipboard CSV split into lines by the last Paste; index 0 corresponds to
        /// _cellsToCopyStartRowIndex.
        /// </summary>
        private string[] _cellsToCopyLinesStrData;
        
        /// <summary>
        /// 许多时候，我们只是希望粘贴一个数值，而不希望把其他列信息也如此粘贴。
        /// 这些列将会被忽略
        /// </summary>
        public int[] IgnoredColsForCopy { get; set; }

        /// <summary>
        /// 是否显示右键菜单。如果设为false，则右键将不再显示
        /// </summary>
        public bool ShowContextMenu { get; set; } = true;

        public SimpleDataGridView()
        {
            // Cell selection with MultiSelect lets the user pick the block of cells that Copy
            // records.
            MultiSelect = true;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.Dock = DockStyle.Fill;
            initContextMenuStrip();

            void initContextMenuStrip()
            {
                contextMenuStrip = new ContextMenuStrip();

                // Menu captions are Chinese when the UI culture's language is zh, and English
                // otherwise.
                var isZhLang = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh";
                var copyItem = new ToolStripMenuItem(isZhLang ? "拷贝" : "Copy");
                copyItem.Click += (sender, e) =>
                {
                    Copy();
                };
                contextMenuStrip.Items.Add(copyItem);

                var pasteItem = new ToolStripMenuItem(isZhLang ? "粘贴" : "Paste");
                pasteItem.Click += (sender, e) =>
                {
                    Paste();
                };
                contextMenuStrip.Items.Add(pasteItem);

                // Runs each time the menu opens, so the Paste item reflects the clipboard at that
                // moment; cancelling the event keeps the menu hidden when ShowContextMenu is
                // false.
                contextMenuStrip.Opening += (sender, e) =>
                {
                    if (!ShowContextMenu)
                    {
                        e.Cancel = true;
                        return;
                    }

                    pasteItem.Enabled = CanPaste();
                };

                this.ContextMenuStrip = contextMenuStrip;
            }
        }

        /// <summary>
        /// 判断现在是否可粘贴
        /// </summary>
        /// <returns></returns>
        public bool CanPaste()
        {
            // Only CSV counts, which is the format the CSV branch of Paste handles; both the menu
            // and Ctrl+V rely on this check.
            return Clipboard.ContainsData(DataFormats.CommaSeparatedValue);
        }
        
        /// <summary>
        /// 拷贝选中区域的内容
        /// </summary>
        public void Copy()
        {
            DataObject dataObj = GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);

            // The list is rebuilt on each Copy, replacing positions from any earlier copy.
            _cellsToCopyPosList = new List<Tuple<int, int>>();
            foreach (DataGridViewCell cell in SelectedCells)
            {
                int rowIndex = cell.RowIndex;
                int colIndex = cell.ColumnIndex;
                _cellsToCopyPosList.Add(new Tuple<int, int>(rowIndex, colIndex));
            }
            // Sort by row first, then by column, so the first and last entries give the lowest and
            // highest rows used for the block bounds below.
            _cellsToCopyPosList.Sort((x, y) =>
            {
                if (x.Item1 == y.Item1)
                    return x.Item2.CompareTo(y.Item2);
                else
                    return x.Item1.CompareTo(y.Item1);
            });
            
            _cellsToCopyStartColIndex = -1;
            _cellsToCopyEndColIndex = -1;
            // Example: selecting cells (2,1), (2,2), (3,1) and (3,2) gives rows 2..3 and columns
            // 1..2, so both counts are 2. Column bounds are scanned over all positions because the
            // sort orders by row first.
            if (_cellsToCopyPosList.Count > 0)
            {
                _cellsToCopyStartRowIndex = _cellsToCopyPosList[0].Item1;
                _cellsToCopyEndRowIndex = _cellsToCopyPosList[_cellsToCopyPosList.Count - 1].Item1;
                _cellsToCopyLinesCount = _cellsToCopyEndRowIndex - _cellsToCopyStartRowIndex + 1;
                _cellsToCopyPosList.ForEach(x =>
                {
                    if (_cellsToCopyStartColIndex == -1 || x.Item2 < _cellsToCopyStartColIndex)
                        _cellsToCopyStartColIndex = x.Item2;
                    if (_cellsToCopyEndColIndex == -1 || x.Item2 > _cellsToCopyEndColIndex)
                        _cellsToCopyEndColIndex = x.Item2;
                });
                _cellsToCopyColsCount = _cellsToCopyEndColIndex - _cellsToCopyStartColIndex + 1;
            }
        }

        /// <summary>
        /// 粘贴剪切板中的内容
        /// </summary>
        public void Paste()
        {
            DataObject dataObj = Clipboard.GetDataObject() as DataObject; //execl复制时，需要使用此方法获取剪切板里面的数据.  
            if (dataObj.GetDataPresent(DataFormats.CommaSeparatedValue))
            {
                object pasteObj = dataObj.GetData(DataFormats.CommaSeparatedValue);
                if (pasteObj == null)
                    return;

                // Split on CRLF and keep empty entries, so an empty line keeps its row. A trailing
                // empty entry lies past the copied lines and is never read.
                _cellsToCopyLinesStrData = pasteObj.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // Without a prior Copy there are no positions to map the clipboard lines onto, so
                // nothing is pasted.
                if (_cellsToCopyPosList == null)
                    return;

                //粘贴区域和选中区域大小一致
                if (this.CurrentCell == null)
                    return;
                int rowIndexForPaste = this.CurrentCell.RowIndex;
                foreach (var pos in _cellsToCopyPosList)
                {
                    int rowIndex = pos.Item1;
                    int colIndex = pos.Item2;
                    if (IgnoredColsForCopy != null && IgnoredColsForCopy.Contains(colIndex))
                        continue;

                    object pasteCellValue = GetCopiedCellData(rowIndex, colIndex);
                    if (pasteCellValue != null)
                    {
                        int linesOffset = rowIndex - _cellsToCopyStartRowIndex;
                        int rowIndexForSet = rowIndexForPaste + linesOffset;
                        // Break rather than continue: positions are sorted by row, so every later
                        // position would also fall past the last row.
                        if (rowIndexForSet >= Rows.Count)
                            break;//有可能剪切板中的行集合超出了被粘贴表格的范围。遇到这种情况，放弃粘贴剩余行
                        Rows[rowIndexForSet].Cells[colIndex].Value = pasteCellValue;
                    }
                }
            }
            else if (dataObj.GetDataPresent(DataFormats.Text))
            {
                object textObj = dataObj.GetData(DataFormats.Text);
                if (textObj == null)
                    return;

                // Writes into the current cell only, looking up its value at the current cell's
                // own row and column in the lines and bounds kept from the last Copy and CSV
                // paste.
                int rowIndex = this.CurrentCell.RowIndex;
                int colIndex = this.CurrentCell.ColumnIndex;
                if (IgnoredColsForCopy != null && IgnoredColsForCopy.Contains(colIndex))
                    return;

                //执行文字粘贴，将文本转为数值
                object cellObj = GetCopiedCellData(rowIndex, colIndex);
                if (cellObj != null)
                    Rows[rowIndex].Cells[colIndex].Value = cellObj;
            }

            // Repaint so the written values show at once.
            this.Invalidate();  //刷新数据表格
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.C))
            {
                Copy();
                // Returning true marks the key as handled, so the base grid's own copy handling
                // does not run.
                return true;
            }
            else if (keyData == (Keys.Control | Keys.V))
            {
                // Ctrl+V is consumed even when no CSV is on the clipboard, so the base handler
                // never receives it.
                if (!CanPaste())
                    return true;

                Paste();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns the converted value of one copied cell, or null when none can be produced; Paste
        /// skips null results, so the target cell keeps its old value.
        /// </summary>
        private object GetCopiedCellData(int rowIndex, int colIndex)
        {
            try
            {
                if (_cellsToCopyLinesStrData == null || _cellsToCopyLinesStrData.Length == 0)
                    return null;
                if (_cellsToCopyLinesCount == 0 || _cellsToCopyColsCount == 0)
                    return null;
                
                //被粘贴的单元格不在拷贝区域内的划，放弃复制
                if(rowIndex<_cellsToCopyStartRowIndex|| rowIndex >_cellsToCopyEndRowIndex)
                    return null;
                if (colIndex < _cellsToCopyStartColIndex || colIndex > _cellsToCopyEndColIndex)
                    return null;

                int linesOffset = rowIndex - _cellsToCopyStartRowIndex;
                int colsOffset = colIndex - _cellsToCopyStartColIndex;
                if (linesOffset >= _cellsToCopyLinesStrData.Length)
                    return null;

                // Fields are split on every comma with empty entries kept, so a field's position
                // matches its column offset.
                string[] colsStrData = _cellsToCopyLinesStrData[linesOffset].Split(new string[] { "," }, StringSplitOptions.None);
                string cellStrData = colsStrData[colsOffset];

                //特殊情况特殊对待，枚举要做特殊转换
                Type type = Columns[colIndex].ValueType;
                // Enums are parsed from their name or numeric text; every other type goes through
                // Convert.ChangeType from the string.
                if (type.IsEnum)
                    return Enum.Parse(type, cellStrData);
                else
                {
                    object valueSet = Convert.ChangeType(cellStrData, type);
                    return valueSet;
                }
            }
            catch (Exception)
            {
                // Any failure yields null and the cell is skipped, for example a missing field,
                // text that does not parse, or a column whose ValueType is null.
                return null;
            }
        }

        /// <summary>
        /// Menu built in the constructor and assigned to ContextMenuStrip; its items call Copy and
        /// Paste.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
    }
}
