using RenbeTec.GUI.SignalAnalysisView;
using RenbeTec.WaveformFileEx;
using SeeSharpTools.JY.File;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace RenbeTec.GUI.WaveformFileViewer
{
    /// <summary>
    /// Plays a waveform file into a time domain view block by block, as the AI window shows live
    /// data. A .wvf is read as it is; a .bin is read with the .wvf of the same name beside it as
    /// its header. A custom CSV goes through CustomCSVWaveformFileImportForm and a chart-export
    /// CSV through EasyChartXCSVWaveformFileParser; both end as a .bin with its .wvf.
    /// </summary>
    public class WaveformFileView : DockContent
    {
        /// <summary>
        /// Each tick plays the samples of this much time, so a file plays at its own pace, but at
        /// least MinBlockSize samples, so slow files still give blocks worth analysing.
        /// </summary>
        private const int PlayIntervalMilliseconds = 100;
        private const long MinBlockSize = 1000;

        public WaveformFileView(string configFileDirectory)
        {
            // The folder of the last opened file is remembered here between sessions.
            _lastFolderFilePath = Path.Combine(configFileDirectory, "WaveformFileViewFolder.txt");
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _guiToolStrip = new ToolStrip();
            _guiOpen = new ToolStripButton("Open...", null, GuiOpen_Click);
            _guiImportCsv = new ToolStripButton("Import CSV...", null, GuiImportCsv_Click);
            _guiOpenChartCsv = new ToolStripButton("Open Chart CSV...", null, GuiOpenChartCsv_Click);
            _guiPlay = new ToolStripButton("Play", null, GuiPlay_Click) { Enabled = false };
            _guiStop = new ToolStripButton("Stop", null, GuiStop_Click) { Enabled = false };
            _guiPosition = new ToolStripLabel("No file");
            _guiToolStrip.Items.AddRange(new ToolStripItem[] { _guiOpen, _guiImportCsv, _guiOpenChartCsv, new ToolStripSeparator(), _guiPlay, _guiStop, new ToolStripSeparator(), _guiPosition });

            _guiPositionBar = new TrackBar { Dock = DockStyle.Top, TickStyle = TickStyle.None, Enabled = false };
            _guiPositionBar.Scroll += GuiPositionBar_Scroll;

            _timeView = new RealWaveformTimeDomainAnalysisView();
            // The view is a form of its own, hosted here as a child control.
            _timeView.TopLevel = false;
            _timeView.FormBorderStyle = FormBorderStyle.None;
            _timeView.Dock = DockStyle.Fill;

            _playTimer = new Timer { Interval = PlayIntervalMilliseconds };
            _playTimer.Tick += PlayTimer_Tick;

            Text = "File Playback";
            ClientSize = new System.Drawing.Size(1000, 700);
            Controls.Add(_timeView);
            Controls.Add(_guiPositionBar);
            Controls.Add(_guiToolStrip);
            _timeView.Show();
            FormClosing += WaveformFileView_FormClosing;
        }

        private void GuiOpen_Click(object sender, EventArgs e)
        {
            string path = AskFileName("Waveform File (*.wvf;*.bin)|*.wvf;*.bin");
            if (path == null)
                return;
            try
            {
                OpenWaveformFile(path);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void GuiImportCsv_Click(object sender, EventArgs e)
        {
            try
            {
                using (var importForm = new CustomCSVWaveformFileImportForm())
                {
                    if (importForm.ShowDialog() != DialogResult.OK)
                        return;
                    // The import writes the samples to the .bin beside the .wvf it names.
                    OpenWaveformFile(Path.ChangeExtension(importForm.FileName, ".bin"));
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void GuiOpenChartCsv_Click(object sender, EventArgs e)
        {
            string path = AskFileName("CSV File (*.csv)|*.csv");
            if (path == null)
                return;
            try
            {
                ParsedData parsedData = EasyChartXCSVWaveformFileParser.ParseCsv(path);
                // In time mode the first column holds seconds, so 1001 points from 0 to 0.1 give
                // 10000 S/s. In index mode it counts samples, so one sample stands for one second.
                double sampleRate = 1;
                if (parsedData.Mode == CoordinateMode.Time && parsedData.Count > 1)
                    sampleRate = (parsedData.Count - 1) / (parsedData.XAxis[parsedData.Count - 1] - parsedData.XAxis[0]);

                // The samples go to a temporary .bin with its .wvf, removed when the file is closed.
                string basePath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(path) + "_" + Guid.NewGuid().ToString("N"));
                var wvf = new AnalogWaveformFile(basePath + ".wvf", FileOperation.Create);
                wvf.SampleRate = sampleRate;
                wvf.DataType = DataType.Double;
                wvf.DataLength = parsedData.Count;
                wvf.NumberOfChannels = parsedData.OrderedChannelNameList.Count;
                wvf.Channels = parsedData.OrderedChannelNameList.Select(name => new ChannelInfo { Name = name }).ToList();
                wvf.Close();
                var data = parsedData.InterlacedChannelData;
                var bytes = new byte[data.Length * sizeof(double)];
                Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
                File.WriteAllBytes(basePath + ".bin", bytes);

                OpenWaveformFile(basePath + ".bin");
                _temporaryBasePath = basePath;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// A .bin is read with the .wvf of the same name as its header and its length comes from
        /// its size; any other file is read as a .wvf holding its samples, or as the header of the
        /// .bin beside it when it holds none.
        /// </summary>
        private void OpenWaveformFile(string path)
        {
            CloseFile();
            var reader = new AnalogWaveformStreamFileReader { FilePath = path };
            bool isBinaryFile = string.Equals(Path.GetExtension(path), ".bin", StringComparison.OrdinalIgnoreCase);
            if (isBinaryFile)
            {
                reader.FileFormat = AnalogWaveformFileFormat.BinaryFile;
                reader.BinaryFile.SamplingInfoFilePath = Path.ChangeExtension(path, ".wvf");
            }
            else
            {
                reader.FileFormat = AnalogWaveformFileFormat.JYAnalogWaveformFile;
            }
            reader.Open();

            AnalogWaveformFile header = reader.AnalogWaveformFile;
            if (isBinaryFile)
                _length = (new FileInfo(path).Length - reader.BinaryFile.DataStartOffset) / (AnalogWaveformFile.GetBytesPerElement(header.DataType) * header.NumberOfChannels);
            else
            {
                // Seeking stops at the last sample in the file, whatever length the header gives.
                reader.SetFilePosition(header.DataLength);
                _length = reader.GetFilePosition();
                reader.SetFilePosition(0);
                // The .wvf of a .bin/.wvf pair holds only the header: the recording is in the .bin.
                string binPath = Path.ChangeExtension(path, ".bin");
                if (_length == 0 && File.Exists(binPath))
                {
                    reader.Close();
                    OpenWaveformFile(binPath);
                    return;
                }
            }
            _numberOfChannels = header.NumberOfChannels;
            _channelNames = header.Channels.Select(c => c.Name).ToArray();
            _sampleRate = header.SampleRate;
            // For example, 100000 S/s plays 10000 samples a tick, and 100 S/s plays 1000.
            _blockSize = Math.Max(MinBlockSize, (long)(_sampleRate * PlayIntervalMilliseconds / 1000));
            _reader = reader;
            _position = 0;

            _guiPositionBar.Maximum = (int)_length;
            _guiPositionBar.Enabled = true;
            _guiPlay.Enabled = true;
            ShowPosition();
        }

        private void GuiPlay_Click(object sender, EventArgs e)
        {
            try
            {
                // A file played to its end starts again from the beginning.
                if (_position >= _length)
                {
                    _reader.SetFilePosition(0);
                    _position = 0;
                }
                _timeView.SetSamplingInformation(_channelNames, _sampleRate);
                _timeView.Start();
                _playTimer.Start();
                _guiPlay.Enabled = false;
                _guiStop.Enabled = true;
                _guiOpen.Enabled = _guiImportCsv.Enabled = _guiOpenChartCsv.Enabled = false;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void GuiStop_Click(object sender, EventArgs e)
        {
            StopPlaying();
        }

        private void StopPlaying()
        {
            _playTimer.Stop();
            _timeView.Stop();
            _guiPlay.Enabled = _reader != null;
            _guiStop.Enabled = false;
            _guiOpen.Enabled = _guiImportCsv.Enabled = _guiOpenChartCsv.Enabled = true;
        }

        /// <summary>
        /// Reads the next block, [samples, channels] scaled by each channel's gain and offset, and
        /// hands it to the view; playing stops at the end of the file.
        /// </summary>
        private void PlayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                long count = Math.Min(_blockSize, _length - _position);
                if (count <= 0)
                {
                    StopPlaying();
                    return;
                }
                var block = new double[count, _numberOfChannels];
                _reader.Read(block, true);
                _timeView.CommitData(block);
                _position = _reader.GetFilePosition();
                ShowPosition();
            }
            catch (Exception ex)
            {
                StopPlaying();
                ShowError(ex);
            }
        }

        private void GuiPositionBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                _reader.SetFilePosition(_guiPositionBar.Value);
                _position = _guiPositionBar.Value;
                ShowPosition();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void ShowPosition()
        {
            _guiPositionBar.Value = (int)Math.Min(_position, _guiPositionBar.Maximum);
            _guiPosition.Text = string.Format("{0} / {1} samples, {2:F3} / {3:F3} s", _position, _length, _position / _sampleRate, _length / _sampleRate);
        }

        private void CloseFile()
        {
            _reader?.Close();
            _reader = null;
            _guiPlay.Enabled = false;
            _guiPositionBar.Enabled = false;
            _guiPosition.Text = "No file";
            if (_temporaryBasePath != null)
            {
                File.Delete(_temporaryBasePath + ".wvf");
                File.Delete(_temporaryBasePath + ".bin");
                _temporaryBasePath = null;
            }
        }

        private void WaveformFileView_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopPlaying();
            CloseFile();
        }

        /// <summary>
        /// The dialog starts in the folder of the last opened file; returns null on cancel.
        /// </summary>
        private string AskFileName(string filter)
        {
            using (var dialog = new OpenFileDialog { Filter = filter })
            {
                if (File.Exists(_lastFolderFilePath))
                    dialog.InitialDirectory = File.ReadAllText(_lastFolderFilePath);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                Directory.CreateDirectory(Path.GetDirectoryName(_lastFolderFilePath));
                File.WriteAllText(_lastFolderFilePath, Path.GetDirectoryName(dialog.FileName));
                return dialog.FileName;
            }
        }

        private void ShowError(Exception ex)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region Fields
        private ToolStrip _guiToolStrip;
        private ToolStripButton _guiOpen;
        private ToolStripButton _guiImportCsv;
        private ToolStripButton _guiOpenChartCsv;
        private ToolStripButton _guiPlay;
        private ToolStripButton _guiStop;
        private ToolStripLabel _guiPosition;
        private TrackBar _guiPositionBar;
        private RealWaveformTimeDomainAnalysisView _timeView;
        private Timer _playTimer;

        private readonly string _lastFolderFilePath;
        private AnalogWaveformStreamFileReader _reader;
        private string[] _channelNames;
        private int _numberOfChannels;
        private double _sampleRate;
        private long _length;
        private long _position;
        private long _blockSize;
        private string _temporaryBasePath;
        #endregion
    }
}
