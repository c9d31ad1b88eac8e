/*
 * Serializes processor settings to JSON with System.Text.Json, writes them to a temporary file and
 * loads that file into ExpressFilterPlugin; CommitDataNames is then called with the input channel
 * names before Process runs on a block laid out as samples × channels. Filtered output is checked
 * against values worked out from the filter coefficients, and index expressions, the save and load
 * round trip, failed loads and the config dialog are each tested. The dialog is modal, so a UI
 * timer edits and closes it from inside its message loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using RenbeTec.DspPlugin.ExpressFilter;
using SeeSharpTools.JY.DSP.Utility.Filter1D;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The ExpressFilterPlugin as AIFormPlus drives it: settings from a JSON file, CommitDataNames
    /// once, then Process on every block with the same output array.
    /// </summary>
    public class ExpressFilterTests
    {
        /// <summary>
        /// The dictionary keys become the JSON property names the plug-in reads, and every
        /// processor built here is enabled.
        /// </summary>
        static Dictionary<string, object> Processor(string name, string expression, FilterConfig config = null, bool zeroPhase = false)
        {
            var processor = new Dictionary<string, object>
            {
                ["Name"] = name, ["Enabled"] = true, ["TargetDataColumnIndexesExpression"] = expression, ["ZeroPhaseEnabled"] = zeroPhase,
            };
            // Left out, the processor keeps the plug-in's built-in lowpass.
            if (config != null) { processor["FilterConfig"] = config; }
            return processor;
        }

        /// <summary>
        /// An anonymous object gives the top-level Processors array and KeepOriginalData flag.
        /// </summary>
        static string Settings(bool keepOriginalData, params object[] processors) =>
            JsonSerializer.Serialize(new { Processors = processors, KeepOriginalData = keepOriginalData });

        static string TempFile(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        static ExpressFilterPlugin Plugin(string json)
        {
            var plugin = new ExpressFilterPlugin(false);
            plugin.LoadFromFile(TempFile(json));
            return plugin;
        }

        /// <summary>
        /// Row i holds sample i, column c is channels[c](i); for example Block(5, i =&gt; i * i)
        /// gives 0, 1, 4, 9, 16 in column 0.
        /// </summary>
        static double[,] Block(int length, params Func<int, double>[] channels)
        {
            var block = new double[length, channels.Length];
            for (int i = 0; i < length; i++)
            {
                for (int c = 0; c < channels.Length; c++) { block[i, c] = channels[c](i); }
            }
            return block;
        }

        /// <summary>
        /// cyclesPerSample is a fraction of the sample rate; 0.01 repeats every 100 samples, 0.4
        /// every 2.5.
        /// </summary>
        static double Tone(double cyclesPerSample, int i) => Math.Sin(2 * Math.PI * cyclesPerSample * i);

        [Fact]
        public void LowpassOnChannelZeroRemovesTheHighToneThereAndPassesChannelOne()
        {
            var plugin = Plugin(Settings(false, Processor("LP", "0")));
            // A processed channel gets "_" plus the processor name; an untouched one keeps its
            // name.
            Assert.Equal(new[] { "AI0_LP", "AI1" }, plugin.CommitDataNames(new[] { "AI0", "AI1" }));

            Func<int, double> mixed = i => Tone(0.01, i) + Tone(0.4, i);
            var block = Block(1000, mixed, mixed);
            double[,] processed = null;
            // processed starts as null, and the plug-in fills the ref argument.
            plugin.Process(block, ref processed);

            // The built-in lowpass is an 81-tap linear-phase FIR: 40 samples of delay.
            for (int i = 100; i < 1000; i++)
            {
                // An 81-tap symmetric FIR delays by (81 − 1) / 2 = 40 samples; starting at 100
                // skips the start-up while its history fills. The 0.4 tone is gone, and channel 1
                // must come through bit for bit.
                Assert.Equal(Tone(0.01, i - 40), processed[i, 0], 0.01);
                Assert.Equal(block[i, 1], processed[i, 1]);
            }
        }

        [Fact]
        public void ZeroPhaseIirKeepsThePhaseThatPlainIirShifts()
        {
            // Second-order Butterworth lowpass at 0.05 of the sample rate (bilinear transform).
            double k = Math.Tan(Math.PI * 0.05), n = 1 / (1 + Math.Sqrt(2) * k + k * k);
            var iir = new IIRConfig
            {
                b = new[] { k * k * n, 2 * k * k * n, k * k * n },
                a = new[] { 1, 2 * (k * k - 1) * n, (1 - Math.Sqrt(2) * k + k * k) * n },
            };
            var config = new FilterConfig { Type = FilterType.IIR, IIR = iir };
            // Both processors read channel 0; the asserts take Plain's output from column 0 and
            // ZeroPhase's from column 1.
            var plugin = Plugin(Settings(false, Processor("Plain", "0", config), Processor("ZeroPhase", "0", config, true)));
            plugin.CommitDataNames(new[] { "AI0" });
            var block = Block(2000, i => Tone(0.005, i));
            double[,] processed = null;
            plugin.Process(block, ref processed);

            // Samples 500 to 1499 keep away from the transients at both ends, which a
            // forward-and-backward pass has at the end as well.
            var middle = Enumerable.Range(500, 1000);
            // The 0.005 tone is deep in the passband, so its gain is about 1; a gap above 0.05 can
            // only come from a phase shift, and the zero-phase run stays within 0.01.
            Assert.True(middle.Max(i => Math.Abs(processed[i, 0] - block[i, 0])) > 0.05);
            Assert.True(middle.Max(i => Math.Abs(processed[i, 1] - block[i, 0])) < 0.01);
        }

        [Fact]
        public void FirRunsItsCoefficientsIgnoringZeroPhaseAndKeepOriginalDataAddsTheRawColumn()
        {
            // Two taps of 0.5 average each sample with the one before it.
            var config = new FilterConfig { Type = FilterType.FIR, FIRWindow = new FIRWindowConfig { b = new[] { 0.5, 0.5 } } };
            var plugin = Plugin(Settings(true, Processor("Avg", "0", config, true)));
            Assert.Equal(new[] { "AI0", "AI0_Avg" }, plugin.CommitDataNames(new[] { "AI0" }));

            var block = Block(5, i => i * i);
            // A preallocated 5 × 2 array is passed in this time, one column for the raw data and
            // one for the filter.
            var processed = new double[5, 2];
            plugin.Process(block, ref processed);
            Assert.Equal(new double[] { 0, 1, 4, 9, 16 }, Enumerable.Range(0, 5).Select(i => processed[i, 0]));
            // Traced: y[i] = 0.5·x[i] + 0.5·x[i−1], with x[−1] = 0; y[1] = 0.5, y[4] = 0.5·16 +
            // 0.5·9 = 12.5. The raw copy comes first, and this one-sided result shows zero phase
            // was not applied.
            Assert.Equal(new[] { 0, 0.5, 2.5, 6.5, 12.5 }, Enumerable.Range(0, 5).Select(i => processed[i, 1]));
        }

        [Fact]
        public void IndexExpressionsPickTheirChannelsAndAMalformedOneThrows()
        {
            var names = new[] { "AI0", "AI1", "AI2", "AI3" };
            // "1,3" picks channels 1 and 3, so the others keep their names.
            Assert.Equal(new[] { "AI0", "AI1_F", "AI2", "AI3_F" }, Plugin(Settings(false, Processor("F", "1,3"))).CommitDataNames(names));
            // A range may end at 255, a single index may not.
            Assert.Equal(new[] { "AI255_F" }, Plugin(Settings(false, Processor("F", "0:255"))).CommitDataNames(new[] { "AI255" }));
            // A single 255, a semicolon separator and a three-part range are each refused.
            foreach (var expression in new[] { "255", "1;3", "0:1:2" })
            {
                var ex = Assert.Throws<Exception>(() => Plugin(Settings(false, Processor("F", expression))).CommitDataNames(names));
                // Only the fixed prefix is checked; the rest of the message may vary.
                Assert.StartsWith("滤波器通道配置解析错误：", ex.Message);
            }
        }

        [Fact]
        public void SaveToFileThenLoadFromFileKeepsEveryField()
        {
            var config = new FilterConfig
            {
                Type = FilterType.IIR,
                IIR = new IIRConfig { a = new[] { 1, -0.5 }, b = new[] { 0.5 }, BandType = IIRBandType.Lowpass, DesignMethod = "ChebyshevII", HighCutoffFrequency = 400, LowCutoffFrequency = 100, Order = 6, Rp = 0.5, Rs = 70, SampleRate = 1000 },
                FIRWindow = new FIRWindowConfig { b = new[] { 0.25, 0.75 } },
                Classic = new ClassicDesignFilterConfig { a = new[] { 1.0 }, b = new[] { 1.0 }, BandType = "Bandpass", DesignModel = "Elliptic", HigherPassFrequency = 30, HigherStopFrequency = 35, LowerPassFrequency = 10, LowerStopFrequency = 5, PassbandRipple = 0.1, SampleRate = 100, StopbandRejection = 60, Type = AntialiasingFilterType.IIR },
            };
            // A non-ASCII name and a range plus an index test the text fields; the second
            // processor has no FilterConfig.
            var settings = Settings(true, Processor("低通 1", "0:3,7", config, true), Processor("Default", "2"));
            var first = TempFile("");
            var second = TempFile("");
            Plugin(settings).SaveToFile(first);
            // The first save is loaded back and saved again, so the second file has been through
            // two round trips.
            Plugin(File.ReadAllText(first)).SaveToFile(second);

            var expected = JsonNode.Parse(settings);
            // The second processor's filter came from the built-in defaults.
            expected["Processors"][1]["FilterConfig"] = JsonNode.Parse(File.ReadAllText(first))["Processors"][1]["FilterConfig"].DeepClone();
            // DeepEquals compares structure and values, so formatting differences do not matter.
            Assert.True(JsonNode.DeepEquals(expected, JsonNode.Parse(File.ReadAllText(second))));
        }

        [Fact]
        public void AFileThatFailsToLoadThrowsAndKeepsTheCurrentSettings()
        {
            var plugin = Plugin(Settings(false, Processor("LP", "0")));
            // One file holds malformed JSON, the other path names a file that does not exist.
            foreach (var path in new[] { TempFile("{ not json"), Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json") })
            {
                var ex = Assert.Throws<Exception>(() => plugin.LoadFromFile(path));
                // EndsWith allows any text before the fixed suffix and path.
                Assert.EndsWith("Load From File Fail : " + path, ex.Message);
            }
            // The failed loads left the LP processor on channel 0 in place.
            Assert.Equal(new[] { "AI0_LP" }, plugin.CommitDataNames(new[] { "AI0" }));
        }
        /// <summary>Opens the dialog as the Preprocess button does, and lets edit act on it once shown.</summary>
        static void ShowDialog(ExpressFilterPlugin plugin, Action<Func<string, Control>> edit, string button)
        {
            // This is the Windows Forms timer, so Tick runs on the modal dialog's message loop
            // while ShowConfigDialog blocks.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last visible open form is taken to be the dialog just shown.
                var form = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible);
                if (form == null) { return; }
                // Stopping first makes the edits and the click happen once only.
                timer.Stop();
                // A field is the control right after its label.
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.OfType<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                edit(label =>
                {
                    var caption = all(form).First(c => c is Label && c.Text == label);
                    // The field is whichever control follows the label in its parent's control
                    // collection, so the layout order matters.
                    return caption.Parent.Controls[caption.Parent.Controls.IndexOf(caption) + 1];
                });
                // The button click closes the dialog, and ShowConfigDialog then returns.
                all(form).OfType<Button>().Single(b => b.Text == button).PerformClick();
            };
            timer.Start();
            plugin.ShowConfigDialog();
            timer.Dispose();
        }

        [Fact]
        public void DialogOkKeepsTheEditsWithNewCoefficientsAndCancelDropsThem()
        {
            var plugin = Plugin(Settings(false, Processor("LP", "0")));
            Action<Func<string, Control>> edit = field =>
            {
                // The same edits are applied twice, first dropped by Cancel and then kept by OK.
                field("Target channels").Text = "1";
                ((ComboBox)field("Filter type")).SelectedItem = "IIR";
                ((NumericUpDown)field("Low cutoff frequency")).Value = 0.05m;
            };
            ShowDialog(plugin, edit, "Cancel");
            // After Cancel the processor still targets channel 0.
            Assert.Equal(new[] { "AI0_LP", "AI1" }, plugin.CommitDataNames(new[] { "AI0", "AI1" }));

            ShowDialog(plugin, edit, "OK");
            // After OK it has moved to channel 1.
            Assert.Equal(new[] { "AI0", "AI1_LP" }, plugin.CommitDataNames(new[] { "AI0", "AI1" }));
            // The built-in IIR passes 0.2 of the sample rate; redesigned with its stopband from 0.05 it must not.
            var block = Block(2000, i => Tone(0.2, i), i => Tone(0.2, i));
            double[,] processed = null;
            plugin.Process(block, ref processed);
            // Past the first 500 samples, channel 1's 0.2 tone must stay under 0.01 once the
            // filter is redesigned.
            Assert.True(Enumerable.Range(500, 1500).Max(i => Math.Abs(processed[i, 1])) < 0.01);
            // Channel 0 is no longer a target, so its samples pass through unchanged.
            Assert.Equal(block[700, 0], processed[700, 0]);
        }
    }
}
