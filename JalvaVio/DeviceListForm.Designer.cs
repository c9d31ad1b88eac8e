namespace JalvaVio
{
    partial class DeviceListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceListForm));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.expandBtn = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.deviceTreeView = new System.Windows.Forms.TreeView();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Device0.png");
            this.imageList.Images.SetKeyName(1, "Device1.png");
            this.imageList.Images.SetKeyName(2, "Device2.png");
            this.imageList.Images.SetKeyName(3, "Device3.png");
            // 
            // expandBtn
            // 
            resources.ApplyResources(this.expandBtn, "expandBtn");
            this.expandBtn.BackColor = System.Drawing.Color.Transparent;
            this.expandBtn.Name = "expandBtn";
            this.expandBtn.UseVisualStyleBackColor = false;
            this.expandBtn.Click += new System.EventHandler(this.expandBtn_Click);
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Controls.Add(this.deviceTreeView);
            this.panel.Name = "panel";
            // 
            // deviceTreeView
            // 
            resources.ApplyResources(this.deviceTreeView, "deviceTreeView");
            this.deviceTreeView.BackColor = System.Drawing.Color.FromArgb(241, 249, 250);
            this.deviceTreeView.FullRowSelect = true;
            this.deviceTreeView.ImageList = this.imageList;
            this.deviceTreeView.ItemHeight = 20;
            this.deviceTreeView.Name = "deviceTreeView";
            this.deviceTreeView.ShowLines = false;
            this.deviceTreeView.ShowPlusMinus = false;
            this.deviceTreeView.ShowRootLines = false;
            this.deviceTreeView.DoubleClick += new System.EventHandler(this.deviceTreeView_DoubleClick);
            // 
            // DeviceListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.expandBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DeviceListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button expandBtn;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TreeView deviceTreeView;
    }
}
