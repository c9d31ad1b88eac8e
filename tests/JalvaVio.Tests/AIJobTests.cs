/*
 * Drives the program's AI window end to end with the simulated DAQSim device and checks the
 * numbers its analysis views show. OpenAI builds a DAQForm, which registers the AI window and its
 * time and frequency views with FormUtil under keys ending in the device name. Signal sets the
 * plug-in's tone controls, and Run clicks a start or one-shot handler, then waits until a
 * condition on the views holds. Results are read back from the views' grids. WithFilterFile wraps
 * each test so the user's saved filter file is restored afterwards. Dialogs are handled by
 * WhenOpen, which must be set up before the click that opens them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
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
    /// The program's AI window as DAQForm opens it for DAQSim:0: the plug-in's AIMainForm on the left, the
    /// time and frequency views on the right, driven through the window's click handlers.
    /// </summary>
    public class AIJobTests
    {
        /// <summary>
        /// Handlers are looked up as private instance methods; if a handler were public or static,
        /// GetMethod would return null and Invoke would throw.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Must match the device, number and kind passed to DAQForm below, joined by hyphens,
        /// because every FormUtil key is built from it.
        /// </summary>
        const string Device = "DAQSim-0-Simulation";

        static AIJobTests()
        {
            // Runs once, before the first test, so that GetAnalogInputPluginActuator can find the
            // DAQSim plug-in in the test output directory.
            DevicePluginManager.Config(new StringCollection { AppDomain.CurrentDomain.BaseDirectory });
            DevicePluginManager.GetAllDeviceInfos();
        }

        /// <summary>
        /// Calls the handler directly with the form as sender, as a click on its control would, so
        /// the control itself is never touched.
        /// </summary>
        static void Click(object form, string handler) => form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>
        /// Searches nested controls too; Single throws when the name is missing or appears more
        /// than once.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Acts on the next modal form that matches, once it is open.</summary>
        static void WhenOpen(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs
            // its own message loop, checking every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form == null) { return; }
                // Disposed before act runs, so the timer cannot tick again while act clicks OK or
                // opens another form.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        static readonly string FilterFile = Path.Combine(ApplicationGlobal.ConfigFileDirectory, "Filters", "TotalFilterParameters.json");

        /// <summary>Runs with the saved filter file holding text (none for null), then puts the user's back.</summary>
        static void WithFilterFile(string text, Action run)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilterFile));
            // Taken before the delete; null means the user had no file, so the finally block only
            // removes the test's file.
            var users = File.Exists(FilterFile) ? File.ReadAllBytes(FilterFile) : null;
            try
            {
                File.Delete(FilterFile);
                if (text != null) { File.WriteAllText(FilterFile, text); }
                run();
            }
            finally
            {
                // Unregisters the DAQForm even when the test fails.
                FormUtil.RemoveForm("DAQForm-" + Device);
                File.Delete(FilterFile);
                if (users != null) { File.WriteAllBytes(FilterFile, users); }
            }
        }

        /// <summary>Opens DAQSim:0 as a pick in the device list does; DAQForm opens AI at once.</summary>
        static AIFormPlus OpenAI(out Form plugin)
        {
            // Clears forms registered by an earlier test, so the lookups below find the forms this
            // call creates.
            foreach (var key in new[] { "DAQForm-", "AIForm-", "AITimeDomainAnalysisView-", "AIFreqDomainAnalysisView-" })
            {
                FormUtil.RemoveForm(key + Device);
            }
            var daq = new DAQForm("DAQSim", "0", "Simulation", new[] { "AI", "AO", "DIO", "CIO", "DynamicDI" }) { Width = 1400, Height = 900 };
            FormUtil.AddForm("DAQForm-" + Device, daq);
            daq.Show();
            // Processes the messages queued by Show before the AI window is looked up.
            Application.DoEvents();
            var ai = (AIFormPlus)FormUtil.GetForm("AIForm-" + Device);
            plugin = (Form)DevicePluginManager.GetAnalogInputPluginActuator("DAQSim", "0", "Simulation").TargetInstance;
            // The plug-in's form must sit in the AI window's left panel.
            Assert.Same(plugin.Parent, Field<SplitContainer>(ai, "splitContainer1").Panel1);
            return ai;
        }

        /// <summary>
        /// Channels "0:1" give AI0 and AI1. With no frequency step, both channels carry the same
        /// tone, and AI1 adds ampStep volts and phaseStep degrees: amplitude 1 with ampStep 1 gives
        /// AI1 2 V.
        /// </summary>
        static void Signal(Form plugin, string mode, double rate, int samples, double tone, double amplitude, double ampStep, double phaseStep)
        {
            Find<ComboBox>(plugin, "cbMode").SelectedItem = mode;
            Find<TextBox>(plugin, "tbx_ChannelsConfig").Text = "0:1";
            Find<NumericUpDown>(plugin, "numSampleRate").Value = (decimal)rate;
            Find<NumericUpDown>(plugin, "numSampleToAcq").Value = samples;
            Find<NumericUpDown>(plugin, "_guiToneFrequency").Value = (decimal)tone;
            Find<NumericUpDown>(plugin, "_guiToneAmplitude").Value = (decimal)amplitude;
            Find<NumericUpDown>(plugin, "_guiFreqIncBetweenChannel").Value = 0;
            Find<NumericUpDown>(plugin, "_guiAmpIncBetweenChannel").Value = (decimal)ampStep;
            Find<NumericUpDown>(plugin, "_guiPhaseIncBetweenChannel").Value = (decimal)phaseStep;
        }

        /// <summary>Runs until the views have analysed enough, then lets the worker end.</summary>
        static void Run(AIFormPlus ai, string handler, Func<bool> enough)
        {
            var worker = Field<BackgroundWorker>(ai, "_bgWorker");
            Click(ai, handler);
            PumpUntil(enough, "views did not analyse");
            // A continuous run is still busy and the same handler stops it. A one-shot run may
            // already have ended, and clicking again would start a new one.
            if (worker.IsBusy) { Click(ai, handler); }
            PumpUntil(() => !worker.IsBusy, "run did not end");
        }

        static RealWaveformTimeDomainAnalysisView TimeView => (RealWaveformTimeDomainAnalysisView)FormUtil.GetForm("AITimeDomainAnalysisView-" + Device);

        static RealWaveformFrequencyDomainAnalysisView FreqView => (RealWaveformFrequencyDomainAnalysisView)FormUtil.GetForm("AIFreqDomainAnalysisView-" + Device);

        static object Cell(Form view, string grid, int row, string column) => Field<DataGridView>(view, grid).Rows[row].Cells[column].Value;

        static double Number(Form view, string grid, int row, string column) => Convert.ToDouble(Cell(view, grid, row, column));

        [Fact]
        public void StartStopAndOneShotAnalyseTheSimulatedSignalAndFollowAChangedTone()
        {
            WithFilterFile(null, () =>
            {
                var ai = OpenAI(out var plugin);
                // AI0: 1 kHz, 1 V; AI1: the same tone at 2 V, 30 degrees later.
                Signal(plugin, "Continuous", 20000, 4000, 1000, 1, 1, 30);
                Run(ai, "GuiStartOrStop_Click", () => TimeView.AnalysisCount > 2 && FreqView.AnalysisCount > 2);

                Assert.Equal(new object[] { "AI0", "AI1" }, new[] { 0, 1 }.Select(r => Cell(TimeView, "_guiGeneralAnalysisResult", r, "GenernalResultChannelName")));
                // A sine of peak A has RMS A/√2: 1 V gives √0.5 ≈ 0.707 and 2 V gives √2 ≈ 1.414,
                // checked to two decimals.
                Assert.Equal(Math.Sqrt(0.5), Number(TimeView, "_guiGeneralAnalysisResult", 0, "RmsValue"), 2);
                Assert.Equal(Math.Sqrt(2), Number(TimeView, "_guiGeneralAnalysisResult", 1, "RmsValue"), 2);
                Assert.InRange(Number(TimeView, "_guiPulseAnalysisResult", 0, "PulseFrequency"), 990, 1010);
                Assert.Equal(1000, Number(FreqView, "_guiSpectrumPeakAnalysisResult", 1, "SpectrumPeakFrequency"), 1);
                // The 2 V tone's RMS, √2, is about 3.01 dB.
                Assert.Equal(20 * Math.Log10(Math.Sqrt(2)), Number(FreqView, "_guiSpectrumPeakAnalysisResult", 1, "SpectrumPeakValue"), 1);
                Assert.Equal(1000, Number(FreqView, "_guiHarmonicAnalysisResult", 0, "HarmonicFundermentalFreq"), 1);
                // Uniform noise of 10 mV peak to peak is 2.9 mV RMS: 48 dB under the 1 V tone.
                Assert.InRange(Number(FreqView, "_guiHarmonicAnalysisResult", 0, "SnrValue"), 45, 51);
                // The cell is read by index. The 1 V tone's RMS, √0.5, is about −3.01 dB.
                Assert.Equal(-3.01, Convert.ToDouble(Field<DataGridView>(FreqView, "_guiToneAnalysisResult").Rows[0].Cells[2].Value), 1);
                // Checked without sign, since the sign depends on which channel is taken to lead.
                Assert.Equal(30, Math.Abs(Number(FreqView, "_guiInterchannelSkewResult", 1, "InterchannelSkewCurrentValue")), 0);

                // A changed tone, taken once.
                Signal(plugin, "Finite", 20000, 4000, 2500, 0.5, 1, 30);
                // A one-shot run has analysed enough once its worker stops.
                Run(ai, "GuiOneShot_Click", () => !Field<BackgroundWorker>(ai, "_bgWorker").IsBusy);
                // A 0.5 V peak gives √0.125 ≈ 0.354 V RMS.
                Assert.Equal(Math.Sqrt(0.125), Number(TimeView, "_guiGeneralAnalysisResult", 0, "RmsValue"), 2);
                Assert.Equal(2500, Number(FreqView, "_guiSpectrumPeakAnalysisResult", 0, "SpectrumPeakFrequency"), 1);
                // Start must be enabled again once the one-shot run ends.
                Assert.True(Field<ToolStripItem>(ai, "_guiStartOrStop").Enabled);
            });
        }
        [Fact]
        public void SettingsWindowAndPreprocessFilterShapeWhatTheViewsAnalyse()
        {
            // A damaged saved filter is logged and the window still opens with no filter.
            WithFilterFile("{ damaged", () =>
            {
                var ai = OpenAI(out var plugin);
                // Both channels at 6 kHz, 20 kS/s: above the stop edge of the dialog's default lowpass (0.25 of the rate).
                Signal(plugin, "Continuous", 20000, 4000, 6000, 1, 0, 0);
                // Set up before the click, because Click blocks until the modal dialog closes; the
                // timer acts from inside the dialog's loop.
                WhenOpen(f => f is AISettingForm, settings =>
                {
                    Field<RadioButton>(settings, "_guiProcessLengthManual").Checked = true;
                    // 6000 samples is more than one 4000-sample read, so Run below waits until the
                    // analysed data has 6000 rows.
                    Field<NumericUpDown>(settings, "_guiProcessLengthInSamples").Value = 6000;
                    Click(settings, "buttonOK_Click");
                });
                Click(ai, "GuiDisplaySetting_Click");
                WhenOpen(f => f.GetType().Name == "PluginParamConfigForm", dialog =>
                {
                    Func<Control, IEnumerable<Control>> all = null;
                    // Flattens every descendant control. It is declared as null first so that the
                    // lambda can call itself.
                    all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                    all(dialog).OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                    // A field is the control right after its label.
                    var label = all(dialog).First(c => c is Label && c.Text == "Target channels");
                    label.Parent.Controls[label.Parent.Controls.IndexOf(label) + 1].Text = "0";
                    all(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Click(ai, "GuiPreprocessPlugin_Click");

                // The saved first processor must target only column 0, AI0.
                var saved = JsonDocument.Parse(File.ReadAllText(FilterFile)).RootElement.GetProperty("Processors")[0];
                Assert.Equal("0", saved.GetProperty("TargetDataColumnIndexesExpression").GetString());
                Run(ai, "GuiStartOrStop_Click", () => TimeView.AnalysisCount > 0 && Field<double[,]>(TimeView, "_analysisedData").GetLength(0) == 6000);
                // Only the filtered channel is renamed.
                Assert.Equal(new object[] { "AI0_Filter1", "AI1" }, new[] { 0, 1 }.Select(r => Cell(TimeView, "_guiGeneralAnalysisResult", r, "GenernalResultChannelName")));
                // The 6 kHz tone lies above the 5 kHz stop edge (0.25 × 20000), so AI0's RMS falls
                // near zero, while the unfiltered AI1 keeps √0.5.
                Assert.InRange(Number(TimeView, "_guiGeneralAnalysisResult", 0, "RmsValue"), 0, 0.1);
                Assert.Equal(Math.Sqrt(0.5), Number(TimeView, "_guiGeneralAnalysisResult", 1, "RmsValue"), 2);
            });
        }
    }
}
