namespace RenbeTec.DevicePlugin.DAQSim
{
    partial class DynamicDIMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._guiBasicGroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.labelSampleAcq = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numSampleToAcq = new System.Windows.Forms.NumericUpDown();
            this.numSampleRate = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.checkedListBoxPortEnable = new System.Windows.Forms.CheckedListBox();
            this._guiGroupBoxSignalGeneration = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.digitalPatternDataGridView = new System.Windows.Forms.DataGridView();
            this.PortNumCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnableCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PatternCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanelHexGenerator = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxHexVal = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelDigitalSignal = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSwitch8 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch7 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch6 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch5 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch4 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch3 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch2 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.buttonSwitch1 = new SeeSharpTools.JY.GUI.ButtonSwitch();
            this.labelHint = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxDOMode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownDigitalLength = new System.Windows.Forms.NumericUpDown();
            this._guiBasicGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleToAcq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleRate)).BeginInit();
            this._guiGroupBoxSignalGeneration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitalPatternDataGridView)).BeginInit();
            this.tableLayoutPanelHexGenerator.SuspendLayout();
            this.tableLayoutPanelDigitalSignal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDigitalLength)).BeginInit();
            this.SuspendLayout();
            // 
            // _guiBasicGroupBox
            // 
            this._guiBasicGroupBox.Controls.Add(this.label8);
            this._guiBasicGroupBox.Controls.Add(this.cbMode);
            this._guiBasicGroupBox.Controls.Add(this.labelSampleAcq);
            this._guiBasicGroupBox.Controls.Add(this.label5);
            this._guiBasicGroupBox.Controls.Add(this.numSampleToAcq);
            this._guiBasicGroupBox.Controls.Add(this.numSampleRate);
            this._guiBasicGroupBox.Controls.Add(this.label1);
            this._guiBasicGroupBox.Controls.Add(this.checkedListBoxPortEnable);
            this._guiBasicGroupBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._guiBasicGroupBox.Location = new System.Drawing.Point(8, 12);
            this._guiBasicGroupBox.Name = "_guiBasicGroupBox";
            this._guiBasicGroupBox.Size = new System.Drawing.Size(360, 194);
            this._guiBasicGroupBox.TabIndex = 0;
            this._guiBasicGroupBox.TabStop = false;
            this._guiBasicGroupBox.Text = "Basic Configuration";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(6, 15);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 12);
            this.label8.TabIndex = 175;
            this.label8.Text = "AI Mode";
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.FormattingEnabled = true;
            this.cbMode.Items.AddRange(new object[] {
            "Finite",
            "Continuous"});
            this.cbMode.Location = new System.Drawing.Point(5, 37);
            this.cbMode.Margin = new System.Windows.Forms.Padding(2);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(74, 20);
            this.cbMode.TabIndex = 174;
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // labelSampleAcq
            // 
            this.labelSampleAcq.AutoSize = true;
            this.labelSampleAcq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSampleAcq.Location = new System.Drawing.Point(222, 15);
            this.labelSampleAcq.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSampleAcq.Name = "labelSampleAcq";
            this.labelSampleAcq.Size = new System.Drawing.Size(113, 12);
            this.labelSampleAcq.TabIndex = 173;
            this.labelSampleAcq.Text = "Samples to Acquire";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(94, 15);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 12);
            this.label5.TabIndex = 172;
            this.label5.Text = "Sample Rate(Sa/s)";
            // 
            // numSampleToAcq
            // 
            this.numSampleToAcq.Location = new System.Drawing.Point(222, 36);
            this.numSampleToAcq.Margin = new System.Windows.Forms.Padding(2);
            this.numSampleToAcq.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSampleToAcq.Name = "numSampleToAcq";
            this.numSampleToAcq.Size = new System.Drawing.Size(106, 21);
            this.numSampleToAcq.TabIndex = 171;
            this.numSampleToAcq.ThousandsSeparator = true;
            this.numSampleToAcq.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // numSampleRate
            // 
            this.numSampleRate.Location = new System.Drawing.Point(94, 36);
            this.numSampleRate.Margin = new System.Windows.Forms.Padding(2);
            this.numSampleRate.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSampleRate.Name = "numSampleRate";
            this.numSampleRate.Size = new System.Drawing.Size(108, 21);
            this.numSampleRate.TabIndex = 170;
            this.numSampleRate.ThousandsSeparator = true;
            this.numSampleRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enable Ports";
            // 
            // checkedListBoxPortEnable
            // 
            this.checkedListBoxPortEnable.BackColor = System.Drawing.SystemColors.Control;
            this.checkedListBoxPortEnable.CheckOnClick = true;
            this.checkedListBoxPortEnable.FormattingEnabled = true;
            this.checkedListBoxPortEnable.Items.AddRange(new object[] {
            "Port 0",
            "Port 1",
            "Port 2",
            "Port 3"});
            this.checkedListBoxPortEnable.Location = new System.Drawing.Point(6, 83);
            this.checkedListBoxPortEnable.Name = "checkedListBoxPortEnable";
            this.checkedListBoxPortEnable.Size = new System.Drawing.Size(110, 100);
            this.checkedListBoxPortEnable.TabIndex = 0;
            // 
            // _guiGroupBoxSignalGeneration
            // 
            this._guiGroupBoxSignalGeneration.Controls.Add(this.label2);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.digitalPatternDataGridView);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.buttonUpdate);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.label6);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.tableLayoutPanelHexGenerator);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.labelHint);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.label3);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.comboBoxDOMode);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.label4);
            this._guiGroupBoxSignalGeneration.Controls.Add(this.numericUpDownDigitalLength);
            this._guiGroupBoxSignalGeneration.Location = new System.Drawing.Point(8, 222);
            this._guiGroupBoxSignalGeneration.Margin = new System.Windows.Forms.Padding(2);
            this._guiGroupBoxSignalGeneration.Name = "_guiGroupBoxSignalGeneration";
            this._guiGroupBoxSignalGeneration.Padding = new System.Windows.Forms.Padding(2);
            this._guiGroupBoxSignalGeneration.Size = new System.Drawing.Size(360, 392);
            this._guiGroupBoxSignalGeneration.TabIndex = 1;
            this._guiGroupBoxSignalGeneration.TabStop = false;
            this._guiGroupBoxSignalGeneration.Text = "Signal Generation";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 187;
            this.label2.Text = "label2";
            // 
            // digitalPatternDataGridView
            // 
            this.digitalPatternDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.digitalPatternDataGridView.ColumnHeadersHeight = 30;
            this.digitalPatternDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PortNumCol,
            this.EnableCol,
            this.PatternCol});
            this.digitalPatternDataGridView.Location = new System.Drawing.Point(8, 108);
            this.digitalPatternDataGridView.Name = "digitalPatternDataGridView";
            this.digitalPatternDataGridView.RowHeadersVisible = false;
            this.digitalPatternDataGridView.RowHeadersWidth = 82;
            this.digitalPatternDataGridView.Size = new System.Drawing.Size(334, 124);
            this.digitalPatternDataGridView.TabIndex = 186;
            // 
            // PortNumCol
            // 
            this.PortNumCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.PortNumCol.Frozen = true;
            this.PortNumCol.HeaderText = "Port";
            this.PortNumCol.MinimumWidth = 10;
            this.PortNumCol.Name = "PortNumCol";
            this.PortNumCol.ReadOnly = true;
            this.PortNumCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PortNumCol.Width = 54;
            // 
            // EnableCol
            // 
            this.EnableCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.EnableCol.HeaderText = "Enable";
            this.EnableCol.MinimumWidth = 10;
            this.EnableCol.Name = "EnableCol";
            this.EnableCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EnableCol.Width = 47;
            // 
            // PatternCol
            // 
            this.PatternCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PatternCol.HeaderText = "Pattern";
            this.PatternCol.MinimumWidth = 10;
            this.PatternCol.Name = "PatternCol";
            this.PatternCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(3, 298);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(64, 26);
            this.buttonUpdate.TabIndex = 185;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 246);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 184;
            this.label6.Text = "Hex Generator";
            // 
            // tableLayoutPanelHexGenerator
            // 
            this.tableLayoutPanelHexGenerator.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelHexGenerator.ColumnCount = 2;
            this.tableLayoutPanelHexGenerator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHexGenerator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanelHexGenerator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHexGenerator.Controls.Add(this.textBoxHexVal, 1, 0);
            this.tableLayoutPanelHexGenerator.Controls.Add(this.tableLayoutPanelDigitalSignal, 0, 0);
            this.tableLayoutPanelHexGenerator.Location = new System.Drawing.Point(5, 261);
            this.tableLayoutPanelHexGenerator.Name = "tableLayoutPanelHexGenerator";
            this.tableLayoutPanelHexGenerator.RowCount = 1;
            this.tableLayoutPanelHexGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHexGenerator.Size = new System.Drawing.Size(337, 31);
            this.tableLayoutPanelHexGenerator.TabIndex = 183;
            // 
            // textBoxHexVal
            // 
            this.textBoxHexVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHexVal.Location = new System.Drawing.Point(236, 4);
            this.textBoxHexVal.Name = "textBoxHexVal";
            this.textBoxHexVal.ReadOnly = true;
            this.textBoxHexVal.Size = new System.Drawing.Size(97, 21);
            this.textBoxHexVal.TabIndex = 0;
            this.textBoxHexVal.Text = "00";
            // 
            // tableLayoutPanelDigitalSignal
            // 
            this.tableLayoutPanelDigitalSignal.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelDigitalSignal.ColumnCount = 8;
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch8, 7, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch7, 6, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch6, 5, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch5, 4, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch4, 3, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch3, 2, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch2, 1, 0);
            this.tableLayoutPanelDigitalSignal.Controls.Add(this.buttonSwitch1, 0, 0);
            this.tableLayoutPanelDigitalSignal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDigitalSignal.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanelDigitalSignal.Name = "tableLayoutPanelDigitalSignal";
            this.tableLayoutPanelDigitalSignal.RowCount = 1;
            this.tableLayoutPanelDigitalSignal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDigitalSignal.Size = new System.Drawing.Size(225, 23);
            this.tableLayoutPanelDigitalSignal.TabIndex = 1;
            // 
            // buttonSwitch8
            // 
            this.buttonSwitch8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch8.Location = new System.Drawing.Point(200, 4);
            this.buttonSwitch8.Name = "buttonSwitch8";
            this.buttonSwitch8.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch8.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch8.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch8.TabIndex = 192;
            // 
            // buttonSwitch7
            // 
            this.buttonSwitch7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch7.Location = new System.Drawing.Point(172, 4);
            this.buttonSwitch7.Name = "buttonSwitch7";
            this.buttonSwitch7.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch7.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch7.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch7.TabIndex = 191;
            // 
            // buttonSwitch6
            // 
            this.buttonSwitch6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch6.Location = new System.Drawing.Point(144, 4);
            this.buttonSwitch6.Name = "buttonSwitch6";
            this.buttonSwitch6.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch6.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch6.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch6.TabIndex = 190;
            // 
            // buttonSwitch5
            // 
            this.buttonSwitch5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch5.Location = new System.Drawing.Point(116, 4);
            this.buttonSwitch5.Name = "buttonSwitch5";
            this.buttonSwitch5.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch5.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch5.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch5.TabIndex = 189;
            // 
            // buttonSwitch4
            // 
            this.buttonSwitch4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch4.Location = new System.Drawing.Point(88, 4);
            this.buttonSwitch4.Name = "buttonSwitch4";
            this.buttonSwitch4.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch4.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch4.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch4.TabIndex = 188;
            // 
            // buttonSwitch3
            // 
            this.buttonSwitch3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch3.Location = new System.Drawing.Point(60, 4);
            this.buttonSwitch3.Name = "buttonSwitch3";
            this.buttonSwitch3.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch3.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch3.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch3.TabIndex = 187;
            // 
            // buttonSwitch2
            // 
            this.buttonSwitch2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch2.Location = new System.Drawing.Point(32, 4);
            this.buttonSwitch2.Name = "buttonSwitch2";
            this.buttonSwitch2.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch2.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch2.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch2.TabIndex = 186;
            // 
            // buttonSwitch1
            // 
            this.buttonSwitch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSwitch1.Location = new System.Drawing.Point(4, 4);
            this.buttonSwitch1.Name = "buttonSwitch1";
            this.buttonSwitch1.OffFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch1.OnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSwitch1.Size = new System.Drawing.Size(21, 15);
            this.buttonSwitch1.TabIndex = 185;
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.labelHint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHint.Location = new System.Drawing.Point(200, 235);
            this.labelHint.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(142, 11);
            this.labelHint.TabIndex = 181;
            this.labelHint.Text = "(Format: \"0\", \"0, 20\",\",0, AF\"...)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(4, 29);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 179;
            this.label3.Text = "Do Mode";
            // 
            // comboBoxDOMode
            // 
            this.comboBoxDOMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDOMode.FormattingEnabled = true;
            this.comboBoxDOMode.Location = new System.Drawing.Point(3, 51);
            this.comboBoxDOMode.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxDOMode.Name = "comboBoxDOMode";
            this.comboBoxDOMode.Size = new System.Drawing.Size(74, 20);
            this.comboBoxDOMode.TabIndex = 178;
            this.comboBoxDOMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxDOMode_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(92, 29);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 177;
            this.label4.Text = "Signal Length(Sa/Signal)";
            // 
            // numericUpDownDigitalLength
            // 
            this.numericUpDownDigitalLength.Location = new System.Drawing.Point(92, 50);
            this.numericUpDownDigitalLength.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownDigitalLength.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownDigitalLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDigitalLength.Name = "numericUpDownDigitalLength";
            this.numericUpDownDigitalLength.Size = new System.Drawing.Size(108, 21);
            this.numericUpDownDigitalLength.TabIndex = 176;
            this.numericUpDownDigitalLength.ThousandsSeparator = true;
            this.numericUpDownDigitalLength.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            // 
            // DynamicDIMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(387, 692);
            this.Controls.Add(this._guiGroupBoxSignalGeneration);
            this.Controls.Add(this._guiBasicGroupBox);
            this.Name = "DynamicDIMainForm";
            this.Text = "Config";
            this.Load += new System.EventHandler(this.DynamicDIMainForm_Load);
            this._guiBasicGroupBox.ResumeLayout(false);
            this._guiBasicGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleToAcq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleRate)).EndInit();
            this._guiGroupBoxSignalGeneration.ResumeLayout(false);
            this._guiGroupBoxSignalGeneration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitalPatternDataGridView)).EndInit();
            this.tableLayoutPanelHexGenerator.ResumeLayout(false);
            this.tableLayoutPanelHexGenerator.PerformLayout();
            this.tableLayoutPanelDigitalSignal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDigitalLength)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _guiBasicGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox checkedListBoxPortEnable;
        private System.Windows.Forms.Label labelSampleAcq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numSampleToAcq;
        private System.Windows.Forms.NumericUpDown numSampleRate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbMode;
        private System.Windows.Forms.GroupBox _guiGroupBoxSignalGeneration;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxDOMode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownDigitalLength;
        private System.Windows.Forms.Label labelHint;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHexGenerator;
        private System.Windows.Forms.TextBox textBoxHexVal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDigitalSignal;
        private System.Windows.Forms.Label label6;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch1;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch8;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch7;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch6;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch5;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch4;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch3;
        private SeeSharpTools.JY.GUI.ButtonSwitch buttonSwitch2;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.DataGridView digitalPatternDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortNumCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatternCol;
        private System.Windows.Forms.Label label2;
    }
}
