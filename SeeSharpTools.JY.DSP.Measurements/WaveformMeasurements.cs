/*
 * Measures pulse waveforms given as rows of samples taken every dt seconds: state levels, period,
 * duty cycle, pulse width, per-cycle RMS and mean, and edge transition time with overshoot.
 * AmplitudeLevelAnalysis estimates each row's high and low state levels from a histogram or from
 * the extremes. Every measurement first runs it over all rows and turns percentage reference
 * levels into absolute ones. It then scans the samples for mid-reference crossings, requiring the
 * signal to reach the far reference level before a crossing counts, and finds crossing times by
 * straight-line interpolation between neighbouring samples. Single-waveform overloads wrap the
 * input as a one-row jagged array and unwrap element 0. Each row runs inside its own try block, so
 * an exception in one row leaves that row with placeholder or partly filled outputs while later
 * rows are still measured.
 */
using SeeSharpTools.JY.DSP.Fundamental;
using System;
using System.Collections.Generic;
using System.Linq;
using SeeSharpTools.JY.Mathematics;
using SeeSharpTools.JY.DSP.Utility;
using System.Numerics;

namespace SeeSharpTools.JY.DSP.Measurements
{
    /// <summary>
    /// The class holds no fields; each measurement keeps its working state in locals, so results
    /// depend only on the arguments passed in.
    /// </summary>
    public static class WaveformMeasurements
    {
        /// <summary>
        /// For each row, estimates the high and low state levels and their difference, the
        /// amplitude. A null setting behaves like the Adaptive method with 256 histogram bins. The
        /// three output arrays are index-aligned with the input rows.
        /// </summary>
        public static void AmplitudeLevelAnalysis(double[][] waveforms, HighLowStateSetting setting, out double[] amplitude, out double[] highLevel, out double[] lowLevel)
        {
            // A null or empty outer array raises NullReferenceException before any output array is
            // allocated.
            if (waveforms == null || waveforms.Length == 0)
            {
                throw new NullReferenceException();
            }

            // Each row is checked before any work starts, so one null or empty row makes the whole
            // call throw and no row gets results.
            foreach (var waveform in waveforms)
            {
                if (waveform == null || waveform.Length == 0)
                {
                    throw new NullReferenceException();
                }
            }

            amplitude = new double[waveforms.Length];
            highLevel = new double[waveforms.Length];
            lowLevel = new double[waveforms.Length];

            for (int m = 0; m < waveforms.Length; ++m)
            {
                var signal = waveforms[m];
                // The extremes serve two purposes: they set the histogram's span, and they become
                // the fallback levels whenever the histogram result is not used.
                var maxValue = signal.Max();
                var minValue = signal.Min();
                var range = maxValue - minValue;

                // The name is inverted relative to its effect: when this flag ends true, the
                // histogram estimate is discarded and the extremes are used instead. It stays true
                // when the histogram branch is skipped.
                bool doHistogram = true;
                // The histogram is built only for a null setting, the Histogram method or the
                // Adaptive method, and only when the row is not constant. Any other method goes
                // straight to the max/min levels.
                if ((setting == null || setting.Method == HighLowStateMethod.Histogram || setting.Method == HighLowStateMethod.Adaptive) && range > 0)
                {
                    // With no setting the histogram uses 256 bins. A non-null setting's
                    // HistogramSize is used as given.
                    int histogramSize = 256;
                    if (setting != null)
                    {
                        histogramSize = setting.HistogramSize;
                    }
                    // counter sums each bin's sample offsets from the minimum and histogram counts
                    // that bin's samples, so their ratio is the mean offset of the samples in the
                    // bin.
                    var counter = new double[histogramSize];
                    var histogram = new int[histogramSize];

                    var binIndex = 0;
                    for (int i = 0; i < signal.Length; ++i)
                    {
                        var value = signal[i] - minValue;
                        // Bin index is the offset from the minimum scaled to histogramSize bins.
                        // Example: min 0, range 5, 256 bins, sample 2.5 gives bin 128. The maximum
                        // sample lands on index histogramSize, so the next line clamps it into the
                        // last bin. When every sample is equal, range is zero, so this loop is
                        // skipped and the levels come from max/min.
                        binIndex = (int)Math.Floor(value * (histogramSize) / range);
                        binIndex = binIndex >= histogramSize ? histogramSize - 1 : binIndex;
                        counter[binIndex] += value;
                        histogram[binIndex] += 1;
                    }

                    // covOffset is how many bins each search scans from its end of the histogram:
                    // floor(0.4 × size) + 1. That is 103 for 256 bins, so each state search covers
                    // roughly the outer 40% of the range.
                    var covOffset = (int)Math.Floor(0.4 * histogramSize) + 1;
                    // The high-state search starts at the top bin and walks down to bin size −
                    // covOffset (bins 153 to 255 for 256 bins). Because the comparison is strict,
                    // a tie keeps the higher bin.
                    var highIndex = histogramSize - 1;
                    for (int i = histogramSize - 2; i >= histogramSize - covOffset; --i)
                    {
                        if (histogram[i] > histogram[highIndex])
                        {
                            highIndex = i;
                        }
                    }
                    // The high level is the mean of the samples in the fullest upper bin, shifted
                    // back by the minimum. Example: that bin holds 4.9, 5.0 and 5.1 with min 0, so
                    // the high level is 5.0.
                    highLevel[m] = counter[highIndex] / histogram[highIndex] + minValue;


                    // The low-state search covers bins 0 to covOffset − 1 (0 to 102 for 256 bins).
                    // Its strict comparison keeps the lower bin on a tie.
                    var targetIndex = 0;
                    for (int i = 1; i < covOffset; ++i)
                    {
                        if (histogram[i] > histogram[targetIndex])
                        {
                            targetIndex = i;
                        }
                    }
                    lowLevel[m] = counter[targetIndex] / histogram[targetIndex] + minValue;
                    amplitude[m] = highLevel[m] - lowLevel[m];


                    // Bins below size/2 − 1 count as the lower half and the rest as the upper half
                    // (0 to 126 and 127 to 255 for 256 bins). These totals are the denominators of
                    // the dominance test that follows.
                    var upperRange = 0;
                    var lowerRange = 0;
                    for (int i = 0; i < histogramSize; ++i)
                    {
                        if (i < histogramSize / 2 - 1)
                        {
                            lowerRange += histogram[i];
                        }
                        else
                        {
                            upperRange += histogram[i];
                        }
                    }

                    // With the Histogram method this is false, so the histogram levels stand.
                    // Otherwise the code falls back to the extremes when the chosen high bin holds
                    // 5% or less of the upper-half samples, or the chosen low bin holds 5% or less
                    // of the lower-half samples. Example: 1000 upper-half samples with 40 in the
                    // high bin gives 4%, so the fallback is used.
                    doHistogram = (setting == null || setting.Method != HighLowStateMethod.Histogram) && (!(((double)histogram[highIndex]) / upperRange > 0.05) || !(((double)histogram[targetIndex]) / lowerRange > 0.05));
                }

                // The fallback takes the raw extremes as levels, so any overshoot or spike becomes
                // part of the amplitude. Example: min −1, max 3 gives amplitude 4.
                if (doHistogram)
                {
                    highLevel[m] = maxValue;
                    lowLevel[m] = minValue;
                    amplitude[m] = highLevel[m] - lowLevel[m];
                }
            }
        }

        /// <summary>
        /// Single-row form of the array overload. A null or empty waveform raises
        /// NullReferenceException there.
        /// </summary>
        public static void AmplitudeLevelAnalysis(double[] waveform, HighLowStateSetting setting, out double amplitude, out double highLevel, out double lowLevel)
        {
            double[] amplitudes = null;
            double[] highLevels = null;
            double[] lowLevels = null;
            AmplitudeLevelAnalysis(new double[][] { waveform }, setting, out amplitudes, out highLevels, out lowLevels);
            amplitude = amplitudes[0];
            highLevel = highLevels[0];
            lowLevel = lowLevels[0];
        }

