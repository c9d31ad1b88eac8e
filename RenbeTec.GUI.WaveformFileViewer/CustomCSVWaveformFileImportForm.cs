/*
 * A dialog that turns a CSV file of samples into a pair of files next to it with the same base
 * name: a .wvf header written through AnalogWaveformFile and a .bin file of raw doubles. Browsing
 * picks the CSV, derives both output paths, enables the rest of the dialog and fills a preview
 * grid. Parse converts the one-based UI settings into CsvReader options, keeps the result in
 * _parsedData and fills the sample rate, length and channel grid. Load can replace those header
 * fields from an existing .wvf. OK validates the grid, writes the header, then writes the
 * interleaved data. The _ignoreGuiControlValueChangedEvent flag mutes the data-type handler while
 * code, rather than the user, sets controls.
 */
using SeeSharpTools.JY.File;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenbeTec.GUI.WaveformFileViewer
{
    public partial class CustomCSVWaveformFileImportForm : Form
    {
        /// <summary>
        /// The flag is raised after InitializeComponent so that the data-type selection made in
        /// Form_Load does not run its handler early.
        /// </summary>
        public CustomCSVWaveformFileImportForm()
        {
            InitializeComponent();

            _ignoreGuiControlValueChangedEvent = true;
            _dataFileSizeInBytes = 0;
            _wvfFilePath = string.Empty;
        }

        /// <summary>
        /// This is the .wvf header path written by OK. It stays empty until a data file is chosen,
        /// so callers read it after the dialog returns OK.
        /// </summary>
        public string FileName
        {
            get { return _wvfFilePath; }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            _guiDataType.Items.Clear();
            // GetNames and GetValues list enum members in the same order, so an index found with
            // Array.IndexOf matches the item. Each item's text also parses back with Enum.Parse.
            _guiDataType.Items.AddRange(Enum.GetNames(typeof(DataType)));
            _guiDataType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(DataType)), DataType.Double);

            // 采样率小数
            _guiLabelForActualSampleRate.Visible = false;
            _guiNonIntegerSampleRateDisplay.Visible = false;
            _guiRoundSampleRate.Visible = false;

            // This is called directly because the SelectedIndexChanged raised above was ignored
            // while the flag was up. Lowering the flag afterwards lets later user changes through.
            GuiControlEnableState_Changed(this, null);
            _ignoreGuiControlValueChangedEvent = false;
        }

        private void GuiBrowseDataFile_Click(object sender, EventArgs e)
        {
            if (_guiDataFileBrowseDialog.ShowDialog() == DialogResult.Cancel)
                return;

            var tempPath = _guiDataFileBrowseDialog.FileName;
            _guiFileFullPath.Text = tempPath;
            // Data parsed from an earlier file no longer belongs to this one.
            _parsedData = null;
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(tempPath);
                // The byte size feeds the per-channel length arithmetic, and the creation time
                // becomes the default start time.
                _dataFileSizeInBytes = file.Length;
                _guiStartDateTime.Value = file.CreationTime;

                // Both outputs sit beside the CSV: for example, run.csv yields run.wvf and run.bin
                // in the same folder.
                _wvfFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempPath), System.IO.Path.GetFileNameWithoutExtension(tempPath) + ".wvf");
                _binFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempPath), System.IO.Path.GetFileNameWithoutExtension(tempPath) + ".bin");

                // Parse, Load and OK become usable only after a file is chosen, and OK still stops
                // until a parse has succeeded.
                _guiDataSamplingInfo.Enabled = true;
                _guiOK.Enabled = true;
                _guiParseButton.Enabled = true;
                _guiLoad.Enabled = true;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
                _guiDataSamplingInfo.Enabled = false;
                _guiOK.Enabled = false;
                _guiLoad.Enabled = false;
                _guiParseButton.Enabled = false;
                _guiParseButton.Enabled = false;
            }

            // The preview is refreshed with null arguments, which that handler does not use.
            GuiPreviewRowCountNumericUpDown_ValueChanged(null, null);
        }

        private void GuiDataTypeSelectedValue_Changed(object sender, EventArgs e)
        {
            // This handler is skipped while the flag is raised, that is, during start-up and while
            // Load fills the form.
            if (_ignoreGuiControlValueChangedEvent)
                return;

            GuiControlEnableState_Changed(this, null);
            GuiCalculatedDataLength_Changed(this, null);
        }

        private void GuiControlEnableState_Changed(object sender, EventArgs e)
        {
            DataType dataType = (DataType)Enum.Parse(typeof(DataType), _guiDataType.Text);
            // Scaling to a full-range value applies only to integer types, so the scale box is
            // disabled for Double and Single.
            bool enable = (dataType != DataType.Double && dataType != DataType.Single);
            _guiScaleCoefficientSetting.Enabled = enable;
        }

        private void GuiCalculatedDataLength_Changed(object sender, EventArgs e)
        {
            int dataTypeSize = AnalogWaveformFile.GetBytesPerElement((DataType)Enum.Parse(typeof(DataType), _guiDataType.Text));
            int channelCount = _guiChannelInfoView.Rows.Count;
            // Samples per channel equal the file size divided by (channels × element size). For
            // example, 8,000,000 bytes with 2 channels of 4 bytes gives 1,000,000.
            long dataLength = 0;
            if (channelCount > 0)
                dataLength = _dataFileSizeInBytes / (channelCount * dataTypeSize);
        }

        private void GuiApplyScaleCoefficient_Click(object sender, EventArgs e)
        {
            int dataTypeSize = AnalogWaveformFile.GetBytesPerElement((DataType)Enum.Parse(typeof(DataType), _guiDataType.Text));

            double fullRangeValue = (double)_guiChannelRange.Value;
            // The gain maps the largest positive signed value to the full range. For example, a
            // 2-byte type with full range 10 gives 10 / (2^15 − 1) = 10 / 32767 ≈ 3.05E-4.
            double scale = (fullRangeValue) / (Math.Pow(2, dataTypeSize * 8 - 1) - 1);
            // Every channel row gets the same gain.
            for (int i = 0; i < _guiChannelInfoView.Rows.Count; i++)
            {
                // The gain is stored here as a double, while Parse and Load store E6 strings.
                // GuiOK_Click therefore converts gain cells with Convert.ToDouble instead of
                // casting.
                _guiChannelInfoView.Rows[i].Cells["ChannelGain"].Value = scale;
            }
        }

        private void GuiPreviewRowCountNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Nothing is drawn for an empty path, a missing file or a row count of zero; the grid
            // then keeps its previous content.
            if (string.IsNullOrWhiteSpace(_guiFileFullPath.Text))
                return;
            if (!System.IO.File.Exists(_guiFileFullPath.Text))
                return;
            int rowCount = (int)_guiPreviewRowCountNumericUpDown.Value;
            if (rowCount <= 0)
                return;

            // The file is read once into an array, and Take only limits how much of it the two
            // passes below enumerate.
            var rows = System.IO.File.ReadAllLines(_guiFileFullPath.Text).Take(rowCount);

            // 数据预览区初始化
            int colCount = rows.Select(l => l.Split(',').Length).DefaultIfEmpty(0).Max();
            _guiPreviewDataGridView.Rows.Clear();

            int colWidth = 100;
            var mode = DataGridViewAutoSizeColumnMode.None;
            // Columns fill the grid only if all of them, plus the index column, fit at 100 px
            // each. For example, 5 data columns need 600 px, which fits a 651 px wide grid.
            if (colWidth * (colCount + 1) <= _guiPreviewDataGridView.Width)
            {
                mode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // Columns are rebuilt only when the count changes, so the fill mode chosen above takes
            // effect only on a rebuild.
            if (_guiPreviewDataGridView.ColumnCount != (colCount + 1))
            {
                _guiPreviewDataGridView.Columns.Clear();
                _guiPreviewDataGridView.Columns.Add("Index", "");
                _guiPreviewDataGridView.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;
                // Headers pair a letter with the one-based column number, for example "A(1)" and
                // "B(2)", matching the numbers typed into the channel list.
                for (char col = 'A'; col < 65 + colCount; col++)
                {
                    _guiPreviewDataGridView.Columns.Add(col.ToString(), string.Format("{0}({1})", col.ToString(), col - 65 + 1));
                    _guiPreviewDataGridView.Columns[_guiPreviewDataGridView.Columns.Count - 1].Width = colWidth;
                    _guiPreviewDataGridView.Columns[_guiPreviewDataGridView.Columns.Count - 1].AutoSizeMode = mode;
                    _guiPreviewDataGridView.Columns[_guiPreviewDataGridView.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    _guiPreviewDataGridView.Columns[_guiPreviewDataGridView.Columns.Count - 1].HeaderCell.Style.BackColor = Color.LightGray;
                }
            }

            _guiPreviewDataGridView.SuspendLayout();
            foreach (var row in rows)
            {
                // The preview splits on commas and shows the raw field text without parsing
                // numbers.
                var cols = row.Split(',');
                int dgvRowIndex = _guiPreviewDataGridView.Rows.Add();
                _guiPreviewDataGridView.Rows[dgvRowIndex].Cells[0].Value = dgvRowIndex + 1;
                for (int i = 0; i < cols.Length; i++)
                {
                    // On Unix platforms each cell is cut to its first 15 characters.
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                        _guiPreviewDataGridView.Rows[dgvRowIndex].Cells[i + 1].Value = cols[i].Substring(0, Math.Min(cols[i].Length, 15));
                    else
                        _guiPreviewDataGridView.Rows[dgvRowIndex].Cells[i + 1].Value = cols[i];
                }
            }
            _guiPreviewDataGridView.ResumeLayout();
        }

        /// <summary>
        /// One handler serves three check boxes and picks the dependent control by sender. The
        /// header row and the ignore-row count exclude each other because Parse uses only one of
        /// them.
        /// </summary>
        private void GuiCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == _guiHasXAxisCheckBox)
            {
                _guiXAxisIndexNumericUpDown.Enabled = _guiHasXAxisCheckBox.Checked;
            }
            else if (sender == _guiHasHeaderCheckBox)
            {
                _guiHeaderRowIndexNumericUpDown.Enabled = _guiHasHeaderCheckBox.Checked;
                _guiIgnoreRowCountNumericUpDown.Enabled = !_guiHasHeaderCheckBox.Checked;
            }
            else if (sender == _guiReadAllCheckBox)
            {
                _guiChannelDataIndexsTextBox.Enabled = !_guiReadAllCheckBox.Checked;
            }
        }

        private void GuiSampleRate_ValueChanged(object sender, EventArgs e)
        {
            // A rate counts as whole when it is within 1E-12 of its rounded value. Otherwise the
            // exact value is shown to 12 decimals together with a Round button.
            bool isInteger = (Math.Abs(_guiSampleRate.Value - Math.Round(_guiSampleRate.Value)) < 0.000000000001m);
            _guiLabelForActualSampleRate.Visible = !isInteger;
            _guiNonIntegerSampleRateDisplay.Text = _guiSampleRate.Value.ToString("F12");
            _guiNonIntegerSampleRateDisplay.Visible = !isInteger;
            _guiRoundSampleRate.Visible = !isInteger;
        }

        private void GuiRoundSampleRate_Click(object sender, EventArgs e)
        {
            // Setting Value raises ValueChanged again, which hides the fractional display.
            _guiSampleRate.Value = Math.Round(_guiSampleRate.Value);
        }

        private void _guiParseButton_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = _guiFileFullPath.Text;
                if (string.IsNullOrWhiteSpace(filePath))
                    return;

                // UI column numbers are one-based. The X column is compared against the channel
                // list before both are shifted to zero-based.
                int xIndexOneBased = (int)_guiXAxisIndexNumericUpDown.Value;

                List<int> indices = null;
                if (!_guiReadAllCheckBox.Checked)
                    indices = ParseChannelListString(_guiChannelDataIndexsTextBox.Text).ToList();

                // For example, X column 1 with the channel list "1:3" is rejected, since column 1
                // would be both the axis and a channel.
                if (indices != null && _guiHasXAxisCheckBox.Checked && indices.Contains(xIndexOneBased))
                    throw new ArgumentException(_guiChannelDataIndexsLabel.Text + " should not contains " + _guiXAxisIndexLabel.Text);

                // One-based UI values become zero-based options: header row 1 becomes HeaderRow 0,
                // and column 2 becomes index 1. Offset 0 and Length -1 read every data row.
                var options = new CsvReader.ParseOptions
                {
                    HasHeader = _guiHasHeaderCheckBox.Checked,
                    HeaderRow = (int)_guiHeaderRowIndexNumericUpDown.Value - 1,
                    HasXAxis = _guiHasXAxisCheckBox.Checked,
                    XAxisColumn = (int)_guiXAxisIndexNumericUpDown.Value - 1,
                    ImportColumns = indices == null ? null : indices.Select(i => i - 1).ToList(),
                    Offset = 0,
                    Length = -1,
                    IgnoreRowCount = (int)_guiIgnoreRowCountNumericUpDown.Value,
                };

                _parsedData = CsvReader.Parse(filePath, options);
                // A fractional first step is taken as a time stamp, and the rate is (count − 1) /
                // (last X − first X). For example, 1001 points from 0 to 0.1 give 10000. With a
                // step of 1 or more, or two points or fewer, the rate is left unchanged. A rate
                // outside the control's limits throws and is reported by the catch below.
                if (_parsedData.XAxis.Count > 2 && (_parsedData.XAxis[1] - _parsedData.XAxis[0]) < 1)
                {
                    int count = _parsedData.XAxis.Count;
                    _guiSampleRate.Value = (decimal)((count - 1) / (_parsedData.XAxis[count - 1] - _parsedData.XAxis[0]));
                }

                _guiTotalDataLength.Value = _parsedData.XAxis.Count;
                // Parsed samples are doubles and are written as doubles, so the type is set to
                // Double here.
                _guiDataType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(DataType)), DataType.Double);

                _guiChannelInfoView.Rows.Clear();
                foreach (var channelInfo in _parsedData.Channels)
                {
                    int rowIndex = _guiChannelInfoView.Rows.Add();
                    _guiChannelInfoView.Rows[rowIndex].Cells["RowCount"].Value = rowIndex + 1;
                    _guiChannelInfoView.Rows[rowIndex].Cells["ChannelName"].Value = channelInfo.Name;
                    // Offset and gain start as the E6 strings of 0 and 1, the same text form Load
                    // uses, which GuiOK_Click parses back.
                    _guiChannelInfoView.Rows[rowIndex].Cells["ChannelOffset"].Value = (0.0).ToString("E6");
                    _guiChannelInfoView.Rows[rowIndex].Cells["ChannelGain"].Value = (1.0).ToString("E6");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void GuiLoadSamplingInfo_Click(object sender, EventArgs e)
        {
            if (_guiSamplingInfoFileBrowseDialog.ShowDialog() == DialogResult.Cancel)
                return;

            // Only header fields come from the chosen .wvf; the data written by OK still comes
            // from the last successful parse.
            var originalFilePath = _guiSamplingInfoFileBrowseDialog.FileName;
            AnalogWaveformFile wvf = null;
            try
            {
                // The raised flag stops the data-type change below from running handlers while the
                // form is half filled. Finally lowers the flag and closes the file even after an
                // error.
                _ignoreGuiControlValueChangedEvent = true;

                wvf = new AnalogWaveformFile(originalFilePath, FileOperation.Read);
                // A rate or length outside the controls' limits throws, which ends the load with a
                // message and leaves the fields set before it already changed.
                _guiSampleRate.Value = (decimal)wvf.SampleRate;
                _guiDataType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(DataType)), wvf.DataType);
                _guiTotalDataLength.Value = wvf.DataLength;
                _guiChannelInfoView.Rows.Clear();
                // This adds NumberOfChannels empty rows at once, and they are then filled by
                // index.
                _guiChannelInfoView.Rows.Add(wvf.NumberOfChannels);
                for (int i = 0; i < wvf.NumberOfChannels; i++)
                {
                    _guiChannelInfoView.Rows[i].Cells["RowCount"].Value = i + 1;
                    _guiChannelInfoView.Rows[i].Cells["ChannelName"].Value = wvf.Channels[i].Name;

                    _guiChannelInfoView.Rows[i].Cells["ChannelOffset"].Value = wvf.Channels[i].Offset.ToString("E6");
                    _guiChannelInfoView.Rows[i].Cells["ChannelGain"].Value = wvf.Channels[i].Scale.ToString("E6");
                }

                _guiAuthor.Text = wvf.ArchiveInformation.Author;
                _guiStartDateTime.Value = wvf.DataStartTime;
                _guiDescription.Text = wvf.ArchiveInformation.Description;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
            finally
            {
                _ignoreGuiControlValueChangedEvent = false;
                wvf?.Close();
            }
        }

        private void GuiOK_Click(object sender, EventArgs e)
        {
            try
            {
                double sampleRate = (double)_guiSampleRate.Value;
                DataType dataType = (DataType)Enum.Parse(typeof(DataType), _guiDataType.Text);
                long totalDataLength = (long)_guiTotalDataLength.Value;

                // The channel count comes from the grid rows, so it reflects whichever of Parse or
                // Load ran last.
                int numberOfChannels = _guiChannelInfoView.Rows.Count;
                List<ChannelInfo> channelInfoList = new List<ChannelInfo>();
                for (int i = 0; i < numberOfChannels; i++)
                {
                    ChannelInfo channelInfo = new ChannelInfo();
                    channelInfo.Name = (string)_guiChannelInfoView.Rows[i].Cells["ChannelName"].Value;
                    try
                    {
                        // Offset cells are read as strings, and double.Parse uses the current
                        // culture. A bad cell stops OK with a message naming the channel.
                        channelInfo.Offset = double.Parse((string)_guiChannelInfoView.Rows[i].Cells["ChannelOffset"].Value);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(string.Format("Failed to parse channel offset : {0}, {1}", channelInfo.Name, ee.Message));
                        return;
                    }
                    try
                    {
                        channelInfo.Scale = Convert.ToDouble(_guiChannelInfoView.Rows[i].Cells["ChannelGain"].Value);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(string.Format("Failed to parse channel gain : {0}, {1}", channelInfo.Name, ee.Message));
                        return;
                    }
                    channelInfoList.Add(channelInfo);
                }

                if (numberOfChannels <= 0)
                {
                    MessageBox.Show("Channel list is empty.");
                    return;
                }

                // Names are compared case-sensitively, so "CH1" and "ch1" do not count as
                // duplicates.
                if (channelInfoList.GroupBy(t => t.Name).Any(g => g.Count() > 1))
                {
                    MessageBox.Show("Has duplicated channel name.");
                    return;
                }

                if (totalDataLength <= 0)
                {
                    MessageBox.Show("Total data length is invalid.");
                    return;
                }

                // The .bin contents come only from _parsedData, so no header is written until a
                // parse has succeeded.
                if (_parsedData == null)
                {
                    MessageBox.Show("Data file is not parsed.");
                    return;
                }
                GuiCalculatedDataLength_Changed(this, null);

                // Only the .wvf asks before overwriting; the .bin below is created or truncated
                // without a prompt.
                if (System.IO.File.Exists(_wvfFilePath))
                {
                    if (MessageBox.Show(string.Format("File {0} already exists, Overwrite?", _wvfFilePath), "Warning", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Header fields come from the validated UI values, and the header file is closed
                // before the .bin is written.
                AnalogWaveformFile wvf = new AnalogWaveformFile(_wvfFilePath, FileOperation.OverWrite);
                wvf.FileFormat = FileFormat.Standard;
                wvf.SampleRate = sampleRate;
                wvf.DataType = dataType;
                wvf.DataLength = totalDataLength;
                wvf.NumberOfChannels = numberOfChannels;
                wvf.Channels = channelInfoList;
                wvf.DataStartTime = _guiStartDateTime.Value;

                wvf.ArchiveInformation.Author = _guiAuthor.Text;
                wvf.ArchiveInformation.Description = _guiDescription.Text;

                wvf.Close();

                using (var fs = new System.IO.FileStream(_binFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    // The data is all channels interleaved row by row as 8-byte doubles in machine
                    // byte order. For example, 1000 rows × 2 channels give 16000 bytes.
                    var data = _parsedData.InterlacedChannelData;
                    var bytes = new byte[data.Length * sizeof(double)];
                    Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
                    fs.Write(bytes, 0, bytes.Length);
                }

                // Setting DialogResult closes the modal dialog and signals the caller to read
                // FileName.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Turns a one-based column list into numbers. Commas separate items, and "a:b" is an
        /// inclusive range that may run downwards: "1:3,7:9" gives 1,2,3,7,8,9 and "3:1" gives
        /// 3,2,1. Duplicates are kept in order.
        /// </summary>
        private int[] ParseChannelListString(string expression, int maxChannelCount = 255)
        {
            // "1","1,2,3","1:3","1:3,7:9"
            List<int> items = new List<int>();

            var chunks = expression.Split(',');
            foreach (var chunk in chunks)
            {
                var parts = chunk.Split(':');

                // An item with more than one colon is rejected. int.Parse throws on blank text, so
                // empty input or a trailing comma fails too.
                if (parts.Length > 2)
                    throw new Exception("无效字符串");

                if (parts.Length == 2)
                {
                    int a = int.Parse(parts[0]);
                    int b = int.Parse(parts[1]);

                    // With maxChannelCount as the limit, a range start must be below it while a
                    // range end may equal it. A single value must be below it.
                    if ((a >= 0 & a < maxChannelCount) & (b >= 0 & b <= maxChannelCount))
                    {
                        int step = a > b ? -1 : 1;
                        for (int i = a; a > b ? (i >= b) : (i <= b); i += step)
                            items.Add(i);
                    }
                    else
                    {
                        throw new Exception("Invalid string");
                    }
                }
                else
                {
                    int ab = int.Parse(parts[0]);
                    if (ab >= 0 & ab < maxChannelCount)
                    {
                        items.Add(ab);
                    }
                    else
                    {
                        throw new Exception("Invalid string");
                    }
                }
            }

            // Zero passes the bounds checks above, so this final check is what enforces one-based
            // numbers.
            if (items.Any(n => n <= 0))
            {
                throw new ArgumentException("Column must start from 1");
            }

            return items.ToArray();
        }

        #region 控件定义
        /// <summary>
        /// _wvfFilePath starts empty and _binFilePath starts null; both are set together when a
        /// data file is chosen.
        /// </summary>
        private string _wvfFilePath;
        private string _binFilePath;
        /// <summary>
        /// This is the size of the chosen CSV in bytes, used for the per-channel length arithmetic.
        /// </summary>
        private long _dataFileSizeInBytes;
        /// <summary>
        /// The flag is raised from construction to the end of Form_Load and during Load, and the
        /// data-type handler returns early while it is set.
        /// </summary>
        private bool _ignoreGuiControlValueChangedEvent;
        /// <summary>
        /// This holds the result of the last successful parse. It is cleared when a new file is
        /// chosen, and OK requires it.
        /// </summary>
        private CsvReader.ParseResult _parsedData;
        #endregion
    }
}
