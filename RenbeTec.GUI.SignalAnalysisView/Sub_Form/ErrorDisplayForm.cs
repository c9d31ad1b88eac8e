/*
 * Lists a snapshot of the error queue it is given, one row for each queued pair of error value and
 * text, with the highlighted types in red.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AIFrequencyDomainException = RenbeTec.GUI.SignalAnalysisView.RealWaveformFrequencyDomainAnalysisView.AIFrequencyDomainExceptionHolder.AIFrequencyDomainException;

namespace RenbeTec.GUI.SignalAnalysisView.Sub_Form
{
    /// <summary>
    /// Lists the queued errors of the frequency domain view, oldest first, numbered from 1 as the
    /// holder's ToString numbers them. Types in the highlight set are shown in red.
    /// </summary>
    public class ErrorDisplayForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listViewErrors;
        private System.Windows.Forms.ColumnHeader columnIndex;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnMessage;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Rows are built only here, so errors queued after construction appear only in a newly
        /// opened form.
        /// </summary>
        public ErrorDisplayForm(Queue<Tuple<AIFrequencyDomainException, string>> exceptionQ, HashSet<AIFrequencyDomainException> highLightErrors)
        {
            InitializeComponent();
            // Row numbers start at 1, so the oldest queued error is No. 1.
            int index = 0;
            // The engine thread may add errors meanwhile, so a copy of the queue is listed.
            foreach (var item in exceptionQ.ToArray())
            {
                index++;
                // Columns No., Type and Message hold the counter, the ToString of the error value
                // and the text of the tuple.
                ListViewItem row = new ListViewItem(new string[] { index.ToString(), item.Item1.ToString(), item.Item2 });
                // Membership is tested by error value, so every row of a highlighted type is red.
                if (highLightErrors.Contains(item.Item1))
                {
                    row.ForeColor = Color.Red;
                }
                this.listViewErrors.Items.Add(row);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer component container when there is one, then lets the base class
        /// dispose the form.
        /// </summary>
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
            this.listViewErrors = new System.Windows.Forms.ListView();
            this.columnIndex = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnMessage = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewErrors
            // 
            this.listViewErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnIndex,
            this.columnType,
            this.columnMessage});
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.Location = new System.Drawing.Point(12, 12);
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.Size = new System.Drawing.Size(560, 200);
            this.listViewErrors.TabIndex = 0;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            this.columnIndex.Text = "No.";
            this.columnIndex.Width = 40;
            this.columnType.Text = "Type";
            this.columnType.Width = 130;
            this.columnMessage.Text = "Message";
            this.columnMessage.Width = 380;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(497, 222);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ErrorDisplayForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 257);
            this.Controls.Add(this.listViewErrors);
            this.Controls.Add(this.buttonClose);
            this.MinimizeBox = false;
            this.Name = "ErrorDisplayForm";
            this.Text = "Errors";
            this.ResumeLayout(false);
        }
    }
}
