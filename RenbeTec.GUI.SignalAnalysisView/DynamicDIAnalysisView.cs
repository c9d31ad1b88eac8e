/*
 * Shows multichannel digital input frames on a chart and lets the user save the last frame shown
 * as a CSV file. Callers set the channel names and sample rate with SetSamplingInformation, then
 * Start launches a background loop, CommitData hands in frames and Stop cancels the loop. Frames
 * move between two queues: CommitData copies each frame into an empty buffer taken from
 * _emptyTrucks and queues it on _dataTrucks. The loop plots it, copies it into _analysisedData for
 * saving and returns the buffer to _emptyTrucks. Start leaves a single buffer in the pool, so
 * frames that arrive while one is pending or being drawn are dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RenbeTec.GUI.SignalAnalysisView.Properties;
using RenbeTec.Public.Struct;
using SeeSharpTools.JY.File;
using SeeSharpTools.JY.GUI.DigitalChart;
using WeifenLuo.WinFormsUI.Docking;
using GuiUtility = RenbeTec.GUI.Public.GuiUtility;

namespace RenbeTec.GUI.SignalAnalysisView
{
    public class DynamicDIAnalysisView : DockContent, IDigitalSignalAnalysisView
    {
        /// <summary>
        /// Minimum time between two plotted frames, measured from the end of the previous frame.
        /// </summary>
        private TimeSpan _frameInterval;
        /// <summary>
        /// Frames processed since the last Start, counted by the background loop for each dequeued
        /// frame, including frames whose plotting failed.
        /// </summary>
        private int _analysisCount;

        /// <summary>
        /// Copy of the most recently processed frame, read by the save handler. CommitData
        /// reallocates it when the frame shape changes, so the copy in the loop always has matching
        /// sizes.
        /// </summary>
        private byte[,] _analysisedData = new byte[1, 1];
        private string[] _channelNames;
        /// <summary>
        /// Used only in the default file name when saving.
        /// </summary>
        private double _sampleRate = 1;
        private static readonly string MyEngineName = "Real Waveform Time Domain Analysis Engine";
        private Task _processEngine;
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Pool of reusable frame buffers. When CommitData finds it empty, the frame is dropped.
        /// </summary>
        private ConcurrentQueue<byte[,]> _emptyTrucks;
        private ConcurrentQueue<byte[,]> _dataTrucks;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStrip _guiToolStrip;
        private System.Windows.Forms.ToolStripButton _guiShowChannelSelection;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripMenuItem saveSamplesButton;
        private SeeSharpTools.JY.GUI.DigitalChart.DigitalChart digitalChart;
        
        /// <summary>
        /// Overwritten from the channel count each time the loop starts.
        /// </summary>
        private DigitalChartInputType digitalChartInputType = DigitalChartInputType.Byte;
        public DynamicDIAnalysisView()
        {
            InitializeComponent();
            _dataTrucks = new ConcurrentQueue<byte[,]>();
            _emptyTrucks = new ConcurrentQueue<byte[,]>();
        }

        public event TaskDataAvailableEventHandler AnalysisCompleted;

        public event TaskCompletedEventHandler TaskCompleted;

        public event AggregateExceptionOccuredEventHandler AggregateExceptionOccured;

        public TimeSpan FrameInterval { get => _frameInterval; set => _frameInterval = value; }

        public int AnalysisCount
        {
            get
            {
                return _analysisCount;
            }
        }

        /// <summary>
        /// Runs on the task created by Start until the token is cancelled. It first picks the chart
        /// element type from the channel count. remarch starts at the count minus 1 and is reduced
        /// by 7, 8 and 16: up to 1 channel gives Bool, up to 8 gives Byte, up to 16 gives
        /// UnsignedShort and up to 32 gives UnsignedInt. For 12 channels, 11 becomes 4 and then -4,
        /// which chooses UnsignedShort. SetSamplingInformation must be called first. The exception
        /// for more than 32 channels is thrown before the try, so it is not reported through
        /// TaskCompleted.
        /// </summary>
        private void ProcessEngine(CancellationTokenSource cancellationTokenSource)
        {
            var resultArg = new TaskCompletedEventArgs();

            Stopwatch stopwatch = new Stopwatch();
            Stopwatch processOnceStopwatch = new Stopwatch();
            var analysisFrame = 100;
            var analysisDelay = new StatisticalNumericScalar(analysisFrame);

            // Holds one reusable output array per element type, each created when a frame first
            // needs it.
            Dictionary<DigitalChartInputType, Array> digitalSignalMap = new Dictionary<DigitalChartInputType, Array>
            {
                { DigitalChartInputType.Bool, null },
                { DigitalChartInputType.Byte, null },
                { DigitalChartInputType.UnsignedShort, null },
                { DigitalChartInputType.UnsignedInt, null }
            };

            int remarch = _channelNames.Length - 1;
            if (remarch <= 0)
                digitalChartInputType = DigitalChartInputType.Bool;
            else
            {
                remarch -= 7;
                if (remarch <= 0)
                    digitalChartInputType = DigitalChartInputType.Byte;
                else
                {
                    remarch -= 8;
                    if (remarch <= 0)
                        digitalChartInputType = DigitalChartInputType.UnsignedShort;
                    else
                    {
                        remarch -= 16;
                        if (remarch <= 0)
                            digitalChartInputType = DigitalChartInputType.UnsignedInt;
                        else
                            throw new Exception("Digital signal channel count is out of support (up to 32), please check the channel count input.");
                    }
                }
            }

            try
            {
                stopwatch.Start();
                while (!cancellationTokenSource.IsCancellationRequested)
                {
                    // Polls every 10 ms until a frame is queued and the interval has passed. With
                    // a zero interval, each queued frame is taken as soon as it is seen.
                    if (_dataTrucks.Count <= 0 || stopwatch.Elapsed < _frameInterval)
                    {
                        Thread.Sleep(10);
                        continue;
                    }

                    byte[,] data;
                    if (_dataTrucks.TryDequeue(out data))
                    {
                        var rows = data.GetLength(0);

                        //for variable rows
                        if (digitalSignalMap[digitalChartInputType] == null || digitalSignalMap[digitalChartInputType].Length != rows)
                        {
                            // The output array is reallocated only when the row count changes, so
                            // frames of the same length reuse one array.
                            switch (digitalChartInputType)
                            {
                                case DigitalChartInputType.Bool:
                                    digitalSignalMap[digitalChartInputType] = new bool[rows];
                                    break;
                                case DigitalChartInputType.Byte:
                                    digitalSignalMap[digitalChartInputType] = new byte[rows];
                                    break;
                                case DigitalChartInputType.UnsignedShort:
                                    digitalSignalMap[digitalChartInputType] = new UInt16[rows];
                                    break;
                                case DigitalChartInputType.UnsignedInt:
                                    digitalSignalMap[digitalChartInputType] = new UInt32[rows];
                                    break;
                                default:
                                    break;
                            }
                        }

                        try
                        {
                            //Transfer the collected digital channel data to supported digital waveform array types
                            TransferToSupportedArrayType(digitalChartInputType, data, digitalSignalMap);

                            // Plotting is marshalled to the UI thread through GuiUtility.
                            GuiUtility.ControlCrossThreadInvoke(this, () =>
                            {
                                switch (digitalChartInputType)
                                {
                                    case DigitalChartInputType.Bool:
                                        digitalChart.Plot(digitalSignalMap[digitalChartInputType] as bool[]);
                                        break;
                                    case DigitalChartInputType.Byte:
                                        digitalChart.Plot(digitalSignalMap[digitalChartInputType] as byte[]);
                                        break;
                                    case DigitalChartInputType.UnsignedShort:
                                        digitalChart.Plot(digitalSignalMap[digitalChartInputType] as UInt16[]);
                                        break;
                                    case DigitalChartInputType.UnsignedInt:
                                        digitalChart.Plot(digitalSignalMap[digitalChartInputType] as UInt32[]);
                                        break;
                                }

                                var seriesCount = digitalChart.Chart.Series.Count;
                            });

                        }
                        catch (Exception ex)
                        {
                            // A failed conversion or plot is reported, and the loop continues with
                            // the next frame.
                            OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, ex.Message, ex));
                        }
                        finally
                        {
                            // This runs even when plotting fails: the interval timer restarts, the
                            // frame is kept for saving and its buffer goes back to the pool.
                            // Without the Enqueue, CommitData would find no free buffer and drop
                            // every later frame.
                            stopwatch.Restart();

                            Array.Copy(data, _analysisedData, data.Length);
                            //Clear data truck
                            _emptyTrucks.Enqueue(data);

                            _analysisCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure ends the loop, and the completion event then carries the
                // error.
                resultArg = new TaskCompletedEventArgs($"{MyEngineName}出错，将结束运行：", ex);
            }
            finally
            {
                OnTaskCompleted(this, resultArg);
            }
        }


        /// <summary>
        /// Packs each row of the frame into one element of the chosen type. Bool takes column 0 of
        /// each row as zero or nonzero. The other cases copy raw bytes from the row-major frame
        /// with Buffer.BlockCopy, so with one, two or four columns each row's bytes land in one
        /// element, column 0 as the low byte on a little-endian machine. For example, the row
        /// 0x01,0x02 becomes the UInt16 0x0201.
        /// </summary>
        private void TransferToSupportedArrayType(DigitalChartInputType dType, byte[,] orgByteArray, Dictionary<DigitalChartInputType, Array> digitalSignalMap)
        {
            switch (dType)
            {
                case DigitalChartInputType.Bool:
                    var boolArray = digitalSignalMap[DigitalChartInputType.Bool] as bool[];
                    for (int i = 0; i < orgByteArray.GetLength(0); i++)
                    {
                        boolArray[i] = orgByteArray[i, 0] == 0 ? false : true;
                    }

                    break;
                case DigitalChartInputType.Byte:
                    Buffer.BlockCopy(orgByteArray, 0, digitalSignalMap[DigitalChartInputType.Byte], 0, orgByteArray.GetLength(0));
                    break;
                case DigitalChartInputType.UnsignedShort:
                    Buffer.BlockCopy(orgByteArray, 0, digitalSignalMap[DigitalChartInputType.UnsignedShort], 0, orgByteArray.GetLength(0) * 2);
                    break;
                case DigitalChartInputType.UnsignedInt:
                    // A frame with three columns is copied three bytes per row into four-byte
                    // slots, and the top byte is not written. The row 0x01,0x02,0x03 fills the low
                    // three bytes as 0x030201.
                    if (orgByteArray.GetLength(1) > 3)
                    {
                        Buffer.BlockCopy(orgByteArray, 0, digitalSignalMap[DigitalChartInputType.UnsignedInt], 0, orgByteArray.GetLength(0) * 4);
                    }
                    else
                    {
                        for (int i = 0; i < orgByteArray.GetLength(0); i++)
                        {
                            Buffer.BlockCopy(orgByteArray, i * 3, digitalSignalMap[DigitalChartInputType.UnsignedInt], i * 4, 3);
                        }
                    }

                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Copies the caller's frame into a pooled buffer, so the caller can reuse its array at
        /// once. If no buffer is free, the frame is dropped without notice. When the shape differs
        /// from the pooled buffer, as with the 1x1 placeholder Start creates, a new buffer and a
        /// matching _analysisedData are allocated.
        /// </summary>
        public void CommitData(byte[,] data)
        {
            byte[,] toUseArray;
            if (_emptyTrucks.Count > 0 && _emptyTrucks.TryDequeue(out toUseArray))
            {
                if (toUseArray.GetLength(0) != data.GetLength(0) || toUseArray.GetLength(1) != data.GetLength(1))
                {
                    toUseArray = new byte[data.GetLength(0), data.GetLength(1)];
                    _analysisedData = new byte[data.GetLength(0), data.GetLength(1)];
                }
                Array.Copy(data, toUseArray, data.Length);

                _dataTrucks.Enqueue(toUseArray);
            }
        }

        /// <summary>
        /// Rejects null or empty names and any rate that is not positive, including NaN, because
        /// the test is !(sampleRate &gt; 0). The names are copied, so later changes to the caller's
        /// array do not reach the view.
        /// </summary>
        public void SetSamplingInformation(string[] channelNames, double sampleRate)
        {
            if (channelNames == null || channelNames.Length == 0 || !(sampleRate > 0))
            {
                throw new ArgumentException();
            }
            else
            {
                _channelNames = new string[channelNames.Length];
                Array.Copy(channelNames, _channelNames, channelNames.Length);
                _sampleRate = sampleRate;
            }
        }

        /// <summary>
        /// Resets state for a new run: disables saving, clears the count, discards queued frames
        /// and trims or fills the pool to one 1x1 buffer. It then starts the loop on a new task
        /// with a fresh cancellation source.
        /// </summary>
        public void Start()
        {
            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                toolStripButtonSave.Enabled = false;
            });

            _analysisCount = 0;

            byte[,] tempTruck;

            while (!_dataTrucks.IsEmpty)
            {
                _dataTrucks.TryDequeue(out tempTruck);
            }

            // With one buffer, at most one frame is pending or being drawn at any time.
            var count = 1;

            while (_emptyTrucks.Count > count)
            {
                _emptyTrucks.TryDequeue(out tempTruck);
            }

            while (_emptyTrucks.Count < count)
            {
                _emptyTrucks.Enqueue(new byte[1, 1]);
            }

            _cancellationTokenSource = new CancellationTokenSource();
            _processEngine = new Task(() => { ProcessEngine(_cancellationTokenSource); },
                                                       _cancellationTokenSource.Token);
            TaskUtility.StartEngine(_processEngine, MyEngineName, true, 3000);
        }

        /// <summary>
        /// Only requests cancellation; the loop exits at its next check, after the current frame or
        /// sleep. Before Start, the null-conditional makes this do nothing except re-enable saving.
        /// </summary>
        public void Stop()
        {
            _cancellationTokenSource?.Cancel();

            GuiUtility.ControlCrossThreadInvoke(this, () =>
            {
                toolStripButtonSave.Enabled = true;
            });
        }

        private void OnTaskCompleted(object sender, TaskCompletedEventArgs e)
        {
            // The handlers run on the thread pool, so the engine does not wait for them.
            Task.Run(() => TaskCompleted?.Invoke(sender, e));
        }

        /// <summary>
        /// Same fire-and-forget pattern as OnTaskCompleted.
        /// </summary>
        private void OnAggregateExceptionOccured(object sender, AggregateExceptionOccuredEventArgs e)
        {
            Task.Run(() => AggregateExceptionOccured?.Invoke(sender, e));
        }

        /// <summary>
        /// Saves the last processed frame as CSV: a header row of channel names, then one row per
        /// sample with a 0 or 1 for each channel. Only a .csv extension is accepted; any other
        /// extension, like a write failure, ends in a message box.
        /// </summary>
        private void saveSamplesButton_Click(object sender, EventArgs e)
        {
            string filePath = "";
            using (var s = new SaveFileDialog())
            {
                var now = DateTime.Now;
                s.DefaultExt = "bin";
                s.Filter = "csv files (*.csv)|*.csv";
                s.FileName = string.Format("{0}_digital_{1}", now.ToString("yyyyMMdd_HHmmss"), _sampleRate);
                if (s.ShowDialog() == DialogResult.OK)
                {
                    filePath = s.FileName;

                    var fileExtension = Path.GetExtension(filePath);

                    try
                    {
                        if (fileExtension == ".csv")
                        {
                            //Write header
                            var channelNames = new string[1, _channelNames.Length];
                            for (int i = 0; i < _channelNames.Length; i++)
                            {
                                channelNames[0, i] = _channelNames[i];
                            }
                            CsvHandler.WriteData(filePath, channelNames, WriteMode.OverLap);

                            //Write sample data
                            var analysisedData = new int[_analysisedData.GetLength(0), _channelNames.Length];
                            for (int i = 0; i < _analysisedData.GetLength(0); i++)
                            {
                                for (int j = 0; j < _channelNames.Length; j++)
                                {
                                    // Channel j is bit j % 8 of byte column j / 8, so channel 10
                                    // is bit 2 of column 1.
                                    var realByteIndex = j / 8;
                                    analysisedData[i, j] = (_analysisedData[i, realByteIndex] >> (j % 8)) & 0x01;
                                }
                            }
                            CsvHandler.WriteData(filePath, analysisedData, WriteMode.Append);
                        }
                        else
                        {
                            throw new Exception("Unknow File Type");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main splitter's Panel1 is collapsed and the channel selection button is hidden, so
        /// the chart fills the view and the save menu is the only active tool.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.digitalChart = new SeeSharpTools.JY.GUI.DigitalChart.DigitalChart();
            this._guiToolStrip = new System.Windows.Forms.ToolStrip();
            this._guiShowChannelSelection = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.saveSamplesButton = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this._guiToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainerMain.Location = new System.Drawing.Point(0, 25);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1Collapsed = true;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainerMain.Size = new System.Drawing.Size(1064, 656);
            this.splitContainerMain.SplitterDistance = 247;
            this.splitContainerMain.TabIndex = 3;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.digitalChart);
            this.splitContainer2.Size = new System.Drawing.Size(1064, 656);
            this.splitContainer2.SplitterDistance = 519;
            this.splitContainer2.TabIndex = 0;
            // 
            // digitalChart
            // 
            this.digitalChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalChart.Location = new System.Drawing.Point(0, 0);
            this.digitalChart.Name = "digitalChart";
            this.digitalChart.Size = new System.Drawing.Size(1060, 515);
            this.digitalChart.TabIndex = 0;
            // 
            // _guiToolStrip
            // 
            this._guiToolStrip.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiShowChannelSelection,
            this.toolStripButtonSave});
            this._guiToolStrip.Location = new System.Drawing.Point(0, 0);
            this._guiToolStrip.Name = "_guiToolStrip";
            this._guiToolStrip.Size = new System.Drawing.Size(1064, 25);
            this._guiToolStrip.TabIndex = 4;
            this._guiToolStrip.Text = "toolStrip1";
            // 
            // _guiShowChannelSelection
            // 
            this._guiShowChannelSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiShowChannelSelection.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiShowChannelSelection.Image = Resources.channels;
            this._guiShowChannelSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiShowChannelSelection.Name = "_guiShowChannelSelection";
            this._guiShowChannelSelection.Size = new System.Drawing.Size(23, 22);
            this._guiShowChannelSelection.Text = "Channel Select";
            this._guiShowChannelSelection.Visible = false;
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSamplesButton});
            this.toolStripButtonSave.Image = Resources.saveImg;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(29, 22);
            this.toolStripButtonSave.Text = "Save Data";
            // 
            // saveSamplesButton
            // 
            this.saveSamplesButton.Name = "saveSamplesButton";
            this.saveSamplesButton.Size = new System.Drawing.Size(188, 24);
            this.saveSamplesButton.Text = "Save Waveform";
            this.saveSamplesButton.Click += new System.EventHandler(this.saveSamplesButton_Click);
            // 
            // DynamicDIAnalysisView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 681);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this._guiToolStrip);
            this.Name = "DIWaveformAnalysisView";
            this.Text = "DI Analysis";
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this._guiToolStrip.ResumeLayout(false);
            this._guiToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Element type for the chart, wide enough to hold one bit per channel: 1, 8, 16 or 32
        /// bits.
        /// </summary>
        private enum DigitalChartInputType
        {
            Bool = 0,
            Byte = 1,
            UnsignedShort = 2,
            UnsignedInt = 3,
        }
    }
}
