namespace JalvaVio.UI.Settings
{
    partial class AIFuncSettingForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIFuncSettingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.commentsLabel = new System.Windows.Forms.Label();
            this.maxSpectrumDataSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpectrumDataSizeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // commentsLabel
            // 
            resources.ApplyResources(this.commentsLabel, "commentsLabel");
            this.commentsLabel.BackColor = System.Drawing.SystemColors.Info;
            this.commentsLabel.Name = "commentsLabel";
            // 
            // maxSpectrumDataSizeNumericUpDown
            // 
            this.maxSpectrumDataSizeNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::JalvaVio.Properties.Settings.Default, "VAL_FREQ_MAX_POINTS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.maxSpectrumDataSizeNumericUpDown, "maxSpectrumDataSizeNumericUpDown");
            this.maxSpectrumDataSizeNumericUpDown.Maximum = new decimal(new int[] {
            102400000,
            0,
            0,
            0});
            this.maxSpectrumDataSizeNumericUpDown.Name = "maxSpectrumDataSizeNumericUpDown";
            this.maxSpectrumDataSizeNumericUpDown.Value = global::JalvaVio.Properties.Settings.Default.VAL_FREQ_MAX_POINTS;
            // 
            // AIFuncSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.commentsLabel);
            this.Controls.Add(this.maxSpectrumDataSizeNumericUpDown);
            this.Controls.Add(this.label1);
            this.Name = "AIFuncSettingForm";
            ((System.ComponentModel.ISupportInitialize)(this.maxSpectrumDataSizeNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown maxSpectrumDataSizeNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label commentsLabel;
    }
}
