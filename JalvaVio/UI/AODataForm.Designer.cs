namespace JalvaVio.UI
{
    partial class AODataForm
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
            this.aoDataPanel = new JalvaVio.UI.DataVisualizer.AODataPanel();
            this.SuspendLayout();
            // 
            // aoDataPanel
            // 
            this.aoDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aoDataPanel.Location = new System.Drawing.Point(0, 0);
            this.aoDataPanel.Name = "aoDataPanel";
            this.aoDataPanel.Size = new System.Drawing.Size(492, 324);
            this.aoDataPanel.TabIndex = 0;
            // 
            // AODataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 324);
            this.Controls.Add(this.aoDataPanel);
            this.Name = "AODataForm";
            this.Text = "Data";
            this.ResumeLayout(false);
        }

        private JalvaVio.UI.DataVisualizer.AODataPanel aoDataPanel;
    }
}
