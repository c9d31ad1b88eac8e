namespace JalvaVio.UI.Settings
{
    partial class LogSettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogSettingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.sortbyDescCheckBox = new System.Windows.Forms.CheckBox();
            this.itemsPerPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.showInfoDefaultCheckBox = new System.Windows.Forms.CheckBox();
            this.showWarningDefaultCheckBox = new System.Windows.Forms.CheckBox();
            this.showErrorDefaultCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPerPageNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sortbyDescCheckBox
            // 
            resources.ApplyResources(this.sortbyDescCheckBox, "sortbyDescCheckBox");
            this.sortbyDescCheckBox.Checked = global::JalvaVio.Properties.Settings.Default.VAL_LOG_DESC;
            this.sortbyDescCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sortbyDescCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::JalvaVio.Properties.Settings.Default, "VAL_LOG_DESC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sortbyDescCheckBox.Name = "sortbyDescCheckBox";
            this.sortbyDescCheckBox.UseVisualStyleBackColor = true;
            // 
            // itemsPerPageNumericUpDown
            // 
            resources.ApplyResources(this.itemsPerPageNumericUpDown, "itemsPerPageNumericUpDown");
            this.itemsPerPageNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::JalvaVio.Properties.Settings.Default, "VAL_LOG_ITEMS_PER_PAGE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.itemsPerPageNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.itemsPerPageNumericUpDown.Name = "itemsPerPageNumericUpDown";
            this.itemsPerPageNumericUpDown.Value = global::JalvaVio.Properties.Settings.Default.VAL_LOG_ITEMS_PER_PAGE;
            // 
            // showInfoDefaultCheckBox
            // 
            resources.ApplyResources(this.showInfoDefaultCheckBox, "showInfoDefaultCheckBox");
            this.showInfoDefaultCheckBox.Checked = global::JalvaVio.Properties.Settings.Default.VAL_LOG_SHOW_INFO;
            this.showInfoDefaultCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showInfoDefaultCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::JalvaVio.Properties.Settings.Default, "VAL_LOG_SHOW_INFO", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showInfoDefaultCheckBox.Name = "showInfoDefaultCheckBox";
            this.showInfoDefaultCheckBox.UseVisualStyleBackColor = true;
            // 
            // showWarningDefaultCheckBox
            // 
            resources.ApplyResources(this.showWarningDefaultCheckBox, "showWarningDefaultCheckBox");
            this.showWarningDefaultCheckBox.Checked = global::JalvaVio.Properties.Settings.Default.VAL_LOG_SHOW_WARNING;
            this.showWarningDefaultCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showWarningDefaultCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::JalvaVio.Properties.Settings.Default, "VAL_LOG_SHOW_WARNING", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showWarningDefaultCheckBox.Name = "showWarningDefaultCheckBox";
            this.showWarningDefaultCheckBox.UseVisualStyleBackColor = true;
            // 
            // showErrorDefaultCheckBox
            // 
            resources.ApplyResources(this.showErrorDefaultCheckBox, "showErrorDefaultCheckBox");
            this.showErrorDefaultCheckBox.Checked = global::JalvaVio.Properties.Settings.Default.VAL_LOG_SHOW_ERROR;
            this.showErrorDefaultCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showErrorDefaultCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::JalvaVio.Properties.Settings.Default, "VAL_LOG_SHOW_ERROR", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showErrorDefaultCheckBox.Name = "showErrorDefaultCheckBox";
            this.showErrorDefaultCheckBox.UseVisualStyleBackColor = true;
            // 
            // LogSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sortbyDescCheckBox);
            this.Controls.Add(this.itemsPerPageNumericUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.showInfoDefaultCheckBox);
            this.Controls.Add(this.showWarningDefaultCheckBox);
            this.Controls.Add(this.showErrorDefaultCheckBox);
            this.Name = "LogSettingForm";
            ((System.ComponentModel.ISupportInitialize)(this.itemsPerPageNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox showErrorDefaultCheckBox;
        private System.Windows.Forms.CheckBox showWarningDefaultCheckBox;
        private System.Windows.Forms.CheckBox showInfoDefaultCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown itemsPerPageNumericUpDown;
        private System.Windows.Forms.CheckBox sortbyDescCheckBox;
    }
}
