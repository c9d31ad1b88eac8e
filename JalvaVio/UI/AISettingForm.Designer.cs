namespace JalvaVio.UI
{
    partial class AISettingForm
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this._guiProcessLengthInSamples = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._guiProcessLengthManual = new System.Windows.Forms.RadioButton();
            this._guiProcessLengthAuto = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this._guiProcessLengthInSamples)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(162, 164);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(68, 31);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(247, 164);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 31);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // _guiProcessLengthInSamples
            // 
            this._guiProcessLengthInSamples.Enabled = false;
            this._guiProcessLengthInSamples.Location = new System.Drawing.Point(40, 105);
            this._guiProcessLengthInSamples.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this._guiProcessLengthInSamples.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._guiProcessLengthInSamples.Name = "_guiProcessLengthInSamples";
            this._guiProcessLengthInSamples.Size = new System.Drawing.Size(105, 24);
            this._guiProcessLengthInSamples.TabIndex = 3;
            this._guiProcessLengthInSamples.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiProcessLengthInSamples.ThousandsSeparator = true;
            this._guiProcessLengthInSamples.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._guiProcessLengthInSamples);
            this.groupBox1.Controls.Add(this._guiProcessLengthManual);
            this.groupBox1.Controls.Add(this._guiProcessLengthAuto);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 146);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Process Length";
            // 
            // _guiProcessLengthManual
            // 
            this._guiProcessLengthManual.AutoSize = true;
            this._guiProcessLengthManual.Location = new System.Drawing.Point(23, 69);
            this._guiProcessLengthManual.Name = "_guiProcessLengthManual";
            this._guiProcessLengthManual.Size = new System.Drawing.Size(195, 21);
            this._guiProcessLengthManual.TabIndex = 0;
            this._guiProcessLengthManual.Text = "Specify Samples To Process";
            this._guiProcessLengthManual.UseVisualStyleBackColor = true;
            this._guiProcessLengthManual.CheckedChanged += new System.EventHandler(this.GuiControlEnabledState_Changed);
            // 
            // _guiProcessLengthAuto
            // 
            this._guiProcessLengthAuto.AutoSize = true;
            this._guiProcessLengthAuto.Checked = true;
            this._guiProcessLengthAuto.Location = new System.Drawing.Point(23, 33);
            this._guiProcessLengthAuto.Name = "_guiProcessLengthAuto";
            this._guiProcessLengthAuto.Size = new System.Drawing.Size(197, 21);
            this._guiProcessLengthAuto.TabIndex = 0;
            this._guiProcessLengthAuto.TabStop = true;
            this._guiProcessLengthAuto.Text = "Same as Samples to Acquire";
            this._guiProcessLengthAuto.UseVisualStyleBackColor = true;
            this._guiProcessLengthAuto.CheckedChanged += new System.EventHandler(this.GuiControlEnabledState_Changed);
            // 
            // AISettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(332, 207);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AISettingForm";
            this.ShowIcon = false;
            this.Text = "Setting";
            ((System.ComponentModel.ISupportInitialize)(this._guiProcessLengthInSamples)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.NumericUpDown _guiProcessLengthInSamples;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton _guiProcessLengthAuto;
        private System.Windows.Forms.RadioButton _guiProcessLengthManual;
    }
}
