/*
 * Exercises the analysis views the way the program hosts them, with the test thread serving as the
 * UI thread. Host shows a view as a page of a DockContainer. Analyse then runs
 * SetSamplingInformation, Start and CommitData in that order, waits for a first analysis and
 * stops. The tests read the result grids by column name. Blocks are made waves sampled at Rate,
 * and the modal dialogs the views open are answered through WhenOpen, which is armed before the
 * click that shows them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.SignalAnalysisView;
using Xunit;
using static JalvaVio.Tests.UiTest;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The analysis views as the program drives them: a page of the dock container, SetSamplingInformation,
    /// Start, CommitData of a [samples, channels] block, then the results the view shows.
    /// </summary>
    public class SignalAnalysisViewTests
    {
        /// <summary>
        /// At 10 kHz a block of 10000 samples spans exactly one second, so the 50 Hz, 100 Hz and 1
        /// kHz test signals each fit whole periods.
        /// </summary>
        const double Rate = 10000;

        static Form Host(Form view)
        {
            // A shown form with room for the view, so its controls get handles and sizes.
            var host = new Form { Width = 1200, Height = 800 };
            var container = new DockContainer { Dock = DockStyle.Fill };
            host.Controls.Add(container);
            host.Show();
            container.AddPage(view.Text, view);
            // Lets the page lay out before the test drives the view.
            Application.DoEvents();
            return host;
        }

        static void Analyse(ISignalAnalysisView view, string[] channels, Action commit)
        {
            // Sampling information comes first because it names the channels the committed columns
            // belong to; Stop comes only once at least one analysis has finished.
            view.SetSamplingInformation(channels, Rate);
            view.Start();
            commit();
            PumpUntil(() => view.AnalysisCount > 0);
            view.Stop();
        }

        /// <summary>[samples, channels] block with one made wave per channel.</summary>
        static double[,] Block(int samples, params Func<double, double>[] waves)
        {
            var data = new double[samples, waves.Length];
            for (int i = 0; i < samples; i++)
            {
                for (int c = 0; c < waves.Length; c++)
                {
                    // Sample i is taken at time i / Rate; for example, sample 2500 is at 0.25 s.
                    data[i, c] = waves[c](i / Rate);
                }
            }
            return data;
        }

        /// <summary>
        /// Reads a cell by column name and converts it, whatever numeric type the grid holds.
        /// </summary>
        static double Cell(DataGridView grid, int row, string column) => Convert.ToDouble(grid.Rows[row].Cells[column].Value);

        [Fact]
        public void TimeViewMeasuresEachChannelOfTheBlock()
        {
            var view = new RealWaveformTimeDomainAnalysisView();
            var host = Host(view);
            // The user ticks Vpp, which is off by default.
            Field<CheckBox>(view, "_guiCheckBoxGeneralVpp").Checked = true;
            // Channel 0: 1 V DC plus a 2 V, 50 Hz sine. Channel 1: 0/5 V pulses at 100 Hz, 25 % duty.
            var data = Block(10000, t => 1 + 2 * Math.Sin(2 * Math.PI * 50 * t), t => Math.Round(t * Rate) % 100 < 25 ? 5 : 0);
            Analyse(view, new[] { "ai0", "ai1" }, () => view.CommitData(data));

            var general = Field<DataGridView>(view, "_guiGeneralAnalysisResult");
            // Channel 0 has mean 1, RMS sqrt(1² + 2²/2) = sqrt(3) and peak-to-peak 2·2 = 4,
            // checked to two places.
            Assert.Equal(1, Cell(general, 0, "AverageValue"), 3);
            Assert.Equal(Math.Sqrt(3), Cell(general, 0, "RmsValue"), 3);
            Assert.Equal(4, Cell(general, 0, "PeakToPeakValue"), 2);
            // Channel 1 is 5 V on 25 of every 100 samples, giving mean 5·0.25 = 1.25, RMS
            // sqrt(25·0.25) = 2.5 and peak-to-peak 5.
            Assert.Equal(1.25, Cell(general, 1, "AverageValue"), 3);
            Assert.Equal(2.5, Cell(general, 1, "RmsValue"), 3);
            Assert.Equal(5, Cell(general, 1, "PeakToPeakValue"), 3);
            var pulse = Field<DataGridView>(view, "_guiPulseAnalysisResult");
            // A period of 100 samples at 10 kHz is 100 Hz, and 25 high samples out of 100 give 25
            // % duty.
            Assert.Equal(100, Cell(pulse, 1, "PulseFrequency"), 0);
            Assert.Equal(25, Cell(pulse, 1, "PulseDutyCycle"), 0);
            host.Close();
        }

        [Fact]
        public void FrequencyViewFindsPeakThdAndSkew()
        {
            var view = new RealWaveformFrequencyDomainAnalysisView();
            var host = Host(view);
            // Channel 0: 1 kHz sine with a 10 % second harmonic; channel 1: the same tone 30 degrees later.
            var data = Block(10000,
                t => Math.Sin(2 * Math.PI * 1000 * t) + 0.1 * Math.Sin(2 * Math.PI * 2000 * t),
                t => Math.Sin(2 * Math.PI * 1000 * t + Math.PI / 6));
            Analyse(view, new[] { "ai0", "ai1" }, () => view.CommitData(data));

            var peak = Field<DataGridView>(view, "_guiSpectrumPeakAnalysisResult");
            // Both channels peak at the 1 kHz tone, since the second harmonic is ten times
            // smaller.
            Assert.Equal(1000, Cell(peak, 0, "SpectrumPeakFrequency"), 0);
            Assert.Equal(1000, Cell(peak, 1, "SpectrumPeakFrequency"), 0);
            var harmonic = Field<DataGridView>(view, "_guiHarmonicAnalysisResult");
            Assert.Equal(1000, Cell(harmonic, 0, "HarmonicFundermentalFreq"), 0);
            Assert.Equal(20, Cell(harmonic, 0, "THDValue"), 1);
            var skew = Field<DataGridView>(view, "_guiInterchannelSkewResult");
            // Row 0 reads 0; row 1 is checked by magnitude only, so the sign of the skew does not
            // matter.
            Assert.Equal(0, Cell(skew, 0, "InterchannelSkewCurrentValue"), 1);
            Assert.Equal(30, Math.Abs(Cell(skew, 1, "InterchannelSkewCurrentValue")), 1);
            host.Close();
        }

        [Fact]
        public void DigitalViewExportsEachLineAsAColumnOfBits()
        {
            var view = new DynamicDIAnalysisView();
            var host = Host(view);
            // One byte per sample for the eight-line port, four samples in all.
            var pattern = new byte[,] { { 0x01 }, { 0x82 }, { 0xFF }, { 0x00 } };
            Analyse(view, Enumerable.Range(0, 8).Select(i => "port0/line" + i).ToArray(), () => view.CommitData(pattern));

            var path = Path.Combine(Path.GetTempPath(), "di" + Guid.NewGuid().ToString("N") + ".csv");
            // Armed before the click, because the save dialog blocks until it is answered.
            AnswerSaveDialog(path);
            Field<ToolStripMenuItem>(view, "saveSamplesButton").PerformClick();

            var lines = File.ReadAllLines(path);
            // The header names the lines in the channel order given to SetSamplingInformation;
            // each later row is one sample.
            Assert.Equal("port0/line0,port0/line1,port0/line2,port0/line3,port0/line4,port0/line5,port0/line6,port0/line7", lines[0]);
            Assert.Equal(new[] { "1,0,0,0,0,0,0,0", "0,1,0,0,0,0,0,1", "1,1,1,1,1,1,1,1", "0,0,0,0,0,0,0,0" }, lines.Skip(1));
            host.Close();
        }

        /// <summary>Fills the file name of the next save dialog and presses Save.</summary>
        static void AnswerSaveDialog(string path) => WhenOpen(f => f.Text == "Save As", dialog =>
        {
            // The second ComboBox of exactly that type, not a subclass, receives the file name.
            dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
        });

        /// <summary>Acts on the next modal form that matches, once it is open.</summary>
        static void WhenOpen(Func<Form, bool> match, Action<Form> act)
        {
            // Ticks on the UI thread, so it also runs inside the modal loop of a dialog that opens
            // later.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form != null)
                {
                    // Disposed before acting, so it fires only once even if act opens another form
                    // or blocks.
                    timer.Dispose();
                    act(form);
                }
            };
            // Returns at once; while no form matches, the timer keeps ticking.
            timer.Start();
        }

        [Fact]
        public void UncheckingATabInTheSelectionHidesItFromTheView()
        {
            var view = new RealWaveformTimeDomainAnalysisView();
            var host = Host(view);
            var tabs = Field<TabControl>(view, "_guiFunctionTab");
            // The tab control starts with every tab the view names.
            Assert.Equal(view.GetAnalysisTabNames(), tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

            var select = new AnalysisTabSelectForm(view);
            select.Show();
            // Unchecking the first of the two items and pressing OK disables the first tab.
            Field<CheckedListBox>(select, "checkedListBoxItems").SetItemChecked(0, false);
            Field<Button>(select, "buttonOK").PerformClick();

            Assert.Equal(new[] { false, true }, view.EnableStateOfAnalysisTabs);
            // Only the second tab remains.
            Assert.Equal(new[] { view.GetAnalysisTabNames()[1] }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            host.Close();
        }

        [Fact]
        public void ChartSettingPutsTheTimeAxisInSeconds()
        {
            var view = new RealWaveformTimeDomainAnalysisView();
            var host = Host(view);
            // Armed before the chart setting button is clicked, because its dialog is modal.
            WhenOpen(f => f is TimeDomainAnalysisChartSetting, setting =>
            {
                // Chooses time rather than sample count for the x axis.
                Field<RadioButton>(setting, "radioButtonTime").Checked = true;
                Field<Button>(setting, "buttonOK").PerformClick();
            });
            Field<ToolStripButton>(view, "toolStripButtonChartSetting").PerformClick();
            Analyse(view, new[] { "ai0" }, () => view.CommitData(Block(1000, t => t)));

            // The x axis no longer counts samples.
            Assert.False(view.IsXcoordSampleCount);
            // The spacing the chart plots the samples with.
            Assert.Equal(1 / Rate, Field<double>(view, "_xScale"));
            host.Close();
        }

        [Fact]
        public void BadToneFrequencyIsReportedAndListedInTheErrorWindow()
        {
            var view = new RealWaveformFrequencyDomainAnalysisView();
            var host = Host(view);
            // The user types a frequency that is not a number into the tone list.
            Field<DataGridView>(view, "_guiToneAnalysisFreqList").Rows[0].Cells[1].Value = "1 kHz";
            // A clean 1 kHz sine, so the bad tone entry is the only thing that can fail.
            Analyse(view, new[] { "ai0" }, () => view.CommitData(Block(10000, t => Math.Sin(2 * Math.PI * 1000 * t))));

            var bar = Field<ToolStripStatusLabel>(view, "_guiToolStripExceptionBar");
            // The status bar reports the failed tone analysis.
            Assert.Equal("Error", bar.Text);
            string[] listed = null;
            WhenOpen(f => f is RenbeTec.GUI.SignalAnalysisView.Sub_Form.ErrorDisplayForm, errors =>
            {
                listed = Field<ListView>(errors, "listViewErrors").Items.Cast<ListViewItem>()
                    .Select(i => i.SubItems[1].Text + ": " + i.SubItems[2].Text).ToArray();
                errors.Close();
            });
            // Clicking the bar opens the error list, which the armed handler reads and closes.
            bar.PerformClick();

            // The list starts with a NoError entry that has empty text, followed by the tone
            // failure.
            Assert.Equal("NoError: ", listed[0]);
            Assert.StartsWith("AlgorithmException: Tone analysis frequency list invalid.", listed[1]);
            host.Close();
        }

        [Fact]
        public void SaveMeasurementWritesEachAnalysisIntoTheChosenFolder()
        {
            var view = new RealWaveformFrequencyDomainAnalysisView();
            var host = Host(view);
            Analyse(view, new[] { "ai0" }, () => view.CommitData(Block(10000, t => Math.Sin(2 * Math.PI * 1000 * t))));
            // Mono's folder dialog offers the folders under the desktop folder.
            var desktop = Path.Combine(Path.GetTempPath(), "desk" + Guid.NewGuid().ToString("N"));
            // The results folder lies under the desktop folder, so the dialog can select it.
            var folder = Directory.CreateDirectory(Path.Combine(desktop, "results")).FullName;
            // Points the dialog's desktop at the temporary folder.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            WhenOpen(f => f.Text == "Browse For Folder", dialog =>
            {
                var tree = dialog.Controls.OfType<TreeView>().Single();
                // Sets the tree's SelectedPath property by reflection, whether it is public or
                // not, to choose the folder without clicking.
                tree.GetType().GetProperty("SelectedPath", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(tree, folder);
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            Field<ToolStripMenuItem>(view, "saveAnalysisToolStripMenuItem").PerformClick();

            // Files are named with the analysis after the last underscore, giving one file for
            // each of the frequency view's five analyses.
            Assert.Equal(new[] { "HarmonicAnalysis", "InterchannelSkew", "NoiseAnalysis", "SpectrumPeak", "ToneAnalysis" },
                Directory.GetFiles(folder).Select(f => Path.GetFileNameWithoutExtension(f).Split('_').Last()).OrderBy(n => n));
            // Row 1 of the spectrum peak file holds the channel name and the peak frequency.
            var peak = File.ReadAllLines(Directory.GetFiles(folder, "*_SpectrumPeak.csv").Single())[1].Split(',');
            Assert.Equal("ai0", peak[0]);
            Assert.Equal(1000, double.Parse(peak[1]), 0);
            host.Close();
        }
    }
}
