namespace JalvaVio.UI
{
    partial class AIStripDomainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.SplitContainer splitContainer;
        private DataVisualizer.AIDataPanel aiTopDataPanel;
        private DataVisualizer.AIDataPanel aiBottomDataPanel;
        private System.Windows.Forms.ToolStripButton configToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;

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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.configToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.aiTopDataPanel = new JalvaVio.UI.DataVisualizer.AIDataPanel();
            this.aiBottomDataPanel = new JalvaVio.UI.DataVisualizer.AIDataPanel();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.AliceBlue;
            this.toolStrip.Font = new System.Drawing.Font("宋体", 7.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            configToolStripButton,
            toolStripDropDownButton1});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.toolStrip.Size = new System.Drawing.Size(415, 23);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip";
            // 
            // configToolStripButton
            // 
            this.configToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.configToolStripButton.Image = global::JalvaVio.Properties.Resources.function;
            this.configToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.configToolStripButton.Name = "configToolStripButton";
            this.configToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.configToolStripButton.Text = "toolStripButton1";
            this.configToolStripButton.Click += new System.EventHandler(this.configToolStripButton_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = global::JalvaVio.Properties.Resources.settings;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 23);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.aiTopDataPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.aiBottomDataPanel);
            this.splitContainer.Size = new System.Drawing.Size(415, 538);
            this.splitContainer.SplitterDistance = 385;
            this.splitContainer.SplitterWidth = 3;
            this.splitContainer.TabIndex = 2;
            // 
            // aiTopDataPanel
            // 
            this.aiTopDataPanel.BackColor = System.Drawing.SystemColors.Window;
            this.aiTopDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aiTopDataPanel.Location = new System.Drawing.Point(0, 0);
            this.aiTopDataPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.aiTopDataPanel.Name = "aiTopDataPanel";
            this.aiTopDataPanel.Size = new System.Drawing.Size(415, 385);
            this.aiTopDataPanel.TabIndex = 0;
            // 
            // aiBottomDataPanel
            // 
            this.aiBottomDataPanel.BackColor = System.Drawing.SystemColors.Window;
            this.aiBottomDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aiBottomDataPanel.Location = new System.Drawing.Point(0, 0);
            this.aiBottomDataPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.aiBottomDataPanel.Name = "aiBottomDataPanel";
            this.aiBottomDataPanel.Size = new System.Drawing.Size(415, 150);
            this.aiBottomDataPanel.TabIndex = 0;
            // 
            // AIStripDomainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 561);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "AIStripDomainForm";
            this.Text = "Strip Chart";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
