/*
 * Shows per-channel distortion and noise figures (THD, SINAD, SFDR, SNR, ENOB) in a read-only
 * grid, computed from multichannel sample blocks that a data portal publishes. Each block reaches
 * DataRecieved, which calls UpdateData unless a pass is flagged as running, then reports
 * completion back to the portal. UpdateData first matches the grid's row count to the selected
 * channels on the UI thread. It then computes the figures in a thread pool task and swaps the
 * finished row list into _dataList. A throttled UI action copies _dataList into the grid, so each
 * refresh shows the latest finished result set, while the "Funcs" option decides which figures are
 * computed and which columns show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using JalvaVio.Data;
using SeeSharpTools.JY.DSP.SoundVibration;
using JalvaVio.Properties;
using SeeSharpTools.JY.DSP.Utility;
using SeeSharpTools.JY.DSP.Fundamental;
using SeeSharpTools.JY.DSP.Measurements;

namespace JalvaVio.UI.DataVisualizer
{
    using Settings = JalvaVio.Properties.Settings;

    class DVSignalAnalysisView : IAIDataVisualizer
    {
        /// <summary>
        /// Set by UpdateData on entry and cleared at its end or by DataRecieved; while set,
        /// DataRecieved skips the block and only calls Finish.
        /// </summary>
        private bool _isWorking = false;
        private string _id = Guid.NewGuid().ToString();
        private DataGridView _dataGridView;
        private AIDataPortal _dataPortal;
        /// <summary>
        /// Shared between the worker task, which replaces it with a new list, and the UI action,
        /// which reads it; null until the first computation finishes.
        /// </summary>
        private List<object[]> _dataList = null;
        private DateTime _previousUpdateDateTime = DateTime.Now;
        /// <summary>
        /// Minimum time between two grid refreshes, read once from settings when the object is
        /// created.
        /// </summary>
        private int _updateIntervalMS = (int)Settings.Default.VAL_UI_REFRESH_INTERVAL;
        /// <summary>
        /// Caps the spectrum length; at most twice this many samples per channel are analysed.
        /// </summary>
        private int _maxSpectrumPoints = (int)Settings.Default.VAL_FREQ_MAX_POINTS;
        /// <summary>
        /// Function names from the "Funcs" option; null hides every metric column and skips all
        /// metric computation.
        /// </summary>
        private object[] _funcs;
        public AIDataPortal DataPortal
        {
            get { return _dataPortal; }
            set { _dataPortal = value; }
        }

        /// <summary>
        /// Must have exactly one entry per data column, or UpdateData ignores the block.
        /// </summary>
        public bool[] ChannelSelections { get; set; }
        public string[] Channels { get; set; }
        public string[] Units { get; set; }

        /// <summary>
        /// Column order is fixed here because the refresh code writes cells by index: 0 channel
        /// name, 1 THD, 2 to 5 the THDN/SFDR/SNR/ENOB group.
        /// </summary>
        public Control CreateInstance(object option)
        {
            _dataGridView = new DoubleBufferedDataGridView();
            _dataGridView.MinimumSize = new System.Drawing.Size(0, 0);
            _dataGridView.Dock = DockStyle.Fill;
            _dataGridView.ScrollBars = ScrollBars.Vertical;
            _dataGridView.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            _dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);


            _dataGridView.AllowUserToAddRows = false;
            _dataGridView.ScrollBars = ScrollBars.Both;
            _dataGridView.Columns.Add("Channel", "Channel");
            _dataGridView.Columns.Add("THD", "THD[dB]");
            _dataGridView.Columns.Add("THDN", "THDN[dB]");
            _dataGridView.Columns.Add("SFDR", "SFDR[dB]");
            _dataGridView.Columns.Add("SNR", "SNR[dB]");
            _dataGridView.Columns.Add("ENOB", "ENOB");
            _dataGridView.ReadOnly = true;
            return _dataGridView;
        }

        public string GetID()
        {
            return _id;
        }
        /// <summary>
        /// Handler for the portal's DataPublished event; calls Finish with this view's ID after
        /// every block it accepts, including those it skips because a pass is running or that
        /// throw, so the portal hears back from it each time.
        /// </summary>
        public async void DataRecieved(object sender, PublishDataEventArgs e)
        {
            // Hidden grids do no work and do not call Finish.
            if (!_dataGridView.Visible) { return; }

            if (_dataPortal == null)
            {
                return;
            }
            double[,] d = e.Data;
            try
            {
                if (!_isWorking)
                {
                    UpdateData(d);
                }
                _isWorking = false;
            }
            catch (Exception)
            {
                _isWorking = false;
            }
            _dataPortal.Finish(GetID());
        }

        #region 参数设置
        /// <summary>
        /// Anything other than a string-keyed dictionary leaves the previous selection unchanged; a
        /// dictionary without "Funcs", or whose value is not an object array, sets _funcs to null.
        /// </summary>
        public void SetOption(object option)
        {
            if (option == null)
            {
                return;
            }
            if (!(option is Dictionary<string, object>))
            {
                return;
            }
            object functionSelections;
            (option as Dictionary<string, object>).TryGetValue("Funcs", out functionSelections);

            _funcs = functionSelections as object[];
        }
        #endregion
        /// <summary>
        /// 输出细分步骤的耗时
        /// </summary>
        /// <param name="beginningTime">上一次细分步骤的时间</param>
        /// <param name="content">细分步骤</param>
        /// <returns></returns>
        private DateTime OutputTimeDuration(DateTime beginningTime, string content)
        {
            DateTime endTime = DateTime.Now;
            Console.WriteLine($"{content} :{endTime - beginningTime}");
            return endTime;
        }
        /// <summary>
        /// Validates the block (rows are samples, columns are channels), resizes the grid, starts
        /// the analysis task without awaiting it, and queues a refresh of the previous results.
        /// </summary>
        public void UpdateData(object data)
        {
            _isWorking = true;
            var _data = data as double[,];
            if (_data == null)
            {
                return;
            }

            if (_data.GetLength(0) == 0)
            {
                return;
            }

            if (_data.GetLength(1) == 0)
            {
                return;
            }

            if (_dataGridView == null)
            {
                return;
            }

            if (_dataPortal == null)
            {
                return;
            }
            // A zero rate would make dt infinite, so the block is dropped.
            if (_dataPortal.SampleRate == 0)
            {
                return;
            }
            double SNRResult = 0;
            double ENOBResult = 0;
            double THDResult = 0;
            double SINADResult = 0;
            double SFDRResult = 100000;
            SpectrumUnits _spectrumUnit = SpectrumUnits.VRMS;
            WindowType _spectrumWindowType = WindowType.Flat_Top;

            int highestHarmonic = 10;
            double toneSearchRange = 0.05;

            double dt = 1d / _dataPortal.SampleRate;

            int totalChannelCount = _data.GetLength(1);
            int samplesCount = _data.GetLength(0);

            // A selection array of the wrong length makes channel indices unreliable, so nothing
            // is drawn.
            if (ChannelSelections == null || ChannelSelections.Length != totalChannelCount)
            {
                return;
            }

            int selectedChnCount = ChannelSelections.Count(x => x);
            // Rows are rebuilt only when the selected channel count changes, for example from 4
            // selected to 3, giving one empty row per selected channel in channel order.
            Util.ControlCrossThreadInvoke(_dataGridView, () =>
            {
                if (selectedChnCount != _dataGridView.Rows.Count)
                {
                    Util.SuspendDrawing(_dataGridView);
                    _dataGridView.Rows.Clear();
                    for (int i = 0; i < totalChannelCount; i++)
                    {
                        if (ChannelSelections[i])
                        {
                            _dataGridView.Rows.Add();
                        }
                    }
                    Util.ResumeDrawing(_dataGridView);
                }
            });
            // Copies _dataList into the grid on the UI thread and toggles column visibility to
            // match _funcs; it writes rows by position, so the list order must match the row order
            // built above.
            async void uiUpdateAction()
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    return;
                }
                Util.ControlCrossThreadInvoke(_dataGridView, () => {
                    try
                    {
                        // Refreshes closer together than the interval are dropped, not delayed;
                        // the next refresh comes from a later block.
                        if (DateTime.Now - _previousUpdateDateTime < TimeSpan.FromMilliseconds(_updateIntervalMS))
                        {
                            return;
                        }
                        Util.SuspendDrawing(_dataGridView);
                        int index = 0;

                        //是否显示 THD
                        if (_funcs != null && _funcs.Contains("THD"))
                        {
                            if (!_dataGridView.Columns[1].Visible)
                            {
                                _dataGridView.Columns[1].Visible = true;
                            }
                        }
                        else
                        {
                            if (_dataGridView.Columns[1].Visible)
                            {
                                _dataGridView.Columns[1].Visible = false;
                            }
                        }
                        //是否显示 THDN SFDR SNR ENOB
                        if (_funcs != null && _funcs.Contains("THDN | SFDR | SNR | ENOB"))
                        {
                            // The second group is shown only when _funcs holds the exact single
                            // string "THDN | SFDR | SNR | ENOB", the same check used for computing
                            // these figures.
                            if (!_dataGridView.Columns[2].Visible)
                            {
                                _dataGridView.Columns[2].Visible = true;
                            }
                            if (!_dataGridView.Columns[3].Visible)
                            {
                                _dataGridView.Columns[3].Visible = true;
                            }
                            if (!_dataGridView.Columns[4].Visible)
                            {
                                _dataGridView.Columns[4].Visible = true;
                            }
                            if (!_dataGridView.Columns[5].Visible)
                            {
                                _dataGridView.Columns[5].Visible = true;
                            }
                        }
                        else
                        {
                            if (_dataGridView.Columns[2].Visible)
                            {
                                _dataGridView.Columns[2].Visible = false;
                            }
                            if (_dataGridView.Columns[3].Visible)
                            {
                                _dataGridView.Columns[3].Visible = false;
                            }
                            if (_dataGridView.Columns[4].Visible)
                            {
                                _dataGridView.Columns[4].Visible = false;
                            }
                            if (_dataGridView.Columns[5].Visible)
                            {
                                _dataGridView.Columns[5].Visible = false;
                            }
                        }
                        // Null entries are skipped without advancing index, so following rows move
                        // up one position.
                        foreach (object[] d in _dataList)
                        {
                            if (d == null)
                            {
                                continue;
                            }

                            _dataGridView.Rows[index].Cells[0].Value = d[0];
                            _dataGridView.Rows[index].Cells[1].Value = NumberUtil.ToSIPrefix((double)d[1], 3);
                            // Column 2 receives the SINAD figure with its sign flipped, so a SINAD
                            // of 17 dB is displayed as -17.
                            _dataGridView.Rows[index].Cells[2].Value = NumberUtil.ToSIPrefix(-(double)d[2], 3);
                            _dataGridView.Rows[index].Cells[3].Value = NumberUtil.ToSIPrefix((double)d[3], 3);
                            _dataGridView.Rows[index].Cells[4].Value = NumberUtil.ToSIPrefix((double)d[4], 3);
                            _dataGridView.Rows[index].Cells[5].Value = NumberUtil.ToSIPrefix((double)d[5], 3);
                            index++;
                        }
                        Util.ResumeDrawing(_dataGridView);
                        _previousUpdateDateTime = DateTime.Now;
                    }
                    catch
                    {
                        _isWorking = false;
                    }
                });
            }

            // Example: 10000 samples with a 2048 point cap give pointCount 4096 and sublen 2048;
            // with only 1000 samples, pointCount is 1000 and sublen 500.
            var pointCount = Math.Min(samplesCount, _maxSpectrumPoints * 2);
            var sublen = pointCount / 2;
            // Runs on the thread pool and builds a new row list of six values per selected
            // channel: name, THD, SINAD, SFDR, SNR, ENOB; figures not selected in _funcs stay NaN.
            async Task processData()
            {
                HighLowStateSetting highLowStateSetting = new HighLowStateSetting();
                highLowStateSetting.Method = HighLowStateMethod.Histogram;
                highLowStateSetting.HistogramSize = 256;
                PulseReferenceLevel pulseReferenceLevel = new PulseReferenceLevel();
                pulseReferenceLevel.High = 0.9;
                pulseReferenceLevel.Low = 0.1;
                pulseReferenceLevel.Middle = 0.5;
                pulseReferenceLevel.Unit = PulseReferenceUnit.Percentage;

                List<object[]> dataList = new List<object[]>();
                int index = 0;
                for (int i = 0; i < totalChannelCount; i++)
                {
                    var beginningTime = DateTime.Now;
                    double[] _sampleData = new double[pointCount];
                    if (ChannelSelections.Length > i && ChannelSelections[i])
                    {
                        // Copies the first pointCount samples of column i into a contiguous array
                        // for the analysis calls.
                        for (int j = 0; j < pointCount; j++)
                        {
                            _sampleData[j] = _data[j, i];
                        }

                        double val_THD;
                        double span = 1;
                        double[] p_SpectLvl = new double[sublen];
                        try
                        {       
                            val_THD = double.NaN;
                            // THD comes from the harmonic analyzer with up to 10 harmonics; any
                            // exception turns it into NaN rather than stopping the other channels.
                            if (_funcs != null && _funcs.Contains("THD"))
                            {
                                Spectrum.PowerSpectrum(_sampleData,
                                    _dataPortal.SampleRate,
                                    ref p_SpectLvl,
                                    out span,
                                    _spectrumUnit,
                                    _spectrumWindowType,
                                    double.NaN,
                                    false);
                                val_THD = HarmonicAnalyzer.ToneAnalysis(_sampleData, dt, highestHarmonic, true).THD;
                            }
                        }
                        catch (Exception)
                        {
                            val_THD = double.NaN;
                        }
                        
                        var val_Frequency = 0;

                        double fundamentalFreq = val_Frequency;
                        // A fundamental frequency of 0 is passed with the 0.05 search range.
                        var val = ToneAnalyzer.SingleToneAnalysis(_sampleData,
                            _dataPortal.SampleRate, fundamentalFreq, toneSearchRange);
                        var val_Freq = val.Frequency;
                        var val_Harm = new double[highestHarmonic + 1];
                        try
                        {
                            // Reset to NaN for every channel so a channel whose group is not
                            // selected does not show the previous channel's numbers.
                            SNRResult = double.NaN;
                            ENOBResult = double.NaN;
                            THDResult = double.NaN;
                            SINADResult = double.NaN;
                            SFDRResult = double.NaN;
                            if (_funcs != null && _funcs.Contains("THDN | SFDR | SNR | ENOB"))
                            {
                                double[] data = _sampleData;
                                bool isLog = true;
                                double[] amp = new double[highestHarmonic + 1];
                                var valRes = new ToneAnalysisResult();
                                // Fills amp with the fundamental (index 1) and harmonic amplitudes
                                // up to highestHarmonic; the amplitude arithmetic below treats
                                // them as peak values, so a tone's power is amp squared over two.
                                HarmonicAnalyzer.ToneAnalysis(data, dt, out double fundamentalFrequency, out double thd, ref amp, highestHarmonic);
                                double totPower = 0d;
                                double noisePower = 0d;
                                double snr = 0d;
                                double noiseFloor = 0d;
                                double[] spect0 = new double[data.Length / 2];
                                WindowType win = WindowType.Seven_Term_B_Harris;
                                // The seven-term Blackman-Harris window's equivalent noise
                                // bandwidth in bins, used to turn the summed window-weighted bin
                                // powers back into signal power.
                                double equivalentNoiseBandwidth = 2.63191;
                                Spectrum.PowerSpectrum(data,
                                    1 / dt,
                                    ref spect0,
                                    out double span0,
                                    SpectrumUnits.Power,
                                    win,
                                    double.NaN,
                                    false);
                                // Sums bins from index 7 upward, leaving the first seven bins out
                                // of the total power.
                                for (int j = 7; j < spect0.Length; j++)
                                {
                                    totPower += spect0[j];
                                }
                                totPower = Math.Sqrt(totPower / equivalentNoiseBandwidth);
                                // Removes the fundamental's power from the total. Example:
                                // totPower 1.0 and amp[1] 1.4 give 1.0 - 0.98 = 0.02, so
                                // noisePower is about 0.1414.
                                noisePower = Math.Sqrt(totPower * totPower - (amp[1] * amp[1]) / 2);
                                snr = noisePower / totPower;
                                valRes.THD = thd;
                                valRes.THDplusN = snr;
                                // Total over noise and distortion; with the numbers above, 1.0 /
                                // 0.1414 is about 7.07.
                                valRes.SINAD = (totPower) / (noisePower);
                                // Recomputed as power, not root power, and with harmonics 2 to 10
                                // also subtracted, so the SNR below excludes distortion.
                                noisePower = totPower * totPower - (amp[1] * amp[1]) / 2;
                                for (int j = 2; j < amp.Length; j++)
                                {
                                    noisePower -= (amp[j] * amp[j]) / 2;
                                }
                                valRes.SNR = Math.Sqrt(((amp[1] * amp[1]) / 2) / noisePower);
                                valRes.NoiseFloor = valRes.SNR * Math.Sqrt(data.Length / 2);
                                valRes.ENOB = 1.0;
                                if (isLog)
                                {
                                    // Converts every public field of the result to decibels with
                                    // 20·log10; the SINAD of 7.07 above becomes about 17.0 dB, and
                                    // the ENOB placeholder of 1.0 becomes 0 before being
                                    // overwritten.
                                    foreach (var fieldInfo in typeof(ToneAnalysisResult).GetFields())
                                    {
                                        fieldInfo.SetValue(valRes, 20 * Math.Log10((double)fieldInfo.GetValue(valRes)));
                                    }
                                    // Standard ENOB relation: (17.0 - 1.76) / 6.02 gives about
                                    // 2.53 bits for the example above.
                                    valRes.ENOB = (valRes.SINAD - 1.76) / 6.02;
                                }
                                else
                                {
                                    valRes.ENOB = (20 * Math.Log10(valRes.SINAD) - 1.76) / 6.02;
                                }
                                // Tracks the largest and second largest values among amp[1] to
                                // amp[10], starting from the fundamental; example: fundamental 1.0
                                // and largest harmonic 0.01 give a ratio of 100, which is 40 dB.
                                double max1 = amp[1];
                                double max2 = 0d;
                                for (int j = 2; j <= highestHarmonic; j++)
                                {
                                    if (amp[j] > max1)
                                    {
                                        max2 = max1;
                                        max1 = amp[j];
                                    }
                                    else if (amp[j] > max2)
                                    {
                                        max2 = amp[j];
                                    }
                                }
                                double sfdr = max1 / max2;
                                if (isLog)
                                {
                                    sfdr = 20 * Math.Log10(sfdr);
                                }
                                SNRResult = valRes.SNR;
                                ENOBResult = valRes.ENOB;
                                THDResult = valRes.THD;
                                SINADResult = valRes.SINAD;
                                SFDRResult = sfdr;
                            }
                        }
                        catch (Exception)
                        {
                            SNRResult = double.NaN;
                            ENOBResult = double.NaN;
                            THDResult = double.NaN;
                            SINADResult = double.NaN;
                            SFDRResult = double.NaN;
                        }

                        // Rows added only while the grid has room, so results stay aligned with
                        // rows if the selection changed between the resize and this loop.
                        if (index < _dataGridView.Rows.Count)
                        {
                            dataList.Add(new object[] {
                                GetChannelName(i),
                                val_THD,
                                SINADResult,
                                SFDRResult,
                                SNRResult,
                                ENOBResult
                            });
                            index++;
                        }
                    }
                }
                // True only for the first list produced, when no earlier results exist; later
                // lists are drawn by the refresh that the next UpdateData call queues.
                var needRunUiUpdate = _dataList == null && dataList != null;
                _dataList = dataList;
                if (needRunUiUpdate)
                {
                    try
                    {
                        _dataGridView.BeginInvoke((Action)uiUpdateAction);
                    }
                    catch
                    {

                    }
                }
            }
            // Not awaited: UpdateData returns before the analysis finishes, so _isWorking does not
            // cover the running task and several tasks can overlap.
            _ = Task.Run(processData);
            try
            {
                // Refreshes with whatever _dataList holds now, which is the previous block's
                // results; on the very first call it is null and the action returns.
                _dataGridView.BeginInvoke((Action)(() => uiUpdateAction()));
            }
            catch
            {

            }

            _isWorking = false;
        }

        /// <summary>
        /// Empties the grid on the UI thread; the next block with a matching selection count
        /// rebuilds the rows.
        /// </summary>
        public void Clear()
        {
            Util.ControlCrossThreadInvoke(_dataGridView, () =>
            {
                _dataGridView.Rows.Clear();
            });
        }

        /// <summary>
        /// Unsubscribes from the portal before stopping it, so no further blocks reach this view.
        /// </summary>
        public void Dispose()
        {
            if(_dataPortal != null)
            {
                _dataPortal.DataPublished -= DataRecieved;
                _dataPortal.Stop();
            }
        }

        /// <summary>
        /// Returns null when no names are set or the index is past the end, leaving the channel
        /// cell empty.
        /// </summary>
        private string GetChannelName(int index)
        {
            if (Channels == null) { return null; }
            if (Channels.Length <= index) { return null; }
            return Channels[index];
        }
    }
}
