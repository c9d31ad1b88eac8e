/*
 * Embeds the measurement settings and result of one simulated counter. The combo boxes are filled
 * from the MeasureType, CIClockSource and CIClockEdge enums. Start polls DAQSimCITask.ReadMeasure
 * on a background task every 500 ms and shows each value in a read-only text box until Stop
 * cancels the token. The settings group stays disabled for the duration of a run.
 */
using RenbeTec.DevicePlugin.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class DAQSimCIMeasure : Form
    {
        DAQSimCITask _citask;
        int _boardNum;
        int _counterNum;
        /// <summary>
        /// Written by the polling task and read inside the UI-thread callback that formats it.
        /// </summary>
        double measureValue;
        Task _startTask;

        private IContainer components = null;
        private GroupBox groupBox_GenPara;
        private NumericUpDown numExtClkRate;
        private Label label5;
        private Label label2;
        private ComboBox cbClkSrc;
        private Label label4;
        private Label label3;
        private ComboBox cbClkEdge;
        private ComboBox cbMeasType;
        private GroupBox groupBox_CntResult;
        private Label label6;
        private TextBox textBox_measureValue;

        CancellationToken _cancelToken { get { return _cts.Token; } }
        CancellationTokenSource _cts = new CancellationTokenSource();
        public DAQSimCIMeasure(object boardNum, int counterNum)
        {
            InitializeComponent();

            // Convert.ToInt32 accepts the board name that CIOMainForm passes as a string, as long
            // as it is numeric text. Any other text throws FormatException.
            _boardNum = Convert.ToInt32(boardNum);
            _counterNum = counterNum;
            _citask = new DAQSimCITask(_boardNum, _counterNum);
        }

        private void DAQSimCIMeasure_Load(object sender, EventArgs e)
        {
            // Each combo lists the enum member names and starts on the first one.
            this.cbMeasType.Items.AddRange(Enum.GetNames(typeof(MeasureType)));
            this.cbMeasType.SelectedIndex = 0;
            this.cbClkSrc.Items.AddRange(Enum.GetNames(typeof(CIClockSource)));
            this.cbClkSrc.SelectedIndex = 0;
            this.cbClkEdge.Items.AddRange(Enum.GetNames(typeof(CIClockEdge)));
            this.cbClkEdge.SelectedIndex = 0;
            new FlexGrid().SetGridContainer(this)
               .AddSegment(groupBox_GenPara, 400)
               .AddField(cbMeasType, label3, null, null, 6, 4, 2, false)
               .NewLine().AddField(cbClkEdge, label4, null, null, 6, 2, 1, false)
               .AddField(cbClkSrc, label2, null, null, 6, 2, 1, false).AddField(numExtClkRate, label5, null, null, 6, 2, 1, false)
               .AddSegment(groupBox_CntResult)
               .AddField(textBox_measureValue, label6, null, null, 6, 6, 3, true)
               .Layout();
        }

        private void cbClkSrc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rate is editable only while the External clock source is selected.
            numExtClkRate.Enabled = (cbClkSrc.Text == CIClockSource.External.ToString());
        }

        public void Start()
        {
            groupBox_GenPara.Enabled = false;
            // A cancelled source cannot be reset, so each run after a Stop gets a new one.
            if (_cts.IsCancellationRequested)
            {
                _cts = new CancellationTokenSource();
            }
            var measType = cbMeasType.Text;
            _startTask = Task.Run(() =>
            {
                while(true) 
                {
                    try
                    {
                        // Checked at the top of each pass, so the loop ends about one sleep after
                        // Stop.
                        if (_cancelToken.IsCancellationRequested) { break; }
                        double buf = 0;
                        _citask.Mode = CIMode.Measure;
                        // ReadMeasure ignores the task's started flag, so values arrive without
                        // calling _citask.Start.
                        _citask.ReadMeasure(ref buf);
                        measureValue = buf;
                        UIUtil.CrossThreadCallMethod(this, () =>
                        {
                            // Runs on the UI thread with three decimals, e.g. 1.50237 shows as
                            // 1.502.
                            textBox_measureValue.Text = measureValue.ToString("F3");
                        });
                        Thread.Sleep(500);
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }                
            }, _cancelToken);
        }
        public void Stop()
        {
            // Cancelling stops the polling loop. The settings become editable again right away,
            // without waiting for the loop to finish.
            _cts.Cancel();
            if (_citask != null)
            {
                _citask.Stop();
            }
            groupBox_GenPara.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DAQSimCIMeasure));
            this.groupBox_GenPara = new GroupBox();
            this.numExtClkRate = new NumericUpDown();
            this.label5 = new Label();
            this.label2 = new Label();
            this.cbClkSrc = new ComboBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.cbClkEdge = new ComboBox();
            this.cbMeasType = new ComboBox();
            this.groupBox_CntResult = new GroupBox();
            this.label6 = new Label();
            this.textBox_measureValue = new TextBox();
            this.groupBox_GenPara.SuspendLayout();
            ((ISupportInitialize)(this.numExtClkRate)).BeginInit();
            this.groupBox_CntResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_GenPara
            // 
            resources.ApplyResources(this.groupBox_GenPara, "groupBox_GenPara");
            this.groupBox_GenPara.Controls.Add(this.numExtClkRate);
            this.groupBox_GenPara.Controls.Add(this.label5);
            this.groupBox_GenPara.Controls.Add(this.label2);
            this.groupBox_GenPara.Controls.Add(this.cbClkSrc);
            this.groupBox_GenPara.Controls.Add(this.label4);
            this.groupBox_GenPara.Controls.Add(this.label3);
            this.groupBox_GenPara.Controls.Add(this.cbClkEdge);
            this.groupBox_GenPara.Controls.Add(this.cbMeasType);
            this.groupBox_GenPara.Name = "groupBox_GenPara";
            this.groupBox_GenPara.TabStop = false;
            // 
            // numExtClkRate
            // 
            resources.ApplyResources(this.numExtClkRate, "numExtClkRate");
            this.numExtClkRate.Name = "numExtClkRate";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbClkSrc
            // 
            resources.ApplyResources(this.cbClkSrc, "cbClkSrc");
            this.cbClkSrc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClkSrc.FormattingEnabled = true;
            this.cbClkSrc.Name = "cbClkSrc";
            this.cbClkSrc.Tag = "ParaConfig";
            this.cbClkSrc.SelectedIndexChanged += new EventHandler(this.cbClkSrc_SelectedIndexChanged);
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
            // cbClkEdge
            // 
            resources.ApplyResources(this.cbClkEdge, "cbClkEdge");
            this.cbClkEdge.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClkEdge.FormattingEnabled = true;
            this.cbClkEdge.Name = "cbClkEdge";
            this.cbClkEdge.Tag = "ParaConfig";
            // 
            // cbMeasType
            // 
            resources.ApplyResources(this.cbMeasType, "cbMeasType");
            this.cbMeasType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMeasType.FormattingEnabled = true;
            this.cbMeasType.Name = "cbMeasType";
            this.cbMeasType.Tag = "ParaConfig";
            // 
            // groupBox_CntResult
            // 
            resources.ApplyResources(this.groupBox_CntResult, "groupBox_CntResult");
            this.groupBox_CntResult.Controls.Add(this.label6);
            this.groupBox_CntResult.Controls.Add(this.textBox_measureValue);
            this.groupBox_CntResult.Name = "groupBox_CntResult";
            this.groupBox_CntResult.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox_measureValue
            // 
            resources.ApplyResources(this.textBox_measureValue, "textBox_measureValue");
            this.textBox_measureValue.BackColor = SystemColors.GradientActiveCaption;
            this.textBox_measureValue.Name = "textBox_measureValue";
            this.textBox_measureValue.ReadOnly = true;
            // 
            // DAQSimCIMeasure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_CntResult);
            this.Controls.Add(this.groupBox_GenPara);
            this.Name = "DAQSimCIMeasure";
            this.Load += new EventHandler(this.DAQSimCIMeasure_Load);
            this.groupBox_GenPara.ResumeLayout(false);
            this.groupBox_GenPara.PerformLayout();
            ((ISupportInitialize)(this.numExtClkRate)).EndInit();
            this.groupBox_CntResult.ResumeLayout(false);
            this.groupBox_CntResult.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
