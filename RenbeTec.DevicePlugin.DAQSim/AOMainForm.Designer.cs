namespace RenbeTec.DevicePlugin.DAQSim
{
    partial class AOMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AOMainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.sampleNumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sampleNumberLabel = new System.Windows.Forms.Label();
            this.chnInfoDataGridView = new System.Windows.Forms.DataGridView();
            this.ChnCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnableCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MinCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WaveTypeCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AmpCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DCOffsetCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FreqCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.advancedConfigPanel = new System.Windows.Forms.Panel();
            this.configPanel = new System.Windows.Forms.Panel();
            this.aoModeGroupBox = new System.Windows.Forms.GroupBox();
            this.aoModeComboBox = new System.Windows.Forms.ComboBox();
            this.numUpdateRate = new System.Windows.Forms.NumericUpDown();
            this.label_SampleRate = new System.Windows.Forms.Label();
            this.advancedConfGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleNumberNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chnInfoDataGridView)).BeginInit();
            this.advancedConfigPanel.SuspendLayout();
            this.configPanel.SuspendLayout();
            this.aoModeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpdateRate)).BeginInit();
            this.advancedConfGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.sampleNumberNumericUpDown);
            this.splitContainer.Panel1.Controls.Add(this.sampleNumberLabel);
            this.splitContainer.Panel1Collapsed = true;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.chnInfoDataGridView);
            // 
            // sampleNumberNumericUpDown
            // 
            resources.ApplyResources(this.sampleNumberNumericUpDown, "sampleNumberNumericUpDown");
            this.sampleNumberNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.sampleNumberNumericUpDown.Name = "sampleNumberNumericUpDown";
            this.sampleNumberNumericUpDown.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // sampleNumberLabel
            // 
            resources.ApplyResources(this.sampleNumberLabel, "sampleNumberLabel");
            this.sampleNumberLabel.Name = "sampleNumberLabel";
            // 
            // chnInfoDataGridView
            // 
            this.chnInfoDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.chnInfoDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ChnCol,
            this.EnableCol,
            this.MinCol,
            this.MaxCol,
            this.WaveTypeCol,
            this.AmpCol,
            this.DCOffsetCol,
            this.FreqCol});
            resources.ApplyResources(this.chnInfoDataGridView, "chnInfoDataGridView");
            this.chnInfoDataGridView.Name = "chnInfoDataGridView";
            this.chnInfoDataGridView.RowHeadersVisible = false;
            // 
            // ChnCol
            // 
            this.ChnCol.Frozen = true;
            resources.ApplyResources(this.ChnCol, "ChnCol");
            this.ChnCol.Name = "ChnCol";
            this.ChnCol.ReadOnly = true;
            this.ChnCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // EnableCol
            // 
            resources.ApplyResources(this.EnableCol, "EnableCol");
            this.EnableCol.Name = "EnableCol";
            this.EnableCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // MinCol
            // 
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Gray;
            this.MinCol.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.MinCol, "MinCol");
            this.MinCol.Name = "MinCol";
            this.MinCol.ReadOnly = true;
            this.MinCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // MaxCol
            // 
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Gray;
            this.MaxCol.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.MaxCol, "MaxCol");
            this.MaxCol.Name = "MaxCol";
            this.MaxCol.ReadOnly = true;
            // 
            // WaveTypeCol
            // 
            this.WaveTypeCol.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.WaveTypeCol, "WaveTypeCol");
            this.WaveTypeCol.Items.AddRange(new object[] {
            "DC",
            "Sine",
            "Square",
            "Triangular",
            "Noise"});
            this.WaveTypeCol.Name = "WaveTypeCol";
            this.WaveTypeCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AmpCol
            // 
            resources.ApplyResources(this.AmpCol, "AmpCol");
            this.AmpCol.Name = "AmpCol";
            this.AmpCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DCOffsetCol
            // 
            resources.ApplyResources(this.DCOffsetCol, "DCOffsetCol");
            this.DCOffsetCol.Name = "DCOffsetCol";
            // 
            // FreqCol
            // 
            resources.ApplyResources(this.FreqCol, "FreqCol");
            this.FreqCol.Name = "FreqCol";
            // 
            // advancedConfigPanel
            // 
            resources.ApplyResources(this.advancedConfigPanel, "advancedConfigPanel");
            this.advancedConfigPanel.Controls.Add(this.advancedConfGroupBox);
            this.advancedConfigPanel.Name = "advancedConfigPanel";
            // 
            // configPanel
            // 
            resources.ApplyResources(this.configPanel, "configPanel");
            this.configPanel.Controls.Add(this.splitContainer);
            this.configPanel.Controls.Add(this.aoModeGroupBox);
            this.configPanel.Name = "configPanel";
            // 
            // aoModeGroupBox
            // 
            resources.ApplyResources(this.aoModeGroupBox, "aoModeGroupBox");
            this.aoModeGroupBox.Controls.Add(this.aoModeComboBox);
            this.aoModeGroupBox.Name = "aoModeGroupBox";
            this.aoModeGroupBox.TabStop = false;
            // 
            // aoModeComboBox
            // 
            this.aoModeComboBox.BackColor = System.Drawing.SystemColors.MenuBar;
            this.aoModeComboBox.FormattingEnabled = true;
            this.aoModeComboBox.Items.AddRange(new object[] {
            resources.GetString("aoModeComboBox.Items"),
            resources.GetString("aoModeComboBox.Items1"),
            resources.GetString("aoModeComboBox.Items2")});
            resources.ApplyResources(this.aoModeComboBox, "aoModeComboBox");
            this.aoModeComboBox.Name = "aoModeComboBox";
            this.aoModeComboBox.SelectedIndexChanged += new System.EventHandler(this.aoModeComboBox_SelectedIndexChanged);
            // 
            // numUpdateRate
            // 
            resources.ApplyResources(this.numUpdateRate, "numUpdateRate");
            this.numUpdateRate.Maximum = new decimal(new int[] {
            250000000,
            0,
            0,
            0});
            this.numUpdateRate.Name = "numUpdateRate";
            this.numUpdateRate.Tag = "ParaConfig";
            this.numUpdateRate.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // label_SampleRate
            // 
            resources.ApplyResources(this.label_SampleRate, "label_SampleRate");
            this.label_SampleRate.Name = "label_SampleRate";
            // 
            // advancedConfGroupBox
            // 
            resources.ApplyResources(this.advancedConfGroupBox, "advancedConfGroupBox");
            this.advancedConfGroupBox.Controls.Add(this.label_SampleRate);
            this.advancedConfGroupBox.Controls.Add(this.numUpdateRate);
            this.advancedConfGroupBox.Name = "advancedConfGroupBox";
            this.advancedConfGroupBox.TabStop = false;
            // 
            // AOMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.configPanel);
            this.Controls.Add(this.advancedConfigPanel);
            this.Name = "AOMainForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sampleNumberNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chnInfoDataGridView)).EndInit();
            this.advancedConfigPanel.ResumeLayout(false);
            this.configPanel.ResumeLayout(false);
            this.aoModeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpdateRate)).EndInit();
            this.advancedConfGroupBox.ResumeLayout(false);
            this.advancedConfGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel advancedConfigPanel;
        private System.Windows.Forms.Panel configPanel;
        private System.Windows.Forms.GroupBox aoModeGroupBox;
        private System.Windows.Forms.ComboBox aoModeComboBox;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.NumericUpDown sampleNumberNumericUpDown;
        private System.Windows.Forms.Label sampleNumberLabel;
        private System.Windows.Forms.DataGridView chnInfoDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChnCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn MinCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxCol;
        private System.Windows.Forms.DataGridViewComboBoxColumn WaveTypeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmpCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn DCOffsetCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn FreqCol;
        private System.Windows.Forms.GroupBox advancedConfGroupBox;
        private System.Windows.Forms.Label label_SampleRate;
        private System.Windows.Forms.NumericUpDown numUpdateRate;
    }
}
