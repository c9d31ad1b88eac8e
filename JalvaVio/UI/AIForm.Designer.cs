namespace JalvaVio.UI
{
    partial class AIForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.startOrStopToolStripButton = new TwoStateButton(this.components);
            this.oneshotToolStripButton = new TwoStateButton(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.timeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.freqToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.StripToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.jtfaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startOrStopToolStripButton,
            this.oneshotToolStripButton,
            this.toolStripSeparator2,
            this.timeToolStripButton,
            this.freqToolStripButton,
            this.StripToolStripButton,
            this.jtfaToolStripButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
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
            this.startOrStopToolStripButton.Click += new System.EventHandler(this.startOrStopToolStripButton_Click);
            // 
            // oneshotToolStripButton
            // 
            resources.ApplyResources(this.oneshotToolStripButton, "oneshotToolStripButton");
            this.oneshotToolStripButton.ForeColor = System.Drawing.Color.SeaGreen;
            this.oneshotToolStripButton.Image = global::JalvaVio.Properties.Resources.single;
            this.oneshotToolStripButton.Name = "oneshotToolStripButton";
            this.oneshotToolStripButton.OffForeColor = System.Drawing.Color.Firebrick;
            this.oneshotToolStripButton.OnForeColor = System.Drawing.Color.SeaGreen;
            this.oneshotToolStripButton.State = true;
            this.oneshotToolStripButton.Click += new System.EventHandler(this.measureToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // timeToolStripButton
            // 
            resources.ApplyResources(this.timeToolStripButton, "timeToolStripButton");
            this.timeToolStripButton.Image = global::JalvaVio.Properties.Resources.timeline;
            this.timeToolStripButton.Name = "timeToolStripButton";
            this.timeToolStripButton.Click += new System.EventHandler(this.timeToolStripButton_Click);
            // 
            // freqToolStripButton
            // 
            resources.ApplyResources(this.freqToolStripButton, "freqToolStripButton");
            this.freqToolStripButton.Image = global::JalvaVio.Properties.Resources.fft;
            this.freqToolStripButton.Name = "freqToolStripButton";
            this.freqToolStripButton.Click += new System.EventHandler(this.freqToolStripButton_Click);
            // 
            // StripToolStripButton
            // 
            resources.ApplyResources(this.StripToolStripButton, "StripToolStripButton");
            this.StripToolStripButton.Image = global::JalvaVio.Properties.Resources.earthquake;
            this.StripToolStripButton.Name = "StripToolStripButton";
            this.StripToolStripButton.Click += new System.EventHandler(this.StripToolStripButton_Click);
            // 
            // jtfaToolStripButton
            // 
            resources.ApplyResources(this.jtfaToolStripButton, "jtfaToolStripButton");
            this.jtfaToolStripButton.Image = global::JalvaVio.Properties.Resources.gradient;
            this.jtfaToolStripButton.Name = "jtfaToolStripButton";
            // 
            // dockPanel
            // 
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DockBottomPortion = 0.01D;
            this.dockPanel.DockLeftPortion = 0.01D;
            this.dockPanel.DockRightPortion = 0.01D;
            this.dockPanel.DockTopPortion = 0.01D;
            this.dockPanel.Name = "dockPanel";
            // 
            // AIForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.toolStrip);
            this.Name = "AIForm";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton timeToolStripButton;
        private System.Windows.Forms.ToolStripButton freqToolStripButton;
        private System.Windows.Forms.ToolStripButton jtfaToolStripButton;
        private TwoStateButton startOrStopToolStripButton;
        private TwoStateButton oneshotToolStripButton;
        private System.Windows.Forms.ToolStripButton StripToolStripButton;
    }
}
