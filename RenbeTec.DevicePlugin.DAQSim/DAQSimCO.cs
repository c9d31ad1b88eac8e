/*
 * Form for setting up and running one simulated counter-output task on a given board and counter.
 * Load fills the four combo boxes with enum names, selects the first item of each and lays out the
 * controls. Changing the mode enables or disables the low-level/duty-cycle and pulse-count inputs,
 * and may switch the pulse unit type. Changing the unit type relabels and rescales the two numeric
 * inputs. Start builds a task from the selected mode and locks the general settings. Stop or
 * closing the form stops the task.
 */
using RenbeTec.DevicePlugin.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public partial class DAQSimCO : Form
    {
        /// <summary>
        /// Null until the first Start, which is why Stop and FormClosing check it before calling
        /// Stop.
        /// </summary>
        private DAQSimCOTask _cotask;
        private int _boardNum;
        private int _counterNum;

        /// <summary>
        /// boardNum arrives as an object and goes through Convert.ToInt32, so a boxed int or a
        /// numeric string both work; a non-numeric string throws FormatException.
        /// </summary>
        public DAQSimCO(object boardNum, int counterNum)
        {
            InitializeComponent();
            _boardNum = Convert.ToInt32(boardNum);
            _counterNum = counterNum;
        }

        /// <summary>
        /// Each call builds a new task. Enum.Parse on cbAppType.Text relies on Load having filled
        /// that combo with COMode names; an empty selection throws ArgumentException. Disabling
        /// groupBox_genPara keeps mode, gate and clock fixed while running, until Stop re-enables
        /// it.
        /// </summary>
        public void Start()
        {
            _cotask = new DAQSimCOTask(_boardNum, _counterNum);
            _cotask.Mode = (COMode)Enum.Parse(typeof(COMode), cbAppType.Text);
            _cotask.Start();
            groupBox_genPara.Enabled = false;
        }

        public void Stop()
        {
            // If the task's Stop throws, the message is shown and the re-enable line is skipped,
            // so the general settings stay locked.
            try
            {
                if (_cotask != null)
                    _cotask.Stop();
                groupBox_genPara.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DAQSimCO_Load(object sender, EventArgs e)
        {
            // Items are the enum names themselves, so the handlers can turn the selected text back
            // into enum values with Enum.Parse.
            cbAppType.Items.AddRange(Enum.GetNames(typeof(COMode)));
            cbGateSrc.Items.AddRange(Enum.GetNames(typeof(COGateSource)));
            cbClkSrc.Items.AddRange(Enum.GetNames(typeof(COClockSource)));
            cbPulseUnitType.Items.AddRange(Enum.GetNames(typeof(COPulseType)));

            // Each assignment fires its SelectedIndexChanged handler. The pulse unit is chosen
            // first, while cbAppType.Text is still empty, so a mode lookup in that handler fails
            // and returns. The mode is selected afterwards and can then adjust the pulse unit.
            cbPulseUnitType.SelectedIndex = 0;
            cbAppType.SelectedIndex = 0;
            cbGateSrc.SelectedIndex = 0;
            cbClkSrc.SelectedIndex = 0;

            FlexGrid g = new FlexGrid();
            g.SetGridContainer(this)
                .AddSegment(groupBox_genPara, 400)
                  .AddField(cbAppType, label2, null, null, 6, 4, 2).NewLine()
                  .AddField(cbGateSrc, label5)
                  .AddField(cbClkSrc, label4)
                .AddSegment(groupBox_PulsePara)
                  .AddField(cbPulseUnitType, label6, null, null, 6, 4, 2).NewLine()
                  .AddField(numHigh_Freq, label_HighLevel)
                  .AddField(numLow_DC, label_LowLevel)
                  .AddField(numericUpDown_pulseTimes, label1)
                 .Layout();
        }

        /// <summary>
        /// Stops a running task when the window closes; unlike Stop, an exception here is not
        /// caught.
        /// </summary>
        private void DAQSimCO_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_cotask != null)
                _cotask.Stop();
        }

        private void cbAppType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The default is only a placeholder: it is either overwritten by the parse or the
            // method returns.
            COMode _selectedMode = COMode.ContGatedPulseGen;
            try
            {
                _selectedMode = (COMode)Enum.Parse(typeof(COMode), cbAppType.Text);
            }
            catch
            {
                return;
            }

            switch (_selectedMode)
            {
                // Single-pulse modes disable the low-level/duty input. If the current pulse type
                // has numeric value 0, it is replaced by HighLowTick. Setting Text on a
                // DropDownList combo selects the matching item, which fires
                // cbPulseUnitType_SelectedIndexChanged and rescales the inputs; the empty catch
                // ignores an unparsable unit text.
                case COMode.SingleTrigPulseGen:
                case COMode.SingleGatedPulseGen:
                case COMode.RetrigSinglePulseGen:
                    numLow_DC.Enabled = false;
                    try
                    {
                        if ((int)((COPulseType)Enum.Parse(typeof(COPulseType), cbPulseUnitType.Text)) == 0)
                        {   
                            cbPulseUnitType.Text = COPulseType.HighLowTick.ToString();
                        }
                    }
                    catch { }
                    numericUpDown_pulseTimes.Enabled = false;
                    break;
                case COMode.ContGatedPulseGen:
                case COMode.SingleTrigContPulseGen:
                case COMode.ContGatedPulseGenPWM:
                case COMode.SingleTrigContPulseGenPWM:
                    numLow_DC.Enabled = true;
                    numericUpDown_pulseTimes.Enabled = false;
                    break;
                // This is the only mode that enables the pulse-count input.
                case COMode.MultipleGatedPulseGen:
                    numLow_DC.Enabled = true;
                    numericUpDown_pulseTimes.Enabled = true;
                    break;
                // Any other mode leaves the enabled states as they were.
                default:
                    break;
            }
        }

        private void cbPulseUnitType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each branch sets ranges before Value, so the new value already lies inside the new
            // range and the NumericUpDown does not throw ArgumentOutOfRangeException. For example,
            // in time units both inputs allow 0.0000000125 s to 56.8 s and start at 0.005 s.
            if (cbPulseUnitType.Text.Equals(COPulseType.HighLowTime.ToString()))
            {
                label_HighLevel.Text = (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") ? "高电平时间(s)" : "High Level Time (s)";
                label_LowLevel.Text = (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") ? "低电平时间(s)" : "Low Level Time (s)";
                numHigh_Freq.Increment = 0.0000000001M;//小数点后保留10位
                numHigh_Freq.DecimalPlaces = 10;
                numHigh_Freq.Minimum = 0.0000000125M;
                numHigh_Freq.Maximum = 56.8M;
                numHigh_Freq.Value = 0.005M;
                // The low-level step is coarser than the high-level one (1e-7 versus 1e-10), while
                // both still show 10 decimals.
                numLow_DC.Increment = 0.0000001M;
                numLow_DC.DecimalPlaces = 10;
                numLow_DC.Minimum = 0.0000000125M;
                numLow_DC.Maximum = 56.8M;
                numLow_DC.Value = 0.005M;
            }
            else if (cbPulseUnitType.Text.Equals(COPulseType.HighLowTick.ToString()))
            {
                label_HighLevel.Text = (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") ? "高电平时钟" : "High Level Tick";
                label_LowLevel.Text = (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") ? "低电平时钟" : "Low Level Tick";
                numHigh_Freq.Increment = 1;
                numHigh_Freq.DecimalPlaces = 0;
                numHigh_Freq.Minimum = 1;
                // 4294967295 is the largest unsigned 32-bit value, so tick counts range from 1 to
                // 2^32-1 and start at 10000000.
                numHigh_Freq.Maximum = 4294967295;
                numHigh_Freq.Value = 10000000;
                numLow_DC.Increment = 1;
                numLow_DC.DecimalPlaces = 0;
                numLow_DC.Minimum = 1;
                numLow_DC.Maximum = 4294967295;
                numLow_DC.Value = 10000000;
            }
            else if (cbPulseUnitType.Text.Equals(COPulseType.DutyCycleFrequency.ToString()))
            {
                // For these three continuous modes, duty-cycle units are replaced by SelectedIndex
                // 1, which re-enters this handler with the new item. ContGatedPulseGenPWM is not
                // listed, so it keeps duty-cycle units.
                COMode _selectedMode = COMode.ContGatedPulseGen;
                try
                {
                    _selectedMode = (COMode)Enum.Parse(typeof(COMode), cbAppType.Text);
                }
                catch
                {
                    // A mode that cannot be parsed, such as the empty text during Load, returns
                    // before relabelling or the final Refresh.
                    return;
                }

                switch (_selectedMode)
                {
                    case COMode.ContGatedPulseGen:
                    case COMode.SingleTrigContPulseGen:
                    case COMode.SingleTrigContPulseGenPWM:
                        cbPulseUnitType.SelectedIndex = 1;
                        return;
                    default:
                        break;
                }

                // Frequency runs from 0.01 Hz to 40000000 Hz with a default of 1000. Duty cycle is
                // a fraction from 0.01 to 0.99 with a default of 0.5.
                label_HighLevel.Text = (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") ? "频率(Hz)" : "Frequency(Hz)";
                label_LowLevel.Text = (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN") ? "占空比" : "Duty Cycle";
                numHigh_Freq.Increment = 1;
                numHigh_Freq.DecimalPlaces = 2;
                numHigh_Freq.Minimum = 0.01M;
                numHigh_Freq.Maximum = 40000000;
                numHigh_Freq.Value = 1000;
                numLow_DC.Increment = 0.01M;
                numLow_DC.DecimalPlaces = 2;
                numLow_DC.Minimum = 0.01M;
                numLow_DC.Maximum = 0.99M;
                numLow_DC.Value = 0.5M;
            }
            // Reached by every branch except the early returns; text that matches no unit still
            // repaints the unchanged inputs.
            numLow_DC.Refresh();
            numHigh_Freq.Refresh();
        }
    }
}
