/*
 * Runs the frequency-domain analysis loop for a multichannel real waveform view. It takes sample
 * blocks from the _dataTrucks queue, splits each block into channels, and computes an averaged
 * spectrum for each channel. It then runs whichever of the peak, harmonic, noise, tone and
 * interchannel-skew analyses are enabled on their tabs. Settings come from the form's controls
 * through GuiUtility.ControlCrossThreadInvoke, some once per run and some before every block,
 * while the number crunching stays on the calling thread. Per block, all channels' results are
 * gathered into local arrays and then written to the chart and result grids in one UI call. Every
 * dequeued block is handed back to _emptyTrucks, and analysisedFrequencyData and curDELTA_f are
 * refreshed.
 */
using RenbeTec.GUI.Public;
using RenbeTec.Public.Struct;
using SeeSharpTools.JY.ArrayUtility;
using SeeSharpTools.JY.DSP.Fundamental;
using SeeSharpTools.JY.DSP.Measurements;
using SeeSharpTools.JY.DSP.Utility;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace RenbeTec.GUI.SignalAnalysisView
{
    public partial class RealWaveformFrequencyDomainAnalysisView
    {
        /// <summary>
        /// The while loop watches the cancellationTokenSource argument, while the checks inside a
        /// block read the _cancellationTokenSource field; a cancel seen inside a block also leaves
        /// the while loop. Failures inside one block are logged and the loop goes on with the next
        /// block; only an exception that reaches the outermost catch ends the engine, and
        /// OnTaskCompleted is raised in every case.
        /// </summary>
        private void ProcessEngine(CancellationTokenSource cancellationTokenSource)
        {
            // Clears what the holder kept from earlier runs so that it reports only problems from
            // this run.
            _exceptionHolder.ClearAll();
            // Starts out as the success result; only the outermost catch replaces it with one that
            // carries the exception, and the final finally passes whichever is set to
            // OnTaskCompleted.
            TaskCompletedEventArgs TaskCompletedInfo = new TaskCompletedEventArgs();
            try
            {
                // The chart reset runs on the UI thread; a failure is shown in a message box and
                // returned from the delegate instead of being thrown inside it.
                GuiUtility.ControlCrossThreadInvoke(this, () =>
                {
                    try
                    {
                        _guiSpectrumChart.Clear();
                        _guiSpectrumChart.Series.Clear();
                        // One series per channel in _channelNames order, so series index equals
                        // channel index when allChannelSpectrums is later plotted row by row.
                        _guiSpectrumChart.Series.AdaptSeriesCount(_channelNames.Length);
                        for (int channelIndex = 0; channelIndex < _channelNames.Length; channelIndex++)
                        {
                            _guiSpectrumChart.Series[channelIndex].Name = _channelNames[channelIndex];
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("_guiSpectrumChart Error:" + ex.Message);
                        return ex;
                    }
                    return null;
                });
                // Set when a DllNotFoundException hits a channel, and the display step then clears
                // the chart instead of plotting. It is reset after each channel's spectrum is
                // merged, so the value seen at display time is the one left by the last channel
                // processed.
                bool discardSpectrums = false;
                // Throttles the loop: a block is taken only after this has run for at least
                // _frameInterval, and the finally of each block restarts it.
                Stopwatch stopwatchLoop = new Stopwatch();
                stopwatchLoop.Start();
                Stopwatch stopwatchAnalysis = new Stopwatch();
                // Collects the per-block analysis time in milliseconds and is constructed with a
                // size of 100.
                var StatisticAnalyzeTime = new StatisticalNumericScalar(100);
                var numOfChannels = _channelNames.Length;
                GuiUtility.ControlCrossThreadInvoke(this, () =>
                {
                    _guiSpectrumPeakAnalysisResult.Rows.Clear();
                    // Rows.Add(count) appends that many empty rows, one per channel; on every
                    // block the display step writes row i with channel i's name and results.
                    _guiSpectrumPeakAnalysisResult.Rows.Add(numOfChannels);
                    _guiHarmonicAnalysisResult.Rows.Clear();
                    _guiHarmonicAnalysisResult.Rows.Add(numOfChannels);
                    _guiNoiseAnalysisResult.Rows.Clear();
                    _guiNoiseAnalysisResult.Rows.Add(numOfChannels);
                    _guiToneAnalysisResult.Rows.Clear();
                    _guiToneAnalysisResult.Rows.Add(numOfChannels);
                    // The bar runs from 0 to the channel count; it is reset before each block and
                    // advanced once per channel.
                    _guiAnalysisProgressBar.Minimum = 0;
                    _guiAnalysisProgressBar.Maximum = numOfChannels;
                    _guiInterchannelSkewResult.Rows.Clear();
                    _guiInterchannelSkewResult.Rows.Add(numOfChannels);
                    _guiAnalysisStatus.Text = "Analysis Count: 0";
                });

                // Defaults stay in effect when the UI read below leaves them unchanged. For
                // example, the averaging size stays 10 when continuous linear weighting is chosen,
                // because that branch reads no size, and the mode stays RMS if no mode radio
                // button is checked.
                var fftWindowType = WindowType.Hann;
                var spectrumAverageMode = SpectrumAverageMode.RMS;
                var spectrumWeightingType = SpectrumWeightingType.Linear;
                var spectrumAverageSize = 10.0;
                var spectrumUnitType = SpectrumUnits.dBV;
                var spectrumPsdEnabled = false;
                var numOfSpectralLinesAuto = true;
                var manualNumOfSpectralLines = 2000;
                var noiseDensityAverageSize = 100;

                // These settings are read once per run and used right after this call, so the code
                // depends on the invoke finishing before it returns. Changes to window, averaging,
                // units or line settings therefore apply only after the engine is started again.
                GuiUtility.ControlCrossThreadInvoke(this, () =>
                {
                    numOfSpectralLinesAuto = _guiNumOfSpectralLinesAuto.Checked;
                    manualNumOfSpectralLines = (int)_guiNumOfSpectralLines.Value;
                    // Enum.Parse throws when the combo text is not a WindowType name, so the combo
                    // items must match the enum names exactly; the same holds for the spectrum
                    // unit below.
                    fftWindowType = (WindowType)Enum.Parse(typeof(WindowType), _guiFFTWindowType.Text);
                    if (_guiSpectrumAverageModeNone.Checked)
                    {
                        spectrumAverageMode = SpectrumAverageMode.None;
                    }
                    else if (_guiSpectrumAverageModeRms.Checked)
                    {
                        spectrumAverageMode = SpectrumAverageMode.RMS;
                    }
                    else if (_guiSpectrumAverageModePeakHold.Checked)
                    {
                        spectrumAverageMode = SpectrumAverageMode.PeakHold;
                    }
                    // Weighting is chosen apart from the averaging mode. Linear moving passes its
                    // size control as the average size, and exponential passes its alpha control
                    // through the same Size field.
                    if (_guiSpectrumRmsAvgLinearMoving.Checked)
                    {
                        spectrumWeightingType = SpectrumWeightingType.Linear;
                        spectrumAverageSize = (double)_guiSpectrumRmsAvgLinearMovingSize.Value;
                    }
                    else if (_guiSpectrumRmsAvgLinearContinuous.Checked)
                    {
                        spectrumWeightingType = SpectrumWeightingType.LinearContinuous;
                    }
                    else if (_guiSpectrumRmsAvgExponential.Checked)
                    {
                        spectrumWeightingType = SpectrumWeightingType.Exponential;
                        spectrumAverageSize = (double)_guiSpectrumRmsAvgExponentialAlpha.Value;
                    }
                    spectrumUnitType = (SpectrumUnits)Enum.Parse(typeof(SpectrumUnits), _guiSpectrumUnitType.Text);
                    spectrumPsdEnabled = _guiSpectrumPsdEnabled.Checked;
                    noiseDensityAverageSize = (int)_guiNoiseDensityAverageSize.Value;
                });

                // This is only the starting line count: 2000 in auto mode, otherwise the manual
                // value. Every block recomputes it from the block length, and the tasks are
                // reconfigured and Reset when the value differs.
                var numOfSpectralLines = numOfSpectralLinesAuto ? 2000 : manualNumOfSpectralLines;



                // Each channel gets its own task, so any state a task keeps between GetSpectrum
                // calls belongs to one channel. All tasks share the user's window, averaging and
                // unit settings.
                SpectrumTask[] spectrumTasks = new SpectrumTask[numOfChannels];
                for (int channelIndex = 0; channelIndex < numOfChannels; channelIndex++)
                {
                    spectrumTasks[channelIndex] = new SpectrumTask()
                    {
                        InputDataType = InputDataType.RealTimeDomainWaveform,
                        SampleRate = _sampleRate,
                        Output =
                        {
                            NumberOfLines = numOfSpectralLines
                        },
                        WindowType = fftWindowType,
                        Average =
                        {
                            Mode = spectrumAverageMode,
                            WeightingType = spectrumWeightingType,
                            Size = spectrumAverageSize
                        },
                        Unit =
                        {
                            Type = spectrumUnitType,
                            IsPSD = spectrumPsdEnabled
                        }
                    };
                }
                // FFT size, start frequency and bin spacing are read from channel 0's task and
                // used for every channel. This holds because all tasks are built with the same
                // sample rate, line count and window.
                var FFTSize = spectrumTasks[0].SpectralInfomation.FFTSize;
                var FreqStart = spectrumTasks[0].SpectralInfomation.FreqStart;
                var FreqDelta = spectrumTasks[0].SpectralInfomation.FreqDelta;



                // A second set of tasks is used only by noise analysis. It has fixed RMS linear
                // averaging over noiseDensityAverageSize spectra and outputs V2 with IsPSD, so its
                // bins are power per hertz whatever unit the displayed spectrum uses.
                SpectrumTask[] spectrumTaskForNoiseDensity = new SpectrumTask[numOfChannels];
                for (int channelIndex = 0; channelIndex < numOfChannels; channelIndex++)
                {
                    spectrumTaskForNoiseDensity[channelIndex] = new SpectrumTask()
                    {
                        InputDataType = InputDataType.RealTimeDomainWaveform,
                        SampleRate = _sampleRate,
                        Output =
                        {
                            NumberOfLines = numOfSpectralLines
                        },
                        WindowType = fftWindowType,
                        Average =
                        {
                            Mode = SpectrumAverageMode.RMS,
                            WeightingType = SpectrumWeightingType.Linear,
                            Size = noiseDensityAverageSize
                        },
                        Unit =
                        {
                            Type = SpectrumUnits.V2,
                            IsPSD = true
                        }
                    };
                }



                double[,] SpectrumMatrix_Allchannel;
                // Holds one channel's samples for a whole block; whatever the name says, it is
                // resized to the block's row count whenever that differs.
                double[] SignalOfOneChannel_1000UpdatesSample = new double[1000];
                // Holds one FFT frame, and frames are copied out of the block buffer at multiples
                // of FFTSize.
                double[] SignalOfOneChannel_1FrameSample = new double[FFTSize];
                // One row per channel and one column per spectral line. It is plotted by rows and
                // copied into analysisedFrequencyData after each block, so both arrays are
                // reallocated together whenever the line count changes.
                double[,] allChannelSpectrums = new double[numOfChannels, numOfSpectralLines];
                // A field, so its shape is set here before the first block and replaced whenever
                // the line count changes; the finally of each block fills it with the latest
                // spectra.
                analysisedFrequencyData = new double[numOfChannels, numOfSpectralLines];
                double[] SpectrumOfOneChannel = new double[numOfSpectralLines];


                // Peak search bounds are refreshed from the UI before every block and clamped to
                // the range from 0 to half the sample rate.
                bool fullRangePeakSearch = true;
                double peakSearchFreqStart = 0.0;
                double peakSearchFreqEnd = _sampleRate / 2.0;
                double[] peakFreqOfChannels = new double[numOfChannels];
                double[] peakValueOfChannels = new double[numOfChannels];


                // Harmonic level arrays hold indices 0 to highestHarmonic. The display uses index
                // 1 as the fundamental and indices from 2 up as higher harmonics, so
                // highestHarmonic 5 gives 6 slots, of which 4 fill the extra grid columns.
                var highestHarmonic = _frequencyDomainConfig.HarmonicAnalysis.HighestHarmonicValue;
                var harmonicResultOfChannels = new HarmonicAnalysisResult[numOfChannels];
                var harmonicFundamentalFreqs = new double[numOfChannels];
                var harmonicComponentLevels = new double[numOfChannels][];
                for (int i = 0; i < numOfChannels; i++)
                {
                    harmonicComponentLevels[i] = new double[highestHarmonic + 1];
                }
                HarmonicComponentLevelUnitType harmonicComponentLevelUnitType = HarmonicComponentLevelUnitType.dBV;


                bool fullRangeNoiseAnalysis = true;
                double noiseAnalysisFreqStart = 0.0;
                double noiseAnalysisFreqEnd = _sampleRate / 2.0;
                // Starting size only; each block resizes it to the number of bins in the noise
                // band.
                double[] noiseDensityData = new double[100];
                var noiseDensityOfChannels = new double[numOfChannels];
                var noiseRmsOfChannels = new double[numOfChannels];
                NoiseDensityUnitType noiseDensityUnitType = NoiseDensityUnitType.dBmPerHz;
                NoiseRmsUnitType noiseRmsUnitType = NoiseRmsUnitType.uV;



                // The tone arrays have placeholder sizes; each block resizes them to the row count
                // of the frequency list grid and to the channel count.
                var toneAnalysisAlgorithmType = ToneAnalysisAlgorithmType.SingleTone;
                var toneAnalysisLevelUnitType = ToneAnalysisLevelUnitType.dBV;
                var toneAnalysisBandwidth = 1000.0;
                var toneAnalysisFrequencies = new double[10];
                var toneAnalysisFreqValues = new double[10, 10];
                var toneAnalysisLevelValues = new double[10, 10];



                // Skew state holds each channel's detected frequency and phase from the latest
                // block, plus a running statistic of that channel's phase difference to channel 0.
                var skewResultUnitType = InterchannelSkewUnitType.Deg;
                var skewAnalysisChannelFreqs = new double[numOfChannels];
                var skewAnalysisChannelPhases = new double[numOfChannels];
                var skewAnalysisPhaseMismatchResults = new StatisticalNumericScalar[numOfChannels];
                var skewAverageSize = 10;
                var firstChannelFrequency = 0.0;
                var firstChannelPhase = 0.0;
                // The tab index of the skew page, found during the tab loop. It stays 0 until the
                // loop reaches that page and decides which enable flag gates the skew statistics
                // step.
                int skewAnalysisChannelIndex = 0;

                // The statistic size is read once per run, so a changed skew averaging size
                // applies only after a restart.
                GuiUtility.ControlCrossThreadInvoke(this, () =>
                {
                    skewAverageSize = (int)_guiInterchannelSkewAvgSize.Value;
                });
                for (int i = 0; i < numOfChannels; i++)
                {
                    skewAnalysisPhaseMismatchResults[i] = new StatisticalNumericScalar(skewAverageSize);
                }

                // Each pass either sleeps or handles one block. The 10 ms sleep keeps the loop
                // from spinning while the queue is empty or the frame interval has not yet passed.
                while (!cancellationTokenSource.IsCancellationRequested)
                {
                    if (_dataTrucks.Count <= 0 || stopwatchLoop.Elapsed < _frameInterval)
                    {
                        Thread.Sleep(10);
                    }
                    else if (_dataTrucks.TryDequeue(out SpectrumMatrix_Allchannel))
                    {
                        // Dimension 0 is the sample count per channel, because channels are taken
                        // out below by column index.
                        int UpdatesSamplesLength = SpectrumMatrix_Allchannel.GetLength(0);

                        //设置分析线数
                        if (SignalOfOneChannel_1000UpdatesSample.Length != UpdatesSamplesLength)
                        {
                            SignalOfOneChannel_1000UpdatesSample = new double[UpdatesSamplesLength];
                        }
                        // Auto mode uses half the block length and manual mode the set value. Both
                        // are capped at half the block length and then clamped between
                        // MinNumOfSpectralLines and MaxNumOfSpectralLines. For example, 8192
                        // samples give 4096 lines in auto mode before the min/max clamp, and a
                        // manual 5000 with 8192 samples also becomes 4096.
                        var numOfSpectralLines_Tmp = numOfSpectralLinesAuto ? UpdatesSamplesLength / 2 : manualNumOfSpectralLines;
                        numOfSpectralLines_Tmp = Math.Min(numOfSpectralLines_Tmp, UpdatesSamplesLength / 2);
                        numOfSpectralLines_Tmp = Math.Max(MinNumOfSpectralLines, Math.Min(MaxNumOfSpectralLines, numOfSpectralLines_Tmp));
                        // Only a change in line count reconfigures the tasks. Reset discards their
                        // accumulated state, and the spectrum buffers get the new width so that
                        // later row copies and the final Array.Copy line up.
                        if (numOfSpectralLines != numOfSpectralLines_Tmp)
                        {
                            numOfSpectralLines = numOfSpectralLines_Tmp;
                            for (int channelIndex = 0; channelIndex < numOfChannels; channelIndex++)
                            {
                                spectrumTasks[channelIndex].Output.NumberOfLines = numOfSpectralLines;
                                spectrumTasks[channelIndex].Reset();
                                spectrumTaskForNoiseDensity[channelIndex].Output.NumberOfLines = numOfSpectralLines;
                                spectrumTaskForNoiseDensity[channelIndex].Reset();
                            }
                            allChannelSpectrums = new double[numOfChannels, numOfSpectralLines];
                            analysisedFrequencyData = new double[numOfChannels, numOfSpectralLines];
                            SpectrumOfOneChannel = new double[numOfSpectralLines];
                        }

                        //初始化谱分析任务信息
                        FFTSize = spectrumTasks[0].SpectralInfomation.FFTSize;
                        // Read again on every block because a line change above can change FFT
                        // size and bin spacing inside the tasks.
                        FreqStart = spectrumTasks[0].SpectralInfomation.FreqStart;
                        FreqDelta = spectrumTasks[0].SpectralInfomation.FreqDelta;

                        //设置访问数据对象大小
                        if (SignalOfOneChannel_1FrameSample.Length != FFTSize)
                        {
                            SignalOfOneChannel_1FrameSample = new double[FFTSize];
                        }

                        // This try/finally makes sure the block is returned to _emptyTrucks and
                        // the counters advance even when analysis throws or a cancel breaks out of
                        // the while loop.
                        try
                        {
                            //开始一个数据块的拆分计算：拆分为一个个channel，之后提取数据到SignalOfOneChannel，之后算频谱和peak分析
                            #region A个channel的频谱分析
                            try
                            {
                                // All per-block settings are read in one UI call before the
                                // channel loop, so every channel in a block uses the same settings
                                // and edits made mid-block apply from the next block.
                                GuiUtility.ControlCrossThreadInvoke(this, () =>
                                {
                                    _guiAnalysisProgressBar.Value = 0;
                                    fullRangePeakSearch = _guiPeakSearchFreqRangeFull.Checked;
                                    peakSearchFreqStart = Math.Max(0, (double)_guiPeakSearchFreqStart.Value);
                                    peakSearchFreqEnd = Math.Min(_sampleRate / 2, (double)_guiPeakSearchFreqEnd.Value);
                                    highestHarmonic = _frequencyDomainConfig.HarmonicAnalysis.HighestHarmonicValue;
                                    harmonicComponentLevelUnitType = (HarmonicComponentLevelUnitType)Enum.Parse(typeof(HarmonicComponentLevelUnitType), _guiHarmonicComponentLevelUnit.Text);
                                    fullRangeNoiseAnalysis = _guiNoiseAnalysisFreqRangeFull.Checked;
                                    if (fullRangeNoiseAnalysis)
                                    {
                                        noiseAnalysisFreqStart = 0.0;
                                        noiseAnalysisFreqEnd = _sampleRate / 2.0;
                                    }
                                    else
                                    {
                                        noiseAnalysisFreqStart = Math.Max(0, (double)_guiNoiseAnalysisFreqStart.Value);
                                        noiseAnalysisFreqEnd = Math.Min(_sampleRate / 2, (double)_guiNoiseAnalysisFreqEnd.Value);
                                    }
                                    // The combo's selected position indexes Enum.GetValues, so the
                                    // combo items must be in the same order as those values; a
                                    // SelectedIndex of -1 makes GetValue throw.
                                    noiseDensityUnitType = (NoiseDensityUnitType)Enum.GetValues(typeof(NoiseDensityUnitType)).GetValue(_guiNoiseDensityUnit.SelectedIndex);
                                    noiseRmsUnitType = (NoiseRmsUnitType)Enum.GetValues(typeof(NoiseRmsUnitType)).GetValue(_guiNoiseRmsUnit.SelectedIndex);
                                    toneAnalysisAlgorithmType = (ToneAnalysisAlgorithmType)Enum.Parse(typeof(ToneAnalysisAlgorithmType), _guiToneAnalysisAlgorithmType.Text);
                                    toneAnalysisLevelUnitType = (ToneAnalysisLevelUnitType)Enum.Parse(typeof(ToneAnalysisLevelUnitType), _guiToneAnalysisLevelUnit.Text);
                                    toneAnalysisBandwidth = (double)_guiToneAnalysisBandwidth.Value;
                                    // One target frequency per grid row, read from cell 1; the
                                    // array is replaced only when the row count changes.
                                    int toneAnalysisFrequenciesLength = _guiToneAnalysisFreqList.Rows.Count;
                                    if (toneAnalysisFrequencies.Length != toneAnalysisFrequenciesLength)
                                    {
                                        toneAnalysisFrequencies = new double[toneAnalysisFrequenciesLength];
                                    }
                                    for (int rowIndex = 0; rowIndex < toneAnalysisFrequenciesLength; rowIndex++)
                                    {
                                        double xFrequency = 0.0;
                                        // An empty cell converts to 0 without error. A cell that
                                        // cannot be converted is recorded as an algorithm
                                        // exception and left at 0 Hz, and the rest of the list is
                                        // still read.
                                        try
                                        {
                                            xFrequency = Convert.ToDouble(_guiToneAnalysisFreqList.Rows[rowIndex].Cells[1].Value);
                                        }
                                        catch (Exception ex)
                                        {
                                            string alarmTmp = "Tone analysis frequency list invalid." + ex.Message;
                                            _exceptionHolder.AddException(AIFrequencyDomainExceptionHolder.AIFrequencyDomainException.AlgorithmException, alarmTmp);
                                        }
                                        toneAnalysisFrequencies[rowIndex] = xFrequency;
                                    }
                                    skewResultUnitType = (InterchannelSkewUnitType)Enum.Parse(typeof(InterchannelSkewUnitType), _guiInterchannelSkewUnitType.Text);
                                });







                                //根据输入的数据块大小，设定谱平均时需要计算大小（多少个FFT Size）的频谱
                                int PowerSpectrumFocusDataCanculateNumber = 1;
                                // Sets how many FFT frames are fed per channel. RMS with linear
                                // weighting uses the user's average size, other RMS weightings and
                                // PeakHold use 100, and mode None uses 1. The count is capped at
                                // the frames that fit in the block: 8192 samples, FFTSize 1024 and
                                // size 10 give min(10, 8) = 8 frames.
                                if (spectrumAverageMode == SpectrumAverageMode.RMS || spectrumAverageMode == SpectrumAverageMode.PeakHold)
                                {
                                    int DefaultAvgSize = (spectrumAverageMode == SpectrumAverageMode.RMS && spectrumWeightingType == SeeSharpTools.JY.DSP.Fundamental.SpectrumWeightingType.Linear) ? (int)spectrumAverageSize : 100;
                                    PowerSpectrumFocusDataCanculateNumber = Math.Max(1, Math.Min(DefaultAvgSize, UpdatesSamplesLength / FFTSize));//至少要计算一次频谱（1*FFTSIZE）
                                }

                                //噪底时域计算用到的平均数
                                int noiseDensityDataCanculateNumber = Math.Max(1, Math.Min(noiseDensityAverageSize, UpdatesSamplesLength / FFTSize));



                                //噪底利用平均周期图/ 直接计算不同位置，需要哪些index数据
                                var freqStart = Math.Max(_sampleRate / 1000.0, Math.Min(noiseAnalysisFreqStart, noiseAnalysisFreqEnd));
                                // The noise density band is ordered so that start is at most end
                                // and is limited to fs/1000 to 0.4·fs. For fs = 100000 with full
                                // range selected this gives 100 Hz to 40000 Hz. The noise RMS call
                                // further down uses the unclamped range instead.
                                var freqEnd = Math.Min(_sampleRate * 0.4, Math.Max(noiseAnalysisFreqStart, noiseAnalysisFreqEnd));
                                // Frequencies become bin indices by (f − FreqStart)/FreqDelta,
                                // truncated and clamped to the spectrum. With FreqStart 0 and
                                // FreqDelta 25 Hz, the band of 100 to 40000 Hz maps to bins 4 to
                                // 1600.
                                int noiseAnalysissubIndexStart = (int)((freqStart - FreqStart) / FreqDelta);
                                noiseAnalysissubIndexStart = Math.Max(0, Math.Min(numOfSpectralLines - 1, noiseAnalysissubIndexStart));
                                int noiseAnalysissubIndexEnd = (int)((freqEnd - FreqStart) / FreqDelta);
                                noiseAnalysissubIndexEnd = Math.Max(0, Math.Min(numOfSpectralLines - 1, noiseAnalysissubIndexEnd));
                                // The count is inclusive, so the example above gives 1597 bins;
                                // the buffer is reallocated only when this count changes.
                                int noiseAnalysissubDataLength = noiseAnalysissubIndexEnd - noiseAnalysissubIndexStart + 1;
                                if (noiseDensityData.Length != noiseAnalysissubDataLength)
                                {
                                    noiseDensityData = new double[noiseAnalysissubDataLength];
                                }



                                // Tone results are matrices indexed by channel and target
                                // frequency. Both are reallocated together when either the channel
                                // count or the length of the frequency list differs.
                                if ((toneAnalysisFreqValues.GetLength(0) != numOfChannels) ||
                                    (toneAnalysisFreqValues.GetLength(1) != toneAnalysisFrequencies.Length))
                                {
                                    toneAnalysisFreqValues = new double[numOfChannels, toneAnalysisFrequencies.Length];
                                    toneAnalysisLevelValues = new double[numOfChannels, toneAnalysisFrequencies.Length];
                                }



                                // The timing runs from here to the finally, so the recorded time
                                // covers the channel loop and the result display.
                                stopwatchAnalysis.Restart();

                                // For each channel, its column is extracted, its spectrum is
                                // averaged, and then every enabled analysis tab is run; a failure
                                // in one channel is logged and the loop moves on to the next.
                                for (int channelIndex = 0; channelIndex < numOfChannels; channelIndex++)
                                {
                                    //提取当前索引位置（通道）的数据
                                    SpectrumMatrix_Allchannel.GetArraySubset(channelIndex, ref SignalOfOneChannel_1000UpdatesSample, MajorOrder.Column);

                                    try
                                    {
                                        //为分析Channel开始——在中断时报错直接跳出去
                                        if (_cancellationTokenSource.IsCancellationRequested)
                                        {
                                            break;
                                        }

                                        //计算频谱幅值A2DB（需要复数转换为实数部分有效值）
                                        for (int i = 0; i < PowerSpectrumFocusDataCanculateNumber; i++)
                                        {
                                            // Frames are consecutive, non-overlapping slices of
                                            // FFTSize samples, and frame i starts at i·FFTSize.
                                            // Only what the last GetSpectrum call writes into
                                            // SpectrumOfOneChannel is stored for the channel.
                                            Array.Copy(SignalOfOneChannel_1000UpdatesSample, i * FFTSize, SignalOfOneChannel_1FrameSample, 0, FFTSize);
                                            spectrumTasks[channelIndex].GetSpectrum(SignalOfOneChannel_1FrameSample, ref SpectrumOfOneChannel);
                                        }

                                        //合并成整个谱矩阵
                                        SpectrumOfOneChannel.ReplaceArraySubset(ref allChannelSpectrums, channelIndex, MajorOrder.Row);
                                        discardSpectrums = false;
                                        // Tabs are walked in analysisItemsPageHolder order and
                                        // matched by page object, and each analysis runs only when
                                        // that tab's flag in EnableStateOfAnalysisTabs is set.
                                        for (int analysisTabIndex = 0; analysisTabIndex < analysisItemsPageHolder.Length; analysisTabIndex++)
                                        {
                                            Peak xPeakResult;

                                            if (_cancellationTokenSource.IsCancellationRequested)
                                            {
                                                break;
                                            }

                                            // A full-range search uses the task's own range,
                                            // otherwise the bounds read for this block; the result
                                            // overwrites this channel's slot on each block.
                                            if (analysisItemsPageHolder[analysisTabIndex] == _guiPeakAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                            {
                                                if (fullRangePeakSearch)
                                                {
                                                    xPeakResult = spectrumTasks[channelIndex].FindPeak(SpectrumOfOneChannel);
                                                }
                                                else
                                                {
                                                    xPeakResult = spectrumTasks[channelIndex].FindPeak(SpectrumOfOneChannel, peakSearchFreqStart, peakSearchFreqEnd);
                                                }
                                                peakFreqOfChannels[channelIndex] = xPeakResult.PeakFrequency;
                                                peakValueOfChannels[channelIndex] = xPeakResult.PeakValue;
                                            }
                                            else if (analysisItemsPageHolder[analysisTabIndex] == _guiHarmonicAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                            {
                                                // Harmonic analysis works on the whole block of raw
                                                // samples with sample interval 1/fs, not on the
                                                // averaged spectrum, and fills this channel's level
                                                // array in place.
                                                harmonicResultOfChannels[channelIndex] = HarmonicAnalysis.FullHarmonicAnalysis(
                                                    SignalOfOneChannel_1000UpdatesSample, 1.0 / _sampleRate, out double fundamentalFreqPeak, 
                                                    ref harmonicComponentLevels[channelIndex], 
                                                    highestHarmonic);
                                                harmonicFundamentalFreqs[channelIndex] = fundamentalFreqPeak;
                                                // Levels are converted in place: V divides by √2,
                                                // and dBV takes 20·log10 of that quotient, so a
                                                // level of 1.0 becomes 0.707 V or about −3.01 dBV.
                                                // Any other unit throws, and the channel catch logs
                                                // it.
                                                for (int i = 0; i < harmonicComponentLevels[channelIndex].Length; i++)
                                                {
                                                    switch (harmonicComponentLevelUnitType)
                                                    {
                                                        case HarmonicComponentLevelUnitType.V:
                                                            harmonicComponentLevels[channelIndex][i] /= Math.Sqrt(2);
                                                            break;
                                                        case HarmonicComponentLevelUnitType.dBV:
                                                            harmonicComponentLevels[channelIndex][i] = 20 * Math.Log10(harmonicComponentLevels[channelIndex][i] / Math.Sqrt(2));
                                                            break;
                                                        default:
                                                            throw new NotImplementedException("Harmonic Component Level Unit Type : " + harmonicComponentLevelUnitType.ToString());
                                                    }
                                                }
                                            }
                                            else if (analysisItemsPageHolder[analysisTabIndex] == _guiNoiseAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                            {
                                                if (_cancellationTokenSource.IsCancellationRequested)
                                                {
                                                    break;
                                                }

                                                //噪底计算――时域计算
                                                for (int OneFFTWindowData = 0; OneFFTWindowData < noiseDensityDataCanculateNumber; OneFFTWindowData++)
                                                {
                                                    // The noise task gets its own frame count from the
                                                    // same block, and its PSD output overwrites
                                                    // SpectrumOfOneChannel. The averaged spectrum was
                                                    // already copied into allChannelSpectrums, so the
                                                    // chart data is unaffected.
                                                    Array.Copy(SignalOfOneChannel_1000UpdatesSample, OneFFTWindowData * FFTSize, SignalOfOneChannel_1FrameSample, 0, FFTSize);
                                                    spectrumTaskForNoiseDensity[channelIndex].GetSpectrum(SignalOfOneChannel_1FrameSample, ref SpectrumOfOneChannel);
                                                }
                                                //噪底计算――频域计算
                                                Array.Copy(SpectrumOfOneChannel, noiseAnalysissubIndexStart, noiseDensityData, 0, noiseAnalysissubDataLength);

                                                // This is the mean power density over the band's
                                                // bins in V²/Hz. nV/√Hz takes its square root times
                                                // 1e9, and dBm/Hz is 10·log10 plus 13. For example,
                                                // 1e-16 V²/Hz shows as 10 nV/√Hz or −147 dBm/Hz.
                                                var noiseLevel = noiseDensityData.Average();
                                                switch (noiseDensityUnitType)
                                                {
                                                    case NoiseDensityUnitType.nVPerSqrtHz:
                                                        noiseDensityOfChannels[channelIndex] = Math.Sqrt(noiseLevel) * 1e9;
                                                        break;
                                                    case NoiseDensityUnitType.dBmPerHz:
                                                        noiseDensityOfChannels[channelIndex] = 10 * Math.Log10(noiseLevel) + 13;
                                                        break;
                                                    default:
                                                        throw new NotImplementedException("Noise Density Unit Type : " + noiseDensityUnitType.ToString());
                                                }

                                                if (_cancellationTokenSource.IsCancellationRequested)
                                                {
                                                    break;
                                                }
                                                // Noise RMS is computed from the raw block over the
                                                // user's band, not from the PSD above. uV multiplies
                                                // by 1e6 and dBV takes 20·log10, so 10 µV RMS shows
                                                // as 10 or as −100 dBV.
                                                var noiseRms = SystemNoiseCalculation.CalculateSystemNoise(SignalOfOneChannel_1000UpdatesSample, 1.0 / _sampleRate, noiseAnalysisFreqStart, noiseAnalysisFreqEnd);
                                                switch (noiseRmsUnitType)
                                                {
                                                    case NoiseRmsUnitType.uV:
                                                        noiseRmsOfChannels[channelIndex] = noiseRms * 1e6;
                                                        break;
                                                    case NoiseRmsUnitType.dBV:
                                                        noiseRmsOfChannels[channelIndex] = 20 * Math.Log10(noiseRms);
                                                        break;
                                                    default:
                                                        throw new NotImplementedException("Noise RMS Unit Type : " + noiseDensityUnitType.ToString());
                                                }

                                            }
                                            else if (analysisItemsPageHolder[analysisTabIndex] == _guiToneAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                            {
                                                for (int i = 0; i < toneAnalysisFrequencies.Length; i++)
                                                {
                                                    // Each target frequency is clamped to the range from
                                                    // 0 to half the sample rate before use.
                                                    var frequency = Math.Max(0.0, Math.Min(_sampleRate / 2, toneAnalysisFrequencies[i]));
                                                    switch (toneAnalysisAlgorithmType)
                                                    {
                                                        case ToneAnalysisAlgorithmType.SingleTone:
                                                            {
                                                                // SingleTone passes the bandwidth divided by the
                                                                // sample rate, so 1000 Hz at fs = 100000 becomes
                                                                // 0.01. The returned level is converted with the
                                                                // same √2 rule as the harmonic levels.
                                                                HarmonicAnalysis.ToneAnalysis(SignalOfOneChannel_1000UpdatesSample, 1.0 / _sampleRate, out double ToneAnalysis_framePeakFreq, out double ToneAnalysis_frameLevelPeak, out double framePhasePeak, frequency, toneAnalysisBandwidth / _sampleRate);
                                                                toneAnalysisFreqValues[channelIndex, i] = ToneAnalysis_framePeakFreq;
                                                                switch (toneAnalysisLevelUnitType)
                                                                {
                                                                    case ToneAnalysisLevelUnitType.V:
                                                                        toneAnalysisLevelValues[channelIndex, i] = ToneAnalysis_frameLevelPeak / Math.Sqrt(2);
                                                                        break;
                                                                    case ToneAnalysisLevelUnitType.dBV:
                                                                        toneAnalysisLevelValues[channelIndex, i] = 20 * Math.Log10(ToneAnalysis_frameLevelPeak / Math.Sqrt(2));
                                                                        break;
                                                                    default:
                                                                        throw new NotImplementedException("Tone Analysis Level Unit Type : " + toneAnalysisLevelUnitType.ToString());
                                                                }
                                                            }
                                                            break;
                                                        case ToneAnalysisAlgorithmType.SpectrumPeak:
                                                            {
                                                                // SpectrumPeak searches ±bandwidth/2 around the
                                                                // target, clamped to 0 to fs/2, so target 1000 Hz
                                                                // with bandwidth 1000 Hz searches 500 to 1500 Hz.
                                                                // The averaged spectrum is read back from
                                                                // allChannelSpectrums because the noise branch may
                                                                // have overwritten SpectrumOfOneChannel.
                                                                var searchPeakFreqRangeStart = Math.Max(0.0, Math.Min(_sampleRate / 2, frequency - toneAnalysisBandwidth / 2));
                                                                var searchPeakFreqRangeEnd = Math.Max(0.0, Math.Min(_sampleRate / 2, frequency + toneAnalysisBandwidth / 2));
                                                                allChannelSpectrums.GetArraySubset(channelIndex, ref SpectrumOfOneChannel, MajorOrder.Row);
                                                                var peakResult = spectrumTasks[channelIndex].FindPeak(SpectrumOfOneChannel, searchPeakFreqRangeStart, searchPeakFreqRangeEnd);
                                                                toneAnalysisFreqValues[channelIndex, i] = peakResult.PeakFrequency;
                                                                toneAnalysisLevelValues[channelIndex, i] = peakResult.PeakValue;
                                                            }
                                                            break;
                                                        default:
                                                            throw new NotImplementedException("Tone analysis algorithem type : " + toneAnalysisAlgorithmType.ToString());
                                                    }
                                                }
                                            }
                                            else if (analysisItemsPageHolder[analysisTabIndex] == _guiInterchannelSkewPage)
                                            {
                                                // The index is recorded even when the skew tab is
                                                // disabled, so the statistics step after the channel
                                                // loop can test that tab's flag.
                                                skewAnalysisChannelIndex = analysisTabIndex;
                                                if (EnableStateOfAnalysisTabs[analysisTabIndex])
                                                {
                                                    // ToneAnalysis runs on the whole block with 0 and
                                                    // 0.05 as its last two arguments; only the detected
                                                    // frequency and phase are kept.
                                                    HarmonicAnalysis.ToneAnalysis(SignalOfOneChannel_1000UpdatesSample, 1.0 / _sampleRate,
                                                    out double framePeakFreq, out double _, out double framePhasePeak, 0, 0.05);
                                                    skewAnalysisChannelFreqs[channelIndex] = framePeakFreq;
                                                    skewAnalysisChannelPhases[channelIndex] = framePhasePeak;
                                                }

                                            }

                                        }
                                    }
                                    catch (DllNotFoundException ex)
                                    {
                                        // The DLL case also sets discardSpectrums. Both catch
                                        // cases report through OnAggregateExceptionOccured and the
                                        // exception holder, and the channel loop continues.
                                        string alarmTmp = MyEngineName + "相关Dll缺失：";
                                        OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, alarmTmp, ex));
                                        _exceptionHolder.AddException(AIFrequencyDomainExceptionHolder.AIFrequencyDomainException.DllNotFound, alarmTmp + ex.Message);
                                        discardSpectrums = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        string alarmTmp = MyEngineName + "数据分析出错：";
                                        OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, alarmTmp, ex));
                                        _exceptionHolder.AddException(AIFrequencyDomainExceptionHolder.AIFrequencyDomainException.AlgorithmException, alarmTmp + ex.Message);
                                    }

                                    // Advances once per channel, failed channels included, so it
                                    // reaches the channel count unless a cancel breaks the loop.
                                    GuiUtility.ControlCrossThreadInvoke(this, () =>
                                    {
                                        _guiAnalysisProgressBar.Value += 1;
                                    });
                                }

                                // Interchannel skew analysis
                                if (EnableStateOfAnalysisTabs[skewAnalysisChannelIndex])
                                {
                                    // Phase differences are taken against channel 0 and wrapped by
                                    // adding π, reducing modulo 2π with MathMod and subtracting π.
                                    // If MathMod returns a remainder in [0, 2π), a raw difference
                                    // of 3π/2 becomes −π/2. Each channel's statistic receives one
                                    // value per block.
                                    try
                                    {
                                        firstChannelFrequency = skewAnalysisChannelFreqs[0];
                                        firstChannelPhase = skewAnalysisChannelPhases[0];
                                        for (int channelIndex = 0; channelIndex < numOfChannels; channelIndex++)
                                        {
                                            var curPhaseMismatch = skewAnalysisChannelPhases[channelIndex] - firstChannelPhase;
                                            curPhaseMismatch = MathMod(curPhaseMismatch + Math.PI, 2 * Math.PI) - Math.PI;
                                            skewAnalysisPhaseMismatchResults[channelIndex].Enqueue(curPhaseMismatch);
                                        }
                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        string alarmTmp = MyEngineName + "数据分析出错：";
                                        _exceptionHolder.AddException(AIFrequencyDomainExceptionHolder.AIFrequencyDomainException.AlgorithmException, alarmTmp + ex.Message);
                                        OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, alarmTmp, ex));
                                    }
                                }

                                //如果当前block数据打断, 结束当前数据块块的频谱分析与显示算法、以及后续显示
                                if (_cancellationTokenSource.IsCancellationRequested)
                                {
                                    // Leaving here skips the display but still runs the finally
                                    // below, so the block is returned and counted.
                                    break;
                                }

                                #endregion

                                //总频谱进行绘制
                                GuiUtility.ControlCrossThreadInvoke(this, () =>
                                {
                                    // Layout is suspended only around the chart update, and the
                                    // grid updates run after ResumeLayout.
                                    this.SuspendLayout();

                                    //总频谱
                                    if (discardSpectrums)
                                    {
                                        // Cleared instead of plotted when discardSpectrums is set.
                                        // A spectrum containing NaN or infinity is not plotted at
                                        // all, so the chart keeps its previous plot.
                                        _guiSpectrumChart.Clear();
                                    }
                                    else if (!GuiUtility.ArrayContainsNanOrInfinity(allChannelSpectrums))
                                    {
                                        // Rows are channels, and x starts at 0 and steps by
                                        // channel 0's FreqDelta.
                                        _guiSpectrumChart.Plot(allChannelSpectrums, 0, spectrumTasks[0].SpectralInfomation.FreqDelta, SeeSharpTools.JY.GUI.MajorOrder.Row);
                                    }

                                    this.ResumeLayout();
                                    for (int analysisTabIndex = 0; analysisTabIndex < analysisItemsPageHolder.Length; analysisTabIndex++)
                                    {
                                        if (analysisItemsPageHolder[analysisTabIndex] == _guiPeakAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                        {
                                            for (int i = 0; i < numOfChannels; i++)
                                            {
                                                // Rows are indexed by channel number, and the
                                                // channel name is written again on every block
                                                // together with that channel's results.
                                                _guiSpectrumPeakAnalysisResult.Rows[i].Cells["PeakResultChannelName"].Value = _channelNames[i];
                                                _guiSpectrumPeakAnalysisResult.Rows[i].Cells["SpectrumPeakFrequency"].Value = peakFreqOfChannels[i];
                                                _guiSpectrumPeakAnalysisResult.Rows[i].Cells["SpectrumPeakValue"].Value = peakValueOfChannels[i];
                                            }
                                            KeepDataGridViewSort(_guiSpectrumPeakAnalysisResult);
                                        }
                                        else if (analysisItemsPageHolder[analysisTabIndex] == _guiHarmonicAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                        {
                                            for (int i = 0; i < numOfChannels; i++)
                                            {
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["HarmonicResultChannelName"].Value = _channelNames[i];
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["SfdrValue"].Value = harmonicResultOfChannels[i].SFDR;
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["SnrValue"].Value = harmonicResultOfChannels[i].SNR;
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["SinadValue"].Value = harmonicResultOfChannels[i].SINAD;
                                                // THD is shown as an absolute value, while the other
                                                // harmonic figures are shown as returned.
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["THDValue"].Value = Math.Abs(harmonicResultOfChannels[i].THD);
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["EnobValue"].Value = harmonicResultOfChannels[i].ENOB;
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["HarmonicFundermentalFreq"].Value = harmonicFundamentalFreqs[i];
                                                // Index 1 is the fundamental level, and index 0 is
                                                // not displayed.
                                                _guiHarmonicAnalysisResult.Rows[i].Cells["HarmonicFundamentalLevel"].Value = harmonicComponentLevels[i][1];
                                                // Harmonics 2 to highestHarmonic go into consecutive
                                                // columns after the first
                                                // HarmonicResultTableFixNumOfColumns columns; with 6
                                                // levels, indices 2 to 5 fill the four columns from
                                                // that offset on.
                                                for (int harmonicComponentIndex = 0; harmonicComponentIndex < harmonicComponentLevels[i].Length - 2; harmonicComponentIndex++)
                                                {
                                                    _guiHarmonicAnalysisResult.Rows[i].Cells[HarmonicResultTableFixNumOfColumns + harmonicComponentIndex].Value = harmonicComponentLevels[i][2 + harmonicComponentIndex];
                                                }
                                            }
                                            KeepDataGridViewSort(_guiHarmonicAnalysisResult);
                                        }
                                        else if (analysisItemsPageHolder[analysisTabIndex] == _guiNoiseAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                        {
                                            for (int i = 0; i < numOfChannels; i++)
                                            {
                                                _guiNoiseAnalysisResult.Rows[i].Cells["NoiseResultChannelName"].Value = _channelNames[i];
                                                _guiNoiseAnalysisResult.Rows[i].Cells["NoiseDensityValue"].Value = noiseDensityOfChannels[i];
                                                _guiNoiseAnalysisResult.Rows[i].Cells["NoiseRmsValue"].Value = noiseRmsOfChannels[i];
                                            }
                                            KeepDataGridViewSort(_guiNoiseAnalysisResult);
                                        }
                                        else if (analysisItemsPageHolder[analysisTabIndex] == _guiToneAnalysisPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                        {
                                            for (int i = 0; i < numOfChannels; i++)
                                            {
                                                _guiToneAnalysisResult.Rows[i].Cells["ToneResultChannelName"].Value = _channelNames[i];
                                                for (int j = 0; j < toneAnalysisFrequencies.Length; j++)
                                                {
                                                    // Column 0 holds the channel name and each target
                                                    // uses a pair of columns: target j writes frequency
                                                    // to column 2j+1 and level to 2j+2, so the second
                                                    // target uses columns 3 and 4.
                                                    _guiToneAnalysisResult.Rows[i].Cells[j * 2 + 1].Value = toneAnalysisFreqValues[i, j];
                                                    _guiToneAnalysisResult.Rows[i].Cells[j * 2 + 2].Value = toneAnalysisLevelValues[i, j];
                                                }
                                            }
                                            KeepDataGridViewSort(_guiToneAnalysisResult);
                                        }
                                        else if (analysisItemsPageHolder[analysisTabIndex] == _guiInterchannelSkewPage && EnableStateOfAnalysisTabs[analysisTabIndex])
                                        {
                                            for (int channelIndex = 0; channelIndex < numOfChannels; channelIndex++)
                                            {
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSewResultChannelName"].Value = _channelNames[channelIndex];
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewDetectedFreq"].Value = skewAnalysisChannelFreqs[channelIndex];
                                                // The detected phase is always shown in degrees,
                                                // whatever skew unit is selected.
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewDetectedPhase"].Value = skewAnalysisChannelPhases[channelIndex] * 180 / Math.PI;
                                                // Mismatch statistics are kept in radians and scaled
                                                // only for display. Deg multiplies by 180/π, and ps
                                                // divides by 2π times channel 0's frequency, then
                                                // scales to picoseconds. For example, 0.01 rad at 1
                                                // MHz gives 0.01/(2π·1e6) s ≈ 1591.5 ps.
                                                var scanlingCoef = 1.0;
                                                switch (skewResultUnitType)
                                                {
                                                    case InterchannelSkewUnitType.Deg:
                                                        scanlingCoef = 180 / Math.PI;
                                                        break;
                                                    case InterchannelSkewUnitType.ps:
                                                        scanlingCoef = 1e12 / (2 * Math.PI * firstChannelFrequency);
                                                        break;
                                                    default:
                                                        throw new NotImplementedException("Interchannel Skew Unit Type : " + skewResultUnitType.ToString());
                                                }
                                                // Current, max, min, mean and standard deviation all
                                                // come from the channel's StatisticalNumericScalar
                                                // and share one scale factor.
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewCurrentValue"].Value = skewAnalysisPhaseMismatchResults[channelIndex].Value * scanlingCoef;
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewMaxValue"].Value = skewAnalysisPhaseMismatchResults[channelIndex].MaxValue * scanlingCoef;
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewMinValue"].Value = skewAnalysisPhaseMismatchResults[channelIndex].MinValue * scanlingCoef;
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewAverageValue"].Value = skewAnalysisPhaseMismatchResults[channelIndex].MeanValue * scanlingCoef;
                                                _guiInterchannelSkewResult.Rows[channelIndex].Cells["InterchannelSkewStdDeviationValue"].Value = skewAnalysisPhaseMismatchResults[channelIndex].StandardDeviation * scanlingCoef;
                                            }
                                            KeepDataGridViewSort(_guiInterchannelSkewResult);
                                        }
                                    }
                                });
                            }
                            catch (Exception ex)
                            {
                                //外层数据块异常
                                string alarmTmp = MyEngineName + "数据分析出错：";
                                // Block-level failures are logged as Unknown and reported by
                                // event, and the while loop then goes on with the next block.
                                _exceptionHolder.AddException(AIFrequencyDomainExceptionHolder.AIFrequencyDomainException.Unknown, alarmTmp + ex.Message);
                                OnAggregateExceptionOccured(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, alarmTmp, ex));
                            }

                        }
                        finally
                        {
                            // Restarting here means the frame interval counts from the end of
                            // processing, not from the moment the block was taken.
                            stopwatchLoop.Restart();
                            // Copies the whole flattened matrix; both arrays are always
                            // reallocated with the same shape, so the element counts match.
                            Array.Copy(allChannelSpectrums, analysisedFrequencyData, allChannelSpectrums.Length);
                            curDELTA_f = spectrumTasks[0].SpectralInfomation.FreqDelta;
                            // Hands the dequeued array back through _emptyTrucks; being in the
                            // finally, this happens for every block that was dequeued.
                            _emptyTrucks.Enqueue(SpectrumMatrix_Allchannel);
                            _analysisCount++;
                            // Records the milliseconds since stopwatchAnalysis was last restarted,
                            // which is normally the start of this block's channel loop.
                            StatisticAnalyzeTime.Enqueue(stopwatchAnalysis.ElapsedMilliseconds);
                            // The event carries the updated analysis count, so listeners can tell
                            // blocks apart.
                            OnAnalysisCompleted(this, new TaskDataAvailableEventArgs(_analysisCount), _cancellationTokenSource);
                            GuiUtility.ControlCrossThreadInvoke(this, () =>
                            {
                                _guiAnalysisStatus.Text = "Analysis Count: " + _analysisCount;
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the loop ends the engine: it replaces the success
                // result and is logged as Unknown.
                string alarmTmp = MyEngineName + "出错，将结束运行：";
                TaskCompletedInfo = new TaskCompletedEventArgs(alarmTmp, ex);
                _exceptionHolder.AddException(AIFrequencyDomainExceptionHolder.AIFrequencyDomainException.Unknown, alarmTmp + ex.Message);
            }
            finally
            {
                // Raised once per call, after a normal exit, a cancellation or a failure.
                OnTaskCompleted(this, TaskCompletedInfo);
            }
        }
    }
}
