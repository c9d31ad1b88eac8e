using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RenbeTec.GUI.Public;
using RenbeTec.GUI.SignalAnalysisView;
using RenbeTec.GUI.WaveformFileViewer;
using SeeSharpTools.JY.File;
using Xunit;
using static JalvaVio.Tests.UiTest;

namespace JalvaVio.Tests
{
    /// <summary>
    /// File playback as MainForm opens it: a WaveformFileView page of the dock container, a file
    /// picked through its buttons and dialogs, then played into its time view.
    /// </summary>
    public class WaveformFileViewTests
    {
        const double Rate = 10000;

        static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "wfv" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Made as MainForm makes it, hosted as a page of the Unix dock container.</summary>
        static (Form, WaveformFileView) Host()
        {
            var view = new WaveformFileView(NewFolder());
            view.TopLevel = false;
            view.FormBorderStyle = FormBorderStyle.None;
            var host = new Form { Width = 1200, Height = 800 };
            var container = new DockContainer { Dock = DockStyle.Fill };
            host.Controls.Add(container);
            host.Show();
            container.AddPage(view.Text, view);
            Application.DoEvents();
            return (host, view);
        }

        /// <summary>Runs the action on the next open form whose title or type name matches.</summary>
        static void Answer(string title, Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f.Text == title || f.GetType().Name == title) && f.Visible);
                if (form == null)
                {
                    return;
                }
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        /// <summary>Types the path into the next file dialog with this title and presses its button.</summary>
        static void AnswerFileDialog(string title, string button, string path) => Answer(title, dialog =>
        {
            dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        });

        static void AnswerOpenDialog(string path) => AnswerFileDialog("Open", "Open", path);

        static void Click(WaveformFileView view, string button) => Field<ToolStripButton>(view, button).PerformClick();

        /// <summary>Plays the opened file to its end and returns the time view it played into.</summary>
        static RealWaveformTimeDomainAnalysisView Play(WaveformFileView view)
        {
            var timeView = Field<RealWaveformTimeDomainAnalysisView>(view, "_timeView");
            Click(view, "_guiPlay");
            PumpUntil(() => Field<ToolStripButton>(view, "_guiPlay").Enabled && timeView.AnalysisCount > 0);
            return timeView;
        }

        static double Cell(RealWaveformTimeDomainAnalysisView timeView, int row, string column) =>
            Convert.ToDouble(Field<DataGridView>(timeView, "_guiGeneralAnalysisResult").Rows[row].Cells[column].Value);

        /// <summary>Rate, names and the DC, max and min of each channel the view measured.</summary>
        static void AssertPlayed(RealWaveformTimeDomainAnalysisView timeView, double rate, string[] names, params (double dc, double max, double min)[] channels)
        {
            Assert.Equal(rate, Field<double>(timeView, "_sampleRate"), 6);
            Assert.Equal(names, Field<string[]>(timeView, "_channelNames"));
            for (int c = 0; c < channels.Length; c++)
            {
                Assert.Equal(channels[c].dc, Cell(timeView, c, "AverageValue"), 3);
                Assert.Equal(channels[c].max, Cell(timeView, c, "MaxValue"), 3);
                Assert.Equal(channels[c].min, Cell(timeView, c, "MinValue"), 3);
            }
        }

        /// <summary>Writes a header of two channels, left and right, with the given type and gains.</summary>
        static void WriteHeader(string wvf, long length, DataType type, double scale)
        {
            var file = new AnalogWaveformFile(wvf, FileOperation.Create);
            file.SampleRate = Rate;
            file.DataType = type;
            file.DataLength = length;
            file.NumberOfChannels = 2;
            file.Channels = new List<ChannelInfo> { new ChannelInfo { Name = "left", Scale = scale }, new ChannelInfo { Name = "right", Scale = scale } };
            file.Close();
        }

        // Left: a 50 Hz sine of 1 V. Right: a 120 Hz cosine of 2 V on 0.5 V. 2 s in all.
        static double Left(int i) => Math.Sin(2 * Math.PI * 50 * i / Rate);
        static double Right(int i) => 0.5 + 2 * Math.Cos(2 * Math.PI * 120 * i / Rate);
        const int Length = 20000;

