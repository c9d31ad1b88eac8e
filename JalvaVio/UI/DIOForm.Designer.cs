namespace JalvaVio.UI
{
    partial class DIOForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DIOForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.startOrStopToolStripButton = new JalvaVio.UI.TwoStateButton(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.AliceBlue;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startOrStopToolStripButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // startOrStopToolStripButton
            // 
            this.startOrStopToolStripButton.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.startOrStopToolStripButton, "startOrStopToolStripButton");
            this.startOrStopToolStripButton.ForeColor = System.Drawing.Color.SeaGreen;
            this.startOrStopToolStripButton.Image = global::JalvaVio.Properties.Resources.start;
            this.startOrStopToolStripButton.Name = "startOrStopToolStripButton";
            this.startOrStopToolStripButton.OffForeColor = System.Drawing.Color.Firebrick;
            this.startOrStopToolStripButton.OnForeColor = System.Drawing.Color.SeaGreen;
            this.startOrStopToolStripButton.State = true;
            this.startOrStopToolStripButton.Click += new System.EventHandler(this.StartOrStop_Click);
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // DIOForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.toolStrip);
            this.Name = "DIOForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DIOForm_FormClosing);
            this.Shown += new System.EventHandler(this.DIOForm_Shown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private TwoStateButton startOrStopToolStripButton;
        private System.Windows.Forms.Panel panel;
    }
}