        /*****************************************
        * 函数功能：该函数通过输入信号波形参数来计算其周期、占空比和脉宽
        * 输入参数：
        * 信号指针waveforms,double的指针数组，其中每个元素都代表一列信号。
        * 采样间隔dt， double的步长瞬间值。
        * 窗函数配置，窗函数配置仅用于自动计算信号的顶部值水平和底部值水平(见函数 AmplitudeLevelAnalysis).
        * 脉冲极性polarity,方波脉冲的极性polarity(Low - 低电平，High - 方波脉冲’s polarity).
        * 参考电平配置，可以选用绝对值或几何百分比，当使用几何百分比单位时，这些值都将标准化为[0, 1].
        * 输出变量：
        * periodRes,周期计算结果。
        * dutyCycleRes,占空比计算结果。
        * pulseRes,脉宽计算结果。
        * info, 包含每个周期脉冲高/低异常抑制后和中间的参考电平的成功计算周期在波形。

        函数只用于计算可变数量周期的信号，脉冲的极性应当预先定义。周期由定义为2个连续脉冲沿的交叉边缘的开始和结束决定。第2个脉冲的上沿，如果极性为方波脉冲或第2个脉冲的下沿，如果极性为低。周期持续时间 = 后一脉冲的边缘交叉边缘时间 - 前一脉冲的边缘交叉边缘时间。
        * 所有脉冲的边缘应当是单调的(连续升高或连续下降的脉冲，如正弦脉冲 脉冲是不支持的；此外，假如在脉冲的开始或结束加入多波峰在参考电平，信号的周期会计算不正确)。为此，在不受干扰的边缘脉冲噪声，所有参考级波形被一个高(或低)水平的参考,根据定义被认为是高级抑制有效，“无效”或极性 = 方波脉冲, 百分比(低参考水平，百分比)。此外，当分析水平横向每个脉冲，任何最大(或最低)水平足够接近末端(起始)的值 坡,也是一致的级分析，基于“最后”最高(或最低)有效级抑制水平。
        * 该函数估计占空比，计算为脉冲持续时间除以脉冲在信号中，占空比是无单位的。如果在周期中没有找到的脉冲(例如，因为信号交替在-5与-4之间，参考分别为-2.5和-4.5)，则占空比值为信号在那个周期。
        * 脉冲宽度等于分别计算脉冲高(Low)水平与参考的信号交叉点之间，低(高)参考电平和脉冲高(高)水平的交叉边缘参考电平(低，中)。脉冲宽度有秒为单位的输出。
        * 具有最大(MInfo.EndTime - .StartTime)的信号周期块被定义为“主块”的周期，主要的依赖于初始/开始脉冲的极性。
        * 应当指出的是，该方法的改进质量，可通过在噪声信号的滤波和更精确地确定信号高和低的水平提高。尤其重要的是，调整聚合窗口大小，当有噪声的信号，适当地过滤噪声。
        ********************************************/
        public static void PeriodAnalysis(double[][] waveforms, double dt,
                                          HighLowStateSetting percentageLevelSetting,
                                          PulsePolarity polarity,
                                          PulseReferenceLevel refLevel,
                                          out PeriodAnalysisResult[] periodResults,
                                          out PeriodAnalysisResult[] dutyCycleResults,
                                          out PeriodAnalysisResult[] pulseResults,
                                          out MeasurementInfo[] measurementInfos)
        {
            // The default is 90% high and 10% low in percentage units. Only Unit, High and Low are
            // set here; Middle keeps whatever value the PulseReferenceLevel type starts with.
            if (refLevel == null)
            {
                refLevel = new PulseReferenceLevel() { Unit = PulseReferenceUnit.Percentage, High = 0.9, Low = 0.1 };
            }

            //Initially assign Nan to the outputs.
            periodResults = new PeriodAnalysisResult[waveforms.Length];
            dutyCycleResults = new PeriodAnalysisResult[waveforms.Length];
            pulseResults = new PeriodAnalysisResult[waveforms.Length];
            measurementInfos = new MeasurementInfo[waveforms.Length];
            // These placeholders (Count 0, NaN values) are what a row reports if it throws before
            // the try block creates its own result objects.
            for (int i = 0; i < waveforms.Length; ++i)
            {
                periodResults[i] = new PeriodAnalysisResult();
                periodResults[i].Count = 0;
                periodResults[i].Minimum = double.NaN;
                periodResults[i].Maximum = double.NaN;
                periodResults[i].Average = double.NaN;

                dutyCycleResults[i] = new PeriodAnalysisResult();
                dutyCycleResults[i].Count = 0;
                dutyCycleResults[i].Minimum = double.NaN;
                dutyCycleResults[i].Maximum = double.NaN;
                dutyCycleResults[i].Average = double.NaN;

                pulseResults[i] = new PeriodAnalysisResult();
                pulseResults[i].Count = 0;
                pulseResults[i].Minimum = double.NaN;
                pulseResults[i].Maximum = double.NaN;
                pulseResults[i].Average = double.NaN;

                measurementInfos[i] = new MeasurementInfo();
                measurementInfos[i].StartTime = double.NaN;
                measurementInfos[i].EndTime = double.NaN;
                measurementInfos[i].PulseReferenceLevel.High = double.NaN;
                measurementInfos[i].PulseReferenceLevel.Low = double.NaN;
                measurementInfos[i].PulseReferenceLevel.Middle = double.NaN;
                measurementInfos[i].PulseReferenceLevel.Unit = refLevel.Unit;
                // Reading Method and HistogramSize here means a null percentageLevelSetting raises
                // NullReferenceException before any measurement, even though
                // AmplitudeLevelAnalysis accepts null.
                measurementInfos[i].PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                measurementInfos[i].PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;
            }

            // These are declared once for the whole call. start is the index of the opening mid
            // crossing, wasEnd the pulse's trailing crossing, end the closing crossing, and
            // EndTime the most recent closing time computed.
            var start = 0;
            var end = 0;
            var wasEnd = 0;
            var EndTime = 0.0;

            // A rising crossing needs sample i at or below the threshold and sample i+1 above it;
            // a falling crossing mirrors this. A sample lying exactly on the threshold yields one
            // crossing, at the pair that leaves it.
            EdgeCrossFunc isRisingEdge = (xi, xi_p_1, thd) => xi <= thd && xi_p_1 > thd;
            EdgeCrossFunc isFallingEdge = (xi, xi_p_1, thd) => xi >= thd && xi_p_1 < thd;
            // For High polarity a cycle opens at a rising mid crossing, the pulse ends at the
            // falling crossing, and the period closes at the next rising crossing. The Low branch
            // below swaps every direction.
            EdgeCrossFunc isMidCross = isRisingEdge;
            EdgeCrossFunc isPulseStart = isFallingEdge;
            EdgeCrossFunc isPulseEnd = isRisingEdge;
            if (polarity == PulsePolarity.Low)
            {
                isMidCross = isFallingEdge;
                isPulseStart = isRisingEdge;
                isPulseEnd = isFallingEdge;
            }

            double[] upper;
            double[] lower;
            double[] amplitude;
            // Levels for all rows are computed once, outside the per-row try blocks, so a null or
            // empty row makes the whole call throw rather than failing only that row.
            AmplitudeLevelAnalysis(waveforms, percentageLevelSetting, out amplitude, out upper, out lower);
            //Process each waveform row of the 2D input vector.
            for (var n = 0; n < waveforms.Length; ++n)
            {
                // Failures in this block, such as an index past the end of a short row, affect
                // only row n; the catch below lets the loop continue with the next row.
                try
                {

                    // There are three accumulator sets: duty cycle (pulse width/period), period
                    // length and pulse width.
                    var minDutyCycle = double.MaxValue;
                    // The minimums start at double.MaxValue and the maximums at double.MinValue,
                    // so the first measured value replaces both. If nothing is measured, these
                    // extremes are what get reported.
                    var minPulseWidth = minDutyCycle;
                    var minPeriod = minDutyCycle;

                    var maxDutyCycle = double.MinValue;
                    var maxPulseWidth = maxDutyCycle;
                    var maxPeriod = maxDutyCycle;

                    var sumDutyCycle = 0.0;
                    var sumPulseWidth = sumDutyCycle;
                    var sumPeriod = sumDutyCycle;

                    periodResults[n] = new PeriodAnalysisResult();
                    dutyCycleResults[n] = new PeriodAnalysisResult();
                    pulseResults[n] = new PeriodAnalysisResult();
                    var periodCount = 0;
                    var pulseCount = 0;

                    //Prepare the Input Reference Levels.
                    double highLevel, lowLevel, midLevel;
                    // In absolute units the three levels are used exactly as given, including
                    // Middle, and the computed state levels are ignored.
                    if (refLevel.Unit == PulseReferenceUnit.Absolute)
                    {
                        highLevel = refLevel.High;
                        lowLevel = refLevel.Low;
                        midLevel = refLevel.Middle;
                    }
                    else
                    {
                        // Percentage levels are scaled across the state-level span. Example: lower
                        // 0, upper 5, High 0.9, Low 0.1, Middle 0.5 give levels 4.5, 0.5 and 2.5.
                        var amp = upper[n] - lower[n];
                        highLevel = upper[n] - (1 - refLevel.High) * amp;   // adjust reference high level
                        lowLevel = lower[n] + refLevel.Low * amp;   // adjust reference low level
                        midLevel = lower[n] + amp * refLevel.Middle;   // adjust reference mid level
                    }

                    double period;
                    double pulseWidth;
                    double temp0, temp1;


                    // newStart is true right after a cycle closes. It makes the next pass reuse
                    // that closing crossing as the new cycle's opening crossing instead of
                    // searching again.
                    var newStart = false;  // New Edge begains while inside a pulse
                    var has_start_end = false; // It has a totall start/end cycle in current pulse.
                    // The loop stops one sample early because every crossing test reads sample
                    // i+1.
                    var limit = waveforms[n].Length - 1;
                    var isInStartCycle = false;  // complete a start cycle.
                    // Only the first cycle's interpolated opening time is ever added. It becomes
                    // the reported StartTime.
                    var pulseStarts = new List<double>(); //used to find the start of the pulse, aggregation.              
                    // Search over the vector of the waveform being analyzed.
                    for (int i = 0; i < limit; ++i)
                    {
                        // If first cycle, wait to find the point in the signal where the signal crosses the 10% relative reference level before anything.
                        if (!isInStartCycle)
                        {
                            // Measurement is armed only after a sample at or below lowLevel (High
                            // polarity) or at or above highLevel (Low polarity). This way a row
                            // that begins inside a pulse does not produce a partial first pulse.
                            // The continue means the arming sample is not itself tested for a
                            // crossing.
                            isInStartCycle = polarity == PulsePolarity.High ? waveforms[n][i] <= lowLevel : waveforms[n][i] >= highLevel;
                            continue;
                        }

                        // Find the point where the signal crosses the mid-reference level 
                        if (!newStart && !isMidCross(waveforms[n][i], waveforms[n][i + 1], midLevel))
                        {
                            continue;
                        }

                        // Stepping back undoes the outer loop's increment. After a cycle closes
                        // with i at end, the loop moves to end+1, and this returns to end so that
                        // start = end.
                        if (newStart)
                        {
                            --i;
                        }

                        start = i;
                        newStart = false;
                        has_start_end = false;

                        // Search right and left to locate both 10% and 90% limits around the mid reference cross
                        var startFound = false;

                        // The inner scan moves the same index i forward, so the outer loop resumes
                        // wherever this scan stops.
                        for (; i < waveforms[n].Length - 1; ++i)
                        {
                            if (!startFound)
                            {
                                // This is hysteresis: before looking for the trailing crossing,
                                // skip ahead until the signal reaches the far reference level.
                                // Ripple around the mid level just after the opening crossing is
                                // then not taken as the trailing edge.
                                if (polarity == PulsePolarity.High)
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] < highLevel) { ++i; }
                                }
                                else
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] > lowLevel) { ++i; }
                                }

                                startFound = true;
                                // Running out of samples here means the pulse never reached the
                                // far level. has_start_end stays false, and the outer loop ends
                                // because i has reached limit.
                                if (i >= waveforms[n].Length - 1)
                                {
                                    break;
                                }
                            }

