namespace JalvaVio.UI
{
    partial class DynamicDIForm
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
            this.components = new System.ComponentModel.Container();
            this._guitoolStrip = new System.Windows.Forms.ToolStrip();
            this._guiStartOrStop = new TwoStateButton(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._guiDynamicDigtalAnalysis = new System.Windows.Forms.ToolStripButton();
            this._guiDockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this._bgWorker = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._guiUnixDockContainer = new RenbeTec.GUI.Public.DockContainer();
            this._guitoolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _guitoolStrip
            // 
            this._guitoolStrip.BackColor = System.Drawing.Color.AliceBlue;
            this._guitoolStrip.Font = new System.Drawing.Font("宋体", 9F);
            this._guitoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiStartOrStop,
            this.toolStripSeparator1,
            this._guiDynamicDigtalAnalysis});
            this._guitoolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this._guitoolStrip.Location = new System.Drawing.Point(0, 0);
            this._guitoolStrip.Name = "_guitoolStrip";
            this._guitoolStrip.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this._guitoolStrip.Size = new System.Drawing.Size(800, 27);
            this._guitoolStrip.TabIndex = 2;
            // 
            // _guiStartOrStop
            // 
            this._guiStartOrStop.BackColor = System.Drawing.Color.AliceBlue;
            this._guiStartOrStop.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            this._guiStartOrStop.ForeColor = System.Drawing.Color.SeaGreen;
            this._guiStartOrStop.Image = global::JalvaVio.Properties.Resources.start;
            this._guiStartOrStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiStartOrStop.Name = "_guiStartOrStop";
            this._guiStartOrStop.OffForeColor = System.Drawing.Color.Firebrick;
            this._guiStartOrStop.OffText = "Stop";
            this._guiStartOrStop.OnForeColor = System.Drawing.Color.SeaGreen;
            this._guiStartOrStop.OnText = "Start";
            this._guiStartOrStop.Size = new System.Drawing.Size(63, 21);
            this._guiStartOrStop.State = true;
            this._guiStartOrStop.Text = "Start";
            this._guiStartOrStop.Click += new System.EventHandler(this.GuiStartOrStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // _guiDynamicDigtalAnalysis
            // 
            this._guiDynamicDigtalAnalysis.Font = new System.Drawing.Font("Tahoma", 9F);
            this._guiDynamicDigtalAnalysis.Image = global::JalvaVio.Properties.Resources.earthquake;
            this._guiDynamicDigtalAnalysis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiDynamicDigtalAnalysis.Name = "_guiDynamicDigtalAnalysis";
            this._guiDynamicDigtalAnalysis.Size = new System.Drawing.Size(83, 20);
            this._guiDynamicDigtalAnalysis.Text = "Waveform";
            this._guiDynamicDigtalAnalysis.Click += new System.EventHandler(this.GuiDynamicDigtalAnalysis_Click);
            // 
            // _guiDockPanel
            // 
            this._guiDockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiDockPanel.DockBottomPortion = 0.01D;
            this._guiDockPanel.DockLeftPortion = 0.01D;
            this._guiDockPanel.DockRightPortion = 0.01D;
            this._guiDockPanel.DockTopPortion = 0.01D;
            this._guiDockPanel.Location = new System.Drawing.Point(0, 0);
            this._guiDockPanel.Name = "_guiDockPanel";
            this._guiDockPanel.Size = new System.Drawing.Size(530, 423);
            this._guiDockPanel.TabIndex = 4;
            // 
            // _bgWorker
            // 
            this._bgWorker.WorkerSupportsCancellation = true;
            this._bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgWorker_DoWork);
            this._bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgWorker_RunWorkerCompleted);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._guiUnixDockContainer);
            this.splitContainer1.Panel2.Controls.Add(this._guiDockPanel);
            this.splitContainer1.Size = new System.Drawing.Size(800, 423);
            this.splitContainer1.SplitterDistance = 266;
            this.splitContainer1.TabIndex = 5;
            // 
            // _guiUnixDockContainer
            // 
            this._guiUnixDockContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiUnixDockContainer.Location = new System.Drawing.Point(0, 0);
            this._guiUnixDockContainer.Name = "_guiUnixDockContainer";
            this._guiUnixDockContainer.Size = new System.Drawing.Size(530, 423);
            this._guiUnixDockContainer.TabIndex = 5;
            // 
            // DynamicDIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._guitoolStrip);
            this.Name = "DynamicDIForm";
            this.Text = "Dynamic Digital Input";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DynamicDIForm_FormClosing);
            this.Shown += new System.EventHandler(this.DynamicDIForm_Shown);
            this._guitoolStrip.ResumeLayout(false);
            this._guitoolStrip.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip _guitoolStrip;
        private TwoStateButton _guiStartOrStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton _guiDynamicDigtalAnalysis;
        private WeifenLuo.WinFormsUI.Docking.DockPanel _guiDockPanel;
        private System.ComponentModel.BackgroundWorker _bgWorker;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private RenbeTec.GUI.Public.DockContainer _guiUnixDockContainer;
    }
}
