namespace RenbeTec.DevicePlugin.DAQSim
{
    partial class DAQSimCICounting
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DAQSimCICounting));
            this.groupBox_genPara = new System.Windows.Forms.GroupBox();
            this.comboBox_countDIR = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_gateSource = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_clockSource = new System.Windows.Forms.ComboBox();
            this.groupBox_countResult = new System.Windows.Forms.GroupBox();
            this.textBox_countValue = new System.Windows.Forms.TextBox();
            this.ciTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox_genPara.SuspendLayout();
            this.groupBox_countResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_genPara
            // 
            this.groupBox_genPara.Controls.Add(this.comboBox_countDIR);
            this.groupBox_genPara.Controls.Add(this.label5);
            this.groupBox_genPara.Controls.Add(this.comboBox_gateSource);
            this.groupBox_genPara.Controls.Add(this.label4);
            this.groupBox_genPara.Controls.Add(this.label3);
            this.groupBox_genPara.Controls.Add(this.comboBox_clockSource);
            resources.ApplyResources(this.groupBox_genPara, "groupBox_genPara");
            this.groupBox_genPara.Name = "groupBox_genPara";
            this.groupBox_genPara.TabStop = false;
            // 
            // comboBox_countDIR
            // 
            this.comboBox_countDIR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_countDIR, "comboBox_countDIR");
            this.comboBox_countDIR.FormattingEnabled = true;
            this.comboBox_countDIR.Name = "comboBox_countDIR";
            this.comboBox_countDIR.Tag = "ParaConfig";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBox_gateSource
            // 
            this.comboBox_gateSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_gateSource, "comboBox_gateSource");
            this.comboBox_gateSource.FormattingEnabled = true;
            this.comboBox_gateSource.Name = "comboBox_gateSource";
            this.comboBox_gateSource.Tag = "ParaConfig";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_clockSource
            // 
            this.comboBox_clockSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_clockSource, "comboBox_clockSource");
            this.comboBox_clockSource.FormattingEnabled = true;
            this.comboBox_clockSource.Name = "comboBox_clockSource";
            this.comboBox_clockSource.Tag = "ParaConfig";
            // 
            // groupBox_countResult
            // 
            this.groupBox_countResult.Controls.Add(this.textBox_countValue);
            resources.ApplyResources(this.groupBox_countResult, "groupBox_countResult");
            this.groupBox_countResult.Name = "groupBox_countResult";
            this.groupBox_countResult.TabStop = false;
            // 
            // textBox_countValue
            // 
            this.textBox_countValue.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.textBox_countValue, "textBox_countValue");
            this.textBox_countValue.Name = "textBox_countValue";
            this.textBox_countValue.ReadOnly = true;
            // 
            // ciTimer
            // 
            this.ciTimer.Tick += new System.EventHandler(this.ciTimer_Tick);
            // 
            // DAQSimCICounting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_countResult);
            this.Controls.Add(this.groupBox_genPara);
            this.Name = "DAQSimCICounting";
            this.Load += new System.EventHandler(this.DAQSimCICounting_Load);
            this.groupBox_genPara.ResumeLayout(false);
            this.groupBox_genPara.PerformLayout();
            this.groupBox_countResult.ResumeLayout(false);
            this.groupBox_countResult.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_genPara;
        private System.Windows.Forms.ComboBox comboBox_countDIR;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_gateSource;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_clockSource;
        private System.Windows.Forms.GroupBox groupBox_countResult;
        private System.Windows.Forms.TextBox textBox_countValue;
        private System.Windows.Forms.Timer ciTimer;
    }
}
