using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
    partial class AIMainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIMainForm));
            this._guiBasicGroupBox = new System.Windows.Forms.GroupBox();
            this.comboBox1_triggerType = new System.Windows.Forms.ComboBox();
            this.labelTrgType = new System.Windows.Forms.Label();
            this.moreBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.labelSampleAcq = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbx_ChannelsConfig = new System.Windows.Forms.TextBox();
            this.numSampleToAcq = new System.Windows.Forms.NumericUpDown();
            this.numSampleRate = new System.Windows.Forms.NumericUpDown();
            this._guiComboBoxDataType = new System.Windows.Forms.ComboBox();
            this.labelDataType = new System.Windows.Forms.Label();
            this.labelFilePath = new System.Windows.Forms.Label();
            this._guiNumericUpDownTimeSetting = new System.Windows.Forms.NumericUpDown();
            this.labelTimeSelect = new System.Windows.Forms.Label();
            this._guiButtonPathSelect = new System.Windows.Forms.Button();
            this._guiTextBoxPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._guiToneFrequency = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this._guiToneAmplitude = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this._guiNoiseAmplitude = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this._guiFreqIncBetweenChannel = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this._guiAmpIncBetweenChannel = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this._guiPhaseIncBetweenChannel = new System.Windows.Forms.NumericUpDown();
            this._guiUpdateSpectrumParam = new System.Windows.Forms.Button();
            this._guiSignalGenerationParam = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this._guiGroupBoxRecord = new System.Windows.Forms.GroupBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.comboBoxRecordType = new System.Windows.Forms.ComboBox();
            this.labelRecordType = new System.Windows.Forms.Label();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this._guiLabelExcutionTime = new System.Windows.Forms.Label();
            this.labelExeTime = new System.Windows.Forms.Label();
            this._guiBasicGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleToAcq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumericUpDownTimeSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAmplitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAmplitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiFreqIncBetweenChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiAmpIncBetweenChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiPhaseIncBetweenChannel)).BeginInit();
            this._guiSignalGenerationParam.SuspendLayout();
            this._guiGroupBoxRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.groupBoxStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // _guiBasicGroupBox
            // 
            this._guiBasicGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this._guiBasicGroupBox.Controls.Add(this.comboBox1_triggerType);
            this._guiBasicGroupBox.Controls.Add(this.labelTrgType);
            this._guiBasicGroupBox.Controls.Add(this.moreBtn);
            this._guiBasicGroupBox.Controls.Add(this.label3);
            this._guiBasicGroupBox.Controls.Add(this.label8);
            this._guiBasicGroupBox.Controls.Add(this.cbMode);
            this._guiBasicGroupBox.Controls.Add(this.labelSampleAcq);
            this._guiBasicGroupBox.Controls.Add(this.label5);
            this._guiBasicGroupBox.Controls.Add(this.label1);
            this._guiBasicGroupBox.Controls.Add(this.tbx_ChannelsConfig);
            this._guiBasicGroupBox.Controls.Add(this.numSampleToAcq);
            this._guiBasicGroupBox.Controls.Add(this.numSampleRate);
            this._guiBasicGroupBox.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._guiBasicGroupBox, "_guiBasicGroupBox");
            this._guiBasicGroupBox.Name = "_guiBasicGroupBox";
            this._guiBasicGroupBox.TabStop = false;
            // 
            // comboBox1_triggerType
            // 
            this.comboBox1_triggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1_triggerType, "comboBox1_triggerType");
            this.comboBox1_triggerType.FormattingEnabled = true;
            this.comboBox1_triggerType.Name = "comboBox1_triggerType";
            this.comboBox1_triggerType.Tag = "ParaConfig";
            this.comboBox1_triggerType.SelectedIndexChanged += new System.EventHandler(this.comboBox1_triggerType_SelectedIndexChanged);
            // 
            // labelTrgType
            // 
            resources.ApplyResources(this.labelTrgType, "labelTrgType");
            this.labelTrgType.Name = "labelTrgType";
            // 
            // moreBtn
            // 
            this.moreBtn.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.moreBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.moreBtn.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.moreBtn.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.moreBtn, "moreBtn");
            this.moreBtn.Name = "moreBtn";
            this.moreBtn.UseVisualStyleBackColor = false;
            this.moreBtn.Click += new System.EventHandler(this.moreBtn_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.FormattingEnabled = true;
            this.cbMode.Items.AddRange(new object[] {
            resources.GetString("cbMode.Items"),
            resources.GetString("cbMode.Items1"),
            resources.GetString("cbMode.Items2")});
            resources.ApplyResources(this.cbMode, "cbMode");
            this.cbMode.Name = "cbMode";
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // labelSampleAcq
            // 
            resources.ApplyResources(this.labelSampleAcq, "labelSampleAcq");
            this.labelSampleAcq.Name = "labelSampleAcq";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbx_ChannelsConfig
            // 
            resources.ApplyResources(this.tbx_ChannelsConfig, "tbx_ChannelsConfig");
            this.tbx_ChannelsConfig.Name = "tbx_ChannelsConfig";
            // 
            // numSampleToAcq
            // 
            resources.ApplyResources(this.numSampleToAcq, "numSampleToAcq");
            this.numSampleToAcq.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numSampleToAcq.Name = "numSampleToAcq";
            this.numSampleToAcq.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // numSampleRate
            // 
            resources.ApplyResources(this.numSampleRate, "numSampleRate");
            this.numSampleRate.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSampleRate.Name = "numSampleRate";
            this.numSampleRate.Value = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            // 
            // _guiComboBoxDataType
            // 
            this._guiComboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiComboBoxDataType.FormattingEnabled = true;
            resources.ApplyResources(this._guiComboBoxDataType, "_guiComboBoxDataType");
            this._guiComboBoxDataType.Name = "_guiComboBoxDataType";
            // 
            // labelDataType
            // 
            resources.ApplyResources(this.labelDataType, "labelDataType");
            this.labelDataType.Name = "labelDataType";
            // 
            // labelFilePath
            // 
            resources.ApplyResources(this.labelFilePath, "labelFilePath");
            this.labelFilePath.Name = "labelFilePath";
            // 
            // _guiNumericUpDownTimeSetting
            // 
            resources.ApplyResources(this._guiNumericUpDownTimeSetting, "_guiNumericUpDownTimeSetting");
            this._guiNumericUpDownTimeSetting.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this._guiNumericUpDownTimeSetting.Name = "_guiNumericUpDownTimeSetting";
            this._guiNumericUpDownTimeSetting.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // labelTimeSelect
            // 
            resources.ApplyResources(this.labelTimeSelect, "labelTimeSelect");
            this.labelTimeSelect.Name = "labelTimeSelect";
            // 
            // _guiButtonPathSelect
            // 
            this._guiButtonPathSelect.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this._guiButtonPathSelect.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._guiButtonPathSelect.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this._guiButtonPathSelect.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this._guiButtonPathSelect, "_guiButtonPathSelect");
            this._guiButtonPathSelect.Name = "_guiButtonPathSelect";
            this._guiButtonPathSelect.UseVisualStyleBackColor = false;
            this._guiButtonPathSelect.Click += new System.EventHandler(this._guiButtonPathSelect_Click);
            // 
            // _guiTextBoxPath
            // 
            resources.ApplyResources(this._guiTextBoxPath, "_guiTextBoxPath");
            this._guiTextBoxPath.Name = "_guiTextBoxPath";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _guiToneFrequency
            // 
            resources.ApplyResources(this._guiToneFrequency, "_guiToneFrequency");
            this._guiToneFrequency.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._guiToneFrequency.Name = "_guiToneFrequency";
            this._guiToneFrequency.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // _guiToneAmplitude
            // 
            this._guiToneAmplitude.DecimalPlaces = 2;
            this._guiToneAmplitude.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this._guiToneAmplitude, "_guiToneAmplitude");
            this._guiToneAmplitude.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._guiToneAmplitude.Name = "_guiToneAmplitude";
            this._guiToneAmplitude.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // _guiNoiseAmplitude
            // 
            this._guiNoiseAmplitude.DecimalPlaces = 3;
            this._guiNoiseAmplitude.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this._guiNoiseAmplitude, "_guiNoiseAmplitude");
            this._guiNoiseAmplitude.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._guiNoiseAmplitude.Name = "_guiNoiseAmplitude";
            this._guiNoiseAmplitude.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // _guiFreqIncBetweenChannel
            // 
            this._guiFreqIncBetweenChannel.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            resources.ApplyResources(this._guiFreqIncBetweenChannel, "_guiFreqIncBetweenChannel");
            this._guiFreqIncBetweenChannel.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._guiFreqIncBetweenChannel.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this._guiFreqIncBetweenChannel.Name = "_guiFreqIncBetweenChannel";
            this._guiFreqIncBetweenChannel.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // _guiAmpIncBetweenChannel
            // 
            this._guiAmpIncBetweenChannel.DecimalPlaces = 2;
            this._guiAmpIncBetweenChannel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._guiAmpIncBetweenChannel, "_guiAmpIncBetweenChannel");
            this._guiAmpIncBetweenChannel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._guiAmpIncBetweenChannel.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this._guiAmpIncBetweenChannel.Name = "_guiAmpIncBetweenChannel";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // _guiPhaseIncBetweenChannel
            // 
            this._guiPhaseIncBetweenChannel.DecimalPlaces = 2;
            resources.ApplyResources(this._guiPhaseIncBetweenChannel, "_guiPhaseIncBetweenChannel");
            this._guiPhaseIncBetweenChannel.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this._guiPhaseIncBetweenChannel.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this._guiPhaseIncBetweenChannel.Name = "_guiPhaseIncBetweenChannel";
            // 
            // _guiUpdateSpectrumParam
            // 
            resources.ApplyResources(this._guiUpdateSpectrumParam, "_guiUpdateSpectrumParam");
            this._guiUpdateSpectrumParam.Name = "_guiUpdateSpectrumParam";
            this._guiUpdateSpectrumParam.UseVisualStyleBackColor = true;
            this._guiUpdateSpectrumParam.Click += new System.EventHandler(this.GuiUpdateSignalGenerationParam_Click);
            // 
            // _guiSignalGenerationParam
            // 
            resources.ApplyResources(this._guiSignalGenerationParam, "_guiSignalGenerationParam");
            this._guiSignalGenerationParam.Controls.Add(this._guiPhaseIncBetweenChannel);
            this._guiSignalGenerationParam.Controls.Add(this.label13);
            this._guiSignalGenerationParam.Controls.Add(this.label12);
            this._guiSignalGenerationParam.Controls.Add(this._guiUpdateSpectrumParam);
            this._guiSignalGenerationParam.Controls.Add(this._guiAmpIncBetweenChannel);
            this._guiSignalGenerationParam.Controls.Add(this.label11);
            this._guiSignalGenerationParam.Controls.Add(this._guiNoiseAmplitude);
            this._guiSignalGenerationParam.Controls.Add(this._guiFreqIncBetweenChannel);
            this._guiSignalGenerationParam.Controls.Add(this.label10);
            this._guiSignalGenerationParam.Controls.Add(this.label7);
            this._guiSignalGenerationParam.Controls.Add(this._guiToneAmplitude);
            this._guiSignalGenerationParam.Controls.Add(this.label9);
            this._guiSignalGenerationParam.Controls.Add(this._guiToneFrequency);
            this._guiSignalGenerationParam.Controls.Add(this.label4);
            this._guiSignalGenerationParam.Name = "_guiSignalGenerationParam";
            this._guiSignalGenerationParam.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // _guiGroupBoxRecord
            // 
            this._guiGroupBoxRecord.Controls.Add(this.labelDescription);
            this._guiGroupBoxRecord.Controls.Add(this.textBoxDescription);
            this._guiGroupBoxRecord.Controls.Add(this.labelInterval);
            this._guiGroupBoxRecord.Controls.Add(this.numericUpDownInterval);
            this._guiGroupBoxRecord.Controls.Add(this.comboBoxRecordType);
            this._guiGroupBoxRecord.Controls.Add(this.labelRecordType);
            this._guiGroupBoxRecord.Controls.Add(this._guiComboBoxDataType);
            this._guiGroupBoxRecord.Controls.Add(this._guiTextBoxPath);
            this._guiGroupBoxRecord.Controls.Add(this.labelDataType);
            this._guiGroupBoxRecord.Controls.Add(this._guiButtonPathSelect);
            this._guiGroupBoxRecord.Controls.Add(this.labelTimeSelect);
            this._guiGroupBoxRecord.Controls.Add(this._guiNumericUpDownTimeSetting);
            this._guiGroupBoxRecord.Controls.Add(this.labelFilePath);
            resources.ApplyResources(this._guiGroupBoxRecord, "_guiGroupBoxRecord");
            this._guiGroupBoxRecord.Name = "_guiGroupBoxRecord";
            this._guiGroupBoxRecord.TabStop = false;
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // numericUpDownInterval
            // 
            resources.ApplyResources(this.numericUpDownInterval, "numericUpDownInterval");
            this.numericUpDownInterval.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // comboBoxRecordType
            // 
            this.comboBoxRecordType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxRecordType, "comboBoxRecordType");
            this.comboBoxRecordType.FormattingEnabled = true;
            this.comboBoxRecordType.Name = "comboBoxRecordType";
            this.comboBoxRecordType.Tag = "ParaConfig";
            this.comboBoxRecordType.SelectedIndexChanged += new System.EventHandler(this.comboBoxRecordType_SelectedIndexChanged);
            // 
            // labelRecordType
            // 
            resources.ApplyResources(this.labelRecordType, "labelRecordType");
            this.labelRecordType.Name = "labelRecordType";
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this._guiLabelExcutionTime);
            this.groupBoxStatus.Controls.Add(this.labelExeTime);
            resources.ApplyResources(this.groupBoxStatus, "groupBoxStatus");
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.TabStop = false;
            // 
            // _guiLabelExcutionTime
            // 
            this._guiLabelExcutionTime.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._guiLabelExcutionTime, "_guiLabelExcutionTime");
            this._guiLabelExcutionTime.Name = "_guiLabelExcutionTime";
            // 
            // labelExeTime
            // 
            resources.ApplyResources(this.labelExeTime, "labelExeTime");
            this.labelExeTime.Name = "labelExeTime";
            // 
            // AIMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxStatus);
            this.Controls.Add(this._guiGroupBoxRecord);
            this.Controls.Add(this._guiBasicGroupBox);
            this.Controls.Add(this._guiSignalGenerationParam);
            this.Name = "AIMainForm";
            this._guiBasicGroupBox.ResumeLayout(false);
            this._guiBasicGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleToAcq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumericUpDownTimeSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAmplitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAmplitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiFreqIncBetweenChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiAmpIncBetweenChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiPhaseIncBetweenChannel)).EndInit();
            this._guiSignalGenerationParam.ResumeLayout(false);
            this._guiSignalGenerationParam.PerformLayout();
            this._guiGroupBoxRecord.ResumeLayout(false);
            this._guiGroupBoxRecord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _guiBasicGroupBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbMode;
        private System.Windows.Forms.Label labelSampleAcq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbx_ChannelsConfig;
        private System.Windows.Forms.NumericUpDown numSampleToAcq;
        private System.Windows.Forms.NumericUpDown numSampleRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button moreBtn;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.NumericUpDown _guiNumericUpDownTimeSetting;
        private System.Windows.Forms.Label labelTimeSelect;
        private System.Windows.Forms.Button _guiButtonPathSelect;
        private System.Windows.Forms.TextBox _guiTextBoxPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _guiToneFrequency;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown _guiToneAmplitude;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown _guiNoiseAmplitude;
        private System.Windows.Forms.NumericUpDown _guiPhaseIncBetweenChannel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown _guiAmpIncBetweenChannel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown _guiFreqIncBetweenChannel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _guiUpdateSpectrumParam;
        private System.Windows.Forms.GroupBox _guiSignalGenerationParam;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBox1_triggerType;
        private System.Windows.Forms.Label labelTrgType;
        private System.Windows.Forms.Label labelDataType;
        private System.Windows.Forms.ComboBox _guiComboBoxDataType;
        private System.Windows.Forms.GroupBox _guiGroupBoxRecord;
        private System.Windows.Forms.ComboBox comboBoxRecordType;
        private System.Windows.Forms.Label labelRecordType;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownInterval;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label _guiLabelExcutionTime;
        private System.Windows.Forms.Label labelExeTime;
    }
}
