/*
 * Handles the frequency-domain analysis view's UI events. On load it fills each unit and algorithm
 * combo box from its enum, marks the form loaded, and builds the tone and harmonic result columns.
 * Changes to the bin count, highest harmonic or unit keep the result-table columns and headers in
 * step with the settings. GuiControl_EnabledStateChanged is the shared last step of each rebuild
 * and refreshes enabled states and header units. The _formLoaded flag gates these handlers, and
 * isToneLoardSetting puts the tone-bin rebuild into load mode for one call. Menu actions export
 * the spectrum, and the visible columns of each enabled result table, to CSV files in a chosen
 * folder; channel-name columns sort naturally.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using JYGUI = SeeSharpTools.JY.GUI;


using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel;
using System.Drawing;


using SeeSharpTools.JY.File;
using RenbeTec.GUI.Public;
using RenbeTec.Public.Struct;
using RenbeTec.GUI.SignalAnalysisView.Sub_Form;

using SeeSharpTools.JY.DSP.Fundamental;
using static RenbeTec.GUI.SignalAnalysisView.RealWaveformFrequencyDomainAnalysisView;

using System.Text.Json;
using SeeSharpTools.JY.ArrayUtility;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Diagnostics.Eventing.Reader;

namespace RenbeTec.GUI.SignalAnalysisView
{
    public partial class RealWaveformFrequencyDomainAnalysisView : DockContent, IRealWaveformAnalysisView
    {

        #region Event Handler of General configuration
        private void RealWaveformFrqeuencyDomainAnalysisView_Load(object sender, EventArgs e)
        {


            // Each combo is cleared, filled with the enum's names and given a default. The index
            // is looked up in Enum.GetValues, so the item list must be in the same order as the
            // enum's values for the default to land on the right entry.
            _guiFFTWindowType.Items.Clear();
            _guiFFTWindowType.Items.AddRange(Enum.GetNames(typeof(WindowType)));
            _guiFFTWindowType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(WindowType)), WindowType.Blackman);

            _guiSpectrumUnitType.Items.Clear();
            _guiSpectrumUnitType.Items.AddRange(Enum.GetNames(typeof(SpectrumUnits)));
            _guiSpectrumUnitType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(SpectrumUnits)), SpectrumUnits.dBV);

            _guiHarmonicComponentLevelUnit.Items.Clear();
            _guiHarmonicComponentLevelUnit.Items.AddRange(Enum.GetNames(typeof(HarmonicComponentLevelUnitType)));
            _guiHarmonicComponentLevelUnit.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(HarmonicComponentLevelUnitType)), 
                                                                         HarmonicComponentLevelUnitType.dBV);
            _guiNoiseDensityUnit.Items.Clear();
            // These items come from EnumUtility.GetDescriptions rather than Enum.GetNames, so the
            // text shown can differ from the member names. The index below still comes from the
            // value order.
            _guiNoiseDensityUnit.Items.AddRange(EnumUtility.GetDescriptions(typeof(NoiseDensityUnitType)));
            _guiNoiseDensityUnit.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(NoiseDensityUnitType)),
                                                                         NoiseDensityUnitType.dBmPerHz);

            _guiNoiseRmsUnit.Items.Clear();
            _guiNoiseRmsUnit.Items.AddRange(Enum.GetNames(typeof(NoiseRmsUnitType)));
            _guiNoiseRmsUnit.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(NoiseRmsUnitType)),
                                                                         NoiseRmsUnitType.dBV);

            _guiToneAnalysisAlgorithmType.Items.Clear();
            _guiToneAnalysisAlgorithmType.Items.AddRange(Enum.GetNames(typeof(ToneAnalysisAlgorithmType)));
            _guiToneAnalysisAlgorithmType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(ToneAnalysisAlgorithmType)),
                                                                         ToneAnalysisAlgorithmType.SingleTone);


            _guiToneAnalysisLevelUnit.Items.Clear();
            _guiToneAnalysisLevelUnit.Items.AddRange(EnumUtility.GetDescriptions(typeof(ToneAnalysisLevelUnitType)));
            _guiToneAnalysisLevelUnit.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(ToneAnalysisLevelUnitType)),
                                                                   ToneAnalysisLevelUnitType.dBV);

            _guiInterchannelSkewUnitType.Items.Clear();
            _guiInterchannelSkewUnitType.Items.AddRange(Enum.GetNames(typeof(InterchannelSkewUnitType)));
            _guiInterchannelSkewUnitType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(InterchannelSkewUnitType)),
                                                                         InterchannelSkewUnitType.Deg);

            // The flag is set only after every combo is filled. Until then the handlers that check
            // _formLoaded return at once, so selection changes fired while filling do nothing.
            _formLoaded = true;
            // Order matters here. The tone-bin handler creates the frequency rows and two result
            // columns per bin, and the harmonic handler adds the H2.. columns. Both end by calling
            // GuiControl_EnabledStateChanged, which then finds every column it renames.
            HideSpectrumConfigPanel(_isSpectrumConfigPanel1Collapsed);
            GuiToneAnalysisNumOfFreqBins_ValueChanged(this, null);
            GuiHighestHarmonicNumber_ValueChanged(this, null);
            GuiControl_EnabledStateChanged(this, null);
        }

        private void GuiControl_EnabledStateChanged(object sender, EventArgs e)
        {
            if (!_formLoaded) 
                return;
            // Each dependent input is enabled only while its mode checkbox or radio selects it.
            // For example, the spectral-line count is editable only when Auto is off.
            _guiNumOfSpectralLines.Enabled =!  _guiNumOfSpectralLinesAuto.Checked;

            #region general analysis
            _guiSpectrumRmsAveragingParam.Enabled = _guiSpectrumAverageModeRms.Checked;
            _guiSpectrumRmsAvgLinearMovingSize.Enabled = _guiSpectrumRmsAvgLinearMoving.Checked;
            _guiSpectrumRmsAvgExponentialAlpha.Enabled = _guiSpectrumRmsAvgExponential.Checked;

            #endregion general analysis

            _guiPeakSearchFreqRange.Enabled = _guiPeakSearchFreqRangeCustom.Checked;
            // The parsed value is discarded; the parse throws if the combo text is not a
            // SpectrumUnits name.
            _ = (SpectrumUnits)Enum.Parse(typeof(SpectrumUnits), _guiSpectrumUnitType.Text);
            _guiSpectrumPeakAnalysisResult.Columns["SpectrumPeakValue"].HeaderText = $"Peak Value [{_guiSpectrumUnitType.Text}]";

            _frequencyDomainConfig.HarmonicAnalysis.HarmonicComponentLevelEnable = _guiHarmonicComponentEnabled.Checked;
            _guiHarmonicAnalysisResult.Columns["HarmonicFundamentalLevel"].HeaderText = $"Fundamental Level [{_guiHarmonicComponentLevelUnit.Text}]";
            // Every harmonic column after the fixed ones follows the harmonic-component checkbox.
            // Unchecking it hides H2..Hn without removing them, and hidden columns are also left
            // out of the CSV export.
            bool autoSweepSwitch = _frequencyDomainConfig.HarmonicAnalysis.HarmonicComponentLevelEnable;
            for (int i = HarmonicResultTableFixNumOfColumns; i < _guiHarmonicAnalysisResult.Columns.Count; ++i) { _guiHarmonicAnalysisResult.Columns[i].Visible = autoSweepSwitch; }

            _guiNoiseAnalysisFreqRange.Enabled = _guiNoiseAnalysisFreqRangeCustom.Checked;
            _guiNoiseAnalysisResult.Columns["NoiseDensityValue"].HeaderText = $"Noise Density [{ _guiNoiseDensityUnit.Text }]";
            _guiNoiseAnalysisResult.Columns["NoiseRmsValue"].HeaderText = $"Noise RMS [{ _guiNoiseRmsUnit.Text }]";

            // Only SingleTone lets the user choose a tone level unit. Other algorithms report tone
            // levels in the spectrum unit, so that unit is used for the header instead.
            ToneAnalysisAlgorithmType toneAnalysisType = (ToneAnalysisAlgorithmType)Enum.Parse(typeof(ToneAnalysisAlgorithmType), _guiToneAnalysisAlgorithmType.Text);
            _guiToneAnalysisLevelUnit.Enabled = toneAnalysisType == ToneAnalysisAlgorithmType.SingleTone;
            string toneUnit= (toneAnalysisType == ToneAnalysisAlgorithmType.SingleTone ?  _guiToneAnalysisLevelUnit.Text : _guiSpectrumUnitType.Text);
            int freqbins = (int)_guiToneAnalysisNumOfFreqBins.Value;
            // This needs at least as many rows in the frequency list and 2*freqbins+1 columns in
            // the result table as the bin count. GuiToneAnalysisNumOfFreqBins_ValueChanged keeps
            // them that way before calling here.
            for (int i = 0; i < freqbins; ++i)
            {
		        // Caution! This is column index, not freqency bins index.
                // 1st frequency bin is noted by 1 & 2 columns in the table
                string toneAnaResultFreqLabel = $"Freq {_guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinValue"].Value} [Hz]";
                // For bin i, the frequency goes in column 2i+1 and the level in column 2i+2, after
                // the channel-name column 0. For example, the third bin (i = 2) uses columns 5 and
                // 6.
                _guiToneAnalysisResult.Columns[i*2+1].HeaderText = toneAnaResultFreqLabel;
                string toneAnaResultAmplitudeLabel = $"Freq {_guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinValue"].Value} Level [{toneUnit}]";
                _guiToneAnalysisResult.Columns[i * 2 + 2].HeaderText = toneAnaResultAmplitudeLabel;
            }

            _ = _guiInterchannelSkewUnitType.Text;
            // Only HeaderText changes. The column Names used as keys here stay fixed.
            _guiInterchannelSkewResult.Columns["InterchannelSkewCurrentValue"].HeaderText = $"Current [{_guiInterchannelSkewUnitType.Text}]";
            _guiInterchannelSkewResult.Columns["InterchannelSkewMaxValue"].HeaderText     = $"Max [{_guiInterchannelSkewUnitType.Text}]";
            _guiInterchannelSkewResult.Columns["InterchannelSkewMinValue"].HeaderText     = $"Min [{_guiInterchannelSkewUnitType.Text}]";
            _guiInterchannelSkewResult.Columns["InterchannelSkewAverageValue"].HeaderText = $"Average [{_guiInterchannelSkewUnitType.Text}]";
            _guiInterchannelSkewResult.Columns["InterchannelSkewStdDeviationValue"].HeaderText = $"Std Deviation [{_guiInterchannelSkewUnitType.Text}]";
        }

        // Set to 'true' while a loaded frequency list is being applied.
        private bool isToneLoardSetting = false;
        private void GuiToneAnalysisNumOfFreqBins_ValueChanged(object sender, EventArgs e)
        {
            if (!_formLoaded) 
                return;
            // clear list rows
            if (isToneLoardSetting)
            {
                // In load mode the table is rebuilt from scratch: all rows go, and every result
                // column except column 0. That makes lastNum below 0, so every bin is re-added
                // with its value from frequencyList.
                _guiToneAnalysisFreqList.Rows.Clear();
                // clear result table
                int colCount = _guiToneAnalysisResult.Columns.Count;
                // RemoveAt(1) is repeated colCount-1 times because the columns shift left after
                // each removal. For example, 7 columns (the name plus 3 bins) need 6 removals and
                // leave only column 0.
                for (int i = 1; i < colCount; ++i)
                    _guiToneAnalysisResult.Columns.RemoveAt(1);
            }

            // The list grows or shrinks from its current row count toward the spin-box value.
            // Existing rows keep any frequencies the user edited.
            int lastNum = _guiToneAnalysisFreqList.Rows.Count;
            int targetNum = (int)_guiToneAnalysisNumOfFreqBins.Value;
            if (lastNum < targetNum)
            {
                for (int i = lastNum; i < targetNum; ++i)
                {
                    _guiToneAnalysisFreqList.Rows.Add();
                    _guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinNumber"].Value = i + 1;
                    // A loaded list supplies the frequency for each new bin. Otherwise bin i
                    // defaults to (i+1) kHz, so the third bin gets 3000 Hz. In load mode
                    // frequencyList must hold at least targetNum entries.
                    if (isToneLoardSetting)
                        _guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinValue"].Value = frequencyList[i];
                    else
                        _guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinValue"].Value = (i+1)*1e3;

                    // active Tone Analysis result table
                    string toneAnaResultFreqLabel = $"Freq {_guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinValue"].Value} [Hz]";
                    // The header text doubles as the column Name. Later header rewrites change
                    // only HeaderText, so the Name keeps the frequency this column was created
                    // with.
                    _guiToneAnalysisResult.Columns.Add(toneAnaResultFreqLabel, toneAnaResultFreqLabel);
                    _guiToneAnalysisResult.Columns[toneAnaResultFreqLabel].Frozen = false;
                    _guiToneAnalysisResult.Columns[toneAnaResultFreqLabel].Width = 160;
                    _guiToneAnalysisResult.Columns[toneAnaResultFreqLabel].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _guiToneAnalysisResult.Columns[toneAnaResultFreqLabel].DefaultCellStyle.Format = "f3";

                    // The level header is created without a unit. GuiControl_EnabledStateChanged,
                    // called at the end of this method, appends the bracketed unit.
                    string toneAnaResultAmplitudeLabel = $"Freq {_guiToneAnalysisFreqList.Rows[i].Cells["ToneAnalysisFreqBinValue"].Value} Level ";
                    _guiToneAnalysisResult.Columns.Add(toneAnaResultAmplitudeLabel, toneAnaResultAmplitudeLabel);
                    _guiToneAnalysisResult.Columns[toneAnaResultAmplitudeLabel].Frozen = false;
                    _guiToneAnalysisResult.Columns[toneAnaResultAmplitudeLabel].Width = 160;
                    _guiToneAnalysisResult.Columns[toneAnaResultAmplitudeLabel].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _guiToneAnalysisResult.Columns[toneAnaResultAmplitudeLabel].DefaultCellStyle.Format = "f3";

                }
                
            }
            else if (lastNum > targetNum)
            {
                 // Trailing bins are removed. For example, going from 5 to 3 bins removes row
                 // index 3 twice, and on each pass removes column 7 twice. That first drops
                 // columns 7 and 8, then the former 9 and 10, which have shifted down.
                 int removeNum = lastNum - targetNum;
                for (int i = 0; i < removeNum; ++i)
                {
                    _guiToneAnalysisFreqList.Rows.RemoveAt(targetNum);

                    // remove frequency column
                    _guiToneAnalysisResult.Columns.RemoveAt(targetNum*2+1);
                    // remove level column
                    _guiToneAnalysisResult.Columns.RemoveAt(targetNum*2+1);

                }
            }
            // Load mode lasts for this one call only. It is cleared so that later spin-box changes
            // keep the existing rows.
            isToneLoardSetting = false;
            GuiControl_EnabledStateChanged(this, null);
        }
        /// <summary>
        /// After a frequency cell is edited, the result headers are rebuilt so they show the new
        /// value.
        /// </summary>
        private void _guiToneAnalysisFreqList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            GuiControl_EnabledStateChanged(this, null);
        }


        private void GuiHighestHarmonicNumber_ValueChanged(object sender, EventArgs e)
        {
            if (!_formLoaded)
                return;
            // The highest harmonic is stored in the shared config before the columns are adjusted,
            // and the target below is computed from that stored value.
            _frequencyDomainConfig.HarmonicAnalysis.HighestHarmonicValue = (int)_guiHighestHarmonicNumber.Value;
            // The table has 8 fixed columns and then one column per harmonic from H2 upward. A
            // highest harmonic N therefore needs N-1 extra columns; N = 5 gives H2..H5 and 12
            // columns in total.
            int lastNum = _guiHarmonicAnalysisResult.Columns.Count- HarmonicResultTableFixNumOfColumns;
            int targetNum = _frequencyDomainConfig.HarmonicAnalysis.HighestHarmonicValue -1;

            if (lastNum < targetNum)
            {
                for (int i = lastNum; i < targetNum; ++i)
                {
                    string labelNameHarmonicLevel = $"H{i + 2} Level";


                    _guiHarmonicAnalysisResult.Columns.Add(labelNameHarmonicLevel, labelNameHarmonicLevel);
                    _guiHarmonicAnalysisResult.Columns[labelNameHarmonicLevel].Frozen = false;
                    _guiHarmonicAnalysisResult.Columns[labelNameHarmonicLevel].Width = 160;
                    _guiHarmonicAnalysisResult.Columns[labelNameHarmonicLevel].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _guiHarmonicAnalysisResult.Columns[labelNameHarmonicLevel].DefaultCellStyle.Format = "f3";
                }
            }
            else if (lastNum > targetNum)
            {
                int removeNum = lastNum - targetNum;
                for (int i = 0; i < removeNum; ++i)
                {
                    // This always removes the first column past the target. For example, going
                    // from H5 (4 extra columns) to H3 (target 2) removes index fixed+2 twice,
                    // dropping H4 and then H5.
                    _guiHarmonicAnalysisResult.Columns.RemoveAt(targetNum+ HarmonicResultTableFixNumOfColumns);
                }
            }
            GuiControl_EnabledStateChanged(this, null);
        }

        #endregion Event Handler of General configuration

        #region Event Handler of User Interface

        private void _guiConfigFunction_Click(object sender, EventArgs e)
        {
            // The selection dialog receives this view so it can act on the view's analysis tabs.
            // It is shown modally.
            AnalysisTabSelectForm analysisTabSelectForm = new AnalysisTabSelectForm(this)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            analysisTabSelectForm.ShowDialog();
        }

        /// <summary>
        /// Exports the current spectrum as one CSV file in a chosen folder. The file is named with
        /// a timestamp and the sample rate. Cancelling the folder dialog exports nothing.
        /// </summary>
        private void saveWaveformToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String parentPath = selectDirector();
            if (parentPath == null) { return; }
            DateTime curDate = DateTime.Now;
            string dateTime = curDate.ToString("yyyyMMdd_HHmmss");
            parentPath += System.IO.Path.DirectorySeparatorChar + string.Format("{0}_SpectrumData_{1}.csv", curDate.ToString("yyyyMMdd_HHmmss"), _sampleRate);

            
            // analysisedFrequencyData is indexed [channel, bin]. The file has one row per bin,
            // with frequency in column 0 and one column per channel, hence the transposed shape
            // with one extra column.
            double[,] dataSavedToCsv = new double[analysisedFrequencyData.GetLength(1), analysisedFrequencyData.GetLength(0) + 1];
            double curFreq = 0;
            // Frequencies are accumulated from 0 in steps of curDELTA_f. With a step of 10 Hz,
            // rows 0, 1 and 2 get 0, 10 and 20 Hz.
            for (int i = 0; i < dataSavedToCsv.GetLength(0); ++i)
            {
                dataSavedToCsv[i, 0] = curFreq;
                curFreq += curDELTA_f;
            }
            for(int i=0;i< analysisedFrequencyData.GetLength(0); ++i)
            {
                for (int j = 0; j < analysisedFrequencyData.GetLength(1); ++j)
                {
                    // Channel i goes to CSV column i+1, because column 0 holds the frequency.
                    dataSavedToCsv[j, i + 1] = analysisedFrequencyData[i, j];
                }
            }

            try
            {
                // The header row has one more cell than there are channels ("Frequency" first), so
                // it matches the width of the data rows.
                string[,] channelNames = new string[1, _channelNames.Length+1];
                channelNames[0, 0] = "Frequency";
                for (int i = 0; i < _channelNames.Length; ++i)
                    channelNames[0, i + 1] = _channelNames[i];
                // The header write creates the file, and the data is then appended below it.
                // Reversing the two writes would put the header after the data.
                CsvHandler.WriteData(parentPath, channelNames, WriteMode.NewFileUnlessExist);
                CsvHandler.WriteData(parentPath, dataSavedToCsv, WriteMode.Append);

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
          
        }

        private void saveAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String parentPath = selectDirector();
            if (parentPath == null) { return; }


            DateTime time = DateTime.Now;
            string dateTime = time.ToString("yyyyMMdd_HHmmss");
            // For each page in analysisItemsPageHolder whose tab is enabled, the matching result
            // table is written to its own CSV file. All files from one save share the same
            // timestamp prefix.
            for (int i = 0; i < analysisItemsPageHolder.Length; ++i)
            {
                if (analysisItemsPageHolder[i] == _guiPeakAnalysisPage && EnableStateOfAnalysisTabs[i])
                {
                    var csvStringPeakAnaResult = analysisResultStringTranslater(_guiSpectrumPeakAnalysisResult);
                    // Each file has its own try/catch, so a failed write shows a message and the
                    // remaining tables are still saved.
                    try
                    {
                        CsvHandler.WriteData(parentPath + System.IO.Path.DirectorySeparatorChar + dateTime + "_SpectrumPeak" + ".csv", csvStringPeakAnaResult, WriteMode.NewFileUnlessExist);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
                if (analysisItemsPageHolder[i] == _guiHarmonicAnalysisPage && EnableStateOfAnalysisTabs[i])
                {
                    var csvStringHarmonicAnaResult = analysisResultStringTranslater(_guiHarmonicAnalysisResult);
                    try
                    {
                        CsvHandler.WriteData(parentPath + System.IO.Path.DirectorySeparatorChar + dateTime+ "_HarmonicAnalysis" + ".csv", csvStringHarmonicAnaResult, WriteMode.NewFileUnlessExist);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
                if (analysisItemsPageHolder[i] == _guiNoiseAnalysisPage && EnableStateOfAnalysisTabs[i])
                {
                    var csvStringNoiseAnaResult = analysisResultStringTranslater(_guiNoiseAnalysisResult);
                    try
                    {
                        CsvHandler.WriteData(parentPath + System.IO.Path.DirectorySeparatorChar + dateTime + "_NoiseAnalysis" + ".csv", csvStringNoiseAnaResult, WriteMode.NewFileUnlessExist);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
                if (analysisItemsPageHolder[i] == _guiToneAnalysisPage && EnableStateOfAnalysisTabs[i])
                {
                    var csvStringToneAnaResult = analysisResultStringTranslater(_guiToneAnalysisResult);
                    
                    try
                    {  
                        CsvHandler.WriteData(parentPath + System.IO.Path.DirectorySeparatorChar + dateTime + "_ToneAnalysis" + ".csv", csvStringToneAnaResult, WriteMode.NewFileUnlessExist);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
                if (analysisItemsPageHolder[i] == _guiInterchannelSkewPage && EnableStateOfAnalysisTabs[i])
                {
                    var csvStringInterchannelSkewResult = analysisResultStringTranslater(_guiInterchannelSkewResult);
                    try
                    {
                        CsvHandler.WriteData(parentPath + System.IO.Path.DirectorySeparatorChar + dateTime + "_InterchannelSkew" + ".csv", csvStringInterchannelSkewResult, WriteMode.NewFileUnlessExist);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads a tone-frequency list from CSV and rebuilds the tone bins from it. A read error or
        /// no data shows a message and leaves the bins unchanged.
        /// </summary>
        private void _guiLoadToneAnalysisFreqList_Click(object sender, EventArgs e)
        {
            double[,] data = null;
            try
            {
                data =  CsvHandler.Read<double>();
            }
            catch(Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

            if (data == null)
            {
                MessageBox.Show("No setting read");
                return;
            }

            // Only the first column of each CSV row is used. The number of rows becomes the bin
            // count.
            frequencyList = new List<double>();
            for(int i =0; i < data.GetLength(0); ++i)
            {
                frequencyList.Add(data[i, 0]);
            }

            isToneLoardSetting = true;
            // The event is detached while the spin box is set and the handler is called once
            // directly. This makes the rebuild run exactly once, even when the loaded count equals
            // the current value and no ValueChanged would fire. The row count must lie within the
            // spin box's Minimum..Maximum, or setting Value throws.
            _guiToneAnalysisNumOfFreqBins.ValueChanged -= GuiToneAnalysisNumOfFreqBins_ValueChanged;
            _guiToneAnalysisNumOfFreqBins.Value = data.GetLength(0);
            GuiToneAnalysisNumOfFreqBins_ValueChanged(null, null);
            _guiToneAnalysisNumOfFreqBins.ValueChanged += GuiToneAnalysisNumOfFreqBins_ValueChanged;
        }

        private void _guiSaveToneAnalysisFreqList_Click(object sender, EventArgs e)
        {
            double[] data = new double[_guiToneAnalysisFreqList.Rows.Count];
            for(int i = 0; i < _guiToneAnalysisFreqList.Rows.Count; ++i)
            {
                data[i] = Convert.ToDouble(_guiToneAnalysisFreqList.Rows[i].Cells[1].Value);
            }
            try
            {
                CsvHandler.WriteData(data, WriteMode.NewFileUnlessExist);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void GuiHideAnalysisConfig_Click(object sender, EventArgs e)
        {
            // One shared flag folds or unfolds the configuration panel of all five analysis split
            // containers together, so they always stay in the same state.
            _isAnalysisConfigPanel1Collapsed = ! _isAnalysisConfigPanel1Collapsed;
            _guiSplitContainerSpecPk.Panel1Collapsed             = _isAnalysisConfigPanel1Collapsed;
            _guiSplitContainerHarmAna.Panel1Collapsed            = _isAnalysisConfigPanel1Collapsed;
            _guiSplitContainerNoiseAna.Panel1Collapsed           = _isAnalysisConfigPanel1Collapsed;
            _guiSplitContainerToneAna.Panel1Collapsed            = _isAnalysisConfigPanel1Collapsed;
            _guiSplitContainerInterSkew.Panel1Collapsed          = _isAnalysisConfigPanel1Collapsed;

             // The button text and pin image show the action the next click will take.
             if (_isAnalysisConfigPanel1Collapsed)
            {
                _guiHideAnalysisConfig.Text = "Unfold Configuration";
                _guiHideAnalysisConfig.Image = RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_on_analysis;
            }
            else
            {
                _guiHideAnalysisConfig.Text = "Fold Configuration";
                _guiHideAnalysisConfig.Image = RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_off_analysis;
            }

        }

        private void GuiHideSpectrumConfig_Click(object sender, EventArgs e)
        {
            // The spectrum panel has its own flag, separate from the analysis panels.
            // HideSpectrumConfigPanel applies it, as Load does with the initial value.
            _isSpectrumConfigPanel1Collapsed = !_isSpectrumConfigPanel1Collapsed;
            HideSpectrumConfigPanel(_isSpectrumConfigPanel1Collapsed);
        }

        private void GuiHarmonicComponentLevelUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the fundamental-level header is renamed here. The harmonic column headers are
            // left as created.
            _guiHarmonicAnalysisResult.Columns["HarmonicFundamentalLevel"].HeaderText = $"Fundamental Level [{_guiHarmonicComponentLevelUnit.Text}]";
        }

        /// <summary>
        /// Shared CheckBox handler that dispatches on the sender's Name. Each case stores the
        /// enable flag in the harmonic config and shows or hides the matching result column.
        /// </summary>
        private void UpdateStateOfResultComponents(object sender, EventArgs e)
        {
            var source = sender as CheckBox;
            switch (source.Name)
            {
                case "_guiSfdrEnabled":
                    _frequencyDomainConfig.HarmonicAnalysis.SFDREnable = _guiSfdrEnabled.Checked;
                    this.SfdrValue.Visible = _frequencyDomainConfig.HarmonicAnalysis.SFDREnable;
                    return;
                case "_guiSnrEnabled":
                    _frequencyDomainConfig.HarmonicAnalysis.SNREnable = _guiSnrEnabled.Checked;
                    this.SnrValue.Visible = _frequencyDomainConfig.HarmonicAnalysis.SNREnable;
                    return;
                case "_guiSinadEnabled":
                    _frequencyDomainConfig.HarmonicAnalysis.SINADEnable = _guiSinadEnabled.Checked;
                    this.SinadValue.Visible = _frequencyDomainConfig.HarmonicAnalysis.SINADEnable;
                    return;
                case "_guiTHDEnabled":
                    _frequencyDomainConfig.HarmonicAnalysis.THDEnable = _guiTHDEnabled.Checked;
                    this.THDValue.Visible = _frequencyDomainConfig.HarmonicAnalysis.THDEnable;
                    return;

                case "_guiEnobEnabled":
                    _frequencyDomainConfig.HarmonicAnalysis.ENOBEnable = _guiEnobEnabled.Checked;
                    this.EnobValue.Visible = _frequencyDomainConfig.HarmonicAnalysis.ENOBEnable;
                    return;
                // The harmonic-component box needs nothing here; GuiControl_EnabledStateChanged
                // reads its state into the config.
                case "_guiHarmonicComponentEnabled": return;
                default:
                    // Any other sender name throws, so a new checkbox wired to this handler needs
                    // its own case.
                    throw new Exception("No button matched with Name: " + source.Name);
            }
        }

        private void RealWaveformFrequencyDomainAnalysisView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Requests cancellation of the work tied to _cancellationTokenSource. The
            // null-conditional call does nothing if no source exists.
            _cancellationTokenSource?.Cancel();
        }



        #endregion Event Handler of User Interface

        private void _guiToolStripExceptionBar_Click(object sender, EventArgs e)
        {
            // Opens a modal list of the queued exceptions, passing the holder's highlight setting.
            ErrorDisplayForm errorDisplayForm = new ErrorDisplayForm(_exceptionHolder.ExceptionQ, _exceptionHolder.HIGH_LIGHT_ERROR)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            errorDisplayForm.ShowDialog();
        }

        private void RealWaveformFrequencyDomainAnalysisView_Shown(object sender, EventArgs e)
        {
            // Gives the results area at most MaxAnalysisResPixel, while the chart keeps at least
            // MinChartPixel. For example, a height of 900 with a 300 limit puts the splitter at
            // 600. If height minus limit falls below MinChartPixel, the minimum wins.
            this._guiSplitContainerTotal.SplitterDistance = Math.Max(_layoutSetting.MinChartPixel, _guiSplitContainerTotal.Size.Height - _layoutSetting.MaxAnalysisResPixel);
        }

        private void HideSpectrumConfigPanel(bool isHidden)
        {
            // Collapses or restores the spectrum configuration panel, and sets the button text and
            // pin image to the opposite action.
            _guiSplitterForSpectrum.Panel1Collapsed = isHidden;
            if (isHidden)
            {
                _guiHideSpectrumConfig.Text = "Unfold Configuration";
                _guiHideSpectrumConfig.Image = RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_on_spectrum;
            }
            else
            {
                _guiHideSpectrumConfig.Text = "Fold Configuration";
                _guiHideSpectrumConfig.Image = RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_off_spectrum;
            }
        }

        /// <summary>
        /// Select one director , if no directory selected, then return null.
        /// </summary>
        /// <returns></returns>
        private string selectDirector()
        {
            string selectedDirectory = null;

            using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
            {
                // A result other than OK, or a blank path, leaves the method returning null.
                if (folderDlg.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(folderDlg.SelectedPath))
                {
                    selectedDirectory = folderDlg.SelectedPath; 
                }
            }
            return selectedDirectory;

        }

        /// <summary>
        /// Analysis result List to string which can be consistent with CsvHander.write().
        /// Because Invisible columns should not be saved, we cannot use .ToList().
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        private string[,] analysisResultStringTranslater(DataGridView dataGridView)
        {
            // Count the columns which are visible.
            int visibleColumnCount=0;
            // The first pass counts visible columns to size the array, and the two passes below
            // fill it. All three passes visit columns in the same order, so headers and values
            // stay aligned.
            for(int i =0; i < dataGridView.Columns.Count; ++i)
            {
                if (dataGridView.Columns[i].Visible)
                {
                    visibleColumnCount++;
                }
            }
            // With no visible column there is nothing to export, and null is returned.
            if (visibleColumnCount == 0)
                return null;

            // Row 0 holds the headers and rows 1..n the cell text. For example, 5 columns with 2
            // hidden and 3 data rows give a 4×3 array.
            string[,] csvStringPeakAnaResult = new string[dataGridView.Rows.Count+1, visibleColumnCount];

            visibleColumnCount = 0;
            for(int j=0; j < dataGridView.Columns.Count; ++j)
            {
                if (dataGridView.Columns[j].Visible)
                {
                    csvStringPeakAnaResult[0, visibleColumnCount] = dataGridView.Columns[j].HeaderText;
                    visibleColumnCount++;
                }
            }

            visibleColumnCount = 0;
            for (int j = 0; j < dataGridView.Columns.Count; ++j)
            {
                if (dataGridView.Columns[j].Visible)
                {
                    for (int i = 0; i < dataGridView.Rows.Count; ++i)
                    {
                        // Each cell is written as its ToString text, not with the column's display
                        // format. A null cell becomes an empty string.
                        csvStringPeakAnaResult[i + 1, visibleColumnCount] = dataGridView.Rows[i].Cells[j].Value?.ToString() ?? "";
                    }
                    visibleColumnCount++;
                }
            }
            return csvStringPeakAnaResult;
        }

        private double MathMod(double a, double b)
        {
            // Floored modulo: the result takes the sign of b, unlike C#'s %. For example,
            // MathMod(-30, 360) = -30 - 360*floor(-0.083) = 330, where -30 % 360 gives -30. A b of
            // 0 yields NaN.
            return a - b * Math.Floor(a / b);
        }

        /// <summary>
        /// Re-applies the grid's current sort column and direction, for example after rows are
        /// refreshed. With no sorted column, nothing is re-sorted. The selection is cleared in both
        /// cases.
        /// </summary>
        private void KeepDataGridViewSort(DataGridView gridView)
        {
            string lastSortedColumn = gridView.SortedColumn?.Name;
            // Any order other than Descending, including None, is re-applied as Ascending.
            ListSortDirection direction = gridView.SortOrder== SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            if (!string.IsNullOrEmpty(lastSortedColumn))
            {
                gridView.Sort(gridView.Columns[lastSortedColumn], direction);
            }
            gridView.ClearSelection();
        }

        private void GeneralResult_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {

            // Only the channel-name column of the five result grids uses natural ordering. For
            // every other column, Handled stays false and the grid's default comparison applies.
            if (e.Column == _guiSpectrumPeakAnalysisResult.Columns["PeakResultChannelName"]||
                e.Column == _guiHarmonicAnalysisResult.Columns["HarmonicResultChannelName"]||
                e.Column == _guiNoiseAnalysisResult.Columns["NoiseResultChannelName"]||
                e.Column == _guiToneAnalysisResult.Columns["ToneResultChannelName"]||
                e.Column == _guiInterchannelSkewResult.Columns["InterchannelSewResultChannelName"])
            {
                string value1 = e.CellValue1?.ToString() ?? "";
                string value2 = e.CellValue2?.ToString() ?? "";

                e.SortResult = NaturalCompare(value1, value2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Orders strings with embedded numbers by numeric value, so "CH2" sorts before "CH10". The
        /// text parts compare case-insensitively.
        /// </summary>
        private int NaturalCompare(string a, string b)
        {
            // Each match is a run of non-digits followed by a run of digits. For example, "CH10"
            // splits into ("CH", "10"), followed by a trailing empty match.
            Regex regex = new Regex(@"(\D*)(\d*)");
            MatchCollection matchesA = regex.Matches(a);
            MatchCollection matchesB = regex.Matches(b);

            // Chunks are compared pairwise up to the shorter match list. For "CH2" against "CH10"
            // the text parts are equal, and 2 < 10 decides.
            for (int i = 0; i < Math.Min(matchesA.Count, matchesB.Count); i++)
            {
                string textA = matchesA[i].Groups[1].Value;
                string textB = matchesB[i].Groups[1].Value;

                int textCompare = string.Compare(textA, textB, StringComparison.OrdinalIgnoreCase);
                if (textCompare != 0) return textCompare;

                int numA = 0, numB = 0;
                // An empty or out-of-range digit run fails TryParse and counts as 0.
                int.TryParse(matchesA[i].Groups[2].Value, out numA);
                int.TryParse(matchesB[i].Groups[2].Value, out numB);

                if (numA != numB) return numA.CompareTo(numB);
            }

            // When all compared chunks are equal, the shorter string comes first. For example,
            // "ch1" sorts before "ch01", since both numbers parse to 1.
            return a.Length.CompareTo(b.Length);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on an explicit Dispose, not from a
            // finalizer. The base class still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
