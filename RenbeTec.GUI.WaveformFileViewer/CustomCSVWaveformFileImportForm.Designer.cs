using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenbeTec.GUI.WaveformFileViewer
{
    partial class CustomCSVWaveformFileImportForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            groupBox1 = new GroupBox();
            _guiBrowseDataFile = new Button();
            _guiFileFullPath = new TextBox();
            _guiDataSamplingInfo = new GroupBox();
            groupBox4 = new GroupBox();
            _guiChannelInfoView = new DataGridView();
            RowCount = new DataGridViewTextBoxColumn();
            ChannelName = new DataGridViewTextBoxColumn();
            ChannelOffset = new DataGridViewTextBoxColumn();
            ChannelGain = new DataGridViewTextBoxColumn();
            _guiScaleCoefficientSetting = new GroupBox();
            _guiApplyScaleCoefficient = new Button();
            _guiChannelRange = new NumericUpDown();
            label2 = new Label();
            groupBox6 = new GroupBox();
            labelDescription = new Label();
            _guiDescription = new TextBox();
            _guiStartDateTime = new DateTimePicker();
            label8 = new Label();
            label7 = new Label();
            _guiAuthor = new TextBox();
            groupBox3 = new GroupBox();
            _guiDataType = new ComboBox();
            labelDataType = new Label();
            _guiLabelForActualSampleRate = new Label();
            _guiRoundSampleRate = new Button();
            label4 = new Label();
            _guiNonIntegerSampleRateDisplay = new TextBox();
            label5 = new Label();
            _guiTotalDataLength = new NumericUpDown();
            _guiSampleRate = new NumericUpDown();
            _guiDataFileBrowseDialog = new OpenFileDialog();
            _guiLoad = new Button();
            _guiOK = new Button();
            _guiCancel = new Button();
            _guiSamplingInfoFileBrowseDialog = new OpenFileDialog();
            groupBox5 = new GroupBox();
            groupBox8 = new GroupBox();
            _guiReadAllCheckBox = new CheckBox();
            _guiChannelDataIndexsLabel = new Label();
            label6 = new Label();
            _guiChannelDataIndexsTextBox = new TextBox();
            groupBox7 = new GroupBox();
            _guiIgnoreRowCountNumericUpDown = new NumericUpDown();
            label3 = new Label();
            label1 = new Label();
            _guiHeaderRowIndexNumericUpDown = new NumericUpDown();
            _guiHasHeaderCheckBox = new CheckBox();
            groupBox2 = new GroupBox();
            _guiHasXAxisCheckBox = new CheckBox();
            _guiXAxisIndexLabel = new Label();
            _guiXAxisIndexNumericUpDown = new NumericUpDown();
            _guiParseButton = new Button();
            groupBox10 = new GroupBox();
            label9 = new Label();
            _guiPreviewRowCountNumericUpDown = new NumericUpDown();
            _guiPreviewDataGridView = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            A = new DataGridViewTextBoxColumn();
            B = new DataGridViewTextBoxColumn();
            C = new DataGridViewTextBoxColumn();
            groupBox1.SuspendLayout();
            _guiDataSamplingInfo.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_guiChannelInfoView).BeginInit();
            _guiScaleCoefficientSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_guiChannelRange).BeginInit();
            groupBox6.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_guiTotalDataLength).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_guiSampleRate).BeginInit();
            groupBox5.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_guiIgnoreRowCountNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_guiHeaderRowIndexNumericUpDown).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_guiXAxisIndexNumericUpDown).BeginInit();
            groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_guiPreviewRowCountNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_guiPreviewDataGridView).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(_guiBrowseDataFile);
            groupBox1.Controls.Add(_guiFileFullPath);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(846, 65);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Data File Path";
            // 
            // _guiBrowseDataFile
            // 
            _guiBrowseDataFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _guiBrowseDataFile.BackgroundImageLayout = ImageLayout.Zoom;
            _guiBrowseDataFile.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiBrowseDataFile.Location = new System.Drawing.Point(754, 24);
            _guiBrowseDataFile.Name = "_guiBrowseDataFile";
            _guiBrowseDataFile.Size = new System.Drawing.Size(83, 35);
            _guiBrowseDataFile.TabIndex = 196;
            _guiBrowseDataFile.Text = "Browse...";
            _guiBrowseDataFile.UseVisualStyleBackColor = false;
            _guiBrowseDataFile.Click += GuiBrowseDataFile_Click;
            // 
            // _guiFileFullPath
            // 
            _guiFileFullPath.Location = new System.Drawing.Point(6, 22);
            _guiFileFullPath.Multiline = true;
            _guiFileFullPath.Name = "_guiFileFullPath";
            _guiFileFullPath.ReadOnly = true;
            _guiFileFullPath.ScrollBars = ScrollBars.Vertical;
            _guiFileFullPath.Size = new System.Drawing.Size(731, 39);
            _guiFileFullPath.TabIndex = 195;
            // 
            // _guiDataSamplingInfo
            // 
            _guiDataSamplingInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _guiDataSamplingInfo.Controls.Add(groupBox4);
            _guiDataSamplingInfo.Controls.Add(groupBox6);
            _guiDataSamplingInfo.Controls.Add(groupBox3);
            _guiDataSamplingInfo.Enabled = false;
            _guiDataSamplingInfo.Location = new System.Drawing.Point(12, 433);
            _guiDataSamplingInfo.Name = "_guiDataSamplingInfo";
            _guiDataSamplingInfo.Size = new System.Drawing.Size(846, 496);
            _guiDataSamplingInfo.TabIndex = 1;
            _guiDataSamplingInfo.TabStop = false;
            _guiDataSamplingInfo.Text = "Data Sampling Information";
            // 
            // groupBox4
            // 
            groupBox4.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(_guiChannelInfoView);
            groupBox4.Controls.Add(_guiScaleCoefficientSetting);
            groupBox4.Location = new System.Drawing.Point(6, 111);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(831, 210);
            groupBox4.TabIndex = 0;
            groupBox4.TabStop = false;
            groupBox4.Text = "Channel";
            // 
            // _guiChannelInfoView
            // 
            _guiChannelInfoView.AllowUserToAddRows = false;
            _guiChannelInfoView.AllowUserToDeleteRows = false;
            _guiChannelInfoView.AllowUserToResizeRows = false;
            _guiChannelInfoView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Tahoma", 10.5F);
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            _guiChannelInfoView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            _guiChannelInfoView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _guiChannelInfoView.Columns.AddRange(new DataGridViewColumn[] { RowCount, ChannelName, ChannelOffset, ChannelGain });
            _guiChannelInfoView.Location = new System.Drawing.Point(291, 23);
            _guiChannelInfoView.Name = "_guiChannelInfoView";
            _guiChannelInfoView.RowHeadersVisible = false;
            _guiChannelInfoView.RowTemplate.Height = 23;
            _guiChannelInfoView.ScrollBars = ScrollBars.Vertical;
            _guiChannelInfoView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _guiChannelInfoView.Size = new System.Drawing.Size(534, 181);
            _guiChannelInfoView.TabIndex = 180;
            // 
            // RowCount
            // 
            RowCount.HeaderText = "";
            RowCount.Name = "RowCount";
            RowCount.ReadOnly = true;
            RowCount.Width = 40;
            // 
            // ChannelName
            // 
            ChannelName.HeaderText = "Name";
            ChannelName.Name = "ChannelName";
            ChannelName.Width = 120;
            // 
            // ChannelOffset
            // 
            ChannelOffset.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 10.5F);
            dataGridViewCellStyle3.NullValue = null;
            ChannelOffset.DefaultCellStyle = dataGridViewCellStyle3;
            ChannelOffset.HeaderText = "Offset";
            ChannelOffset.Name = "ChannelOffset";
            ChannelOffset.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelGain
            // 
            ChannelGain.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 10.5F);
            dataGridViewCellStyle4.NullValue = null;
            ChannelGain.DefaultCellStyle = dataGridViewCellStyle4;
            ChannelGain.HeaderText = "Gain";
            ChannelGain.Name = "ChannelGain";
            ChannelGain.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // _guiScaleCoefficientSetting
            // 
            _guiScaleCoefficientSetting.Controls.Add(_guiApplyScaleCoefficient);
            _guiScaleCoefficientSetting.Controls.Add(_guiChannelRange);
            _guiScaleCoefficientSetting.Controls.Add(label2);
            _guiScaleCoefficientSetting.Location = new System.Drawing.Point(18, 57);
            _guiScaleCoefficientSetting.Name = "_guiScaleCoefficientSetting";
            _guiScaleCoefficientSetting.Size = new System.Drawing.Size(256, 80);
            _guiScaleCoefficientSetting.TabIndex = 179;
            _guiScaleCoefficientSetting.TabStop = false;
            _guiScaleCoefficientSetting.Text = "Scale Coefficient";
            // 
            // _guiApplyScaleCoefficient
            // 
            _guiApplyScaleCoefficient.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _guiApplyScaleCoefficient.BackgroundImageLayout = ImageLayout.Zoom;
            _guiApplyScaleCoefficient.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiApplyScaleCoefficient.Location = new System.Drawing.Point(183, 43);
            _guiApplyScaleCoefficient.Name = "_guiApplyScaleCoefficient";
            _guiApplyScaleCoefficient.Size = new System.Drawing.Size(67, 24);
            _guiApplyScaleCoefficient.TabIndex = 196;
            _guiApplyScaleCoefficient.Text = "Apply";
            _guiApplyScaleCoefficient.UseVisualStyleBackColor = false;
            _guiApplyScaleCoefficient.Click += GuiApplyScaleCoefficient_Click;
            // 
            // _guiChannelRange
            // 
            _guiChannelRange.DecimalPlaces = 6;
            _guiChannelRange.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            _guiChannelRange.Location = new System.Drawing.Point(5, 43);
            _guiChannelRange.Margin = new Padding(2, 2, 2, 2);
            _guiChannelRange.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            _guiChannelRange.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
            _guiChannelRange.Name = "_guiChannelRange";
            _guiChannelRange.Size = new System.Drawing.Size(121, 24);
            _guiChannelRange.TabIndex = 169;
            _guiChannelRange.TextAlign = HorizontalAlignment.Center;
            _guiChannelRange.ThousandsSeparator = true;
            _guiChannelRange.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(5, 24);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(106, 17);
            label2.TabIndex = 170;
            label2.Text = "Full Range Value";
            // 
            // groupBox6
            // 
            groupBox6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox6.Controls.Add(labelDescription);
            groupBox6.Controls.Add(_guiDescription);
            groupBox6.Controls.Add(_guiStartDateTime);
            groupBox6.Controls.Add(label8);
            groupBox6.Controls.Add(label7);
            groupBox6.Controls.Add(_guiAuthor);
            groupBox6.Location = new System.Drawing.Point(6, 325);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(831, 127);
            groupBox6.TabIndex = 0;
            groupBox6.TabStop = false;
            groupBox6.Text = "Archive";
            // 
            // labelDescription
            // 
            labelDescription.AutoSize = true;
            labelDescription.ImeMode = ImeMode.NoControl;
            labelDescription.Location = new System.Drawing.Point(288, 24);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new System.Drawing.Size(76, 17);
            labelDescription.TabIndex = 195;
            labelDescription.Text = "Description";
            // 
            // _guiDescription
            // 
            _guiDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _guiDescription.Location = new System.Drawing.Point(291, 43);
            _guiDescription.Multiline = true;
            _guiDescription.Name = "_guiDescription";
            _guiDescription.ScrollBars = ScrollBars.Vertical;
            _guiDescription.Size = new System.Drawing.Size(534, 78);
            _guiDescription.TabIndex = 194;
            // 
            // _guiStartDateTime
            // 
            _guiStartDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            _guiStartDateTime.Format = DateTimePickerFormat.Custom;
            _guiStartDateTime.Location = new System.Drawing.Point(15, 97);
            _guiStartDateTime.Name = "_guiStartDateTime";
            _guiStartDateTime.Size = new System.Drawing.Size(256, 24);
            _guiStartDateTime.TabIndex = 189;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ImeMode = ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(16, 76);
            label8.Margin = new Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(104, 17);
            label8.TabIndex = 177;
            label8.Text = "Start Date Time";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(16, 24);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(50, 17);
            label7.TabIndex = 177;
            label7.Text = "Author";
            // 
            // _guiAuthor
            // 
            _guiAuthor.Location = new System.Drawing.Point(15, 43);
            _guiAuthor.Margin = new Padding(2, 2, 2, 2);
            _guiAuthor.Name = "_guiAuthor";
            _guiAuthor.Size = new System.Drawing.Size(256, 24);
            _guiAuthor.TabIndex = 176;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(_guiDataType);
            groupBox3.Controls.Add(labelDataType);
            groupBox3.Controls.Add(_guiLabelForActualSampleRate);
            groupBox3.Controls.Add(_guiRoundSampleRate);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(_guiNonIntegerSampleRateDisplay);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(_guiTotalDataLength);
            groupBox3.Controls.Add(_guiSampleRate);
            groupBox3.Location = new System.Drawing.Point(6, 22);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(831, 78);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Main";
            // 
            // _guiDataType
            // 
            _guiDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            _guiDataType.FormattingEnabled = true;
            _guiDataType.Location = new System.Drawing.Point(182, 44);
            _guiDataType.Name = "_guiDataType";
            _guiDataType.Size = new System.Drawing.Size(89, 25);
            _guiDataType.TabIndex = 187;
            _guiDataType.SelectedIndexChanged += GuiDataTypeSelectedValue_Changed;
            // 
            // labelDataType
            // 
            labelDataType.AutoSize = true;
            labelDataType.ImeMode = ImeMode.NoControl;
            labelDataType.Location = new System.Drawing.Point(179, 24);
            labelDataType.Name = "labelDataType";
            labelDataType.Size = new System.Drawing.Size(72, 17);
            labelDataType.TabIndex = 186;
            labelDataType.Text = "Data Type";
            // 
            // _guiLabelForActualSampleRate
            // 
            _guiLabelForActualSampleRate.AutoSize = true;
            _guiLabelForActualSampleRate.ImeMode = ImeMode.NoControl;
            _guiLabelForActualSampleRate.Location = new System.Drawing.Point(509, 24);
            _guiLabelForActualSampleRate.Margin = new Padding(2, 0, 2, 0);
            _guiLabelForActualSampleRate.Name = "_guiLabelForActualSampleRate";
            _guiLabelForActualSampleRate.Size = new System.Drawing.Size(125, 17);
            _guiLabelForActualSampleRate.TabIndex = 170;
            _guiLabelForActualSampleRate.Text = "Actual Sample Rate";
            // 
            // _guiRoundSampleRate
            // 
            _guiRoundSampleRate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _guiRoundSampleRate.BackgroundImageLayout = ImageLayout.Zoom;
            _guiRoundSampleRate.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiRoundSampleRate.Location = new System.Drawing.Point(742, 37);
            _guiRoundSampleRate.Name = "_guiRoundSampleRate";
            _guiRoundSampleRate.Size = new System.Drawing.Size(83, 35);
            _guiRoundSampleRate.TabIndex = 201;
            _guiRoundSampleRate.Text = "Round";
            _guiRoundSampleRate.UseVisualStyleBackColor = false;
            _guiRoundSampleRate.Click += GuiRoundSampleRate_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ImeMode = ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(303, 24);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(182, 17);
            label4.TabIndex = 170;
            label4.Text = "Total Data Length (Samples)";
            // 
            // _guiNonIntegerSampleRateDisplay
            // 
            _guiNonIntegerSampleRateDisplay.BackColor = Color.Yellow;
            _guiNonIntegerSampleRateDisplay.Enabled = false;
            _guiNonIntegerSampleRateDisplay.Location = new System.Drawing.Point(512, 45);
            _guiNonIntegerSampleRateDisplay.Margin = new Padding(2, 2, 2, 2);
            _guiNonIntegerSampleRateDisplay.Name = "_guiNonIntegerSampleRateDisplay";
            _guiNonIntegerSampleRateDisplay.ReadOnly = true;
            _guiNonIntegerSampleRateDisplay.Size = new System.Drawing.Size(219, 24);
            _guiNonIntegerSampleRateDisplay.TabIndex = 193;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new System.Drawing.Point(15, 24);
            label5.Margin = new Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(84, 17);
            label5.TabIndex = 170;
            label5.Text = "Sample Rate";
            // 
            // _guiTotalDataLength
            // 
            _guiTotalDataLength.Increment = new decimal(new int[] { 100000, 0, 0, 0 });
            _guiTotalDataLength.Location = new System.Drawing.Point(303, 45);
            _guiTotalDataLength.Margin = new Padding(2, 2, 2, 2);
            _guiTotalDataLength.Maximum = new decimal(new int[] { 1874919424, 2328306, 0, 0 });
            _guiTotalDataLength.Name = "_guiTotalDataLength";
            _guiTotalDataLength.ReadOnly = true;
            _guiTotalDataLength.Size = new System.Drawing.Size(182, 24);
            _guiTotalDataLength.TabIndex = 169;
            _guiTotalDataLength.TextAlign = HorizontalAlignment.Center;
            _guiTotalDataLength.ThousandsSeparator = true;
            _guiTotalDataLength.Value = new decimal(new int[] { 10000000, 0, 0, 0 });
            // 
            // _guiSampleRate
            // 
            _guiSampleRate.Increment = new decimal(new int[] { 100000, 0, 0, 0 });
            _guiSampleRate.Location = new System.Drawing.Point(15, 45);
            _guiSampleRate.Margin = new Padding(2, 2, 2, 2);
            _guiSampleRate.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            _guiSampleRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            _guiSampleRate.Name = "_guiSampleRate";
            _guiSampleRate.Size = new System.Drawing.Size(126, 24);
            _guiSampleRate.TabIndex = 169;
            _guiSampleRate.TextAlign = HorizontalAlignment.Center;
            _guiSampleRate.ThousandsSeparator = true;
            _guiSampleRate.Value = new decimal(new int[] { 100000, 0, 0, 0 });
            _guiSampleRate.ValueChanged += GuiSampleRate_ValueChanged;
            // 
            // _guiDataFileBrowseDialog
            // 
            _guiDataFileBrowseDialog.Filter = "CSV Data File (*.csv)|*.csv";
            // 
            // _guiLoad
            // 
            _guiLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _guiLoad.BackgroundImageLayout = ImageLayout.Zoom;
            _guiLoad.Enabled = false;
            _guiLoad.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiLoad.Location = new System.Drawing.Point(12, 894);
            _guiLoad.Name = "_guiLoad";
            _guiLoad.Size = new System.Drawing.Size(83, 35);
            _guiLoad.TabIndex = 196;
            _guiLoad.Text = "Load";
            _guiLoad.UseVisualStyleBackColor = false;
            _guiLoad.Click += GuiLoadSamplingInfo_Click;
            // 
            // _guiOK
            // 
            _guiOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _guiOK.BackgroundImageLayout = ImageLayout.Zoom;
            _guiOK.Enabled = false;
            _guiOK.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiOK.Location = new System.Drawing.Point(657, 894);
            _guiOK.Name = "_guiOK";
            _guiOK.Size = new System.Drawing.Size(83, 35);
            _guiOK.TabIndex = 196;
            _guiOK.Text = "OK";
            _guiOK.UseVisualStyleBackColor = false;
            _guiOK.Click += GuiOK_Click;
            // 
            // _guiCancel
            // 
            _guiCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _guiCancel.BackgroundImageLayout = ImageLayout.Zoom;
            _guiCancel.DialogResult = DialogResult.Cancel;
            _guiCancel.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiCancel.Location = new System.Drawing.Point(775, 894);
            _guiCancel.Name = "_guiCancel";
            _guiCancel.Size = new System.Drawing.Size(83, 35);
            _guiCancel.TabIndex = 196;
            _guiCancel.Text = "Cancel";
            _guiCancel.UseVisualStyleBackColor = false;
            // 
            // _guiSamplingInfoFileBrowseDialog
            // 
            _guiSamplingInfoFileBrowseDialog.Filter = "Sampling Information File (*.wvf)|*.wvf";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(groupBox8);
            groupBox5.Controls.Add(groupBox7);
            groupBox5.Controls.Add(groupBox2);
            groupBox5.Controls.Add(_guiParseButton);
            groupBox5.Location = new System.Drawing.Point(12, 244);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(846, 175);
            groupBox5.TabIndex = 197;
            groupBox5.TabStop = false;
            groupBox5.Text = "CSV Options";
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(_guiReadAllCheckBox);
            groupBox8.Controls.Add(_guiChannelDataIndexsLabel);
            groupBox8.Controls.Add(label6);
            groupBox8.Controls.Add(_guiChannelDataIndexsTextBox);
            groupBox8.Location = new System.Drawing.Point(396, 23);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(321, 146);
            groupBox8.TabIndex = 208;
            groupBox8.TabStop = false;
            groupBox8.Text = "Channel";
            // 
            // _guiReadAllCheckBox
            // 
            _guiReadAllCheckBox.AutoSize = true;
            _guiReadAllCheckBox.Checked = true;
            _guiReadAllCheckBox.CheckState = CheckState.Checked;
            _guiReadAllCheckBox.Location = new System.Drawing.Point(8, 26);
            _guiReadAllCheckBox.Name = "_guiReadAllCheckBox";
            _guiReadAllCheckBox.Size = new System.Drawing.Size(74, 21);
            _guiReadAllCheckBox.TabIndex = 207;
            _guiReadAllCheckBox.Text = "Read All";
            _guiReadAllCheckBox.UseVisualStyleBackColor = true;
            _guiReadAllCheckBox.CheckedChanged += GuiCheckBox_CheckedChanged;
            // 
            // _guiChannelDataIndexsLabel
            // 
            _guiChannelDataIndexsLabel.AutoSize = true;
            _guiChannelDataIndexsLabel.ImeMode = ImeMode.NoControl;
            _guiChannelDataIndexsLabel.Location = new System.Drawing.Point(26, 55);
            _guiChannelDataIndexsLabel.Margin = new Padding(2, 0, 2, 0);
            _guiChannelDataIndexsLabel.Name = "_guiChannelDataIndexsLabel";
            _guiChannelDataIndexsLabel.Size = new System.Drawing.Size(147, 17);
            _guiChannelDataIndexsLabel.TabIndex = 195;
            _guiChannelDataIndexsLabel.Text = "Channel Data Columns";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Tahoma", 9F);
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(26, 103);
            label6.Margin = new Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(274, 14);
            label6.TabIndex = 194;
            label6.Text = "(Format:\"1\",\"1,2,3\",\"1:3\",\"1:3,7:9\",start from 1)";
            // 
            // _guiChannelDataIndexsTextBox
            // 
            _guiChannelDataIndexsTextBox.Enabled = false;
            _guiChannelDataIndexsTextBox.Location = new System.Drawing.Point(29, 77);
            _guiChannelDataIndexsTextBox.Margin = new Padding(2, 2, 2, 2);
            _guiChannelDataIndexsTextBox.Name = "_guiChannelDataIndexsTextBox";
            _guiChannelDataIndexsTextBox.Size = new System.Drawing.Size(250, 24);
            _guiChannelDataIndexsTextBox.TabIndex = 193;
            _guiChannelDataIndexsTextBox.Text = "2";
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(_guiIgnoreRowCountNumericUpDown);
            groupBox7.Controls.Add(label3);
            groupBox7.Controls.Add(label1);
            groupBox7.Controls.Add(_guiHeaderRowIndexNumericUpDown);
            groupBox7.Controls.Add(_guiHasHeaderCheckBox);
            groupBox7.Location = new System.Drawing.Point(182, 23);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(161, 146);
            groupBox7.TabIndex = 207;
            groupBox7.TabStop = false;
            groupBox7.Text = "Header";
            // 
            // _guiIgnoreRowCountNumericUpDown
            // 
            _guiIgnoreRowCountNumericUpDown.Enabled = false;
            _guiIgnoreRowCountNumericUpDown.Location = new System.Drawing.Point(25, 117);
            _guiIgnoreRowCountNumericUpDown.Margin = new Padding(2, 2, 2, 2);
            _guiIgnoreRowCountNumericUpDown.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            _guiIgnoreRowCountNumericUpDown.Name = "_guiIgnoreRowCountNumericUpDown";
            _guiIgnoreRowCountNumericUpDown.Size = new System.Drawing.Size(109, 24);
            _guiIgnoreRowCountNumericUpDown.TabIndex = 204;
            _guiIgnoreRowCountNumericUpDown.TextAlign = HorizontalAlignment.Center;
            _guiIgnoreRowCountNumericUpDown.ThousandsSeparator = true;
            // 
            // label3
            // 
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(22, 98);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(126, 17);
            label3.TabIndex = 205;
            label3.Text = "Ignore Row Count";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(22, 49);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(82, 17);
            label1.TabIndex = 203;
            label1.Text = "Header Row";
            // 
            // _guiHeaderRowIndexNumericUpDown
            // 
            _guiHeaderRowIndexNumericUpDown.Increment = new decimal(new int[] { 100000, 0, 0, 0 });
            _guiHeaderRowIndexNumericUpDown.Location = new System.Drawing.Point(25, 68);
            _guiHeaderRowIndexNumericUpDown.Margin = new Padding(2, 2, 2, 2);
            _guiHeaderRowIndexNumericUpDown.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            _guiHeaderRowIndexNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            _guiHeaderRowIndexNumericUpDown.Name = "_guiHeaderRowIndexNumericUpDown";
            _guiHeaderRowIndexNumericUpDown.Size = new System.Drawing.Size(109, 24);
            _guiHeaderRowIndexNumericUpDown.TabIndex = 202;
            _guiHeaderRowIndexNumericUpDown.TextAlign = HorizontalAlignment.Center;
            _guiHeaderRowIndexNumericUpDown.ThousandsSeparator = true;
            _guiHeaderRowIndexNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // _guiHasHeaderCheckBox
            // 
            _guiHasHeaderCheckBox.AutoSize = true;
            _guiHasHeaderCheckBox.Checked = true;
            _guiHasHeaderCheckBox.CheckState = CheckState.Checked;
            _guiHasHeaderCheckBox.Location = new System.Drawing.Point(8, 21);
            _guiHasHeaderCheckBox.Name = "_guiHasHeaderCheckBox";
            _guiHasHeaderCheckBox.Size = new System.Drawing.Size(127, 21);
            _guiHasHeaderCheckBox.TabIndex = 206;
            _guiHasHeaderCheckBox.Text = "Has Row Header";
            _guiHasHeaderCheckBox.UseVisualStyleBackColor = true;
            _guiHasHeaderCheckBox.CheckedChanged += GuiCheckBox_CheckedChanged;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(_guiHasXAxisCheckBox);
            groupBox2.Controls.Add(_guiXAxisIndexLabel);
            groupBox2.Controls.Add(_guiXAxisIndexNumericUpDown);
            groupBox2.Location = new System.Drawing.Point(6, 23);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(156, 146);
            groupBox2.TabIndex = 206;
            groupBox2.TabStop = false;
            groupBox2.Text = "XAxis";
            // 
            // _guiHasXAxisCheckBox
            // 
            _guiHasXAxisCheckBox.AutoSize = true;
            _guiHasXAxisCheckBox.Checked = true;
            _guiHasXAxisCheckBox.CheckState = CheckState.Checked;
            _guiHasXAxisCheckBox.Location = new System.Drawing.Point(6, 21);
            _guiHasXAxisCheckBox.Name = "_guiHasXAxisCheckBox";
            _guiHasXAxisCheckBox.Size = new System.Drawing.Size(89, 21);
            _guiHasXAxisCheckBox.TabIndex = 193;
            _guiHasXAxisCheckBox.Text = "Has X Axis";
            _guiHasXAxisCheckBox.UseVisualStyleBackColor = true;
            _guiHasXAxisCheckBox.CheckedChanged += GuiCheckBox_CheckedChanged;
            // 
            // _guiXAxisIndexLabel
            // 
            _guiXAxisIndexLabel.AutoSize = true;
            _guiXAxisIndexLabel.ImeMode = ImeMode.NoControl;
            _guiXAxisIndexLabel.Location = new System.Drawing.Point(23, 45);
            _guiXAxisIndexLabel.Margin = new Padding(2, 0, 2, 0);
            _guiXAxisIndexLabel.Name = "_guiXAxisIndexLabel";
            _guiXAxisIndexLabel.Size = new System.Drawing.Size(91, 17);
            _guiXAxisIndexLabel.TabIndex = 192;
            _guiXAxisIndexLabel.Text = "XAxis Column";
            // 
            // _guiXAxisIndexNumericUpDown
            // 
            _guiXAxisIndexNumericUpDown.Increment = new decimal(new int[] { 100000, 0, 0, 0 });
            _guiXAxisIndexNumericUpDown.Location = new System.Drawing.Point(26, 68);
            _guiXAxisIndexNumericUpDown.Margin = new Padding(2, 2, 2, 2);
            _guiXAxisIndexNumericUpDown.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            _guiXAxisIndexNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            _guiXAxisIndexNumericUpDown.Name = "_guiXAxisIndexNumericUpDown";
            _guiXAxisIndexNumericUpDown.Size = new System.Drawing.Size(105, 24);
            _guiXAxisIndexNumericUpDown.TabIndex = 191;
            _guiXAxisIndexNumericUpDown.TextAlign = HorizontalAlignment.Center;
            _guiXAxisIndexNumericUpDown.ThousandsSeparator = true;
            _guiXAxisIndexNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // _guiParseButton
            // 
            _guiParseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _guiParseButton.BackgroundImageLayout = ImageLayout.Zoom;
            _guiParseButton.Enabled = false;
            _guiParseButton.Font = new System.Drawing.Font("Cambria", 10.5F);
            _guiParseButton.Location = new System.Drawing.Point(751, 70);
            _guiParseButton.Name = "_guiParseButton";
            _guiParseButton.Size = new System.Drawing.Size(83, 35);
            _guiParseButton.TabIndex = 201;
            _guiParseButton.Text = "Parse";
            _guiParseButton.UseVisualStyleBackColor = false;
            _guiParseButton.Click += _guiParseButton_Click;
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(label9);
            groupBox10.Controls.Add(_guiPreviewRowCountNumericUpDown);
            groupBox10.Controls.Add(_guiPreviewDataGridView);
            groupBox10.Location = new System.Drawing.Point(12, 85);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(846, 148);
            groupBox10.TabIndex = 198;
            groupBox10.TabStop = false;
            groupBox10.Text = "Preview";
            // 
            // label9
            // 
            label9.ImeMode = ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(9, 50);
            label9.Margin = new Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(165, 17);
            label9.TabIndex = 207;
            label9.Text = "Preview Row Count";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _guiPreviewRowCountNumericUpDown
            // 
            _guiPreviewRowCountNumericUpDown.Increment = new decimal(new int[] { 100000, 0, 0, 0 });
            _guiPreviewRowCountNumericUpDown.Location = new System.Drawing.Point(6, 69);
            _guiPreviewRowCountNumericUpDown.Margin = new Padding(2, 2, 2, 2);
            _guiPreviewRowCountNumericUpDown.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            _guiPreviewRowCountNumericUpDown.Name = "_guiPreviewRowCountNumericUpDown";
            _guiPreviewRowCountNumericUpDown.Size = new System.Drawing.Size(164, 24);
            _guiPreviewRowCountNumericUpDown.TabIndex = 206;
            _guiPreviewRowCountNumericUpDown.TextAlign = HorizontalAlignment.Center;
            _guiPreviewRowCountNumericUpDown.ThousandsSeparator = true;
            _guiPreviewRowCountNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            _guiPreviewRowCountNumericUpDown.ValueChanged += GuiPreviewRowCountNumericUpDown_ValueChanged;
            // 
            // _guiPreviewDataGridView
            // 
            _guiPreviewDataGridView.AllowUserToAddRows = false;
            _guiPreviewDataGridView.AllowUserToDeleteRows = false;
            _guiPreviewDataGridView.AllowUserToResizeRows = false;
            _guiPreviewDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.LightGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 10.5F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            _guiPreviewDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            _guiPreviewDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _guiPreviewDataGridView.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, A, B, C });
            _guiPreviewDataGridView.EnableHeadersVisualStyles = false;
            _guiPreviewDataGridView.Location = new System.Drawing.Point(189, 13);
            _guiPreviewDataGridView.Name = "_guiPreviewDataGridView";
            _guiPreviewDataGridView.RowHeadersVisible = false;
            _guiPreviewDataGridView.RowTemplate.Height = 23;
            _guiPreviewDataGridView.ScrollBars = ScrollBars.Vertical;
            _guiPreviewDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _guiPreviewDataGridView.Size = new System.Drawing.Size(651, 129);
            _guiPreviewDataGridView.TabIndex = 181;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle5.BackColor = Color.LightGray;
            dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewTextBoxColumn1.HeaderText = "";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 40;
            // 
            // A
            // 
            A.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            A.HeaderText = "A";
            A.Name = "A";
            A.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // B
            // 
            B.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            B.HeaderText = "B";
            B.Name = "B";
            B.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // C
            // 
            C.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            C.HeaderText = "C";
            C.Name = "C";
            C.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // CustomCSVWaveformFileImportForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = _guiCancel;
            ClientSize = new System.Drawing.Size(870, 950);
            Controls.Add(groupBox10);
            Controls.Add(groupBox5);
            Controls.Add(_guiCancel);
            Controls.Add(_guiOK);
            Controls.Add(_guiLoad);
            Controls.Add(_guiDataSamplingInfo);
            Controls.Add(groupBox1);
            Font = new System.Drawing.Font("Tahoma", 10.5F);
            MinimizeBox = false;
            Name = "CustomCSVWaveformFileImportForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Import Custom CSV Waveform File";
            Load += Form_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            _guiDataSamplingInfo.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_guiChannelInfoView).EndInit();
            _guiScaleCoefficientSetting.ResumeLayout(false);
            _guiScaleCoefficientSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_guiChannelRange).EndInit();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_guiTotalDataLength).EndInit();
            ((System.ComponentModel.ISupportInitialize)_guiSampleRate).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_guiIgnoreRowCountNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)_guiHeaderRowIndexNumericUpDown).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_guiXAxisIndexNumericUpDown).EndInit();
            groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_guiPreviewRowCountNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)_guiPreviewDataGridView).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region 控件定义

        private GroupBox groupBox1;
        private TextBox _guiFileFullPath;
        private Button _guiBrowseDataFile;
        private GroupBox _guiDataSamplingInfo;
        private GroupBox groupBox3;
        private Label label5;
        private NumericUpDown _guiSampleRate;
        private ComboBox _guiDataType;
        private Label labelDataType;
        private GroupBox groupBox4;
        private GroupBox _guiScaleCoefficientSetting;
        private NumericUpDown _guiChannelRange;
        private Label label2;
        private Button _guiApplyScaleCoefficient;
        private DataGridView _guiChannelInfoView;
        private Label label4;
        private NumericUpDown _guiTotalDataLength;
        private OpenFileDialog _guiDataFileBrowseDialog;
        private GroupBox groupBox6;
        private Label label7;
        private TextBox _guiAuthor;
        private Label label8;
        private DateTimePicker _guiStartDateTime;
        private Label labelDescription;
        private TextBox _guiDescription;
        private Button _guiLoad;
        private Button _guiOK;
        private Button _guiCancel;
        private OpenFileDialog _guiSamplingInfoFileBrowseDialog;
        private DataGridViewTextBoxColumn RowCount;
        private DataGridViewTextBoxColumn ChannelName;
        private DataGridViewTextBoxColumn ChannelOffset;
        private DataGridViewTextBoxColumn ChannelGain;
        private GroupBox groupBox5;
        private Label _guiChannelDataIndexsLabel;
        private TextBox _guiChannelDataIndexsTextBox;
        private Label label6;
        private Button _guiParseButton;
        private Label label1;
        private NumericUpDown _guiHeaderRowIndexNumericUpDown;
        private GroupBox groupBox2;
        private CheckBox _guiHasHeaderCheckBox;
        private CheckBox _guiHasXAxisCheckBox;
        private Label _guiXAxisIndexLabel;
        private NumericUpDown _guiXAxisIndexNumericUpDown;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private CheckBox _guiReadAllCheckBox;
        private Label label3;
        private NumericUpDown _guiIgnoreRowCountNumericUpDown;
        private GroupBox groupBox10;
        private Label label9;
        private NumericUpDown _guiPreviewRowCountNumericUpDown;
        private DataGridView _guiPreviewDataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn A;
        private DataGridViewTextBoxColumn B;
        private DataGridViewTextBoxColumn C;
        private Label _guiLabelForActualSampleRate;
        private Button _guiRoundSampleRate;
        private TextBox _guiNonIntegerSampleRateDisplay;
        #endregion
    }
}
