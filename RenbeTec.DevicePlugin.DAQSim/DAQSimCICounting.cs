/*
 * Runs a simulated counter-input test on a form. Start builds a counting task for the board and
 * counter given at construction, zeroes the running value and starts the timer. Each timer tick
 * reads the counter and shows the value. Stop halts the task and the timer and unlocks the
 * parameter group again.
 */
using System;
using System.Windows.Forms;
using RenbeTec.DevicePlugin.Common;

namespace RenbeTec.DevicePlugin.DAQSim
{
    /// <summary>

    /// 计数器计数测试

    /// </summary>
    public partial class DAQSimCICounting : Form
    {
        /// <summary>
        /// Stays null until Start is first called, which is why Stop checks it before stopping.
        /// </summary>
        private DAQSimCITask _citask = null;
        /// <summary>
        /// Reset to zero by each Start and passed by reference to ReadCounter on every tick, so it
        /// always holds the latest reading.
        /// </summary>
        private UInt32 _counterValue;
        private Int32 _boardNum;
        private Int32 _counterNum;

        /// <summary>
        /// 对话框初始化
        /// </summary>
        /// <param name="boardNum"></param>
        /// <param name="counterNum"></param>
        public DAQSimCICounting(Object boardNum, Int32 counterNum)
        {
            InitializeComponent();

            //object to int,world of difference
            _boardNum = Convert.ToInt32(boardNum);
            _counterNum = counterNum;
        }

        /// <summary>

        /// 开始计数

        /// </summary>
        public void Start()
        {
            // A new task is built on every Start, always for the board and counter numbers fixed
            // in the constructor.
            _citask = new DAQSimCITask(_boardNum, _counterNum);

            _counterValue = 0;
            _citask.Mode = CIMode.Counter;
            _citask.Start();

            // The timer is enabled only after the task has been assigned and started, so
            // ciTimer_Tick never sees a null task.
            ciTimer.Enabled = true;

            //开始计数时关闭"计数器参数"设置按钮
            this.groupBox_genPara.Enabled = false;
        }

        /// <summary>

        /// 停止计数

        /// </summary>
        public void Stop()
        {
            if (_citask != null)
            {
                _citask.Stop();
            }
            ciTimer.Enabled = false;

            //停止计数时打开"计数器参数"设置按钮
            this.groupBox_genPara.Enabled = true;
        }

        /// <summary>

        /// 加载计数器参数

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DAQSimCICounting_Load(object sender, EventArgs e)
        {
            this.comboBox_clockSource.Items.AddRange(Enum.GetNames(typeof(CIClockSource)));
            // Index 0 selects the first name of the enum.
            this.comboBox_clockSource.SelectedIndex = 0;

            this.comboBox_gateSource.Items.AddRange(Enum.GetNames(typeof(CIGateSource)));
            this.comboBox_gateSource.SelectedIndex = 0;

            this.comboBox_countDIR.Items.AddRange(Enum.GetNames(typeof(CountDirection)));
            this.comboBox_countDIR.SelectedIndex = 0;

            new FlexGrid()
                .SetGridContainer(this)
                .AddSegment(this.groupBox_genPara, 400)
                .AddField(comboBox_clockSource, label3, null, null, 6, 2, 1, false)
                .AddField(comboBox_gateSource, label4, null, null, 6, 2, 1, false)
                .AddField(comboBox_countDIR, label5, null, null, 6, 2, 1, false)
                .AddSegment(this.groupBox_countResult, -1)
                .AddField(textBox_countValue, null, null, null, 6, 6, 3, true).Layout();
        }

        /// <summary>

        /// 显示计数结果

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ciTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer stays enabled when a read fails, so a failure that keeps happening
                // raises a message box on every tick.
                _citask.ReadCounter(ref _counterValue);
                textBox_countValue.Text = _counterValue.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