                            // Stop when the signal crosses the high/low mid-reference level..
                            if (isPulseStart(waveforms[n][i], waveforms[n][i + 1], midLevel))
                            {
                                // Finding the trailing crossing is what makes this opening
                                // crossing a counted pulse.
                                has_start_end = true;
                                // pulseCount counts pulses, that is start-to-pulse-start crossings. periodCount
                                // counts only cycles that also found their closing crossing, which
                                // is why the period and duty counts can be one less than the pulse
                                // count.
                                ++pulseCount;
                                // wasEnd records the sample pair where the trailing crossing
                                // occurs, used later to interpolate the pulse width.
                                wasEnd = i;

                                // Hysteresis again: wait for the opposite reference level before
                                // seeking the closing crossing, so the trailing edge's own ripple
                                // is not taken as the next cycle.
                                if (polarity == PulsePolarity.High)
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] > lowLevel) { ++i; }
                                }
                                else
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] < highLevel) { ++i; }
                                }

                                // Stop when the signal crosses the low/high mid-reference level.
                                while (i < waveforms[n].Length - 1)
                                {
                                    if (isPulseEnd(waveforms[n][i], waveforms[n][i + 1], midLevel))
                                    {
                                        end = i;
                                        ++periodCount;
                                        newStart = true;
                                        break;
                                    }
                                    ++i;
                                }
                                // Leaving the inner loop here keeps i at the closing crossing, or
                                // at the last index, for the outer loop.
                                break;
                            }
                        }

                        // If a start and an end crossing was detected with a preceding start.
                        if (!has_start_end)
                        {
                            continue;
                        }

                        // Find the exact starts and ends by interpolation on each side to get subsample accuracy.
                        if (!newStart)
                        {
                            // Without a closing crossing, end is set to the last index. The start
                            // and trailing times are found by linear interpolation: t = k·dt +
                            // dt·(mid − y[k])/(y[k+1] − y[k]). Example: k 10, dt 0.001, samples 2
                            // and 3, mid 2.5 give 0.0105 s.
                            end = waveforms[n].Length - 1;
                            temp0 = (midLevel * dt + start * dt * waveforms[n][start + 1] - dt * (start + 1) * waveforms[n][start]) / (waveforms[n][start + 1] - waveforms[n][start]);
                            temp1 = (midLevel * dt + wasEnd * dt * waveforms[n][wasEnd + 1] - dt * (wasEnd + 1) * waveforms[n][wasEnd]) / (waveforms[n][wasEnd + 1] - waveforms[n][wasEnd]);
                            // This uses the same interpolation form but puts highLevel where a
                            // sample after the last one would be, giving an EndTime that only
                            // reaches the reported MeasurementInfo.
                            EndTime = (midLevel * dt + end * dt * highLevel - dt * (end + 1) * waveforms[n][end]) / (highLevel - waveforms[n][end]);
                        }
                        else
                        {
                            // With a closing crossing, each crossing uses a two-point
                            // LinearFitting through consecutive samples. The code reads Item1 as
                            // the intercept and Item2 as the slope, and solves for the time at
                            // which the line equals midLevel. This matches the closed form used in
                            // the other branch.
                            var xx = new double[2];
                            var yy = new double[2];
                            xx[0] = dt * start;
                            yy[0] = waveforms[n][start];
                            xx[1] = dt * (start + 1);
                            yy[1] = waveforms[n][start + 1];
                            var param0 = Fitting.LinearFitting(xx, yy);
                            xx[0] = dt * wasEnd;
                            yy[0] = waveforms[n][wasEnd];
                            xx[1] = dt * (wasEnd + 1);
                            yy[1] = waveforms[n][wasEnd + 1];
                            var param1 = Fitting.LinearFitting(xx, yy);
                            xx[0] = dt * end;
                            yy[0] = waveforms[n][end];
                            xx[1] = dt * (end + 1);
                            yy[1] = waveforms[n][end + 1];
                            var param2 = Fitting.LinearFitting(xx, yy);

                            temp0 = (midLevel - param0.Item1) / param0.Item2;
                            temp1 = (midLevel - param1.Item1) / param1.Item2;
                            EndTime = (midLevel - param2.Item1) / param2.Item2;
                        }

                        if (pulseStarts.Count == 0)
                        {
                            pulseStarts.Add(temp0);
                        }


                        // The period runs from the start crossing to the closing crossing, and the
                        // pulse width from the start crossing to the pulse-end crossing.
                        period = EndTime - temp0;
                        pulseWidth = temp1 - temp0;

                        // Only complete cycles, those with a closing crossing, update the period
                        // and duty statistics.
                        if (newStart)
                        {
                            // The duty cycle is the unitless fraction of the period spent in the
                            // pulse. In the example above, 2 ms / 4 ms = 0.5.
                            var dutyCycle = pulseWidth / period;
                            if (maxPeriod < period)
                            {
                                maxPeriod = period;
                            }

                            if (minPeriod > period)
                            {
                                minPeriod = period;
                            }

                            if (maxDutyCycle < dutyCycle)
                            {
                                maxDutyCycle = dutyCycle;
                            }

                            if (minDutyCycle > dutyCycle)
                            {
                                minDutyCycle = dutyCycle;
                            }

                            sumDutyCycle += dutyCycle;
                            sumPeriod += period;
                        }

                        // The pulse-width statistics include the final, unclosed cycle, which is
                        // why they are tracked outside the newStart block.
                        if (maxPulseWidth < pulseWidth)
                        {
                            maxPulseWidth = pulseWidth;
                        }

                        if (minPulseWidth > pulseWidth)
                        {
                            minPulseWidth = pulseWidth;
                        }

                        sumPulseWidth += pulseWidth;
                    }

                    // Now the results are known and it can compute the pro-cessed values. .
                    periodResults[n].Count = periodCount;
                    // With periodCount 0 the average is 0, while Maximum and Minimum keep
                    // double.MinValue and double.MaxValue.
                    periodResults[n].Maximum = maxPeriod;
                    periodResults[n].Minimum = minPeriod;
                    periodResults[n].Average = periodCount > 0 ? sumPeriod / periodCount : 0;

                    // pulseCount can exceed periodCount by one when the last pulse has no closing
                    // crossing.
                    pulseResults[n].Count = pulseCount;
                    pulseResults[n].Maximum = maxPulseWidth;
                    pulseResults[n].Minimum = minPulseWidth;
                    pulseResults[n].Average = pulseCount > 0 ? sumPulseWidth / pulseCount : 0;

                    dutyCycleResults[n].Count = periodCount;
                    dutyCycleResults[n].Maximum = maxDutyCycle;
                    dutyCycleResults[n].Minimum = minDutyCycle;
                    dutyCycleResults[n].Average = periodCount > 0 ? sumDutyCycle / periodCount : 0;

                    // A new MeasurementInfo replaces the placeholder. StartTime is the first
                    // opening time, or 0 if no pulse was interpolated, and the reference levels
                    // are the absolute values actually used for this row.
                    measurementInfos[n] = new MeasurementInfo();
                    measurementInfos[n].StartTime = pulseStarts.Count > 0 ? pulseStarts[0] : 0;
                    measurementInfos[n].EndTime = EndTime;
                    measurementInfos[n].PulseReferenceLevel.Unit = refLevel.Unit;
                    measurementInfos[n].PulseReferenceLevel.High = highLevel;
                    measurementInfos[n].PulseReferenceLevel.Low = lowLevel;
                    measurementInfos[n].PulseReferenceLevel.Middle = midLevel;
                    measurementInfos[n].PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                    measurementInfos[n].PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;

                }
                catch (Exception e)
                {
                    // For ignore divde by 0
                }
            }
        }

        /// <summary>
        /// Single-row form of the array overload.
        /// </summary>
        public static void PeriodAnalysis(double[] waveform, double dt,
                                         HighLowStateSetting percentageLevelSetting,
                                         PulsePolarity polarity,
                                         PulseReferenceLevel refLevel,
                                         out PeriodAnalysisResult periodResult,
                                         out PeriodAnalysisResult dutyCycleResult,
                                         out PeriodAnalysisResult pulseResult,
                                         out MeasurementInfo measurementInfo)
        {

            PeriodAnalysisResult[] periodResults = null;
            PeriodAnalysisResult[] dutyCycleResults = null;
            PeriodAnalysisResult[] pulseResults = null;
            MeasurementInfo[] measurementInfos = null;
            PeriodAnalysis(new double[][] { waveform }, dt, percentageLevelSetting, polarity, refLevel, out periodResults, out dutyCycleResults, out pulseResults, out measurementInfos);
            periodResult = periodResults[0];
            dutyCycleResult = dutyCycleResults[0];
            pulseResult = pulseResults[0];
            measurementInfo = measurementInfos[0];
        }

        /*****************************************
        * 函数功能：该函数对N个方波脉冲的波形来计算它的周期、脉宽及占空比
        * 输入参数：
        * 信号指针waveforms,double的指针数组，其中每个元素都代表一列信号。
        * 采样间隔dt， double的步长瞬间值。
        * 可替代的参考电平配置，可以选用绝对值或几何百分比，当使用几何百分比单位时，这些值都将标准化为[0, 1]，函数会计算顶部值水平和底部值水平.
        * 脉冲极性polarity,方波脉冲的极性polarity(Low - 低电平，High - 方波脉冲’s polarity).
        * 参考电平配置，可以选用绝对值或几何百分比，当使用几何百分比单位时，这些值都将标准化为[0, 1].
        * 脉冲个数，输入的参数，函数将计算前n个方波脉冲的相关量，如果n个脉冲不够，将会计算失败。
        * 输出变量：
        * periodRes,周期计算结果。
        * dutyCycleRes,占空比计算结果。
        * pulseRes,脉宽计算结果。
        * info, 包含每个周期脉冲高/低异常抑制后和中间的参考电平的成功计算周期在波形。

        函数只用于计算前n个脉冲的信号，脉冲的极性应当预先定义。周期由定义为2个连续脉冲沿的交叉边缘的开始和结束决定。第2个脉冲的上沿，如果极性为方波脉冲或第2个脉冲的下沿，如果极性为低。周期持续时间 = 后一脉冲的边缘交叉边缘时间 - 前一脉冲的边缘交叉边缘时间。
        * 所有脉冲的边缘应当是单调的(连续升高或连续下降的脉冲，如正弦脉冲 脉冲是不支持的；此外，假如在脉冲的开始或结束加入多波峰在参考电平，信号的周期会计算不正确)。为此，在不受干扰的边缘脉冲噪声，所有参考级波形被一个高(或低)水平的参考,根据定义被认为是高级抑制有效，“无效”或极性 = 方波脉冲, 百分比(低参考水平，百分比)。此外，当分析水平横向每个脉冲，任何最大(或最低)水平足够接近末端(起始)的值 坡,也是一致的级分析，基于“最后”最高(或最低)有效级抑制水平。
        * 该函数估计占空比，计算为脉冲持续时间除以脉冲在信号中，占空比是无单位的。如果在周期中没有找到的脉冲(例如，因为信号交替在-5与-4之间，参考分别为-2.5和-4.5)，则占空比值为信号在那个周期。
        * 脉冲宽度等于分别计算脉冲高(Low)水平与参考的信号交叉点之间，低(高)参考电平和脉冲高(高)水平的交叉边缘参考电平(低，中)。脉冲宽度有秒为单位的输出。
        ********************************************/
        public static void PulseMeasurement(double[][] waveforms,
                                     double dt,
                                     HighLowStateSetting percentageLevelSetting,
                                     PulsePolarity polarity,
                                     PulseReferenceLevel refLevel,
                                     int pulseNumber,
                                     out double[] periods,
                                     out double[] pulseDurations,
                                     out double[] dutyCycles,
                                     out PulseMeasurementInfo[] measurementInfos)
        {
            // Same 90%/10% default as in PeriodAnalysis; Middle is left at its initial value.
            if (refLevel == null)
            {
                refLevel = new PulseReferenceLevel() { Unit = PulseReferenceUnit.Percentage, High = 0.9, Low = 0.1 };
            }

            // This check runs outside the per-row try blocks, so a pulseNumber below 1 propagates
            // to the caller.
            if (pulseNumber < 1)
            {
                throw new Exception("The pulseNumber must be greater than 0");
            }

            //Initially assign Nan to the outputs.
            periods = new double[waveforms.Length];
            pulseDurations = new double[waveforms.Length];
            dutyCycles = new double[waveforms.Length];
            measurementInfos = new PulseMeasurementInfo[waveforms.Length];
            // Results are written only after a row's measurement succeeds, so a row that throws
            // keeps these NaN placeholders.
            for (int i = 0; i < waveforms.Length; ++i)
            {
                periods[i] = double.NaN;
                pulseDurations[i] = double.NaN;
                dutyCycles[i] = double.NaN;
                measurementInfos[i] = new PulseMeasurementInfo();
                measurementInfos[i].PulseCenter = double.NaN;
                measurementInfos[i].PulseReferenceLevel.High = double.NaN;
                measurementInfos[i].PulseReferenceLevel.Low = double.NaN;
                measurementInfos[i].PulseReferenceLevel.Middle = double.NaN;
                measurementInfos[i].PulseReferenceLevel.Unit = refLevel.Unit;
                measurementInfos[i].PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                measurementInfos[i].PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;
            }

            // These indices are shared across rows and overwritten by each row's scan.
            var start = 0;
            var end = 0;
            var wasEnd = 0;

            // The edge roles match PeriodAnalysis: for High polarity a pulse opens rising, its
            // trailing crossing is falling, and the next rising crossing closes the period.
            EdgeCrossFunc isRisingEdge = (xi, xi_p_1, thd) => xi <= thd && xi_p_1 > thd;
            EdgeCrossFunc isFallingEdge = (xi, xi_p_1, thd) => xi >= thd && xi_p_1 < thd;
            EdgeCrossFunc isMidCross = isRisingEdge;
            EdgeCrossFunc isPulseStart = isFallingEdge;
            EdgeCrossFunc isPulseEnd = isRisingEdge;
            if (polarity == PulsePolarity.Low)
            {
                isMidCross = isFallingEdge;
                isPulseStart = isRisingEdge;
                isPulseEnd = isFallingEdge;
            }

            double[] upper;
            double[] lower;
            double[] amplitude;
            // This runs outside the per-row try blocks, so a null or empty row makes the whole
            // call throw.
            AmplitudeLevelAnalysis(waveforms, percentageLevelSetting, out amplitude, out upper, out lower);
            //Process each waveform row of the 2D input vector.
            for (var n = 0; n < waveforms.Length; ++n)
            {
                try
                {
                    
                    //Prepare the Reference Levels.
                    double highLevel, lowLevel, midLevel;
                    // Absolute units take High, Low and Middle as given; percentage units scale
                    // them across each row's state-level span.
                    if (refLevel.Unit == PulseReferenceUnit.Absolute)
                    {
                        highLevel = refLevel.High;
                        lowLevel = refLevel.Low;
                        midLevel = refLevel.Middle;
                    }
                    else
                    {
                        var amp = upper[n] - lower[n];
                        highLevel = upper[n] - (1 - refLevel.High) * amp;   // adjust reference high level
                        lowLevel = lower[n] + refLevel.Low * amp;   // adjust reference low level
                        midLevel = lower[n] + amp * refLevel.Middle;   // adjust reference mid level
                    }

                    // mid_pulse_found means the requested pulse also found its closing crossing.
                    // CurrentPulseNumber counts trailing crossings seen since arming.
                    bool mid_pulse_found = false;
                    bool has_start_end = false; // It has a totall start/end cycle in current pulse.
                    double StartTime;
                    var CurrentPulseNumber = 0;
                    var limit = waveforms[n].Length - 1;
                    var isInStartCycle = false;  // complete a start cycle.

                    double temp0, temp1;
                    // Search over the vector of the waveform being analyzed.
                    for (int i = 0; i < limit; ++i)
                    {
                        // Scanning stops once the requested pulse is measured, or once it has been
                        // counted, so the rest of the row is not examined.
                        if (mid_pulse_found || CurrentPulseNumber == pulseNumber)
                        {
                            break;
                        }

                        // If first cycle, wait to find the point in the signal where the signal crosses the 10% relative reference level before anything.
                        if (!isInStartCycle)
                        {
                            // Arming works as in PeriodAnalysis: the row must first reach the
                            // pulse's resting level.
                            isInStartCycle = polarity == PulsePolarity.High ? waveforms[n][i] <= lowLevel : waveforms[n][i] >= highLevel;
                            continue;
                        }

                        // Find the point where the signal crosses the mid-reference level 
                        if (!isMidCross(waveforms[n][i], waveforms[n][i + 1], midLevel))
                        {
                            continue;
                        }

                        // Every opening mid crossing starts a candidate pulse, whether or not it
                        // is the one requested.
                        start = i;
                        has_start_end = false;

                        // Search right and left to locate both 10% and 90% limits around the mid reference cross
                        var startFound = false;
                        for (; i < waveforms[n].Length - 1; ++i)
                        {
                            if (!startFound)
                            {
                                // Hysteresis: wait for the far reference level before accepting a
                                // trailing crossing.
                                if (polarity == PulsePolarity.High)
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] < highLevel) { ++i; }
                                }
                                else
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] > lowLevel) { ++i; }
                                }
                                startFound = true;
                            }

                            // Stop when the signal crosses the high/low mid-reference level..
                            if (isPulseStart(waveforms[n][i], waveforms[n][i + 1], midLevel))
                            {
                                has_start_end = true;
                                // Pulses are numbered by their trailing crossings after arming, so
                                // pulseNumber 3 selects the third pulse that completes a trailing
                                // edge.
                                ++CurrentPulseNumber;
                                wasEnd = i;

                                // For pulses before the requested one, the scan stops at the
                                // trailing crossing. The outer loop then resumes from there,
                                // looking for the next opening crossing.
                                if (CurrentPulseNumber != pulseNumber)
                                {
                                    break;
                                }

                                // For the requested pulse only, wait for the resting level and
                                // then find the closing crossing that ends its period.
                                if (polarity == PulsePolarity.High)
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] > lowLevel) { ++i; }
                                }
                                else
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] < highLevel) { ++i; }
                                }

                                // Stop when the signal crosses the low/high mid-reference level.
                                while (i < waveforms[n].Length - 1)
                                {
                                    if (isPulseEnd(waveforms[n][i], waveforms[n][i + 1], midLevel))
                                    {
                                        end = i;
                                        mid_pulse_found = true;
                                        break;
                                    }
                                    ++i;
                                }
                                break;
                            }
                        }
                    }

                    // Too few pulses raises an exception. The catch below absorbs it, leaving this
                    // row's outputs as NaN.
                    if (!has_start_end || CurrentPulseNumber != pulseNumber)
                    {
                        throw new Exception("The waveform did not cross the mid reference level enough times to perform this measurement. Check the signal length, reference levels, and ref level units.");
                    }

                    // Find the exact starts and ends by interpolation on each side to get subsample accuracy.
                    if (!mid_pulse_found)
                    {
                        // Without a closing crossing, the pulse duration is still interpolated.
                        // StartTime is set to NaN, so the period and duty cycle come out NaN.
                        end = waveforms[n].Length - 1;
                        temp0 = (midLevel * dt + start * dt * waveforms[n][start + 1] - dt * (start + 1) * waveforms[n][start]) / (waveforms[n][start + 1] - waveforms[n][start]);
                        temp1 = (midLevel * dt + wasEnd * dt * waveforms[n][wasEnd + 1] - dt * (wasEnd + 1) * waveforms[n][wasEnd]) / (waveforms[n][wasEnd + 1] - waveforms[n][wasEnd]);
                        StartTime = double.NaN;
                    }
                    else
                    {
                        // Each crossing time comes from a two-point line fit solved for midLevel,
                        // with Item1 read as the intercept and Item2 as the slope.
                        var xx = new double[2];
                        var yy = new double[2];
                        xx[0] = dt * start;
                        yy[0] = waveforms[n][start];
                        xx[1] = dt * (start + 1);
                        yy[1] = waveforms[n][start + 1];
                        var param0 = Fitting.LinearFitting(xx, yy);
                        xx[0] = dt * wasEnd;
                        yy[0] = waveforms[n][wasEnd];
                        xx[1] = dt * (wasEnd + 1);
                        yy[1] = waveforms[n][wasEnd + 1];
                        var param1 = Fitting.LinearFitting(xx, yy);
                        xx[0] = dt * end;
                        yy[0] = waveforms[n][end];
                        xx[1] = dt * (end + 1);
                        yy[1] = waveforms[n][end + 1];
                        var param2 = Fitting.LinearFitting(xx, yy);

                        temp0 = (midLevel - param0.Item1) / param0.Item2;
                        temp1 = (midLevel - param1.Item1) / param1.Item2;                      
                        // Despite its name, StartTime holds the time of the closing crossing that
                        // ends the period.
                        StartTime = (midLevel - param2.Item1) / param2.Item2;
                    }

                    // Example: opening at 1 ms, trailing at 3 ms and closing at 5 ms give a period
                    // of 4 ms, a duration of 2 ms and a duty cycle of 0.5.
                    periods[n] = StartTime - temp0;
                    pulseDurations[n] = temp1 - temp0;
                    dutyCycles[n] = pulseDurations[n] / periods[n];
                    measurementInfos[n] = new PulseMeasurementInfo();
                    // PulseCenter is the midpoint of the opening and trailing crossings. In the
                    // example above it is 2 ms.
                    measurementInfos[n].PulseCenter = temp0 + (temp1 - temp0) / 2.0;
                    measurementInfos[n].PulseReferenceLevel.Unit = refLevel.Unit;
                    measurementInfos[n].PulseReferenceLevel.High = highLevel;
                    measurementInfos[n].PulseReferenceLevel.Low = lowLevel;
                    measurementInfos[n].PulseReferenceLevel.Middle = midLevel;
                    measurementInfos[n].PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                    measurementInfos[n].PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;
                }
                catch (Exception e)
                {
                    // For ignore divde by 0
                }
            }
        }

        /// <summary>
        /// Single-row form of the array overload.
        /// </summary>
        public static void PulseMeasurement(double[] waveform,
                                         double dt,
                                         HighLowStateSetting percentageLevelSetting,
                                         PulsePolarity polarity,
                                         PulseReferenceLevel refLevel,
                                         int pulseNumber,
                                         out double period,
                                         out double pulseDuration,
                                         out double dutyCycle,
                                         out PulseMeasurementInfo measurementInfo)
        {
            double[] periods = null;
            double[] pulseDurations = null;
            double[] dutyCycles = null;
            PulseMeasurementInfo[] measurementInfos = null;
            PulseMeasurement(new double[][] { waveform }, dt, percentageLevelSetting, polarity, refLevel, pulseNumber, out periods, out pulseDurations, out dutyCycles, out measurementInfos);
            period = periods[0];
            pulseDuration = pulseDurations[0];
            dutyCycle = dutyCycles[0];
            measurementInfo = measurementInfos[0];
        }

        /*****************************************
        * 函数功能：该函数对单周期的波形计算脉冲波的rms和平均值
        * 输入参数：
        * 信号指针waveforms,double的指针数组，其中每个元素都代表一列信号。
        * 采样间隔dt， double的步长瞬间值。
        * 窗函数配置，窗函数配置和可替代的参考电平配置可以选用绝对值或几何百分比，当使用几何百分比单位时，这些值都将标准化为[0, 1]，函数会计算顶部值水平和底部值水平.
        * 脉冲个数，输入的参数，函数将计算前n个方波脉冲的相关量，如果n个脉冲不够，将会计算失败。
        * 输出变量：
        * rmsResults RMS计算结果输出。
        * meanResults 平均值计算结果输出。
        measurementInfos

        * 除了将要计算的方波脉冲的第一个已定义的周期外，该函数有一个和PeriodA函数相同的操作，可以帮助分析信号属性偏离或开始一个功能。所有信号根据不同的架构可调整执行额外的脉冲检测。信号应在未被定义的任何噪声和/或抑制。
        ********************************************/
        private static void CycleRmsMeanAnalysis(double[][] waveforms, double dt,
                                         HighLowStateSetting percentageLevelSetting, 
                                         PulseReferenceLevel refLevel, 
                                         int cycleNumber,                                         
                                         out double[][] rmsResults, 
                                         out double[][] meanResults,
                                         out MeasurementInfo[][] measurementInfos)
        {
            // Same 90%/10% default as the other measurements; Middle keeps its initial value.
            if (refLevel == null)
            {
                refLevel = new PulseReferenceLevel() { Unit = PulseReferenceUnit.Percentage, High = 0.9, Low = 0.1 };
            }

            // cycleNumber selects the mode: any negative value measures every cycle, and a
            // positive value measures only that cycle. Zero is rejected, and this throw runs
            // outside the per-row try blocks.
            if (cycleNumber == 0)
            {
                throw new Exception("The cycleNumber must be greater than 0 or -1 for all cycles");
            }

            //Initially assign Nan to the outputs.
            rmsResults = new double[waveforms.Length][];
            meanResults = new double[waveforms.Length][];
            measurementInfos = new MeasurementInfo[waveforms.Length][];
            // Each row starts with one-element NaN arrays, so the single-cycle wrappers can read
            // element 0 even for a row that failed.
            for (int i = 0; i < waveforms.Length; ++i)
            {
                rmsResults[i] = new double[] { double.NaN };
                meanResults[i] = new double[] { double.NaN };
                measurementInfos[i] = new MeasurementInfo[] { new MeasurementInfo() };
                measurementInfos[i][0].StartTime = double.NaN;
                measurementInfos[i][0].EndTime = double.NaN;
                measurementInfos[i][0].PulseReferenceLevel.High = double.NaN;
                measurementInfos[i][0].PulseReferenceLevel.Low = double.NaN;
                measurementInfos[i][0].PulseReferenceLevel.Middle = double.NaN;
                measurementInfos[i][0].PulseReferenceLevel.Unit = refLevel.Unit;
                measurementInfos[i][0].PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                measurementInfos[i][0].PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;
            }

            var start = 0;
            var end = 0;
            // No pulse polarity is taken here. A cycle may open on either a rising or a falling
            // mid crossing, and the direction of that first crossing drives the rest of the
            // search.
            EdgeCrossFunc isRisingEdge = (xi, xi_p_1, thd) => xi <= thd && xi_p_1 > thd;
            EdgeCrossFunc isFallingEdge = (xi, xi_p_1, thd) => xi >= thd && xi_p_1 < thd;

            double[] upper;
            double[] lower;
            double[] amplitude;
            AmplitudeLevelAnalysis(waveforms, percentageLevelSetting, out amplitude, out upper, out lower);
            //Process each waveform row of the 2D input vector.
            for (var n = 0; n < waveforms.Length; ++n)
            {
                try
                {
                    //Prepare the Reference Levels.
                    double highLevel, lowLevel, midLevel;
                    if (refLevel.Unit == PulseReferenceUnit.Absolute)
                    {
                        highLevel = refLevel.High;
                        lowLevel = refLevel.Low;
                        midLevel = refLevel.Middle;
                    }
                    else
                    {
                        var amp = upper[n] - lower[n];
                        highLevel = upper[n] - (1 - refLevel.High) * amp;   // adjust reference high level
                        lowLevel = lower[n] + refLevel.Low * amp;   // adjust reference low level
                        midLevel = lower[n] + amp * refLevel.Middle;   // adjust reference mid level
                    }

                    bool has_start_end = false; // It has a totall start/end cycle in current pulse.
                    double StartTime;
                    var CurrentPulseNumber = 0;
                    var limit = waveforms[n].Length - 1;
                    var isInStartCycle = false;  // complete a start cycle.
                    var tempResult = new List<MeasurementInfo>();
                    var rmsValues = new List<double>();
                    var meanValues = new List<double>();
                    double temp0;
                    var newStart = false;
                    // Search over the vector of the waveform being analyzed.
                    for (int i = 0; i < limit; ++i)
                    {
                        // In single-cycle mode, scanning stops once the requested cycle has been
                        // counted.
                        if (cycleNumber > 0 && CurrentPulseNumber == cycleNumber)
                        {
                            break;
                        }

                        // If first cycle, wait to find the point in the signal where the signal crosses the 10% relative reference level before anything.
                        if (!isInStartCycle)
                        {
                            // The row arms on reaching either reference level, because there is no
                            // polarity to say which level is the resting one.
                            isInStartCycle = waveforms[n][i] <= lowLevel || waveforms[n][i] >= highLevel;
                            continue;
                        }

                        // Both crossing directions are tested at every sample pair, and either one
                        // can open a cycle.
                        bool isRisingEdgeCross = isRisingEdge(waveforms[n][i], waveforms[n][i + 1], midLevel);
                        bool isFallingEdgeCross = isFallingEdge(waveforms[n][i], waveforms[n][i + 1], midLevel);
                        // Find the point where the signal crosses the mid-reference level 
                        if (!isRisingEdgeCross && !isFallingEdgeCross)
                        {
                            continue;
                        }

                        start = i;
                        newStart = false;
                        has_start_end = false;

                        // Search right and left to locate both 10% and 90% limits around the mid reference cross
                        var startFound = false;
                        for (; i < waveforms[n].Length - 1; ++i)
                        {
                            if (!startFound)
                            {
                                // For high pulse polarity
                                if (isRisingEdgeCross)
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] < highLevel) { ++i; }
                                }
                                else // For low pulse polarity
                                {
                                    while (i < waveforms[n].Length - 1 && waveforms[n][i] > lowLevel) { ++i; }
                                }
                                startFound = true;
                                if (i >= waveforms[n].Length - 1)
                                {
                                    break;
                                }
                            }

                            // After the hysteresis, the next crossing in either direction is the
                            // cycle's middle crossing, normally opposite to the opening one.
                            isRisingEdgeCross = isRisingEdge(waveforms[n][i], waveforms[n][i + 1], midLevel);
                            isFallingEdgeCross = isFallingEdge(waveforms[n][i], waveforms[n][i + 1], midLevel);
                            // Stop when the signal crosses the high/low or low/high mid-reference level..
                            if (isRisingEdgeCross || isFallingEdgeCross)
                            {
                                has_start_end = true;
                                // Cycles are counted at their middle crossing.
                                ++CurrentPulseNumber;

                                // In single-cycle mode, cycles before the requested one end here.
                                // The outer scan then resumes and finds the next crossing, which
                                // normally has the same direction as the first opening crossing.
                                if (CurrentPulseNumber != cycleNumber && cycleNumber >= 0)
                                {
                                    break;
                                }

                                // continue searching end point
                                var endFound = false;
                                for (; i < waveforms[n].Length - 1; ++i)
                                {
                                    if (!endFound)
                                    {
                                        // This hysteresis uses the direction of the middle
                                        // crossing, waiting for the far level before the closing
                                        // crossing is accepted.
                                        if (isRisingEdgeCross)
                                        {
                                            while (i < waveforms[n].Length - 1 && waveforms[n][i] < highLevel) { ++i; }
                                        }
                                        else
                                        {
                                            while (i < waveforms[n].Length - 1 && waveforms[n][i] > lowLevel) { ++i; }
                                        }
                                        endFound = true;
                                        if (i >= waveforms[n].Length - 1)
                                        {
                                            break;
                                        }
                                    }

                                    isRisingEdgeCross = isRisingEdge(waveforms[n][i], waveforms[n][i + 1], midLevel);
                                    isFallingEdgeCross = isFallingEdge(waveforms[n][i], waveforms[n][i + 1], midLevel);
                                    // Stop when the signal crosses the low/high mid-reference level.
                                    if (isRisingEdgeCross || isFallingEdgeCross)
                                    {
                                        end = i;
                                        newStart = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }

                        // In all-cycles mode the next search resumes from the closing crossing,
                        // so consecutive cycles share their edges.
                        if (newStart && cycleNumber < 0)
                        {
                            --i;
                        }

                        if (has_start_end)
                        {
                            // the data from start index to end index is one cycle
                            if (CurrentPulseNumber == cycleNumber || cycleNumber < 0)
                            {

                                // Find the exact starts and ends by interpolation on each side to get subsample accuracy.
                                if (!newStart)
                                {
                                    // Without a closing crossing, the cycle runs to the last
                                    // sample. Its end time is interpolated with highLevel standing
                                    // in for a sample past the end.
                                    end = waveforms[n].Length - 1;
                                    temp0 = (midLevel * dt + start * dt * waveforms[n][start + 1] - dt * (start + 1) * waveforms[n][start]) / (waveforms[n][start + 1] - waveforms[n][start]);
                                    StartTime = (midLevel * dt + end * dt * highLevel - dt * (end + 1) * waveforms[n][end]) / (highLevel - waveforms[n][end]);
                                }
                                else
                                {
                                    // Opening and closing times come from two-point line fits
                                    // solved for midLevel.
                                    var xx = new double[2];
                                    var yy = new double[2];
                                    xx[0] = dt * start;
                                    yy[0] = waveforms[n][start];
                                    xx[1] = dt * (start + 1);
                                    yy[1] = waveforms[n][start + 1];
                                    var param0 = Fitting.LinearFitting(xx, yy);
                                    xx[0] = dt * end;
                                    yy[0] = waveforms[n][end];
                                    xx[1] = dt * (end + 1);
                                    yy[1] = waveforms[n][end + 1];
                                    var param2 = Fitting.LinearFitting(xx, yy);

                                    temp0 = (midLevel - param0.Item1) / param0.Item2;
                                    StartTime = (midLevel - param2.Item1) / param2.Item2;                                    
                                }

                                // Each recorded cycle gets its own MeasurementInfo: StartTime is
                                // the opening crossing, EndTime the closing crossing, plus the
                                // absolute reference levels used.
                                MeasurementInfo item = new MeasurementInfo();
                                tempResult.Add(item);                                
                                item.StartTime = temp0;
                                item.EndTime = StartTime;
                                item.PulseReferenceLevel.Unit = refLevel.Unit;
                                item.PulseReferenceLevel.High = highLevel;
                                item.PulseReferenceLevel.Low = lowLevel;
                                item.PulseReferenceLevel.Middle = midLevel;
                                item.PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                                item.PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;

                                // Mean and RMS are taken over the samples from start to end
                                // inclusive, with equal weight per sample, not from the
                                // interpolated times. Example: samples 1, −1, 1, −1 give mean 0
                                // and RMS 1.
                                var sum = 0.0;
                                var sumSq = 0.0;
                                for (int j = start; j <= end; ++j)
                                {
                                    sum += waveforms[n][j];
                                    sumSq += Math.Pow(waveforms[n][j], 2);
                                }

                                meanValues.Add(sum / (end - start + 1));
                                rmsValues.Add(Math.Sqrt(sumSq / (end - start + 1)));
                            }
                        }
                    }
                    // No complete or partial cycle means an exception, which the catch below
                    // absorbs, so the row keeps its one-element NaN placeholders.
                    if (rmsValues.Count == 0)
                    {
                        throw new Exception("The waveform did not cross the mid reference level enough times to perform this measurement. Check the signal length, reference levels, and ref level units.");
                    }

                    // The per-row arrays are replaced only here, after at least one cycle was
                    // measured, so their three lengths always match.
                    measurementInfos[n] = tempResult.ToArray();
                    rmsResults[n] = rmsValues.ToArray();
                    meanResults[n] = meanValues.ToArray();
                }
                catch (Exception e)
                {
                    // For ignore divde by 0
                }
            }
        }

        /// <summary>
        /// Measures one positive-numbered cycle per row and flattens the result. A row that failed
        /// yields the NaN placeholder at element 0.
        /// </summary>
        public static void CycleRmsMeanAnalysis(double[][] waveforms, double dt,
                                                HighLowStateSetting percentageLevelSetting,
                                                PulseReferenceLevel refLevel,
                                                int cycleNumber,
                                                out double[] rmsResults,
                                                out double[] meanResults,
                                                out MeasurementInfo[] measurementInfos)
        {            
            // Negative values are rejected here, although the private overload treats them as
            // all-cycles mode.
            if(cycleNumber <= 0)
            {
                throw new Exception("The cycleNumber must greater than 0.");
            }

            double[][] tempRmsResults;
            double[][] tempMeanResults;
            MeasurementInfo[][] tempMeasurementInfos;
            CycleRmsMeanAnalysis(waveforms, dt, percentageLevelSetting, refLevel, cycleNumber, out tempRmsResults, out tempMeanResults, out tempMeasurementInfos);
            rmsResults = new double[waveforms.Length];
            meanResults = new double[waveforms.Length];
            measurementInfos = new MeasurementInfo[waveforms.Length];
            for(int i  = 0; i < waveforms.Length; i++)
            {
                rmsResults[i] = tempRmsResults[i][0];
                meanResults[i] = tempMeanResults[i][0];
                measurementInfos[i] = tempMeasurementInfos[i][0];
            }
        }

        /// <summary>
        /// All-cycles form: each row gets one RMS, mean and MeasurementInfo per cycle found.
        /// </summary>
        public static void CycleRmsMeanAnalysis(double[][] waveforms, double dt,
                                                HighLowStateSetting percentageLevelSetting,
                                                PulseReferenceLevel refLevel,
                                                out double[][] rmsResults,
                                                out double[][] meanResults,
                                                out MeasurementInfo[][] measurementInfos)
        {
            double[][] tempRmsResults;
            double[][] tempMeanResults;
            MeasurementInfo[][] tempMeasurementInfos;
            CycleRmsMeanAnalysis(waveforms, dt, percentageLevelSetting, refLevel, -1, out tempRmsResults, out tempMeanResults, out tempMeasurementInfos);
            rmsResults = tempRmsResults;
            meanResults = tempMeanResults;
            measurementInfos = tempMeasurementInfos;
        }

        /// <summary>
        /// All-cycles form for a single waveform.
        /// </summary>
        public static void CycleRmsMeanAnalysis(double[] waveform, double dt,
                                 HighLowStateSetting percentageLevelSetting,
                                 PulseReferenceLevel refLevel,                                 
                                 out double[] rmsResults,
                                 out double[] meanResults,
                                 out MeasurementInfo[] measurementInfos)
        {
            double[][] tempRmsResults;
            double[][] tempMeanResults;
            MeasurementInfo[][] tempMeasurementInfos;
            CycleRmsMeanAnalysis(new double[][] { waveform }, dt, percentageLevelSetting, refLevel, -1, out tempRmsResults, out tempMeanResults, out tempMeasurementInfos);
            rmsResults = tempRmsResults[0];
            meanResults = tempMeanResults[0];
            measurementInfos = tempMeasurementInfos[0];
        }

        /// <summary>
        /// Single-waveform form for one positive-numbered cycle.
        /// </summary>
        public static void CycleRmsMeanAnalysis(double[] waveform, double dt,
                         HighLowStateSetting percentageLevelSetting,
                         PulseReferenceLevel refLevel,
                         int cycleNumber,
                         out double rmsResult,
                         out double meanResult,
                         out MeasurementInfo measurementInfo)
        {
            if (cycleNumber <= 0)
            {
                throw new Exception("The cycleNumber must greater than 0.");
            }

            double[][] tempRmsResults;
            double[][] tempMeanResults;
            MeasurementInfo[][] tempMeasurementInfos;
            CycleRmsMeanAnalysis(new double[][] { waveform}, dt, percentageLevelSetting, refLevel, cycleNumber, out tempRmsResults, out tempMeanResults, out tempMeasurementInfos);
            rmsResult = tempRmsResults[0][0];
            meanResult = tempMeanResults[0][0];
            measurementInfo = tempMeasurementInfos[0][0];
        }

        /// <summary>
        /// Collects the maximum and minimum of the samples between startIdx and endIndex, scanning
        /// forward when startIdx &lt; endIndex and backward otherwise. The scan can stop early
        /// after the signal crosses threshold away from and then back toward the edge direction.
        /// </summary>
        private static void GetRegionMaxMin(double[] waveform, int startIdx, int endIndex, double threshold, EdgePolarity polarity,
                                     ref double max, ref double min )
        {            
            // Starting both extremes at threshold keeps the results on either side of it: max is
            // at least threshold and min at most threshold.
            max = min = threshold;

            Func<double, double, double, bool> isRisingEdge = (xi, xi_p_1, thd) => xi <= thd && xi_p_1 > thd;
            Func<double, double, double, bool> isFallingEdge = (xi, xi_p_1, thd) => xi >= thd && xi_p_1 < thd;
            if (startIdx < endIndex)
            {                
                // Forward rising scan: extremes are tracked throughout. Once the signal falls
                // through threshold, the scan returns at the next rising crossing; otherwise it
                // runs to endIndex.
                if (polarity == EdgePolarity.Rising)
                {
                    var afterThd = false;
                    for (int i = startIdx; i <= endIndex; ++i)
                    {
                        if (waveform[i] > max)
                        {
                            max = waveform[i];
                        }

                        if (waveform[i] < min)
                        {
                            min = waveform[i];
                        }

                        if (!afterThd)
                        {
                            // The i ≤ endIndex − 1 guard keeps the pair test within the region, so
                            // the last sample only updates the extremes.
                            if (i <= endIndex - 1 && isFallingEdge(waveform[i], waveform[i + 1], threshold))
                            {
                                afterThd = true;
                            }
                            continue;
                        }

                        if (i <= endIndex - 1 && isRisingEdge(waveform[i], waveform[i + 1], threshold))
                        {
                            return;
                        }
                    }
                }                
                else
                {
                    // Forward falling scan mirrors the rising one: arm on a rising crossing,
                    // return on the next falling crossing.
                    var afterThd = false;
                    for (int i = startIdx; i <= endIndex; ++i)
                    {
                        if (waveform[i] > max)
                        {
                            max = waveform[i];
                        }

                        if (waveform[i] < min)
                        {
                            min = waveform[i];
                        }


                        if (!afterThd)
                        {
                            if (i <= endIndex - 1 && isRisingEdge(waveform[i], waveform[i + 1], threshold))
                            {
                                afterThd = true;
                            }
                            continue;
                        }
                        
                        if (i <= endIndex - 1 && isFallingEdge(waveform[i], waveform[i + 1], threshold))
                        {
                            return;
                        }

                    }
                }             
            }
            else
            {                               
                // Backward rising scan: only the minimum is tracked until a rising step is seen
                // going backward, and only the maximum after that. It returns at the next backward
                // falling step.
                if (polarity == EdgePolarity.Rising)
                {
                    var afterThd = false;
                    for (int i = startIdx; i >= endIndex; --i)
                    {
                        if (!afterThd)
                        {
                            if (waveform[i] < min)
                            {
                                min = waveform[i];
                            }

                            if (i >= endIndex + 1 && isRisingEdge(waveform[i], waveform[i - 1], threshold))
                            {
                                afterThd = true;
                            }
                            continue;
                        }

                        if (waveform[i] > max)
                        {
                            max = waveform[i];
                        }

                        if (i >= endIndex - 1 && isFallingEdge(waveform[i], waveform[i - 1], threshold))
                        {
                            return;
                        }
                    }
                }                
                else
                {
                    // Backward falling scan: the maximum is tracked first and the minimum after
                    // the first backward falling step.
                    var afterThd = false;
                    for (int i = startIdx; i >= endIndex; --i)
                    {
                        if (!afterThd)
                        {
                            if (waveform[i] > max)
                            {
                                max = waveform[i];
                            }

                            if (i >= endIndex - 1 && isFallingEdge(waveform[i], waveform[i - 1], threshold))
                            {
                                afterThd = true;
                            }

                            continue;
                        }
                        
                        if (waveform[i] < min)
                        {
                            min = waveform[i];
                        }

                        if (i >= endIndex - 1 && isRisingEdge(waveform[i], waveform[i + 1], threshold))
                        {
                            return;
                        }
                    }
                }                                        
            }
        }

        /// <summary>
        /// Returns the extremes of the waveform between two times in seconds. Interpolated values
        /// at both ends are included alongside the whole samples inside the interval.
        /// </summary>
        private static void GetRegionMaxMin(double[] waveform, double startTime, double endTime, double dt, ref double regionMax, ref double regionMin)
        {
            double startY = 0.0;
            double endY = 0.0;

            // A time within 1e-10 sample periods of a whole index reads that sample directly.
            // Otherwise the value is interpolated between the neighbouring samples.
            if (Math.Abs(startTime / dt - (int)(startTime / dt)) < 1E-10)
            {
                startY = waveform[(int)(startTime / dt)];
            }
            else
            {
                // Example: dt 1 ms and startTime 2.5 ms interpolate between samples 2 and 3,
                // giving their average.
                startY = FitAndGetY(new[] { (Math.Floor(startTime / dt)) * dt, (Math.Ceiling(startTime / dt)) * dt },
                                    new[] { waveform[(int)Math.Floor(startTime / dt)], waveform[(int)Math.Ceiling(startTime / dt)] },
                                     startTime);
            }

            if (Math.Abs(endTime / dt - (int)(endTime / dt)) < 1E-10)
            {
                var idx = (int)(endTime / dt);
                // An end time on or past the last index is clamped to the final sample.
                idx = idx >= waveform.Length ? waveform.Length - 1 : idx;
                endY = waveform[idx];
            }
            else if ((int)(endTime / dt) >= waveform.Length - 1)
            {
                endY = waveform[waveform.Length - 1];
            }
            else
            {
                endY = FitAndGetY(new[] { (Math.Floor(endTime / dt)) * dt, (Math.Ceiling(endTime / dt)) * dt },
                                  new[] { waveform[(int)Math.Floor(endTime / dt)], waveform[(int)Math.Ceiling(endTime / dt)] },
                                   endTime);
            }

            regionMax = regionMin = startY;
            // Interior samples run from the first whole index at or after startTime to the last at
            // or before endTime, clamped to the array. The interpolated start value seeds both
            // extremes.
            var startIdx = (int)Math.Ceiling(startTime / dt);
            var endIndex = (int)Math.Floor(endTime / dt);
            endIndex = endIndex >= waveform.Length ? waveform.Length - 1 : endIndex;
            for (int i = startIdx; i <= endIndex; ++i)
            {
                if (waveform[i] < regionMin)
                {
                    regionMin = waveform[i];
                }
                if (waveform[i] > regionMax)
                {
                    regionMax = waveform[i];
                }
            }

            // The interpolated end value takes part too, so a boundary between samples can set the
            // extreme.
            if (endY < regionMin)
            {
                regionMin = endY;
            }

            if (endY > regionMax)
            {
                regionMax = endY;
            }
        }

        /// <summary>
        /// Minimum over the inclusive index range. startIdx must be a valid index, because its
        /// sample seeds the result.
        /// </summary>
        private static double GetRegionMin(double[] waveform, int startIdx, int endIndex)
        {
            var regionMin = waveform[startIdx];
            for (int i = startIdx + 1; i <= endIndex; ++i)
            {
                if (waveform[i] < regionMin)
                {
                    regionMin = waveform[i];
                }
            }

            return regionMin;
        }

        /// <summary>
        /// Returns the index of the first threshold crossing of the given polarity, searching
        /// forward when isInc is set and backward otherwise. Returns −1 when none is found.
        /// </summary>
        private static int FindCrossIndex(double[] waveform, int startIdx, double threadHold, EdgePolarity polarity, bool isInc)
        {
            Func<int, bool> isHit;
            int step;
            if (polarity == EdgePolarity.Rising)
            {
                // Backward rising hit: sample idx is at or above the threshold and idx−1 is below
                // it. The bound idx ≥ 1 keeps idx−1 valid.
                isHit = (int i) => i >= 1;
                Func<int, bool> isHitPos = (int idx) => waveform[idx] >= threadHold && waveform[idx - 1] < threadHold;
                step = isInc ? 1 : -1;
                if (isInc)
                {
                    // Forward rising hit: sample idx is at or below the threshold and idx+1 is
                    // above it. The bound keeps idx+1 inside the array.
                    isHit = (int i) => i < waveform.Length - 1;
                    isHitPos = (int idx) => waveform[idx] <= threadHold && waveform[idx + 1] > threadHold;
                }

                // The search starts one sample after startIdx in both directions; callers pass
                // their indices with this offset in mind.
                var startPos = startIdx + 1;
                while (isHit(startPos))
                {
                    if (isHitPos(startPos))
                    {
                        return startPos;
                    }
                    startPos += step;
                }
            }
            else
            {
                // Falling polarity mirrors the rising tests in both directions.
                isHit = (int i) => i >= 1;
                Func<int, bool> isHitPos = (int idx) => waveform[idx] <= threadHold && waveform[idx - 1] > threadHold;
                step = isInc ? 1 : -1;
                if (isInc)
                {
                    isHit = (int i) => i < waveform.Length - 1;
                    isHitPos = (int idx) => waveform[idx] >= threadHold && waveform[idx + 1] < threadHold;
                }

                var startPos = startIdx + 1;
                while (isHit(startPos))
                {
                    if (isHitPos(startPos))
                    {
                        return startPos;
                    }
                    startPos += step;
                }
            }

            return -1;
        }


        /// <summary>
        /// Finds one edge's start and end times around crossIndex by interpolating where it crosses
        /// the low and high reference levels. A rising edge starts at lowLevel and ends at
        /// highLevel; a falling edge starts at highLevel and ends at lowLevel.
        /// </summary>
        private static bool FindStartEndTime(double[] waveform, double dt, EdgePolarity polarity, int crossIndex, 
                                            double lowLevel, double highLevel, out double currentStartTime, out double currentEndTime,
                                            bool findNext = false)
        {
            var i = crossIndex;
            var has_start_end = false;
            var start = 0;
            currentEndTime = currentStartTime = 0;
            int end;
            // With findNext, both levels are searched forward from crossIndex. Each crossing must
            // be confirmed by one or two further samples beyond the level, which rejects
            // single-sample glitches.
            if (findNext)
            {
                if (polarity == EdgePolarity.Rising)
                {
                    i = crossIndex + 1;
                    do
                    {
                        if (waveform[i - 1] < lowLevel && waveform[i] >= lowLevel && waveform[i + 1] > lowLevel)
                        {
                            start = i - 1;
                            // The line through samples start and start+1 is expressed as y = c +
                            // delta·t, with delta in units per second, and solved for the level.
                            // Example: start 4, dt 1 ms, samples 0 and 1, lowLevel 0.5 give 4.5
                            // ms.
                            var delta = (waveform[start + 1] - waveform[start]) / dt;
                            var c = waveform[start] - delta * start * dt;
                            currentStartTime = ((lowLevel - c) / delta);
                            break;
                        }
                        ++i;
                    } while (i < waveform.Length - 1);

                    // The end search continues from the index where the start search stopped, so
                    // the end is always found after the start.
                    do
                    {
                        if (waveform[i] < highLevel && waveform[i + 1] >= highLevel && waveform[i + 2] >= highLevel)
                        {
                            end = i + 1;
                            var delta = (waveform[end] - waveform[end - 1]) / dt;
                            var c = waveform[end - 1] - delta * (end - 1) * dt;
                            currentEndTime = ((highLevel - c) / delta);
                            has_start_end = true;
                            break;
                        }
                        ++i;
                    } while (i < waveform.Length - 2);
                }
                else
                {
                    i = crossIndex + 1;
                    do
                    {
                        if (waveform[i] >= highLevel && waveform[i + 1] < highLevel && waveform[i + 2] < highLevel)
                        {
                            start = i - 1;
                            var delta = (waveform[start + 1] - waveform[start]) / dt;
                            var c = waveform[start] - delta * start * dt;
                            currentStartTime = ((highLevel - c) / delta);
                            break;
                        }
                        ++i;
                    } while (i < waveform.Length - 2);

                    do
                    {
                        if (waveform[i] >= lowLevel && waveform[i + 1] < lowLevel && waveform[i + 2] < lowLevel)
                        {
                            end = i + 1;
                            var delta = (waveform[end] - waveform[end - 1]) / dt;
                            var c = waveform[end - 1] - delta * (end - 1) * dt;
                            currentEndTime = ((lowLevel - c) / delta);
                            has_start_end = true;
                            break;
                        }
                        ++i;
                    } while (i < waveform.Length - 2);
                }
            }
            else
            {
                // Without findNext, the start crossing is searched backward from crossIndex and
                // the end crossing forward from it, bracketing the mid crossing found by the
                // caller.
                if (polarity == EdgePolarity.Rising)
                {
                    i = crossIndex + 1;
                    do
                    {
                        if (waveform[i - 1] < lowLevel && waveform[i] >= lowLevel)
                        {
                            start = i - 1;
                            var delta = (waveform[start + 1] - waveform[start]) / dt;
                            var c = waveform[start] - delta * start * dt;
                            currentStartTime = ((lowLevel - c) / delta);
                            break;
                        }
                        --i;
                    } while (i > 0);

                    // The end search restarts at crossIndex, independent of where the backward
                    // start search stopped.
                    i = crossIndex;
                    do
                    {
                        if (waveform[i] < highLevel && waveform[i + 1] >= highLevel)
                        {
                            end = i + 1;
                            var delta = (waveform[end] - waveform[end - 1]) / dt;
                            var c = waveform[end - 1] - delta * (end - 1) * dt;
                            currentEndTime = ((highLevel - c) / delta);
                            has_start_end = true;
                            break;
                        }
                        ++i;
                    } while (i < waveform.Length - 1);
                }
                else
                {
                    i = crossIndex + 1;
                    do
                    {
                        if (waveform[i - 1] >= highLevel && waveform[i] < highLevel)
                        {
                            start = i - 1;
                            var delta = (waveform[start + 1] - waveform[start]) / dt;
                            var c = waveform[start] - delta * start * dt;
                            currentStartTime = ((highLevel - c) / delta);
                            break;
                        }
                        --i;
                    } while (i > 0);

                    i = crossIndex;
                    do
                    {
                        if (waveform[i] > lowLevel && waveform[i + 1] <= lowLevel)
                        {
                            end = i + 1;
                            var delta = (waveform[end] - waveform[end - 1]) / dt;
                            var c = waveform[end - 1] - delta * (end - 1) * dt;
                            currentEndTime = ((lowLevel - c) / delta);
                            has_start_end = true;
                            break;
                        }
                        ++i;
                    } while (i < waveform.Length - 1);
                }
            }

            // The return value reports only whether the end crossing was found. A missing start
            // crossing leaves currentStartTime at 0.
            return has_start_end;
        }

        /// <summary>
        /// Fits a line to the points and returns the x at which it reaches Y, reading Item1 as the
        /// intercept and Item2 as the slope.
        /// </summary>
        private static double FitAndGetX(double[] fitX, double[] fitY, double Y)
        {
            var param = Fitting.LinearFitting(fitX, fitY);
            return (Y - param.Item1) / param.Item2;
        }

        /// <summary>
        /// Fits a line to the points and returns its y at X.
        /// </summary>
        private static double FitAndGetY(double[] fitX, double[] fitY, double X)
        {
            var param = Fitting.LinearFitting(fitX, fitY);
            return X * param.Item2 + param.Item1;
        }

        /*****************************************
        * 函数功能：该函数计算过渡时间和N个指定边缘通过在瞬态数据波形中的确定的边缘极性的峰峰值
        * 输入参数：
        * 信号指针waveforms,double的指针数组，其中每个元素都代表一列信号。
        * 采样间隔dt， double的步长瞬间值。
        * 可替代的参考电平配置，可以选用绝对值或几何百分比，当使用几何百分比单位时，这些值都将标准化为[0, 1]，函数会计算顶部值水平和底部值水平.
        * 参考电平配置，可以选用绝对值或几何百分比，当使用几何百分比单位时，这些值都将标准化为[0, 1].
        * 脉冲边缘极性极性，边缘极性方向的极性边缘的脉冲波形，除非另有特别说明。如果极性是IEEEPositive(PolaritySet),那么波形都有(i.e.waveforms[i])一个积极主导的边缘(过渡)，否则(i.e.IEEENegative (PolaritySet))
        * 边缘极性极性是定义为有一个边缘否定主导的边缘(过渡)。
        * 脉冲边缘序号编号对应于PolaritySet指定的滚转边缘极性，并确定它是在脉冲波形分析。
        * 输出变量：
        * 过度斜率转换函数波形经过足够数量的交叉点用定义的边缘计算转换斜率SR(或转换速度)。
        * 过度持续时间过度时间定义为传输之后的第一个正和负边确定和满足的边缘极性和边缘以转换的参考水平交叉点数量在转换时间计算。
        * 事前转换信息该信息计算对降转换增加的最高和最低允许极值bounds.of斜率(SR)估计的参考水平转换的脉冲波形与指定的极性。
        * 过渡后事后转换信息该信息计算对转换后增加的降低最高和最低允许极值斜率(SR)估计的参考水平转换的脉冲波形与指定的极性。
        ********************************************/

        public static void TransitionMeasurement(double[][] waveforms, double dt,
                                                 HighLowStateSetting percentageLevelSetting,
                                                 EdgePolarity polarity,
                                                 PulseReferenceLevel refLevel,
                                                 int edgeNumber,
                                                 out double[] slopes,
                                                 out double[] transitionDurations,
                                                 out TransitionInfo[] preTransitionInfos,
                                                 out TransitionInfo[] posTransitionInfos,
                                                 out MeasurementInfo[] measurementInfos)
        {
            // Same 90%/10% default as the other measurements; Middle keeps its initial value.
            if (refLevel == null)
            {
                refLevel = new PulseReferenceLevel() { Unit = PulseReferenceUnit.Percentage, High = 0.9, Low = 0.1 };
            }

            // This runs outside the per-row try blocks, so an edgeNumber below 1 propagates to the
            // caller. The message names pulseNumber, but the check is on edgeNumber.
            if (edgeNumber < 1)
            {
                throw new Exception("The pulseNumber must be greater than 0");
            }

            slopes = new double[waveforms.Length];
            transitionDurations = new double[waveforms.Length];
            preTransitionInfos = new TransitionInfo[waveforms.Length];
            posTransitionInfos = new TransitionInfo[waveforms.Length];
            measurementInfos = new MeasurementInfo[waveforms.Length];

            // These NaN placeholders stay in place for any value the row never reaches, for
            // example when the requested edge is not found.
            for (int n = 0; n < waveforms.Length; ++n)
            {
                slopes[n] = double.NaN;
                transitionDurations[n] = double.NaN;
                preTransitionInfos[n] = new TransitionInfo();
                preTransitionInfos[n].Overshoot = double.NaN;
                preTransitionInfos[n].Undershoot = double.NaN;
                posTransitionInfos[n] = new TransitionInfo();
                posTransitionInfos[n].Overshoot = double.NaN;
                posTransitionInfos[n].Undershoot = double.NaN;
                measurementInfos[n] = new MeasurementInfo();
                measurementInfos[n].StartTime = double.NaN;
                measurementInfos[n].EndTime = double.NaN;
                measurementInfos[n].PulseReferenceLevel.High = double.NaN;
                measurementInfos[n].PulseReferenceLevel.Low = double.NaN;
                measurementInfos[n].PulseReferenceLevel.Middle = double.NaN;
                measurementInfos[n].PulseReferenceLevel.Unit = refLevel.Unit;
                measurementInfos[n].PulseReferenceLevel.PercentageLevelSetting.Method = percentageLevelSetting.Method;
                measurementInfos[n].PulseReferenceLevel.PercentageLevelSetting.HistogramSize = percentageLevelSetting.HistogramSize;
            }

            // The edge times are shared across rows. start/end belong to the measured edge, pre to
            // the opposite edge before it, next to the opposite edge after it.
            var start_time = 0.0;
            var end_time = 0.0;
            var preStartTime = 0.0;
            var preEndTime = 0.0;
            var nextStartTime = 0.0;
            var nextEndTime = 0.0;

            // Customer Function for find edge.
            Func<double, double, double, double, bool> is_MidCross = (xi, xi_p_1, xi_p_2, thd) => xi <= thd && xi_p_1 > thd && xi_p_2 > thd;
            // Both mid-cross predicates require two consecutive samples beyond the mid level, so a
            // one-sample spike is not counted as an edge. This is why the row scan stops two
            // samples early.
            Func<double, double, double, double, bool> isMidCross_NegativePolarity = (xi, xi_p_1, xi_p_2, thd) => xi >= thd && xi_p_1 < thd && xi_p_2 < thd;

            double[] upper;
            double[] lower;
            double[] amplitude;
            // The computed levels and amplitude are used for the overshoot percentages even when
            // the reference levels are absolute.
            AmplitudeLevelAnalysis(waveforms, percentageLevelSetting, out amplitude, out upper, out lower);

            for (int n = 0; n < waveforms.Length; ++n)
            {
                try
                {
                    // edgeCount counts crossings in the requested direction. currentPolarity is
                    // the direction the scan expects next, and levelReached records that the
                    // signal has returned to where that edge begins.
                    int edgeCount = 0;
                    int limit = waveforms[n].Length - 2;
                    bool noPreviousEdge = true;
                    bool noNextEdge = true;
                    bool found = false;
                    bool attemptCycle = false;
                    bool levelReached = false;
                    EdgePolarity currentPolarity = polarity;

                    // Prepare the Input Reference Levels.
                    double highLevel, lowLevel, midLevel;
                    if (refLevel.Unit == PulseReferenceUnit.Absolute)
                    {
                        highLevel = refLevel.High;
                        lowLevel = refLevel.Low;
                        midLevel = refLevel.Middle;
                    }
                    else
                    {
                        var amp = upper[n] - lower[n];
                        highLevel = upper[n] - amp * (1 - refLevel.High);   // adjust reference high level
                        lowLevel = lower[n] + amp * refLevel.Low;   // adjust reference low level
                        midLevel = lower[n] + amp * refLevel.Middle;   // adjust reference mid level
                    }

                    // The reference levels are stored before the search, so a row whose edge is
                    // never found still reports the levels used.
                    measurementInfos[n].PulseReferenceLevel.High = highLevel;
                    measurementInfos[n].PulseReferenceLevel.Low = lowLevel;
                    measurementInfos[n].PulseReferenceLevel.Middle = midLevel;

                    // Search over the vector of the waveform being analyzed.
                    for (int i = 0; i < limit; ++i)
                    {
                        // If first cycle, wait to find the point in the signal where the signal crosses the 10% relative reference level before anything.
                        if (!attemptCycle)
                        {
                            // Arming also sets the first expected direction. A sample at or below
                            // lowLevel means the next edge is rising; one at or above highLevel
                            // means it is falling.
                            attemptCycle = waveforms[n][i] <= lowLevel || waveforms[n][i] >= highLevel;

                            if (attemptCycle)
                            {
                                currentPolarity = waveforms[n][i] <= lowLevel ? EdgePolarity.Rising : EdgePolarity.Falling;
                            }
                            continue;
                        }

                        // After an edge, wait until the signal reaches the level the next edge starts from.
                        if (edgeCount > 0 && !levelReached)
                        {
                            // After an edge, the scan waits until the signal is back at the level
                            // the expected edge starts from: lowLevel for a rising edge, highLevel
                            // for a falling one.
                            if (currentPolarity == EdgePolarity.Rising)
                            {
                                levelReached = waveforms[n][i] <= lowLevel;
                            }
                            else
                            {
                                levelReached = waveforms[n][i] >= highLevel;
                            }
                            continue;
                        }

                        // Check for a midway cross in the current edge direction.
                        var isMidCross = currentPolarity == EdgePolarity.Rising ? is_MidCross : isMidCross_NegativePolarity;
                        if (!isMidCross(waveforms[n][i], waveforms[n][i + 1], waveforms[n][i + 2], midLevel))
                        {
                            continue;
                        }

                        // An opposite-direction crossing reaches this branch only when the row
                        // starts on the far level, or after the target edge has flipped
                        // currentPolarity.
                        if (currentPolarity != polarity)
                        {
                            // An opposite edge seen just before the target is recorded as the
                            // previous edge. It bounds the pre-transition window.
                            if (edgeCount == edgeNumber - 1)
                            {
                                // The opposite edge just before the specified one.
                                if (!FindStartEndTime(waveforms[n], dt, currentPolarity, i, lowLevel, highLevel, out preStartTime, out preEndTime))
                                {
                                    break;
                                }
                                noPreviousEdge = false;
                            }
                            else if (edgeCount == edgeNumber)
                            {
                                // The opposite edge just after the specified one.
                                noNextEdge = !FindStartEndTime(waveforms[n], dt, currentPolarity, i, lowLevel, highLevel, out nextStartTime, out nextEndTime);
                                break;
                            }

                            // Reverse the edge polarity.
                            currentPolarity = currentPolarity == EdgePolarity.Rising ? EdgePolarity.Falling : EdgePolarity.Rising;
                            levelReached = false;
                            continue;
                        }

                        // Between target-direction edges currentPolarity is not flipped, so
                        // intervening opposite edges are passed over while levelReached waits for
                        // the signal to return.
                        edgeCount += 1;
                        if (edgeCount == edgeNumber)
                        {
                            // found a qualified transition which matches the polarity and specified edge location.
                            found = true;
                            // The edge's start and end times come from the low and high reference
                            // crossings around this mid crossing. If no end crossing is found, the
                            // scan stops.
                            if (!FindStartEndTime(waveforms[n], dt, polarity, i, lowLevel, highLevel, out start_time, out end_time))
                            {
                                break;
                            }

                            // Reverse the edge polarity.
                            currentPolarity = currentPolarity == EdgePolarity.Rising ? EdgePolarity.Falling : EdgePolarity.Rising;
                        }
                        // Clearing levelReached makes the scan wait for the signal to return to
                        // the start level before the next edge is accepted.
                        levelReached = false;
                    }

                   
                    if (found)
                    {
                        // The slope is the reference-level span divided by the duration. Example:
                        // levels 0.5 and 4.5 crossed at 1.0 ms and 1.4 ms give 0.4 ms and 10000
                        // units per second.
                        transitionDurations[n] = end_time - start_time;
                        slopes[n] = (highLevel - lowLevel) / transitionDurations[n];

                        // evaluate the maximum/minimum values for signal overshoot/undershoot before and after a transition.
                        double e_preStartTime;        
                        double pre_endTime = double.NaN;
                        double post_startTime = double.NaN;
                        double post_endTime;


                        // Find start/end time for pre/post transition.
                        if (polarity == EdgePolarity.Rising)
                        {
                            // Searching backward from the edge start for the lowLevel crossing
                            // gives the end of the pre-transition region. This happens only when a
                            // crossing with a valid earlier sample exists; otherwise pre_endTime
                            // stays NaN.
                            var crossIndex = FindCrossIndex(waveforms[n], (int)Math.Ceiling(start_time / dt), lowLevel, polarity, false);
                            if (crossIndex > 0) { pre_endTime = FitAndGetX(new[] { crossIndex * dt, (crossIndex - 1) * dt }, new[] { waveforms[n][crossIndex], waveforms[n][crossIndex - 1] }, lowLevel); }

                            // Searching forward from about the edge start for the highLevel
                            // crossing gives the start of the post-transition region.
                            crossIndex = FindCrossIndex(waveforms[n], (int)Math.Floor(start_time / dt) - 1, highLevel, polarity, true);
                            if (crossIndex >= 0 && crossIndex < waveforms[n].Length - 1) { post_startTime = FitAndGetX(new[] { crossIndex * dt, (crossIndex + 1) * dt }, new[] { waveforms[n][crossIndex], waveforms[n][crossIndex + 1] }, highLevel); }
                        }
                        else
                        {
                            // A falling edge swaps the levels: the pre region ends at the
                            // highLevel crossing and the post region starts at the lowLevel
                            // crossing.
                            var crossIndex = FindCrossIndex(waveforms[n], (int)Math.Ceiling(start_time / dt), highLevel, polarity, false);
                            if (crossIndex > 0) { pre_endTime = FitAndGetX(new[] { crossIndex * dt, (crossIndex - 1) * dt }, new[] { waveforms[n][crossIndex], waveforms[n][crossIndex - 1] }, highLevel); }

                            crossIndex = FindCrossIndex(waveforms[n], (int)Math.Floor(start_time / dt) - 1, lowLevel, polarity, true);

                            if (crossIndex >= 0 && crossIndex < waveforms[n].Length - 1)
                            {
                                post_startTime = FitAndGetX(new[] { crossIndex * dt, (crossIndex + 1) * dt }, new[] { waveforms[n][crossIndex], waveforms[n][crossIndex + 1] }, lowLevel);
                            }
                        }
                        
                        // min and max must be initially defined inside the bounds or transition.
                        if (noPreviousEdge) { e_preStartTime = start_time - Math.Min(3 * transitionDurations[n], start_time); }
                        else { e_preStartTime = start_time - Math.Min(3 * transitionDurations[n], (start_time - preEndTime) / 2); }
                        // Each window reaches up to three transition durations away from the edge.
                        // It is cut at time zero or the row's end when no neighbour edge was
                        // found, and otherwise at half the gap to that neighbour. Example:
                        // duration 0.4 ms, start 1.0 ms and no previous edge give a pre window
                        // starting at 0.
                        if (noNextEdge) { post_endTime = end_time + Math.Min(3 * transitionDurations[n], waveforms[n].Length * dt - end_time); }
                        else { post_endTime = end_time + Math.Min(3 * transitionDurations[n], (nextStartTime - end_time) / 2); }

                        // If any window bound is NaN or infinite, the overshoot and undershoot
                        // values stay NaN.
                        if (!(IsNanOrInfinity(e_preStartTime) || IsNanOrInfinity(pre_endTime) || IsNanOrInfinity(post_startTime) || IsNanOrInfinity(post_endTime)))
                        {
                            if (polarity == EdgePolarity.Rising)
                            {
                                double min = 0, max = 0;
                                // Before a rising edge the signal sits at the low state, so
                                // overshoot and undershoot are measured against lower. After the
                                // edge it sits at the high state, so they are measured against
                                // upper.
                                GetRegionMaxMin(waveforms[n], e_preStartTime, pre_endTime, dt, ref max, ref min);                            
                                // Percentages of the amplitude beyond the state level, clamped at
                                // zero. Example: max 0.7, low state 0.5, amplitude 5 gives 4%.
                                preTransitionInfos[n].Overshoot = Math.Max(0, 100 * (max - lower[n]) / amplitude[n]);
                                preTransitionInfos[n].Undershoot = Math.Max(0, 100 * (lower[n] - min) / amplitude[n]);
                                GetRegionMaxMin(waveforms[n], post_startTime, post_endTime, dt, ref max, ref min);                                                                                            
                                // Post-transition overshoot is the peak above the high state and
                                // undershoot the dip below it, both as a percentage of the
                                // amplitude and clamped at zero.
                                posTransitionInfos[n].Overshoot = Math.Max(0, 100 * (max - upper[n]) / amplitude[n]);
                                posTransitionInfos[n].Undershoot = Math.Max(0, 100 * (upper[n] - min) / amplitude[n]);                                
                            }
                            else
                            {
                                double min = 0, max = 0;
                                GetRegionMaxMin(waveforms[n], e_preStartTime, pre_endTime, dt, ref max, ref min);
                                // A falling edge reverses the roles: the pre region is compared
                                // with the high state and the post region with the low state.
                                preTransitionInfos[n].Overshoot = Math.Max(0, 100 * (max - upper[n]) / amplitude[n]);
                                preTransitionInfos[n].Undershoot = Math.Max(0, 100 * (upper[n] - min) / amplitude[n]);
                                GetRegionMaxMin(waveforms[n], post_startTime, post_endTime, dt, ref max, ref min);                                
                                posTransitionInfos[n].Overshoot = Math.Max(0, 100 * (max - lower[n]) / amplitude[n]);
                                posTransitionInfos[n].Undershoot = Math.Max(0, 100 * (lower[n] - min) / amplitude[n]);
                            }
                        }

                        // StartTime and EndTime are set only when the edge was found; otherwise
                        // they stay NaN.
                        measurementInfos[n].StartTime = start_time;
                        measurementInfos[n].EndTime = end_time;
                    }
                }
                catch (Exception e)
                {
                    // for divde by 0.
                }
            }
        }

        /// <summary>
        /// Single-row form of the array overload.
        /// </summary>
        public static void TransitionMeasurement(double[] waveform, double dt,
                                                 HighLowStateSetting percentageLevelSetting,
                                                 EdgePolarity polarity,
                                                 PulseReferenceLevel refLevel,
                                                 int edgeNumber,
                                                 out double slope,
                                                 out double transitionDuration,
                                                 out TransitionInfo preTransitionInfo,
                                                 out TransitionInfo posTransitionInfo,
                                                 out MeasurementInfo measurementInfo)
        {
            double[] tempSlope = null;
            double[] tempTransitionDuration = null;
            TransitionInfo[] tempPreTransitionInfo = null;
            TransitionInfo[] tempPosTransitionInfo = null;
            MeasurementInfo[] tempMeasurementInfo = null;
            TransitionMeasurement(new double[][] {waveform}, dt,
                                                    percentageLevelSetting,
                                                    polarity,
                                                    refLevel,
                                                    edgeNumber,
                                                    out tempSlope,
                                                    out tempTransitionDuration,
                                                    out tempPreTransitionInfo,
                                                    out tempPosTransitionInfo,
                                                    out tempMeasurementInfo);
            slope = tempSlope[0];
            transitionDuration = tempTransitionDuration[0];
            preTransitionInfo = tempPreTransitionInfo[0];
            posTransitionInfo = tempPosTransitionInfo[0];
            measurementInfo = tempMeasurementInfo[0];
        }

        /// <summary>
        /// Used to reject window bounds that came from failed interpolation or a missing crossing.
        /// </summary>
        private static bool IsNanOrInfinity(double x)
        {
            return double.IsNaN(x) || double.IsInfinity(x);
        }

        /// <summary>
        /// Tests whether the step from sample xi to the next sample xi_p_1 crosses the threshold
        /// thd in one direction.
        /// </summary>
        private delegate bool EdgeCrossFunc(double xi, double xi_p_1, double thd);
    }
}
