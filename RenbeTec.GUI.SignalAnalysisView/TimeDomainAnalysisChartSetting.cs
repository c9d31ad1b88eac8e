/*
 * Reads the current X axis mode and refresh interval from the view passed in; the OK handler
 * assigns both properties of that same view, and Cancel only closes the form.
 */
using System;
using System.Windows.Forms;

namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// Chart settings of the time domain view: the X axis in sample counts or in seconds, and the
    /// refresh interval of the chart. Values are written back to the view only on OK.
    /// </summary>
    public class TimeDomainAnalysisChartSetting : Form
    {
        /// <summary>
        /// The view read in the constructor and written by OK.
        /// </summary>
        private RealWaveformTimeDomainAnalysisView mForm;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxXAxis;
        private System.Windows.Forms.RadioButton radioButtonSampleCount;
        private System.Windows.Forms.RadioButton radioButtonTime;
        private System.Windows.Forms.Label labelFrameInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownFrameInterval;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public TimeDomainAnalysisChartSetting(RealWaveformTimeDomainAnalysisView mForm)
        {
            InitializeComponent();
            this.mForm = mForm;
            // Both radio buttons are set, as exactly one of the two X axis modes applies.
            this.radioButtonSampleCount.Checked = mForm.IsXcoordSampleCount;
            this.radioButtonTime.Checked = !mForm.IsXcoordSampleCount;
            // The spinner allows 10 to 10000 ms and throws on other values, so the interval is
            // clamped first: 5 ms shows as 10, and 20000 ms shows as 10000.
            this.numericUpDownFrameInterval.Value = Math.Max(this.numericUpDownFrameInterval.Minimum,
                Math.Min(this.numericUpDownFrameInterval.Maximum, (decimal)mForm.FrameInterval.TotalMilliseconds));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.mForm.IsXcoordSampleCount = this.radioButtonSampleCount.Checked;
            // Converted back from milliseconds, so a value of 50 gives a 0.05 s TimeSpan.
            this.mForm.FrameInterval = TimeSpan.FromMilliseconds((double)this.numericUpDownFrameInterval.Value);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without writing anything to the view.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the radio buttons sit in the X Axis group, the spinner runs from 10 to
        /// 10000 ms and starts at 50, and OK and Cancel are wired to the handlers above and also
        /// serve as the Enter and Escape buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxXAxis = new System.Windows.Forms.GroupBox();
            this.radioButtonSampleCount = new System.Windows.Forms.RadioButton();
            this.radioButtonTime = new System.Windows.Forms.RadioButton();
            this.labelFrameInterval = new System.Windows.Forms.Label();
            this.numericUpDownFrameInterval = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxXAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxXAxis
            // 
            this.groupBoxXAxis.Controls.Add(this.radioButtonSampleCount);
            this.groupBoxXAxis.Controls.Add(this.radioButtonTime);
            this.groupBoxXAxis.Location = new System.Drawing.Point(12, 12);
            this.groupBoxXAxis.Name = "groupBoxXAxis";
            this.groupBoxXAxis.Size = new System.Drawing.Size(260, 70);
            this.groupBoxXAxis.TabIndex = 0;
            this.groupBoxXAxis.TabStop = false;
            this.groupBoxXAxis.Text = "X Axis";
            // 
            // radioButtonSampleCount
            // 
            this.radioButtonSampleCount.AutoSize = true;
            this.radioButtonSampleCount.Location = new System.Drawing.Point(12, 20);
            this.radioButtonSampleCount.Name = "radioButtonSampleCount";
            this.radioButtonSampleCount.TabIndex = 0;
            this.radioButtonSampleCount.Text = "Sample Count";
            // 
            // radioButtonTime
            // 
            this.radioButtonTime.AutoSize = true;
            this.radioButtonTime.Location = new System.Drawing.Point(12, 44);
            this.radioButtonTime.Name = "radioButtonTime";
            this.radioButtonTime.TabIndex = 1;
            this.radioButtonTime.Text = "Time (s)";
            // 
            // labelFrameInterval
            // 
            this.labelFrameInterval.AutoSize = true;
            this.labelFrameInterval.Location = new System.Drawing.Point(12, 96);
            this.labelFrameInterval.Name = "labelFrameInterval";
            this.labelFrameInterval.TabIndex = 1;
            this.labelFrameInterval.Text = "Refresh Interval (ms)";
            // 
            // numericUpDownFrameInterval
            // 
            this.numericUpDownFrameInterval.Location = new System.Drawing.Point(172, 94);
            this.numericUpDownFrameInterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownFrameInterval.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownFrameInterval.Name = "numericUpDownFrameInterval";
            this.numericUpDownFrameInterval.Size = new System.Drawing.Size(100, 21);
            this.numericUpDownFrameInterval.TabIndex = 2;
            this.numericUpDownFrameInterval.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(148, 132);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(59, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(213, 132);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(59, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // TimeDomainAnalysisChartSetting
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 167);
            this.Controls.Add(this.groupBoxXAxis);
            this.Controls.Add(this.labelFrameInterval);
            this.Controls.Add(this.numericUpDownFrameInterval);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeDomainAnalysisChartSetting";
            this.Text = "Chart Setting";
            this.groupBoxXAxis.ResumeLayout(false);
            this.groupBoxXAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
