namespace JalvaVio.UI
{
    partial class AIFreqDomainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIFreqDomainForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.aiTopDataPanel = new JalvaVio.UI.DataVisualizer.AIDataPanel();
            this.aiBottomDataPanel = new JalvaVio.UI.DataVisualizer.AIDataPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.plotsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.configToolStripButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.aiTopDataPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.aiBottomDataPanel);
            // 
            // aiTopDataPanel
            // 
            this.aiTopDataPanel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.aiTopDataPanel, "aiTopDataPanel");
            this.aiTopDataPanel.Name = "aiTopDataPanel";
            // 
            // aiBottomDataPanel
            // 
            this.aiBottomDataPanel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.aiBottomDataPanel, "aiBottomDataPanel");
            this.aiBottomDataPanel.Name = "aiBottomDataPanel";
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plotsToolStripButton,
            this.configToolStripButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Name = "toolStrip";
            // 
            // plotsToolStripButton
            // 
            this.plotsToolStripButton.CheckOnClick = true;
            this.plotsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.plotsToolStripButton, "plotsToolStripButton");
            this.plotsToolStripButton.Image = global::JalvaVio.Properties.Resources.channels;
            this.plotsToolStripButton.Name = "plotsToolStripButton";
            this.plotsToolStripButton.CheckedChanged += new System.EventHandler(this.plotsToolStripButton_CheckedChanged);
            // 
            // configToolStripButton
            // 
            this.configToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.configToolStripButton, "configToolStripButton");
            this.configToolStripButton.Image = global::JalvaVio.Properties.Resources.function;
            this.configToolStripButton.Name = "configToolStripButton";
            this.configToolStripButton.Click += new System.EventHandler(this.configToolStripButton_Click);
            // 
            // AIFreqDomainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "AIFreqDomainForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.SplitContainer splitContainer;
        private DataVisualizer.AIDataPanel aiTopDataPanel;
        private DataVisualizer.AIDataPanel aiBottomDataPanel;
        private System.Windows.Forms.ToolStripButton plotsToolStripButton;
        private System.Windows.Forms.ToolStripButton configToolStripButton;
    }
}
