using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JalvaVio.Plugin;
using JalvaVio.UI;
using RenbeTec.GUI.SignalAnalysisView;
using Xunit;
using static JalvaVio.Tests.UiTest;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The program's AO, DIO, CIO and Dynamic DI windows as DAQForm opens them for DAQSim:1, each with the
    /// actuator it gets from DevicePluginManager, driven through their click handlers.
    /// </summary>
    public class DeviceFunctionJobTests
    {
        const string Module = "DAQSim", Board = "1", Platform = "Simulation";

        static DeviceFunctionJobTests()
        {
            DevicePluginManager.Config(new StringCollection { AppDomain.CurrentDomain.BaseDirectory });
            DevicePluginManager.GetAllDeviceInfos();
        }

        static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        static T Open<T>(T window) where T : Form
        {
            window.Show();
            Application.DoEvents();
            return window;
        }

        [Fact]
        public void AOPreviewShowsTheSetSquareWaveAndStopResetsTheButton()
        {
            var window = Open(new AOForm(Module, Board, Platform));
            var grid = Find<DataGridView>(PluginForm(window), "chnInfoDataGridView");
            grid.Rows[0].Cells[4].Value = "Square";
            // Amplitude, offset and frequency typed into their cells as the user edits them.
            foreach (var (cell, text) in new[] { (5, "1.5"), (6, "0.5"), (7, "20") })
            {
                grid.CurrentCell = grid.Rows[0].Cells[cell];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                Assert.True(grid.EndEdit(), text);
            }
            Click(window, "StartOrStop_Click");
            var view = (RealWaveformTimeDomainAnalysisView)FormUtil.GetForm($"AOTimeDomainAnalysisView-{Module}-{Board}-{Platform}");
            PumpUntil(() => view.AnalysisCount > 0, "no preview");
            var button = Field<TwoStateButton>(window, "_guiStartOrStop");
            Assert.False(button.State);
            Click(window, "StartOrStop_Click");
            PumpUntil(() => button.State, "Stop did not reset the button");

            var general = Field<DataGridView>(view, "_guiGeneralAnalysisResult");
            double Cell(string column) => Convert.ToDouble(general.Rows[0].Cells[column].Value);
            Assert.Equal((0.5, 2.0, -1.0), (Cell("AverageValue"), Cell("MaxValue"), Cell("MinValue")));
            window.Close();
        }

        [Fact]
        public void DIOShowsDIValuesAsLEDsOnTheInputPortOnlyWhileRunning()
        {
            var window = Open(new DIOForm(Module, Board, Platform));
            var panel = Descendants(PluginForm(window)).OfType<RenbeTec.DevicePlugin.Common.UI.StaticDIOConfigPanel>().Single();
            var grid = Descendants(panel).OfType<DataGridView>().Single();
            // Port 1 turned to output (direction of its line 0), then its line 1 switched on: a DO write.
            var onClick = typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var (column, row) in new[] { (3, 8), (4, 9) })
            {
                onClick.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            }
            var diData = Field<System.Collections.Generic.List<bool[]>>(panel, "_diData");
            Click(window, "StartOrStop_Click");
            PumpUntil(() => diData[0].Any(on => on), "no DI value shown");
            Assert.False(Field<bool>(panel, "_configEnabled"));
            Click(window, "StartOrStop_Click");
            Assert.True(Field<bool>(panel, "_configEnabled"));
            Assert.True(Field<TwoStateButton>(window, "startOrStopToolStripButton").State);
            Assert.All(diData[1], Assert.False);
            // The write went to a DO task of one channel per output line.
            Assert.Equal(8, ((RenbeTec.DevicePlugin.DAQSim.SPDAQSimDOTask)Field<object>(PluginForm(window), "_doTask")).DORawTask.Channels.Count);
            window.Close();
        }

        [Fact]
        public void EachCounterWindowRunsItsOwnFunctionCountingOnOneAndMeasuringOnTheOther()
        {
            var counter0 = Open(new CIOForm(Module, Board, Platform, "0"));
            var counter1 = Open(new CIOForm(Module, Board, Platform, "1"));
            Assert.Equal(("Counter 0", "Counter 1"), (counter0.Text, counter1.Text));
            // Counter 1 switched to Measurement in its function tree.
            var tree = Find<TreeView>(PluginForm(counter1), "funcsTreeView");
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[1], MouseButtons.Left, 1, 0, 0) });
            var count = Find<TextBox>(PluginForm(counter0), "textBox_countValue");
            var measured = Find<TextBox>(PluginForm(counter1), "textBox_measureValue");
            Click(counter0, "StartOrStop_Click");
            Click(counter1, "StartOrStop_Click");
            PumpUntil(() => int.Parse(count.Text) > 2 && measured.Text != "0.000", "no count or measured value");
            Click(counter0, "StartOrStop_Click");
            Click(counter1, "StartOrStop_Click");
            Assert.InRange(double.Parse(measured.Text), 1.49, 1.51);
            // Stopped, the count holds.
            var held = count.Text;
            var watch = Stopwatch.StartNew();
            PumpUntil(() => watch.ElapsedMilliseconds > 300, "");
            Assert.Equal(held, count.Text);
            Assert.True(tree.Enabled);
            counter0.Close();
            counter1.Close();
        }

        /// <summary>Starts the window, waits for the view's first frame, stops; returns the view.</summary>
        static DynamicDIAnalysisView RunDynamicDI(DynamicDIForm window)
        {
            var view = (DynamicDIAnalysisView)FormUtil.GetForm($"DynamicDIAnalysisForm-{Module}-{Board}-{Platform}");
            Click(window, "GuiStartOrStop_Click");
            PumpUntil(() => view.AnalysisCount > 0, "no frame in the view");
            Click(window, "GuiStartOrStop_Click");
            var button = Field<TwoStateButton>(window, "_guiStartOrStop");
            PumpUntil(() => button.State, "Stop did not reset the button");
            return view;
        }

        /// <summary>Bit curves of the view's chart as the value of each sample (bit b adds 1 << b).</summary>
        static int[] ChartSamples(DynamicDIAnalysisView view)
        {
            var curves = Field<SeeSharpTools.JY.GUI.DigitalChart.DigitalChart>(view, "digitalChart").Chart.GraphPane.CurveList;
            return Enumerable.Range(0, curves[0].Points.Count)
                .Select(i => Enumerable.Range(0, curves.Count).Sum(b => curves[b].Points[i].Y % 1.5 > 0.5 ? 1 << b : 0)).ToArray();
        }

        [Fact]
        public void DynamicDIPatternShowsInTheViewWithTheNamesOfItsBits()
        {
            var window = Open(new DynamicDIForm(Module, Board, Platform));
            var plugin = PluginForm(window);
            Find<ComboBox>(plugin, "comboBoxDOMode").SelectedItem = "Pattern";
            Find<NumericUpDown>(plugin, "numericUpDownDigitalLength").Value = 5;
            var patterns = Find<DataGridView>(plugin, "digitalPatternDataGridView");
            patterns.Rows[0].Cells[2].Value = "01, 02, 04, 08";
            patterns.Rows[1].Cells[2].Value = "FF, 00";
            var view = RunDynamicDI(window);

            // Port 0 is the low byte of a sample, port 1 the high byte; each value is held 5 samples.
            var shown = ChartSamples(view);
            Assert.Equal(200, shown.Length);
            int[] p0 = { 1, 2, 4, 8 }, p1 = { 0xFF, 0 };
            bool Fits(int shift) => Enumerable.Range(0, shown.Length).All(i => shown[i] == (p0[(i + shift) / 5 % 4] | p1[(i + shift) / 5 % 2] << 8));
            Assert.Contains(Enumerable.Range(0, 20), s => Fits(s));

            // The names the CSV export writes (that export has its own test with the view).
            Assert.Equal(Enumerable.Range(0, 16).Select(c => $"Port{c / 8}-{c % 8}"), Field<string[]>(view, "_channelNames"));
            window.Close();
        }

        [Fact]
        public void ClosingDynamicDIRightAfterStopLeavesTheProgramRunning()
        {
            // Each click holds the button off for a second from a thread that then Invokes on the
            // window; once the window was closed that Invoke threw and ended the program.
            var window = Open(new DynamicDIForm(Module, Board, Platform));
            RunDynamicDI(window);
            window.Close();
            var watch = Stopwatch.StartNew();
            PumpUntil(() => watch.ElapsedMilliseconds > 1500, "");
        }

        [Fact]
        public void DynamicDIRandomHoldsEachValueForTheSetSignalLength()
        {
            var window = Open(new DynamicDIForm(Module, Board, Platform));
            Find<NumericUpDown>(PluginForm(window), "numericUpDownDigitalLength").Value = 4;
            var shown = ChartSamples(RunDynamicDI(window));
            // A new value may only start every 4 samples (the 200-sample blocks keep the phase).
            Assert.All(Enumerable.Range(1, shown.Length - 1).Where(i => shown[i] != shown[i - 1]), i => Assert.Equal(0, i % 4));
            window.Close();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        static Form PluginForm(object actuatorOwner) =>
            (Form)Field<RenbeTec.DevicePlugin.Actuator.DAQFuncActuatorBase>(actuatorOwner, "_actuator").TargetInstance;
    }
}
