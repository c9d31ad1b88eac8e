namespace JalvaVio.UI
{
    partial class AOForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AOForm));
            this._guiToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._guiShowChart = new System.Windows.Forms.ToolStripButton();
            this._guiDockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this._bgWorker = new System.ComponentModel.BackgroundWorker();
            this._guiUnixDockContainer = new RenbeTec.GUI.Public.DockContainer();
            this._guiStartOrStop = new TwoStateButton(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._guiToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _guiToolStrip
            // 
            this._guiToolStrip.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this._guiToolStrip, "_guiToolStrip");
            this._guiToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiStartOrStop,
            this.toolStripSeparator1,
            this._guiShowChart});
            this._guiToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this._guiToolStrip.Name = "_guiToolStrip";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // _guiShowChart
            // 
            resources.ApplyResources(this._guiShowChart, "_guiShowChart");
            this._guiShowChart.Image = global::JalvaVio.Properties.Resources.earthquake;
            this._guiShowChart.Name = "_guiShowChart";
            this._guiShowChart.Click += new System.EventHandler(this.ShowChart_Click);
            // 
            // _guiDockPanel
            // 
            resources.ApplyResources(this._guiDockPanel, "_guiDockPanel");
            this._guiDockPanel.DockBottomPortion = 0.5D;
            this._guiDockPanel.DockLeftPortion = 0.3D;
            this._guiDockPanel.DockRightPortion = 0.4D;
            this._guiDockPanel.DockTopPortion = 0.5D;
            this._guiDockPanel.Name = "_guiDockPanel";
            // 
            // _bgWorker
            // 
            this._bgWorker.WorkerSupportsCancellation = true;
            this._bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgWorker_DoWork);
            this._bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgWorker_RunWorkerCompleted);
            // 
            // _guiUnixDockContainer
            // 
            resources.ApplyResources(this._guiUnixDockContainer, "_guiUnixDockContainer");
            this._guiUnixDockContainer.Name = "_guiUnixDockContainer";
            // 
            // _guiStartOrStop
            // 
            this._guiStartOrStop.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this._guiStartOrStop, "_guiStartOrStop");
            this._guiStartOrStop.ForeColor = System.Drawing.Color.SeaGreen;
            this._guiStartOrStop.Image = global::JalvaVio.Properties.Resources.start;
            this._guiStartOrStop.Name = "_guiStartOrStop";
            this._guiStartOrStop.OffForeColor = System.Drawing.Color.Firebrick;
            this._guiStartOrStop.OnForeColor = System.Drawing.Color.SeaGreen;
            this._guiStartOrStop.State = true;
            this._guiStartOrStop.Click += new System.EventHandler(this.StartOrStop_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._guiDockPanel);
            this.splitContainer1.Panel2.Controls.Add(this._guiUnixDockContainer);
            // 
            // AOForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._guiToolStrip);
            this.Name = "AOForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AOForm_FormClosing);
            this.Shown += new System.EventHandler(this.AOForm_Shown);
            this._guiToolStrip.ResumeLayout(false);
            this._guiToolStrip.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip _guiToolStrip;
        private TwoStateButton _guiStartOrStop;
        private WeifenLuo.WinFormsUI.Docking.DockPanel _guiDockPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton _guiShowChart;
        private System.ComponentModel.BackgroundWorker _bgWorker;
        private RenbeTec.GUI.Public.DockContainer _guiUnixDockContainer;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
