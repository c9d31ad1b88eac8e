namespace JalvaVio
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.devListToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._guiFilePlayback = new System.Windows.Forms.ToolStripButton();
            this.settingsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.logToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._guiDockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this._guiUnixDockContainer = new RenbeTec.GUI.Public.DockContainer();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devListToolStripButton,
            this._guiFilePlayback,
            this.settingsToolStripButton,
            this.logToolStripButton,
            this.aboutToolStripButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Name = "toolStrip";
            // 
            // devListToolStripButton
            // 
            resources.ApplyResources(this.devListToolStripButton, "devListToolStripButton");
            this.devListToolStripButton.Image = global::JalvaVio.Properties.Resources.device;
            this.devListToolStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 5, 2);
            this.devListToolStripButton.Name = "devListToolStripButton";
            this.devListToolStripButton.Click += new System.EventHandler(this.GuiDeviceList_Click);
            // 
            // _guiFilePlayback
            // 
            resources.ApplyResources(this._guiFilePlayback, "_guiFilePlayback");
            this._guiFilePlayback.Image = global::JalvaVio.Properties.Resources.Player_Black_24px_02;
            this._guiFilePlayback.Name = "_guiFilePlayback";
            this._guiFilePlayback.Click += new System.EventHandler(this.GuiFilePlayback_Click);
            // 
            // settingsToolStripButton
            // 
            resources.ApplyResources(this.settingsToolStripButton, "settingsToolStripButton");
            this.settingsToolStripButton.Image = global::JalvaVio.Properties.Resources.settings;
            this.settingsToolStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 5, 2);
            this.settingsToolStripButton.Name = "settingsToolStripButton";
            this.settingsToolStripButton.Click += new System.EventHandler(this.GuiSettings_Click);
            // 
            // logToolStripButton
            // 
            resources.ApplyResources(this.logToolStripButton, "logToolStripButton");
            this.logToolStripButton.Image = global::JalvaVio.Properties.Resources.log;
            this.logToolStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 5, 2);
            this.logToolStripButton.Name = "logToolStripButton";
            this.logToolStripButton.Click += new System.EventHandler(this.GuiLog_Click);
            // 
            // aboutToolStripButton
            // 
            resources.ApplyResources(this.aboutToolStripButton, "aboutToolStripButton");
            this.aboutToolStripButton.Image = global::JalvaVio.Properties.Resources.info;
            this.aboutToolStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 5, 2);
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.aboutToolStripButton.Click += new System.EventHandler(this.GuiAbout_Click);
            // 
            // _guiDockPanel
            // 
            resources.ApplyResources(this._guiDockPanel, "_guiDockPanel");
            this._guiDockPanel.Name = "_guiDockPanel";
            // 
            // _guiUnixDockContainer
            // 
            resources.ApplyResources(this._guiUnixDockContainer, "_guiUnixDockContainer");
            this._guiUnixDockContainer.Name = "_guiUnixDockContainer";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._guiUnixDockContainer);
            this.Controls.Add(this._guiDockPanel);
            this.Controls.Add(this.toolStrip);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton devListToolStripButton;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton;
        private WeifenLuo.WinFormsUI.Docking.DockPanel _guiDockPanel;
        private System.Windows.Forms.ToolStripButton settingsToolStripButton;
        private System.Windows.Forms.ToolStripButton logToolStripButton;
        private System.Windows.Forms.ToolStripButton _guiFilePlayback;
        private RenbeTec.GUI.Public.DockContainer _guiUnixDockContainer;
    }
}
