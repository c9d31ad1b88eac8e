namespace JalvaVio.UI.Settings
{
    partial class DevicePluginsSettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePluginsSettingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.devicePluginPathListBox = new System.Windows.Forms.ListBox();
            this.addPathButton = new System.Windows.Forms.Button();
            this.removePathButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // devicePluginPathListBox
            // 
            resources.ApplyResources(this.devicePluginPathListBox, "devicePluginPathListBox");
            this.devicePluginPathListBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.devicePluginPathListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.devicePluginPathListBox.FormattingEnabled = true;
            this.devicePluginPathListBox.Name = "devicePluginPathListBox";
            this.devicePluginPathListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.devicePluginPathListBox_DrawItem);
            // 
            // addPathButton
            // 
            resources.ApplyResources(this.addPathButton, "addPathButton");
            this.addPathButton.Name = "addPathButton";
            this.addPathButton.UseVisualStyleBackColor = true;
            this.addPathButton.Click += new System.EventHandler(this.addPathButton_Click);
            // 
            // removePathButton
            // 
            resources.ApplyResources(this.removePathButton, "removePathButton");
            this.removePathButton.ForeColor = System.Drawing.Color.Firebrick;
            this.removePathButton.Name = "removePathButton";
            this.removePathButton.UseVisualStyleBackColor = true;
            this.removePathButton.Click += new System.EventHandler(this.removePathButton_Click);
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // DevicePluginsSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.removePathButton);
            this.Controls.Add(this.addPathButton);
            this.Controls.Add(this.devicePluginPathListBox);
            this.Controls.Add(this.label1);
            this.Name = "DevicePluginsSettingForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox devicePluginPathListBox;
        private System.Windows.Forms.Button addPathButton;
        private System.Windows.Forms.Button removePathButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