        [Fact]
        public void WvfWithTwoSinesPlaysIntoTheTimeView()
        {
            var wvf = Path.Combine(NewFolder(), "sine.wvf");
            WriteHeader(wvf, Length, DataType.Double, 1);
            using (var writer = new BinaryWriter(new FileStream(wvf, FileMode.Append)))
            {
                for (int i = 0; i < Length; i++)
                {
                    writer.Write(Left(i));
                    writer.Write(Right(i));
                }
            }
            var (host, view) = Host();
            AnswerOpenDialog(wvf);
            Click(view, "_guiOpen");

            var timeView = Play(view);
            AssertPlayed(timeView, Rate, new[] { "left", "right" }, (0, 1, -1), (0.5, 2.5, -1.5));
            Assert.StartsWith("20000 / 20000 samples", Field<ToolStripLabel>(view, "_guiPosition").Text);
            host.Close();
        }

        [Fact]
        public void BinOfScaledInt16PlaysWithItsWvfHeaderAndSavedPairFromItsWvf()
        {
            // As Record mode writes it: counts of 1 mV in the .bin, the gain in the .wvf beside it,
            // whose own length field is left at 0.
            var dir = NewFolder();
            WriteHeader(Path.Combine(dir, "rec.wvf"), 0, DataType.Int16, 0.001);
            using (var writer = new BinaryWriter(File.Create(Path.Combine(dir, "rec.bin"))))
            {
                for (int i = 0; i < Length; i++)
                {
                    writer.Write((short)Math.Round(Left(i) * 1000));
                    writer.Write((short)Math.Round(Right(i) * 1000));
                }
            }
            var (host, view) = Host();
            AnswerOpenDialog(Path.Combine(dir, "rec.bin"));
            Click(view, "_guiOpen");

            var timeView = Play(view);
            AssertPlayed(timeView, Rate, new[] { "left", "right" }, (0, 1, -1), (0.5, 2.5, -1.5));
            Assert.StartsWith("20000 / 20000 samples", Field<ToolStripLabel>(view, "_guiPosition").Text);

            // Save Waveform of the last 1000-sample frame over an earlier pair, old.bin with its
            // .wvf; then the user picks the .wvf of the new pair, which holds only its header.
            File.Copy(Path.Combine(dir, "rec.bin"), Path.Combine(dir, "old.bin"));
            File.Copy(Path.Combine(dir, "rec.wvf"), Path.Combine(dir, "old.wvf"));
            AnswerFileDialog("Save As", "Save", Path.Combine(dir, "old.bin"));
            // Mono's file dialog asks, in a box titled Save, whether to replace old.bin.
            Answer("Save", box => box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            using (MessageGuard())
            {
                Field<ToolStripMenuItem>(timeView, "saveSamplesButton").PerformClick();
            }
            AnswerOpenDialog(Path.Combine(dir, "old.wvf"));
            Click(view, "_guiOpen");

            Assert.StartsWith("0 / 1000 samples", Field<ToolStripLabel>(view, "_guiPosition").Text);
            AssertPlayed(Play(view), Rate, new[] { "left", "right" }, (0, 1, -1), (0.5, 2.5, -1.5));
            host.Close();
        }

        /// <summary>Imports the CSV through the import form: browse, parse, OK.</summary>
        static void ImportCsv(WaveformFileView view, string csv, Action<Form> beforeParse, Action<Form> beforeOK = null)
        {
            Answer("Import Custom CSV Waveform File", form =>
            {
                Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                AnswerOpenDialog(csv);
                ((Button)find("_guiBrowseDataFile")).PerformClick();
                beforeParse(form);
                ((Button)find("_guiParseButton")).PerformClick();
                beforeOK?.Invoke(form);
                ((Button)find("_guiOK")).PerformClick();
            });
            Click(view, "_guiImportCsv");
        }

        /// <summary>A time column in seconds, then a and b; 1000 rows at 1 kS/s.</summary>
        static string MakeCsv()
        {
            var csv = Path.Combine(NewFolder(), "made.csv");
            File.WriteAllLines(csv, new[] { "Time,a,b" }.Concat(Enumerable.Range(0, 1000).Select(i =>
                string.Format("{0},{1},{2}", i / 1000.0, i % 2 == 0 ? 1.5 : 0.5, -2 - i / 1000.0))));
            return csv;
        }

        [Fact]
        public void CustomCsvGoesThroughTheImportAndPlaysBack()
        {
            var (host, view) = Host();
            ImportCsv(view, MakeCsv(), form => { });

            var timeView = Play(view);
            AssertPlayed(timeView, 1000, new[] { "a", "b" }, (1, 1.5, 0.5), (-2.4995, -2, -2.999));
            host.Close();
        }

        [Fact]
        public void ParseWritesDoublesWhateverDataTypeWasPickedBefore()
        {
            // The .bin always holds doubles, so Parse sets the type back to Double; else the .wvf
            // names Int16 and the samples read back as garbage.
            var (host, view) = Host();
            ImportCsv(view, MakeCsv(), form =>
            {
                var type = (ComboBox)form.Controls.Find("_guiDataType", true).Single();
                type.SelectedIndex = type.Items.IndexOf("Int16");
            });

            var timeView = Play(view);
            AssertPlayed(timeView, 1000, new[] { "a", "b" }, (1, 1.5, 0.5));
            host.Close();
        }

        [Fact]
        public void ImportPreviewsAnEmptyCsvAndWritesNothingBeforeAParse()
        {
            // An empty CSV is browsed first; then a CSV with data gets a .wvf's sampling
            // information through Load, and OK is pressed without Parse.
            var dir = NewFolder();
            var empty = Path.Combine(dir, "empty.csv");
            File.WriteAllText(empty, "");
            var csv = MakeCsv();
            WriteHeader(Path.Combine(dir, "info.wvf"), Length, DataType.Double, 1);
            var (host, view) = Host();
            string shown = null;
            Answer("Import Custom CSV Waveform File", form =>
            {
                Func<string, Button> find = name => (Button)form.Controls.Find(name, true).Single();
                AnswerOpenDialog(empty);
                find("_guiBrowseDataFile").PerformClick();
                AnswerOpenDialog(csv);
                find("_guiBrowseDataFile").PerformClick();
                AnswerOpenDialog(Path.Combine(dir, "info.wvf"));
                find("_guiLoad").PerformClick();
                Answer("MessageBoxForm", box =>
                {
                    shown = Field<string>(box, "msgbox_text");
                    box.Close();
                });
                find("_guiOK").PerformClick();
                form.Close();
            });
            Click(view, "_guiImportCsv");

            Assert.Equal("Data file is not parsed.", shown);
            Assert.False(File.Exists(Path.ChangeExtension(csv, ".wvf")));
            host.Close();
        }

        [Fact]
        public void ScaleGainAppliedUnderACommaDecimalCultureIsWrittenAsComputed()
        {
            var csv = MakeCsv();
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var (host, view) = Host();
                ImportCsv(view, csv, form => { }, form =>
                {
                    var type = (ComboBox)form.Controls.Find("_guiDataType", true).Single();
                    type.SelectedIndex = type.Items.IndexOf("Int16");
                    ((NumericUpDown)form.Controls.Find("_guiChannelRange", true).Single()).Value = 10;
                    ((Button)form.Controls.Find("_guiApplyScaleCoefficient", true).Single()).PerformClick();
                });
                host.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var wvf = new AnalogWaveformFile(Path.ChangeExtension(csv, ".wvf"), FileOperation.Read);
            Assert.Equal(10 / 32767.0, wvf.Channels[0].Scale, 12);
            wvf.Close();
        }

        [Theory]
        [InlineData(true, 1000)]
        [InlineData(false, 1)]
        public void ChartExportCsvPlaysInTimeAndIndexMode(bool timeMode, double rate)
        {
            // X, ch0, X, ch1: the X columns hold seconds in time mode and the row index otherwise.
            var csv = Path.Combine(NewFolder(), "chart.csv");
            File.WriteAllLines(csv, new[] { "X,up,X,down" }.Concat(Enumerable.Range(0, 1000).Select(i =>
            {
                var x = timeMode ? i / 1000.0 : i;
                return string.Format("{0},{1},{0},{2}", x, i / 999.0, -i / 999.0);
            })));
            var (host, view) = Host();
            AnswerOpenDialog(csv);
            Click(view, "_guiOpenChartCsv");

            var timeView = Play(view);
            AssertPlayed(timeView, rate, new[] { "up", "down" }, (0.5, 1, 0), (-0.5, 0, -1));
            host.Close();
        }

        [Theory]
        [InlineData("lonely.bin", "lonely.wvf")]
        [InlineData("bad.wvf", "Not a waveform file")]
        public void MissingOrMalformedFileEndsInItsMessage(string name, string message)
        {
            // A .bin without its .wvf header beside it; a .wvf that holds text.
            var path = Path.Combine(NewFolder(), name);
            File.WriteAllText(path, new string('x', 400));
            var (host, view) = Host();
            string shown = null;
            AnswerOpenDialog(path);
            Answer("Error", box =>
            {
                shown = Field<string>(box, "msgbox_text");
                box.Close();
            });
            Click(view, "_guiOpen");

            Assert.Contains(message, shown);
            Assert.False(Field<ToolStripButton>(view, "_guiPlay").Enabled);
            host.Close();
        }
    }
}
