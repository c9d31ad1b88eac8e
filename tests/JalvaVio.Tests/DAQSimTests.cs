/*
 * Tests drive the simulated DAQ plug-in through actuator objects loaded from its DLL by path.
 * Settings go in by writing to the plug-in's own form controls, found by name. Blocks are taken
 * from the ConcurrentQueue handed to each actuator. While waiting, the WinForms message loop is
 * pumped. Two tests use DAQSimAITask directly, without any form, to check backlog accounting and
 * file replacement. Recording tests write into temporary paths and delete what they read back.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.DevicePlugin.Common.UI;
using RenbeTec.DevicePlugin.DAQSim;
using RenbeTec.WaveformFileEx;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The simulated card, reached the way the program reaches it: by file name through the
    /// actuators, with the settings typed into the plug-in's own forms.
    /// </summary>
    public class DAQSimTests
    {
        /// <summary>
        /// The plug-in DLL is expected in the test run's base directory; the actuators load it from
        /// this path.
        /// </summary>
        static readonly string PluginPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RenbeTec.DevicePlugin.DAQSim.dll");

        static T Find<T>(DAQFuncActuatorBase actuator, string name) where T : Control
        {
            // Single() makes the test fail here if a control name is missing or appears twice, so
            // a renamed plug-in control surfaces at this line.
            return (T)((Form)actuator.TargetInstance).Controls.Find(name, true).Single();
        }

        static T Wait<T>(ConcurrentQueue<T> queue) where T : class
        {
            T block = null;
            // Polls up to 1000 times with 10 ms sleeps, about 10 s in all; DoEvents lets pending
            // window messages on this thread run between tries.
            for (int i = 0; i < 1000 && !queue.TryDequeue(out block); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.NotNull(block);
            return block;
        }

        /// <summary>Frequency of the largest DFT bin of one column.</summary>
        static double PeakFrequency(double[,] data, int column, double sampleRate)
        {
            int n = data.GetLength(0);
            // Direct DFT of one bin, returning power rather than magnitude, which orders the same
            // and skips a square root.
            Func<int, double> magnitude = k =>
            {
                double re = 0, im = 0;
                for (int i = 0; i < n; i++)
                {
                    re += data[i, column] * Math.Cos(2 * Math.PI * k * i / n);
                    im -= data[i, column] * Math.Sin(2 * Math.PI * k * i / n);
                }
                return re * re + im * im;
            };
            // Bins 1 to n/2-1 leave out DC and Nyquist. With n = 1000 at 10000 S/s, bins are 10 Hz
            // apart, so a 200 Hz tone peaks at bin 20, giving 20 · 10000 / 1000 = 200.
            return Enumerable.Range(1, n / 2 - 1).OrderByDescending(magnitude).First() * sampleRate / n;
        }

        [Fact]
        public void DeviceListHasBothSimulatedBoardsAndTheirCounters()
        {
            var device = new DeviceInfoPluginActuator(PluginPath);
            var list = device.GetDeviceList();
            // Item2 is the board number; both simulated boards must be listed, in order.
            Assert.Equal(new[] { "0", "1" }, list.Select(d => d.Item2));
            Assert.All(list, d => Assert.Equal(("DAQSim", "Simulation"), (d.Item1, d.Item3)));
            Assert.All(list, d => Assert.Equal(new[] { "AI", "AO", "DIO", "CIO", "DynamicDI" }, d.Item4));
            Assert.Equal(new[] { "0", "1" }, device.GetCounterList("DAQSim"));
            Assert.Null(device.GetCounterList("OtherModule"));
        }

        [Fact]
        public void ContinuousAIDeliversBlocksOfTheSetShapeWithEachChannelsTone()
        {
            var ai = new AnalogInputPluginActuator(PluginPath, "DAQSim", "0", "Simulation");
            var queue = new ConcurrentQueue<double[,]>();
            ai.DataQueue = queue;
            Find<ComboBox>(ai, "cbMode").SelectedItem = "Continuous";
            // "0:2" selects channels 0 through 2, hence three columns in each block.
            Find<TextBox>(ai, "tbx_ChannelsConfig").Text = "0:2";
            Find<NumericUpDown>(ai, "numSampleRate").Value = 10000;
            Find<NumericUpDown>(ai, "numSampleToAcq").Value = 1000;
            Find<NumericUpDown>(ai, "_guiToneFrequency").Value = 200;
            // The tone starts at 200 Hz and rises 100 Hz per channel, giving 200, 300 and 400 Hz.
            // Each falls exactly on a 10 Hz bin, so the peak search returns the exact values.
            Find<NumericUpDown>(ai, "_guiFreqIncBetweenChannel").Value = 100;
            ai.Start();
            var block = Wait(queue);
            ai.Stop();

            Assert.Equal(1000, block.GetLength(0));
            Assert.Equal(3, block.GetLength(1));
            Assert.Equal(new[] { 200.0, 300.0, 400.0 }, Enumerable.Range(0, 3).Select(c => PeakFrequency(block, c, 10000)));
            ai.GetSamplingInformation(out string[] names, out double rate);
            Assert.Equal(new[] { "AI0", "AI1", "AI2" }, names);
            Assert.Equal(10000, rate);
        }

        [Theory]
        [InlineData("Finite")]
        [InlineData("Infinite")]
        public void RecordWritesABinWvfPairThatReadsBackWithThePreviewedSamples(string recordMode)
        {
            var dir = Path.Combine(Path.GetTempPath(), "daqsim-record-" + Guid.NewGuid().ToString("N"));
            var bin = Path.Combine(dir, "Stream_test.bin");
            var ai = new AnalogInputPluginActuator(PluginPath, "DAQSim", "1", "Simulation");
            var queue = new ConcurrentQueue<double[,]>();
            var done = new ManualResetEventSlim();
            AsyncCompletedEventArgs end = null;
            ai.TaskTerminated += (s, e) => { end = e; done.Set(); };
            ai.DataQueue = queue;
            Find<ComboBox>(ai, "cbMode").SelectedItem = "Record";
            Find<ComboBox>(ai, "comboBoxRecordType").SelectedItem = recordMode;
            Find<ComboBox>(ai, "_guiComboBoxDataType").SelectedItem = "Int16";
            Find<TextBox>(ai, "tbx_ChannelsConfig").Text = "0:1";
            Find<NumericUpDown>(ai, "numSampleRate").Value = 10000;
            Find<NumericUpDown>(ai, "numSampleToAcq").Value = 1000;
            Find<NumericUpDown>(ai, "_guiNumericUpDownTimeSetting").Value = 1;
            Find<TextBox>(ai, "_guiTextBoxPath").Text = bin;
            ai.Start();
            // Finite ends by itself after 1 s; Infinite records until the user stops it, here after 1.5 s.
            int ticks = recordMode == "Infinite" ? 150 : 1000;
            for (int i = 0; i < ticks && !done.IsSet; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            if (recordMode == "Infinite")
            {
                ai.Stop();
            }
            // Finite must have raised TaskTerminated in time; in either mode, non-null event
            // arguments fail the next assertion.
            Assert.True(done.IsSet || recordMode == "Infinite", "recording did not finish");
            Assert.Null(end);
            // At least one preview block is required; the rest already queued are drained without
            // waiting.
            var previews = new List<double[,]> { Wait(queue) };
            while (queue.TryDequeue(out var more))
            {
                previews.Add(more);
            }

            var reader = new AnalogWaveformStreamFileReader { FileFormat = AnalogWaveformFileFormat.BinaryFile, FilePath = bin };
            reader.BinaryFile.SamplingInfoFilePath = Path.ChangeExtension(bin, ".wvf");
            reader.Open();
            var header = reader.AnalogWaveformFile;
            // Frames in the .bin file: bytes divided by 2 bytes per Int16 sample times 2 channels.
            // Finite at 10000 S/s for 1 s gives 40000 bytes, so 10000 frames.
            long length = new FileInfo(bin).Length / (2 * 2);
            Assert.Equal((2, 10000.0), (header.NumberOfChannels, header.SampleRate));
            // Infinite must hold at least 2000 frames and a whole number of 1000-frame blocks.
            Assert.True(recordMode == "Finite" ? length == 10000 && header.DataLength == 10000 : length >= 2000 && length % 1000 == 0, "length " + length);
            var data = new double[length, header.NumberOfChannels];
            reader.Read(data, true);
            reader.Close();
            Directory.Delete(dir, true);

            // A preview copies the block the writer read last, without a lock, so one taken before
            // the first block or while a block is read matches none; the others sit in the file at
            // a block boundary, within one Int16 step (5 V / 32767).
            bool Matches(double[,] preview, long start) => Enumerable.Range(0, 1000).All(i => Enumerable.Range(0, 2).All(c => Math.Abs(data[start + i, c] - preview[i, c]) < 2e-4));
            // Offsets step in whole blocks, b · 1000 for b below length / 1000; one preview
            // matching any of them is enough.
            Assert.Contains(previews, preview => Enumerable.Range(0, (int)length / 1000).Any(b => Matches(preview, b * 1000L)));
        }

        [Fact]
        public void RawAIReadsLowerTheBacklogByWhatTheyTakeAndKeepEachChannelInItsSlots()
        {
            // Finite: one block of 100 samples on each of two channels.
            var task = new DAQSimAITask { Mode = AIMode.Finite };
            task.Channels.Add(new AIChannel(0, 10));
            task.Channels.Add(new AIChannel(1, 10));
            task.Start();
            // Waits up to 5 s for the whole 100-sample block to be available.
            for (int i = 0; i < 500 && task.AvailableSamples < 100; i++)
            {
                Thread.Sleep(10);
            }
            // Room for 40 samples of each of two channels; afterwards the backlog is 100 - 40 = 60
            // per channel.
            var first = new double[2 * 40];
            task.ReadData(ref first, 40);
            Assert.Equal(60UL, task.AvailableSamples);

            // 80 asked of the 60 left: channel 1 still starts at slot 80, and none are left.
            var rest = Enumerable.Repeat(double.NaN, 2 * 80).ToArray();
            task.ReadData(ref rest, 80);
            // Channel 0 gets only the 60 remaining samples, in slots 0 to 59, so slots 60 to 79
            // keep their NaN. Channel 1 still begins at slot 80, which shows the layout follows
            // the requested count.
            Assert.True(double.IsNaN(rest[60]) && !double.IsNaN(rest[80]));
            Assert.Equal(0UL, task.AvailableSamples);
            var none = new double[10, 2];
            // Reading from an empty backlog, here into a 2-D buffer, must return with the backlog
            // still zero.
            task.ReadData(ref none, 10);
            Assert.Equal(0UL, task.AvailableSamples);
            task.Stop();
        }

        [Fact]
        public void RawAIRecordReplacesAFileAlreadyAtItsPath()
        {
            var bin = Path.GetTempFileName();
            // The file is pre-filled with 10000 bytes, far more than the recording writes.
            File.WriteAllBytes(bin, new byte[10000]);
            var task = new DAQSimAITask { Mode = AIMode.Record, RecordDataType = RenbeTec.DevicePlugin.Common.DataType.Int16 };
            task.Channels.Add(new AIChannel(0, 10));
            task.Record.FilePath = bin;
            task.Record.Length = 0.2;
            task.Start();
            bool done = false;
            for (int i = 0; i < 500 && !done; i++)
            {
                Thread.Sleep(10);
                // Polls the record status every 10 ms for up to 5 s until it reports done.
                task.GetRecordStatus(out _, out done);
            }
            task.Stop();

            // 0.2 s at 1000 S/s of one Int16 channel.
            Assert.Equal(400, new FileInfo(bin).Length);
            File.Delete(bin);
        }

        [Fact]
        public void AOGeneratesEachWaveTypeWithItsAmplitudeAndOffset()
        {
            var ao = new AnalogOutputPluginActuator(PluginPath, "DAQSim", "0", "Simulation");
            var queue = new ConcurrentQueue<double[,]>();
            ao.DataQueue = queue;
            var row = Find<DataGridView>(ao, "chnInfoDataGridView").Rows[0];
            // Column 5 holds the amplitude and column 6 the offset, so every wave but DC stays
            // within 1 ± 2, that is -1 to 3.
            row.Cells[5].Value = 2;
            row.Cells[6].Value = 1;
            foreach (var wave in new[] { "DC", "Sine", "Square", "Triangular", "Noise" })
            {
                row.Cells[4].Value = wave;
                ao.Start();
                var block = Wait(queue);
                ao.Stop();
                var ch0 = Enumerable.Range(0, block.GetLength(0)).Select(i => block[i, 0]).ToArray();
                Assert.Equal(1000, ch0.Length);
                if (wave == "DC")
                {
                    // The DC level is the amplitude column.
                    Assert.All(ch0, v => Assert.Equal(2, v));
                    continue;
                }
                Assert.All(ch0, v => Assert.InRange(v, -1 - 1e-9, 3 + 1e-9));
                // Each periodic wave and the noise must come close to both limits, not just stay
                // inside them.
                Assert.True(ch0.Max() > 2.9 && ch0.Min() < -0.9, wave);
                if (wave == "Square")
                {
                    // A square wave takes only the two extreme values, with nothing between them.
                    Assert.Equal(new[] { -1.0, 3.0 }, ch0.Distinct().OrderBy(v => v));
                }
                if (wave == "Sine")
                {
                    // The sine's mean over the block must equal the offset, 1, to six decimal
                    // places.
                    Assert.Equal(1, ch0.Average(), 6);
                }
            }
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            // Pre-order walk of every nested control, so the grid is found however deeply the
            // config form nests it.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void DIOPortTurnedToOutputGivesItsLinesAsDODataAndIsLockedWhileDIRuns()
        {
            var dio = new DigitalIOPluginActuator(PluginPath, "DAQSim", "0", "Simulation");
            var config = (DIOConfigForm)Find<Panel>(dio, "configPanel").Controls[0];
            var grid = Descendants(config).OfType<DataGridView>().Single();
            // OnCellMouseClick is protected, so it is invoked by reflection to simulate a left
            // click on a cell without showing the form.
            var onClick = typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Action<int, int> click = (column, row) => onClick.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });

            click(3, 8); // direction of port 1, line 0: the whole port turns to output
            click(4, 9); // port 1, line 1 on
            Assert.Equal(new[] { false, true, false, false, false, false, false, false }, config.GetDOData());
            dio.Start();
            // While the DI task runs, clicking the direction cell must leave port 1 all output.
            click(3, 8);
            Assert.All(config.GetDirectionMap()[1], Assert.True);
            dio.Stop();
            // Once stopped, the same click takes effect and turns the whole port back to input.
            click(3, 8);
            Assert.All(config.GetDirectionMap()[1], Assert.False);
        }

        [Fact]
        public void DynamicDIInPatternModeYieldsThePatternOfEachEnabledPort()
        {
            var ddi = new DynamicDigitalInputPluginActuator(PluginPath, "DAQSim", "0", "Simulation");
            var queue = new ConcurrentQueue<byte[,]>();
            ddi.DataQueue = queue;
            Find<ComboBox>(ddi, "comboBoxDOMode").SelectedItem = "Pattern";
            // Each pattern value is held for 5 samples; 60 samples are taken per block.
            Find<NumericUpDown>(ddi, "numericUpDownDigitalLength").Value = 5;
            Find<NumericUpDown>(ddi, "numSampleToAcq").Value = 60;
            var patterns = Find<DataGridView>(ddi, "digitalPatternDataGridView");
            // Patterns are comma-separated hex bytes, one row per port.
            patterns.Rows[0].Cells[2].Value = "01, 02, 03";
            patterns.Rows[1].Cells[2].Value = "AA, 55";
            ddi.Start();
            var block = Wait(queue);
            ddi.Stop();

            Assert.Equal(2, block.GetLength(1));
            byte[] p0 = { 0x01, 0x02, 0x03 }, p1 = { 0xAA, 0x55 };
            // Each value is held for 5 samples; the block may start anywhere in the 30-sample cycle.
            bool Fits(int shift) => Enumerable.Range(0, 60).All(i => block[i, 0] == p0[(i + shift) / 5 % 3] && block[i, 1] == p1[(i + shift) / 5 % 2]);
            // Shifts 0 to 29 cover every phase: port 0 repeats every 3 × 5 = 15 samples and port 1
            // every 2 × 5 = 10, so both repeat every 30. For example, with shift 0, sample 7 gives
            // index 7 / 5 = 1, so 0x02 on port 0 and 0x55 on port 1.
            Assert.Contains(Enumerable.Range(0, 30), s => Fits(s));
        }

        [Fact]
        public void DynamicDIStartWithNoPortCheckedReportsItAndUnlocksTheSettings()
        {
            var ddi = new DynamicDigitalInputPluginActuator(PluginPath, "DAQSim", "0", "Simulation");
            AsyncCompletedEventArgs end = null;
            ddi.TaskTerminated += (s, e) => end = e;
            var ports = Find<CheckedListBox>(ddi, "checkedListBoxPortEnable");
            // Unchecks every port, so the task starts with none enabled.
            for (int i = 0; i < ports.Items.Count; i++)
            {
                ports.SetItemChecked(i, false);
            }
            ddi.Start();

            // The condition needs both the termination report and the basic settings group box
            // enabled again; the string is the failure message.
            UiTest.PumpUntil(() => end != null && Find<GroupBox>(ddi, "_guiBasicGroupBox").Enabled, "the settings stayed locked");
            Assert.Contains("No DI Port Added!", end.Error.Message);
        }
    }
}
