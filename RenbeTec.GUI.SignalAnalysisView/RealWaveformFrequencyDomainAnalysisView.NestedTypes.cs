/*
 * Nested types for a docked view that analyses real waveforms in the frequency domain. An error
 * holder keeps a short queue of recent errors and mirrors the latest one onto a status-bar label.
 * Private enums name the algorithm and unit choices for tone, noise, skew and harmonic results. A
 * configuration class and its factory supply default harmonic-analysis settings, and a layout
 * class carries default pixel sizes and panel switches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows.Forms;
using RenbeTec.GUI.Public;
using RenbeTec.Public.Struct;
using SeeSharpTools.JY.ArrayUtility;
using SeeSharpTools.JY.DSP.Fundamental;
using SeeSharpTools.JY.DSP.Utility;
using SeeSharpTools.JY.File;
using SeeSharpTools.JY.GUI;
using WeifenLuo.WinFormsUI.Docking;
using HarmonicAnalysis = SeeSharpTools.JY.DSP.Measurements.HarmonicAnalysis;

namespace RenbeTec.GUI.SignalAnalysisView
{
    public partial class RealWaveformFrequencyDomainAnalysisView : DockContent, IRealWaveformAnalysisView
    {
        private static readonly string MyEngineName = "Real Waveform Frequency Domain Analysis Engine";

        public class AIFrequencyDomainExceptionHolder
        {
            public enum AIFrequencyDomainException
            {
                NoError,
                Unknown,
                AlgorithmException,
                IOException,
                DllNotFound
            }

            /// <summary>
            /// Holds only the type passed to the latest AddException, or NoError after ClearAll;
            /// trimming the queue does not change it.
            /// </summary>
            public AIFrequencyDomainException currentException { get; private set; }

            public Queue<Tuple<AIFrequencyDomainException, string>> ExceptionQ { get; }

            /// <summary>
            /// Upper bound on queue length, enforced one removal per addition. With 5, the seed
            /// entry plus five additions makes six, so the seed is dropped. Lowering the cap later
            /// shrinks an already full queue by only one entry per addition.
            /// </summary>
            public Int32 MaxErrorBuffSize { get; set; } = 5;

            private ToolStripStatusLabel _msgDisplayBox;

            /// <summary>
            /// The queue is seeded with one NoError entry so ToString lists something before any
            /// error is added. The label is written by both AddException and ClearAll, so it must
            /// be non-null.
            /// </summary>
            public AIFrequencyDomainExceptionHolder(ToolStripStatusLabel msgDisplayBox)
            {
                ExceptionQ = new Queue<Tuple<AIFrequencyDomainException, string>>();
                ExceptionQ.Enqueue(new Tuple<AIFrequencyDomainException, string>(AIFrequencyDomainException.NoError, ""));
                _msgDisplayBox = msgDisplayBox;
            }

            /// <summary>
            /// Set only for types in HIGH_LIGHT_ERROR and cleared only by ClearAll.
            /// </summary>
            private bool hasHightError = false;

            /// <summary>
            /// Types here turn the label red. The colour stays red after later ordinary or NoError
            /// additions until ClearAll restores the default text colour.
            /// </summary>
            public readonly HashSet<AIFrequencyDomainException> HIGH_LIGHT_ERROR = new HashSet<AIFrequencyDomainException>()
            {
                AIFrequencyDomainException.DllNotFound
            };
            public void AddException(AIFrequencyDomainException exception, string msg)
            {
                currentException = exception;

                ExceptionQ.Enqueue(new Tuple<AIFrequencyDomainException, string>(exception, msg));
                if (ExceptionQ.Count > MaxErrorBuffSize)
                {
                    ExceptionQ.Dequeue();
                }

                // The label gets only a generic "Error" or an empty string; the message text is
                // kept only in the queue and surfaces through ToString.
                _msgDisplayBox.Text = exception switch
                {
                    AIFrequencyDomainException.NoError => "",
                    _ => "Error"
                };

                if (HIGH_LIGHT_ERROR.Contains(exception))
                {
                    hasHightError = true;
                    _msgDisplayBox.ForeColor = Color.Red;
                }
            }

            /// <summary>
            /// Returns the holder to its constructed state: a single NoError entry, empty label
            /// text and the system control-text colour.
            /// </summary>
            public void ClearAll()
            {
                ExceptionQ.Clear();
                ExceptionQ.Enqueue(new Tuple<AIFrequencyDomainException, string>(AIFrequencyDomainException.NoError, ""));
                currentException = AIFrequencyDomainException.NoError;

                _msgDisplayBox.Text = "";
                hasHightError = false;
                _msgDisplayBox.ForeColor = SystemColors.ControlText;
            }

            /// <summary>
            /// Lists entries oldest first, numbered from 1, one per line, including the NoError
            /// seed while it is still queued.
            /// </summary>
            public override string ToString()
            {
                string res = "";
                int index = 0;
                foreach (Tuple<AIFrequencyDomainException, string> item in ExceptionQ)
                {
                    index++;
                    res += $"{index}: Type: {item.Item1.ToString()},  {item.Item2.ToString()}\n";
                }
                return res;
            }
        }

        private enum ToneAnalysisAlgorithmType
        {
            SingleTone,
            SpectrumPeak
        }

        private enum ToneAnalysisLevelUnitType
        {
            V,
            dBV
        }

        private enum NoiseRmsUnitType
        {
            uV,
            dBV
        }

        private enum NoiseDensityUnitType
        {
            /// <summary>
            /// Description attributes carry display text with symbols that cannot appear in
            /// identifiers.
            /// </summary>
            [Description("nV/√Hz")]
            nVPerSqrtHz,
            [Description("dBm/Hz")]
            dBmPerHz
        }

        private enum InterchannelSkewUnitType
        {
            Deg,
            ps
        }

        private enum HarmonicComponentLevelUnitType
        {
            V,          // 谐波分量幅值
            dBV         // 谐波分量幅值
        }

        /// <summary>
        /// Static limits shared by every instance of the view.
        /// </summary>
        private static readonly int HarmonicResultTableFixNumOfColumns = 8;
        private static readonly int MaxNumOfSpectralLines = 1000000;
        private static readonly int MinNumOfSpectralLines = 10;

        private class FrequencyDomainConfig
        {
            /// <summary>
            /// The factory leaves this array null, so readers must handle a missing tab state.
            /// </summary>
            public bool[] TabPagesState { get; set; }
            public HarmonicAnalysisConfigParameter HarmonicAnalysis { get; set; }

            /// <summary>
            /// Defaults enable all six harmonic metrics, report component levels in dBV and set the
            /// highest harmonic to 10.
            /// </summary>
            public static FrequencyDomainConfig CreateWithDefaultValue()
            {
                return new FrequencyDomainConfig
                {
                    HarmonicAnalysis = new HarmonicAnalysisConfigParameter
                    {
                        SFDREnable = true,
                        SNREnable = true,
                        SINADEnable = true,
                        THDEnable = true,
                        ENOBEnable = true,
                        HarmonicComponentLevelEnable = true,
                        LevelUnitType = HarmonicComponentLevelUnitType.dBV,
                        HighestHarmonicValue = 10,
                    }
                };
            }
        }

        private class HarmonicAnalysisConfigParameter
        {
            public bool SFDREnable { get; set; }
            public bool SNREnable { get; set; }
            public bool SINADEnable { get; set; }
            public bool THDEnable { get; set; }
            public bool ENOBEnable { get; set; }
            public bool HarmonicComponentLevelEnable { get; set; }
            public HarmonicComponentLevelUnitType LevelUnitType { get; set; }
            public Int32 HighestHarmonicValue { get; set; }
        }

        /// <summary>
        /// Default pixel sizes and visibility switches for the view's chart and result areas, all
        /// settable.
        /// </summary>
        public class AIFrequencyDomainLayoutSetting
        {
            public Int32 MinChartPixel { get; set; } = 320;

            public Int32 MaxAnalysisResPixel { get; set; } = 380;

            public bool SpectrumConfigPanelVisible { get; set; } = true;

            public bool SpectrumAveragingEnabled { get; set; } = true;
        }
    }
}
