namespace RenbeTec.DevicePlugin.DAQSim
{
    partial class DAQSimCO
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DAQSimCO));
            this.groupBox_genPara = new System.Windows.Forms.GroupBox();
            this.cbGateSrc = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbClkSrc = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbAppType = new System.Windows.Forms.ComboBox();
            this.groupBox_PulsePara = new System.Windows.Forms.GroupBox();
            this.numericUpDown_pulseTimes = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label_LowLevel = new System.Windows.Forms.Label();
            this.numLow_DC = new System.Windows.Forms.NumericUpDown();
            this.numHigh_Freq = new System.Windows.Forms.NumericUpDown();
            this.label_HighLevel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbPulseUnitType = new System.Windows.Forms.ComboBox();
            this.groupBox_genPara.SuspendLayout();
            this.groupBox_PulsePara.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_pulseTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLow_DC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHigh_Freq)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_genPara
            // 
            resources.ApplyResources(this.groupBox_genPara, "groupBox_genPara");
            this.groupBox_genPara.Controls.Add(this.cbGateSrc);
            this.groupBox_genPara.Controls.Add(this.label5);
            this.groupBox_genPara.Controls.Add(this.label4);
            this.groupBox_genPara.Controls.Add(this.cbClkSrc);
            this.groupBox_genPara.Controls.Add(this.label2);
            this.groupBox_genPara.Controls.Add(this.cbAppType);
            this.groupBox_genPara.Name = "groupBox_genPara";
            this.groupBox_genPara.TabStop = false;
            // 
            // cbGateSrc
            // 
            this.cbGateSrc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGateSrc.FormattingEnabled = true;
            resources.ApplyResources(this.cbGateSrc, "cbGateSrc");
            this.cbGateSrc.Name = "cbGateSrc";
            this.cbGateSrc.Tag = "ParaConfig";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbClkSrc
            // 
            this.cbClkSrc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClkSrc.FormattingEnabled = true;
            resources.ApplyResources(this.cbClkSrc, "cbClkSrc");
            this.cbClkSrc.Name = "cbClkSrc";
            this.cbClkSrc.Tag = "ParaConfig";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbAppType
            // 
            this.cbAppType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAppType.FormattingEnabled = true;
            resources.ApplyResources(this.cbAppType, "cbAppType");
            this.cbAppType.Name = "cbAppType";
            this.cbAppType.Tag = "ParaConfig";
            this.cbAppType.SelectedIndexChanged += new System.EventHandler(this.cbAppType_SelectedIndexChanged);
            // 
            // groupBox_PulsePara
            // 
            resources.ApplyResources(this.groupBox_PulsePara, "groupBox_PulsePara");
            this.groupBox_PulsePara.Controls.Add(this.numericUpDown_pulseTimes);
            this.groupBox_PulsePara.Controls.Add(this.label1);
            this.groupBox_PulsePara.Controls.Add(this.label_LowLevel);
            this.groupBox_PulsePara.Controls.Add(this.numLow_DC);
            this.groupBox_PulsePara.Controls.Add(this.numHigh_Freq);
            this.groupBox_PulsePara.Controls.Add(this.label_HighLevel);
            this.groupBox_PulsePara.Controls.Add(this.label6);
            this.groupBox_PulsePara.Controls.Add(this.cbPulseUnitType);
            this.groupBox_PulsePara.Name = "groupBox_PulsePara";
            this.groupBox_PulsePara.TabStop = false;
            // 
            // numericUpDown_pulseTimes
            // 
            this.numericUpDown_pulseTimes.DecimalPlaces = 3;
            this.numericUpDown_pulseTimes.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDown_pulseTimes, "numericUpDown_pulseTimes");
            this.numericUpDown_pulseTimes.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDown_pulseTimes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_pulseTimes.Name = "numericUpDown_pulseTimes";
            this.numericUpDown_pulseTimes.Tag = "ParaConfig";
            this.numericUpDown_pulseTimes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label_LowLevel
            // 
            resources.ApplyResources(this.label_LowLevel, "label_LowLevel");
            this.label_LowLevel.Name = "label_LowLevel";
            // 
            // numLow_DC
            // 
            this.numLow_DC.DecimalPlaces = 3;
            this.numLow_DC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numLow_DC, "numLow_DC");
            this.numLow_DC.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numLow_DC.Name = "numLow_DC";
            this.numLow_DC.Tag = "ParaConfig";
            this.numLow_DC.Value = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            // 
            // numHigh_Freq
            // 
            this.numHigh_Freq.DecimalPlaces = 3;
            this.numHigh_Freq.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numHigh_Freq, "numHigh_Freq");
            this.numHigh_Freq.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numHigh_Freq.Name = "numHigh_Freq";
            this.numHigh_Freq.Tag = "ParaConfig";
            this.numHigh_Freq.Value = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            // 
            // label_HighLevel
            // 
            resources.ApplyResources(this.label_HighLevel, "label_HighLevel");
            this.label_HighLevel.Name = "label_HighLevel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbPulseUnitType
            // 
            this.cbPulseUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPulseUnitType.FormattingEnabled = true;
            resources.ApplyResources(this.cbPulseUnitType, "cbPulseUnitType");
            this.cbPulseUnitType.Name = "cbPulseUnitType";
            this.cbPulseUnitType.Tag = "ParaConfig";
            this.cbPulseUnitType.SelectedIndexChanged += new System.EventHandler(this.cbPulseUnitType_SelectedIndexChanged);
            // 
            // DAQSimCO
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_PulsePara);
            this.Controls.Add(this.groupBox_genPara);
            this.Name = "DAQSimCO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DAQSimCO_FormClosing);
            this.Load += new System.EventHandler(this.DAQSimCO_Load);
            this.groupBox_genPara.ResumeLayout(false);
            this.groupBox_genPara.PerformLayout();
            this.groupBox_PulsePara.ResumeLayout(false);
            this.groupBox_PulsePara.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_pulseTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLow_DC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHigh_Freq)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_genPara;
        private System.Windows.Forms.ComboBox cbGateSrc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbClkSrc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbAppType;
        private System.Windows.Forms.GroupBox groupBox_PulsePara;
        private System.Windows.Forms.NumericUpDown numericUpDown_pulseTimes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_LowLevel;
        private System.Windows.Forms.NumericUpDown numLow_DC;
        private System.Windows.Forms.NumericUpDown numHigh_Freq;
        private System.Windows.Forms.Label label_HighLevel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbPulseUnitType;
    }
}
