/*
 * Shows the analysis tabs of an IAnalysisable owner as a checklist and lets the user turn each one
 * on or off. The checkboxes are tied to the owner's EnableStateOfAnalysisTabs array by index, so
 * that array must line up with the list from GetAnalysisTabNames. Changes reach the owner only
 * when OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SeeSharpTools.JY.File;

namespace RenbeTec.GUI.SignalAnalysisView
{
    public class AnalysisTabSelectForm : Form
    {
        private IAnalysisable mForm;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox checkedListBoxItems;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCheckAll;
        private System.Windows.Forms.Button buttonUncheckAll;

        /// <summary>
        /// Fills the list from GetAnalysisTabNames and ticks each entry whose flag is true. Flags
        /// are matched to names by index, so an array longer than the name list makes
        /// SetItemChecked fail.
        /// </summary>
        public AnalysisTabSelectForm(IAnalysisable mForm)
        {
            InitializeComponent();
            this.mForm = mForm;
            var items = mForm.GetAnalysisTabNames();
            this.checkedListBoxItems.Items.Clear();
            this.checkedListBoxItems.Items.AddRange(items.ToArray());

            for (int i = 0; i < mForm.EnableStateOfAnalysisTabs.Length; i++)
            {
                if (mForm.EnableStateOfAnalysisTabs[i])
                {
                    this.checkedListBoxItems.SetItemChecked(i, true);
                }
                else
                {
                    this.checkedListBoxItems.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Writes each checkbox state back into the owner's flag array by index, then calls
        /// UpdateAnalysisTab so the owner rebuilds its tabs from the new flags. Cancel skips both
        /// steps and leaves the flags unchanged.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.checkedListBoxItems.Items.Count; i++)
            {
                this.mForm.EnableStateOfAnalysisTabs[i] = this.checkedListBoxItems.GetItemChecked(i);
            }

            this.mForm.UpdateAnalysisTab();

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loops over the length of the flag array, not the item count. Only the list changes until
        /// OK is pressed.
        /// </summary>
        private void buttonCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.mForm.EnableStateOfAnalysisTabs.Length; i++)
            {
                this.checkedListBoxItems.SetItemChecked(i, true);
            }
        }

        private void buttonUncheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.mForm.EnableStateOfAnalysisTabs.Length; i++)
            {
                this.checkedListBoxItems.SetItemChecked(i, false);
            }
        }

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
            this.checkedListBoxItems = new System.Windows.Forms.CheckedListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCheckAll = new System.Windows.Forms.Button();
            this.buttonUncheckAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkedListBoxItems
            // 
            this.checkedListBoxItems.AllowDrop = true;
            this.checkedListBoxItems.CheckOnClick = true;
            this.checkedListBoxItems.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkedListBoxItems.FormattingEnabled = true;
            this.checkedListBoxItems.Location = new System.Drawing.Point(12, 12);
            this.checkedListBoxItems.Name = "checkedListBoxItems";
            this.checkedListBoxItems.Size = new System.Drawing.Size(260, 151);
            this.checkedListBoxItems.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(213, 206);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(59, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(148, 206);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(59, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCheckAll
            // 
            this.buttonCheckAll.Location = new System.Drawing.Point(12, 169);
            this.buttonCheckAll.Name = "buttonCheckAll";
            this.buttonCheckAll.Size = new System.Drawing.Size(83, 19);
            this.buttonCheckAll.TabIndex = 3;
            this.buttonCheckAll.Text = "Check All";
            this.buttonCheckAll.UseVisualStyleBackColor = true;
            this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
            // 
            // buttonUncheckAll
            // 
            this.buttonUncheckAll.Location = new System.Drawing.Point(101, 169);
            this.buttonUncheckAll.Name = "buttonUncheckAll";
            this.buttonUncheckAll.Size = new System.Drawing.Size(83, 19);
            this.buttonUncheckAll.TabIndex = 4;
            this.buttonUncheckAll.Text = "Uncheck All";
            this.buttonUncheckAll.UseVisualStyleBackColor = true;
            this.buttonUncheckAll.Click += new System.EventHandler(this.buttonUncheckAll_Click);
            // 
            // AnalysisTabSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 236);
            this.Controls.Add(this.buttonUncheckAll);
            this.Controls.Add(this.buttonCheckAll);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.checkedListBoxItems);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalysisTabSelectForm";
            this.Text = "Measurement Items";
            this.ResumeLayout(false);
        }
    }
}
