namespace JalvaVio
{
    partial class DAQForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DAQForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this._guiAI = new System.Windows.Forms.ToolStripButton();
            this._guiAO = new System.Windows.Forms.ToolStripButton();
            this._guiDIO = new System.Windows.Forms.ToolStripButton();
            this._guiCIO = new System.Windows.Forms.ToolStripDropDownButton();
            this._guiDynamicDI = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPin = new System.Windows.Forms.ToolStripButton();
            this._guiDockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this._guiUnixDockContainer = new RenbeTec.GUI.Public.DockContainer();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiAI,
            this._guiAO,
            this._guiDIO,
            this._guiCIO,
            this._guiDynamicDI,
            this.toolStripButtonPin});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // _guiAI
            // 
            resources.ApplyResources(this._guiAI, "_guiAI");
            this._guiAI.Image = global::JalvaVio.Properties.Resources.analog_input;
            this._guiAI.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this._guiAI.Name = "_guiAI";
            this._guiAI.Click += new System.EventHandler(this.GuiAI_Click);
            // 
            // _guiAO
            // 
            resources.ApplyResources(this._guiAO, "_guiAO");
            this._guiAO.Image = global::JalvaVio.Properties.Resources.analog_output;
            this._guiAO.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this._guiAO.Name = "_guiAO";
            this._guiAO.Click += new System.EventHandler(this.GuiAO_Click);
            // 
            // _guiDIO
            // 
            resources.ApplyResources(this._guiDIO, "_guiDIO");
            this._guiDIO.Image = global::JalvaVio.Properties.Resources.digital;
            this._guiDIO.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this._guiDIO.Name = "_guiDIO";
            this._guiDIO.Click += new System.EventHandler(this.GuiDIO_Click);
            // 
            // _guiCIO
            // 
            resources.ApplyResources(this._guiCIO, "_guiCIO");
            this._guiCIO.Image = global::JalvaVio.Properties.Resources.counter;
            this._guiCIO.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this._guiCIO.Name = "_guiCIO";
            this._guiCIO.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.GuiCIO_DropDownItemClicked);
            // 
            // _guiDynamicDI
            // 
            this._guiDynamicDI.Image = global::JalvaVio.Properties.Resources.digital;
            resources.ApplyResources(this._guiDynamicDI, "_guiDynamicDI");
            this._guiDynamicDI.Name = "_guiDynamicDI";
            this._guiDynamicDI.Click += new System.EventHandler(this.GuiDynamicDI_Click);
            // 
            // toolStripButtonPin
            // 
            this.toolStripButtonPin.Image = global::JalvaVio.Properties.Resources.device;
            resources.ApplyResources(this.toolStripButtonPin, "toolStripButtonPin");
            this.toolStripButtonPin.Name = "toolStripButtonPin";
            this.toolStripButtonPin.Click += new System.EventHandler(this.GuiPinoutDiagram_Click);
            // 
            // _guiDockPanel
            // 
            resources.ApplyResources(this._guiDockPanel, "_guiDockPanel");
            this._guiDockPanel.Name = "_guiDockPanel";
            // 
            // _guiUnixDockContainer
            // 
            this._guiUnixDockContainer.AllowDrop = true;
            resources.ApplyResources(this._guiUnixDockContainer, "_guiUnixDockContainer");
            this._guiUnixDockContainer.Name = "_guiUnixDockContainer";
            // 
            // DAQForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._guiUnixDockContainer);
            this.Controls.Add(this._guiDockPanel);
            this.Controls.Add(this.toolStrip);
            this.KeyPreview = true;
            this.Name = "DAQForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DAQForm_FormClosing);
            this.Shown += new System.EventHandler(this.DAQForm_Shown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton _guiAI;
        private WeifenLuo.WinFormsUI.Docking.DockPanel _guiDockPanel;
        private System.Windows.Forms.ToolStripButton _guiAO;
        private System.Windows.Forms.ToolStripButton _guiDIO;
        private System.Windows.Forms.ToolStripDropDownButton _guiCIO;
        private System.Windows.Forms.ToolStripButton toolStripButtonPin;
        private System.Windows.Forms.ToolStripButton _guiDynamicDI;
        private RenbeTec.GUI.Public.DockContainer _guiUnixDockContainer;


    }
}
