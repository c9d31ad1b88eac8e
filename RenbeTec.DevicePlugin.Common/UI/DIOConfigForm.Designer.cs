namespace RenbeTec.DevicePlugin.Common.UI
{
    partial class DIOConfigForm
    {
        #region Members
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox modeGroupBox;
        private System.Windows.Forms.RadioButton dynamicModeRadioButton;
        private System.Windows.Forms.RadioButton staticModeRadioButton;
        private System.Windows.Forms.Panel panel;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.modeGroupBox = new System.Windows.Forms.GroupBox();
            this.dynamicModeRadioButton = new System.Windows.Forms.RadioButton();
            this.staticModeRadioButton = new System.Windows.Forms.RadioButton();
            this.panel = new System.Windows.Forms.Panel();

            this.modeGroupBox.SuspendLayout();
            this.SuspendLayout();
   
            // modeGroupBox
            this.modeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.modeGroupBox.Controls.Add(this.dynamicModeRadioButton);
            this.modeGroupBox.Controls.Add(this.staticModeRadioButton);
            this.modeGroupBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.modeGroupBox.Location = new System.Drawing.Point(5, 2);
            this.modeGroupBox.Name = "modeGroupBox";
            this.modeGroupBox.Size = new System.Drawing.Size(375, 44);
            this.modeGroupBox.TabIndex = 1;
            this.modeGroupBox.TabStop = false;
            this.modeGroupBox.Text = "Mode";

            // dynamicModeRadioButton
            this.dynamicModeRadioButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dynamicModeRadioButton.Location = new System.Drawing.Point(79, 17);
            this.dynamicModeRadioButton.Name = "dynamicModeRadioButton";
            this.dynamicModeRadioButton.Size = new System.Drawing.Size(65, 21);
            this.dynamicModeRadioButton.TabIndex = 1;
            this.dynamicModeRadioButton.Text = "Dynamic";
            this.dynamicModeRadioButton.UseVisualStyleBackColor = true;
            this.dynamicModeRadioButton.CheckedChanged += new System.EventHandler(this.dynamicModeRadioButton_CheckedChanged);

            // staticModeRadioButton
            this.staticModeRadioButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.staticModeRadioButton.Location = new System.Drawing.Point(9, 17);
            this.staticModeRadioButton.Name = "staticModeRadioButton";
            this.staticModeRadioButton.Size = new System.Drawing.Size(64, 21);
            this.staticModeRadioButton.TabIndex = 0;
            this.staticModeRadioButton.Text = "Static";
            this.staticModeRadioButton.UseVisualStyleBackColor = true;
            this.staticModeRadioButton.CheckedChanged += new System.EventHandler(this.staticModeRadioButton_CheckedChanged);

            // panel
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Location = new System.Drawing.Point(5, 52);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(375, 505);
            this.panel.TabIndex = 2;

            // DIOConfigForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 561);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.modeGroupBox);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "DIOConfigForm";

            this.modeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code
    }
}
