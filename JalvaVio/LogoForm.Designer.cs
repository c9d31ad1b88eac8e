namespace JalvaVio
{
    partial class LogoForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogoForm));
            this.versionLabel = new System.Windows.Forms.Label();
            this.signalPanelLabel = new System.Windows.Forms.Label();
            this.copyLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.versionLabel.ForeColor = System.Drawing.Color.DimGray;
            this.versionLabel.Name = "versionLabel";
            // 
            // signalPanelLabel
            // 
            resources.ApplyResources(this.signalPanelLabel, "signalPanelLabel");
            this.signalPanelLabel.BackColor = System.Drawing.Color.Transparent;
            this.signalPanelLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.signalPanelLabel.ForeColor = System.Drawing.Color.FromArgb(61, 61, 61);
            this.signalPanelLabel.Name = "signalPanelLabel";
            // 
            // copyLabel
            // 
            resources.ApplyResources(this.copyLabel, "copyLabel");
            this.copyLabel.BackColor = System.Drawing.Color.Transparent;
            this.copyLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.copyLabel.ForeColor = System.Drawing.Color.DimGray;
            this.copyLabel.Name = "copyLabel";
            // 
            // LogoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::JalvaVio.Properties.Resources.Splash;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.copyLabel);
            this.Controls.Add(this.signalPanelLabel);
            this.Controls.Add(this.versionLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LogoForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.Shown += new System.EventHandler(this.LogoForm_Shown);
            this.Click += new System.EventHandler(this.LogoForm_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label signalPanelLabel;
        private System.Windows.Forms.Label copyLabel;
    }
}
