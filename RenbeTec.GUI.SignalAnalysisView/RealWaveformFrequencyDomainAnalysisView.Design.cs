/*
 * Builds a spectrum chart with its settings tabs, above five analysis tabs that each pair options
 * with a result grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using RenbeTec.GUI.SignalAnalysisView.Properties;

namespace RenbeTec.GUI.SignalAnalysisView
{
    public partial class RealWaveformFrequencyDomainAnalysisView : DockContent, IRealWaveformAnalysisView, ISignalAnalysisView, IAnalysisable
    {
        /// <summary>
        /// Layout stays suspended until every property and event handler is set, then resumes at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealWaveformFrequencyDomainAnalysisView));
            this._guiStatusStrip = new System.Windows.Forms.StatusStrip();
            this._guiAnalysisProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._guiAnalysisStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._guiSplitContainerTotal = new System.Windows.Forms.SplitContainer();
            this._guiSplitterForSpectrum = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._guiSpectrumUnitParam = new System.Windows.Forms.GroupBox();
            this._guiSpectrumPsdEnabled = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this._guiSpectrumUnitType = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this._guiFFTWindowType = new System.Windows.Forms.ComboBox();
            this._guiSpectrumAverageParam = new System.Windows.Forms.GroupBox();
            this._guiSpectrumRmsAveragingParam = new System.Windows.Forms.GroupBox();
            this._guiSpectrumRmsAvgExponential = new System.Windows.Forms.RadioButton();
            this._guiSpectrumRmsAvgLinearContinuous = new System.Windows.Forms.RadioButton();
            this._guiSpectrumRmsAvgLinearMoving = new System.Windows.Forms.RadioButton();
            this._guiSpectrumRmsAvgLinearMovingSize = new System.Windows.Forms.NumericUpDown();
            this._guiSpectrumRmsAvgExponentialAlpha = new System.Windows.Forms.NumericUpDown();
            this._guiSpectrumAverageModePeakHold = new System.Windows.Forms.RadioButton();
            this._guiSpectrumAverageModeRms = new System.Windows.Forms.RadioButton();
            this._guiSpectrumAverageModeNone = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this._guiSpectralLinesSetting = new System.Windows.Forms.GroupBox();
            this._guiNumOfSpectralLines = new System.Windows.Forms.NumericUpDown();
            this._guiNumOfSpectralLinesManual = new System.Windows.Forms.RadioButton();
            this._guiNumOfSpectralLinesAuto = new System.Windows.Forms.RadioButton();
            this._guiSpectrumChart = new SeeSharpTools.JY.GUI.EasyChartX();
            this._guiFunctionTab = new System.Windows.Forms.TabControl();
            this._guiPeakAnalysisPage = new System.Windows.Forms.TabPage();
            this._guiSplitContainerSpecPk = new System.Windows.Forms.SplitContainer();
            this._guiPeakSearchFreqRange = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._guiPeakSearchFreqEnd = new System.Windows.Forms.NumericUpDown();
            this._guiPeakSearchFreqStart = new System.Windows.Forms.NumericUpDown();
            this._guiPeakSearchFreqRangeCustom = new System.Windows.Forms.RadioButton();
            this._guiPeakSearchFreqRangeFull = new System.Windows.Forms.RadioButton();
            this.panelSpecPkResult = new System.Windows.Forms.Panel();
            this._guiSpectrumPeakAnalysisResult = new System.Windows.Forms.DataGridView();
            this.PeakResultChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpectrumPeakFrequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpectrumPeakValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._guiHarmonicAnalysisPage = new System.Windows.Forms.TabPage();
            this._guiSplitContainerHarmAna = new System.Windows.Forms.SplitContainer();
            this.label11 = new System.Windows.Forms.Label();
            this._guiHarmonicComponentLevelUnit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._guiHighestHarmonicNumber = new System.Windows.Forms.NumericUpDown();
            this._guiHarmonicComponentEnabled = new System.Windows.Forms.CheckBox();
            this._guiEnobEnabled = new System.Windows.Forms.CheckBox();
            this._guiTHDEnabled = new System.Windows.Forms.CheckBox();
            this._guiSinadEnabled = new System.Windows.Forms.CheckBox();
            this._guiSnrEnabled = new System.Windows.Forms.CheckBox();
            this._guiSfdrEnabled = new System.Windows.Forms.CheckBox();
            this.panelHarmAnaResult = new System.Windows.Forms.Panel();
            this._guiHarmonicAnalysisResult = new System.Windows.Forms.DataGridView();
            this.HarmonicResultChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SfdrValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SnrValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SinadValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.THDValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnobValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarmonicFundermentalFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarmonicFundamentalLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._guiNoiseAnalysisPage = new System.Windows.Forms.TabPage();
            this._guiSplitContainerNoiseAna = new System.Windows.Forms.SplitContainer();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this._guiNoiseRmsUnit = new System.Windows.Forms.ComboBox();
            this._guiNoiseDensityUnit = new System.Windows.Forms.ComboBox();
            this._guiNoiseDensityAverageSize = new System.Windows.Forms.NumericUpDown();
            this._guiNoiseAnalysisFreqRange = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._guiNoiseAnalysisFreqEnd = new System.Windows.Forms.NumericUpDown();
            this._guiNoiseAnalysisFreqStart = new System.Windows.Forms.NumericUpDown();
            this._guiNoiseAnalysisFreqRangeCustom = new System.Windows.Forms.RadioButton();
            this._guiNoiseAnalysisFreqRangeFull = new System.Windows.Forms.RadioButton();
            this.panelNoiseAnaResult = new System.Windows.Forms.Panel();
            this._guiNoiseAnalysisResult = new System.Windows.Forms.DataGridView();
            this.NoiseResultChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoiseDensityValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoiseRmsValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._guiToneAnalysisPage = new System.Windows.Forms.TabPage();
            this._guiSplitContainerToneAna = new System.Windows.Forms.SplitContainer();
            this.splitContainer9 = new System.Windows.Forms.SplitContainer();
            this._guiToneAnalysisFreqList = new System.Windows.Forms.DataGridView();
            this.ToneAnalysisFreqBinNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToneAnalysisFreqBinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._guiLoadToneAnalysisFreqList = new System.Windows.Forms.Button();
            this._guiSaveToneAnalysisFreqList = new System.Windows.Forms.Button();
            this._guiToneAnalysisLevelUnit = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this._guiToneAnalysisNumOfFreqBins = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this._guiToneAnalysisBandwidth = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._guiToneAnalysisAlgorithmType = new System.Windows.Forms.ComboBox();
            this.panelToneAnaResult = new System.Windows.Forms.Panel();
            this._guiToneAnalysisResult = new System.Windows.Forms.DataGridView();
            this.ToneResultChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._guiInterchannelSkewPage = new System.Windows.Forms.TabPage();
            this._guiSplitContainerInterSkew = new System.Windows.Forms.SplitContainer();
            this._guiInterchannelSkewUnitType = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this._guiInterchannelSkewAvgSize = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.panelResultInterSk = new System.Windows.Forms.Panel();
            this._guiInterchannelSkewResult = new System.Windows.Forms.DataGridView();
            this.InterchannelSewResultChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewCurrentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewAverageValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewMaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewMinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewStdDeviationValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewDetectedFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterchannelSkewDetectedPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._guiToolStrip = new System.Windows.Forms.ToolStrip();
            this._guiShowChannelSelection = new System.Windows.Forms.ToolStripButton();
            this._guiConfigFunction = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.saveWaveformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._guiHideSpectrumConfig = new System.Windows.Forms.ToolStripButton();
            this._guiHideAnalysisConfig = new System.Windows.Forms.ToolStripButton();
            this._guiToolStripExceptionBar = new System.Windows.Forms.ToolStripStatusLabel();
            this._guiStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerTotal)).BeginInit();
            this._guiSplitContainerTotal.Panel1.SuspendLayout();
            this._guiSplitContainerTotal.Panel2.SuspendLayout();
            this._guiSplitContainerTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitterForSpectrum)).BeginInit();
            this._guiSplitterForSpectrum.Panel1.SuspendLayout();
            this._guiSplitterForSpectrum.Panel2.SuspendLayout();
            this._guiSplitterForSpectrum.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this._guiSpectrumUnitParam.SuspendLayout();
            this._guiSpectrumAverageParam.SuspendLayout();
            this._guiSpectrumRmsAveragingParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSpectrumRmsAvgLinearMovingSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiSpectrumRmsAvgExponentialAlpha)).BeginInit();
            this.tabPage2.SuspendLayout();
            this._guiSpectralLinesSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumOfSpectralLines)).BeginInit();
            this._guiFunctionTab.SuspendLayout();
            this._guiPeakAnalysisPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerSpecPk)).BeginInit();
            this._guiSplitContainerSpecPk.Panel1.SuspendLayout();
            this._guiSplitContainerSpecPk.Panel2.SuspendLayout();
            this._guiSplitContainerSpecPk.SuspendLayout();
            this._guiPeakSearchFreqRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiPeakSearchFreqEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiPeakSearchFreqStart)).BeginInit();
            this.panelSpecPkResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSpectrumPeakAnalysisResult)).BeginInit();
            this._guiHarmonicAnalysisPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerHarmAna)).BeginInit();
            this._guiSplitContainerHarmAna.Panel1.SuspendLayout();
            this._guiSplitContainerHarmAna.Panel2.SuspendLayout();
            this._guiSplitContainerHarmAna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiHighestHarmonicNumber)).BeginInit();
            this.panelHarmAnaResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiHarmonicAnalysisResult)).BeginInit();
            this._guiNoiseAnalysisPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerNoiseAna)).BeginInit();
            this._guiSplitContainerNoiseAna.Panel1.SuspendLayout();
            this._guiSplitContainerNoiseAna.Panel2.SuspendLayout();
            this._guiSplitContainerNoiseAna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseDensityAverageSize)).BeginInit();
            this._guiNoiseAnalysisFreqRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAnalysisFreqEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAnalysisFreqStart)).BeginInit();
            this.panelNoiseAnaResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAnalysisResult)).BeginInit();
            this._guiToneAnalysisPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerToneAna)).BeginInit();
            this._guiSplitContainerToneAna.Panel1.SuspendLayout();
            this._guiSplitContainerToneAna.Panel2.SuspendLayout();
            this._guiSplitContainerToneAna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
            this.splitContainer9.Panel1.SuspendLayout();
            this.splitContainer9.Panel2.SuspendLayout();
            this.splitContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisFreqList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisNumOfFreqBins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisBandwidth)).BeginInit();
            this.panelToneAnaResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisResult)).BeginInit();
            this._guiInterchannelSkewPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerInterSkew)).BeginInit();
            this._guiSplitContainerInterSkew.Panel1.SuspendLayout();
            this._guiSplitContainerInterSkew.Panel2.SuspendLayout();
            this._guiSplitContainerInterSkew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiInterchannelSkewAvgSize)).BeginInit();
            this.panelResultInterSk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiInterchannelSkewResult)).BeginInit();
            this._guiToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _guiStatusStrip
            // 
            this._guiStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiAnalysisProgressBar,
            this._guiAnalysisStatus,
            this._guiToolStripExceptionBar});
            this._guiStatusStrip.Location = new System.Drawing.Point(0, 704);
            this._guiStatusStrip.Name = "_guiStatusStrip";
            this._guiStatusStrip.Size = new System.Drawing.Size(1278, 25);
            this._guiStatusStrip.TabIndex = 1;
            this._guiStatusStrip.Text = "statusStrip1";
            // 
            // _guiAnalysisProgressBar
            // 
            this._guiAnalysisProgressBar.AutoSize = false;
            this._guiAnalysisProgressBar.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiAnalysisProgressBar.Name = "_guiAnalysisProgressBar";
            this._guiAnalysisProgressBar.Size = new System.Drawing.Size(100, 19);
            // 
            // _guiAnalysisStatus
            // 
            this._guiAnalysisStatus.Name = "_guiAnalysisStatus";
            this._guiAnalysisStatus.Size = new System.Drawing.Size(106, 20);
            this._guiAnalysisStatus.Text = "Analysis Count: 0";
            this._guiAnalysisStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.AllowDrop = true;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._guiSplitContainerTotal);
            this.splitContainer1.Size = new System.Drawing.Size(1278, 679);
            this.splitContainer1.SplitterDistance = 209;
            this.splitContainer1.TabIndex = 2;
            // 
            // _guiSplitContainerTotal
            // 
            this._guiSplitContainerTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerTotal.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this._guiSplitContainerTotal.Location = new System.Drawing.Point(0, 0);
            this._guiSplitContainerTotal.Name = "_guiSplitContainerTotal";
            this._guiSplitContainerTotal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _guiSplitContainerTotal.Panel1
            // 
            this._guiSplitContainerTotal.Panel1.Controls.Add(this._guiSplitterForSpectrum);
            // 
            // _guiSplitContainerTotal.Panel2
            // 
            this._guiSplitContainerTotal.Panel2.Controls.Add(this._guiFunctionTab);
            this._guiSplitContainerTotal.Size = new System.Drawing.Size(1278, 679);
            this._guiSplitContainerTotal.SplitterDistance = 320;
            this._guiSplitContainerTotal.TabIndex = 0;
            // 
            // _guiSplitterForSpectrum
            // 
            this._guiSplitterForSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitterForSpectrum.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitterForSpectrum.Location = new System.Drawing.Point(0, 0);
            this._guiSplitterForSpectrum.Name = "_guiSplitterForSpectrum";
            // 
            // _guiSplitterForSpectrum.Panel1
            // 
            this._guiSplitterForSpectrum.Panel1.AutoScroll = true;
            this._guiSplitterForSpectrum.Panel1.BackColor = System.Drawing.Color.Transparent;
            this._guiSplitterForSpectrum.Panel1.Controls.Add(this.tabControl1);
            // 
            // _guiSplitterForSpectrum.Panel2
            // 
            this._guiSplitterForSpectrum.Panel2.Controls.Add(this._guiSpectrumChart);
            this._guiSplitterForSpectrum.Size = new System.Drawing.Size(1274, 316);
            this._guiSplitterForSpectrum.SplitterDistance = 335;
            this._guiSplitterForSpectrum.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(335, 316);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this._guiSpectrumUnitParam);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this._guiFFTWindowType);
            this.tabPage1.Controls.Add(this._guiSpectrumAverageParam);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(327, 284);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Main";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // _guiSpectrumUnitParam
            // 
            this._guiSpectrumUnitParam.Controls.Add(this._guiSpectrumPsdEnabled);
            this._guiSpectrumUnitParam.Controls.Add(this.label18);
            this._guiSpectrumUnitParam.Controls.Add(this._guiSpectrumUnitType);
            this._guiSpectrumUnitParam.Location = new System.Drawing.Point(7, 303);
            this._guiSpectrumUnitParam.Name = "_guiSpectrumUnitParam";
            this._guiSpectrumUnitParam.Size = new System.Drawing.Size(304, 66);
            this._guiSpectrumUnitParam.TabIndex = 0;
            this._guiSpectrumUnitParam.TabStop = false;
            this._guiSpectrumUnitParam.Text = "Unit";
            // 
            // _guiSpectrumPsdEnabled
            // 
            this._guiSpectrumPsdEnabled.AutoSize = true;
            this._guiSpectrumPsdEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._guiSpectrumPsdEnabled.Location = new System.Drawing.Point(236, 27);
            this._guiSpectrumPsdEnabled.Name = "_guiSpectrumPsdEnabled";
            this._guiSpectrumPsdEnabled.Size = new System.Drawing.Size(57, 23);
            this._guiSpectrumPsdEnabled.TabIndex = 9;
            this._guiSpectrumPsdEnabled.Text = "PSD";
            this._guiSpectrumPsdEnabled.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 28);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 19);
            this.label18.TabIndex = 8;
            this.label18.Text = "Unit Type";
            // 
            // _guiSpectrumUnitType
            // 
            this._guiSpectrumUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiSpectrumUnitType.FormattingEnabled = true;
            this._guiSpectrumUnitType.Location = new System.Drawing.Point(129, 25);
            this._guiSpectrumUnitType.Margin = new System.Windows.Forms.Padding(2);
            this._guiSpectrumUnitType.Name = "_guiSpectrumUnitType";
            this._guiSpectrumUnitType.Size = new System.Drawing.Size(95, 27);
            this._guiSpectrumUnitType.TabIndex = 7;
            this._guiSpectrumUnitType.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 19);
            this.label12.TabIndex = 8;
            this.label12.Text = "Window";
            // 
            // _guiFFTWindowType
            // 
            this._guiFFTWindowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiFFTWindowType.FormattingEnabled = true;
            this._guiFFTWindowType.Location = new System.Drawing.Point(80, 13);
            this._guiFFTWindowType.Margin = new System.Windows.Forms.Padding(2);
            this._guiFFTWindowType.Name = "_guiFFTWindowType";
            this._guiFFTWindowType.Size = new System.Drawing.Size(231, 27);
            this._guiFFTWindowType.TabIndex = 7;
            // 
            // _guiSpectrumAverageParam
            // 
            this._guiSpectrumAverageParam.Controls.Add(this._guiSpectrumRmsAveragingParam);
            this._guiSpectrumAverageParam.Controls.Add(this._guiSpectrumAverageModePeakHold);
            this._guiSpectrumAverageParam.Controls.Add(this._guiSpectrumAverageModeRms);
            this._guiSpectrumAverageParam.Controls.Add(this._guiSpectrumAverageModeNone);
            this._guiSpectrumAverageParam.Location = new System.Drawing.Point(7, 58);
            this._guiSpectrumAverageParam.Name = "_guiSpectrumAverageParam";
            this._guiSpectrumAverageParam.Size = new System.Drawing.Size(304, 230);
            this._guiSpectrumAverageParam.TabIndex = 0;
            this._guiSpectrumAverageParam.TabStop = false;
            this._guiSpectrumAverageParam.Text = "Average";
            // 
            // _guiSpectrumRmsAveragingParam
            // 
            this._guiSpectrumRmsAveragingParam.Controls.Add(this._guiSpectrumRmsAvgExponential);
            this._guiSpectrumRmsAveragingParam.Controls.Add(this._guiSpectrumRmsAvgLinearContinuous);
            this._guiSpectrumRmsAveragingParam.Controls.Add(this._guiSpectrumRmsAvgLinearMoving);
            this._guiSpectrumRmsAveragingParam.Controls.Add(this._guiSpectrumRmsAvgLinearMovingSize);
            this._guiSpectrumRmsAveragingParam.Controls.Add(this._guiSpectrumRmsAvgExponentialAlpha);
            this._guiSpectrumRmsAveragingParam.Location = new System.Drawing.Point(34, 78);
            this._guiSpectrumRmsAveragingParam.Name = "_guiSpectrumRmsAveragingParam";
            this._guiSpectrumRmsAveragingParam.Size = new System.Drawing.Size(264, 106);
            this._guiSpectrumRmsAveragingParam.TabIndex = 10;
            this._guiSpectrumRmsAveragingParam.TabStop = false;
            // 
            // _guiSpectrumRmsAvgExponential
            // 
            this._guiSpectrumRmsAvgExponential.AutoSize = true;
            this._guiSpectrumRmsAvgExponential.Location = new System.Drawing.Point(6, 72);
            this._guiSpectrumRmsAvgExponential.Name = "_guiSpectrumRmsAvgExponential";
            this._guiSpectrumRmsAvgExponential.Size = new System.Drawing.Size(109, 23);
            this._guiSpectrumRmsAvgExponential.TabIndex = 0;
            this._guiSpectrumRmsAvgExponential.TabStop = true;
            this._guiSpectrumRmsAvgExponential.Text = "Exponential";
            this._guiSpectrumRmsAvgExponential.UseVisualStyleBackColor = true;
            this._guiSpectrumRmsAvgExponential.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiSpectrumRmsAvgLinearContinuous
            // 
            this._guiSpectrumRmsAvgLinearContinuous.AutoSize = true;
            this._guiSpectrumRmsAvgLinearContinuous.Location = new System.Drawing.Point(6, 43);
            this._guiSpectrumRmsAvgLinearContinuous.Name = "_guiSpectrumRmsAvgLinearContinuous";
            this._guiSpectrumRmsAvgLinearContinuous.Size = new System.Drawing.Size(155, 23);
            this._guiSpectrumRmsAvgLinearContinuous.TabIndex = 0;
            this._guiSpectrumRmsAvgLinearContinuous.TabStop = true;
            this._guiSpectrumRmsAvgLinearContinuous.Text = "Linear Continuous";
            this._guiSpectrumRmsAvgLinearContinuous.UseVisualStyleBackColor = true;
            this._guiSpectrumRmsAvgLinearContinuous.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiSpectrumRmsAvgLinearMoving
            // 
            this._guiSpectrumRmsAvgLinearMoving.AutoSize = true;
            this._guiSpectrumRmsAvgLinearMoving.Checked = true;
            this._guiSpectrumRmsAvgLinearMoving.Location = new System.Drawing.Point(6, 14);
            this._guiSpectrumRmsAvgLinearMoving.Name = "_guiSpectrumRmsAvgLinearMoving";
            this._guiSpectrumRmsAvgLinearMoving.Size = new System.Drawing.Size(126, 23);
            this._guiSpectrumRmsAvgLinearMoving.TabIndex = 0;
            this._guiSpectrumRmsAvgLinearMoving.TabStop = true;
            this._guiSpectrumRmsAvgLinearMoving.Text = "Linear Moving";
            this._guiSpectrumRmsAvgLinearMoving.UseVisualStyleBackColor = true;
            this._guiSpectrumRmsAvgLinearMoving.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiSpectrumRmsAvgLinearMovingSize
            // 
            this._guiSpectrumRmsAvgLinearMovingSize.Location = new System.Drawing.Point(164, 14);
            this._guiSpectrumRmsAvgLinearMovingSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiSpectrumRmsAvgLinearMovingSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiSpectrumRmsAvgLinearMovingSize.Name = "_guiSpectrumRmsAvgLinearMovingSize";
            this._guiSpectrumRmsAvgLinearMovingSize.Size = new System.Drawing.Size(94, 27);
            this._guiSpectrumRmsAvgLinearMovingSize.TabIndex = 2;
            this._guiSpectrumRmsAvgLinearMovingSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._guiSpectrumRmsAvgLinearMovingSize.ThousandsSeparator = true;
            this._guiSpectrumRmsAvgLinearMovingSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // _guiSpectrumRmsAvgExponentialAlpha
            // 
            this._guiSpectrumRmsAvgExponentialAlpha.DecimalPlaces = 3;
            this._guiSpectrumRmsAvgExponentialAlpha.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._guiSpectrumRmsAvgExponentialAlpha.Location = new System.Drawing.Point(164, 72);
            this._guiSpectrumRmsAvgExponentialAlpha.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiSpectrumRmsAvgExponentialAlpha.Name = "_guiSpectrumRmsAvgExponentialAlpha";
            this._guiSpectrumRmsAvgExponentialAlpha.Size = new System.Drawing.Size(94, 27);
            this._guiSpectrumRmsAvgExponentialAlpha.TabIndex = 2;
            this._guiSpectrumRmsAvgExponentialAlpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._guiSpectrumRmsAvgExponentialAlpha.ThousandsSeparator = true;
            this._guiSpectrumRmsAvgExponentialAlpha.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // _guiSpectrumAverageModePeakHold
            // 
            this._guiSpectrumAverageModePeakHold.AutoSize = true;
            this._guiSpectrumAverageModePeakHold.Location = new System.Drawing.Point(6, 196);
            this._guiSpectrumAverageModePeakHold.Name = "_guiSpectrumAverageModePeakHold";
            this._guiSpectrumAverageModePeakHold.Size = new System.Drawing.Size(98, 23);
            this._guiSpectrumAverageModePeakHold.TabIndex = 9;
            this._guiSpectrumAverageModePeakHold.TabStop = true;
            this._guiSpectrumAverageModePeakHold.Text = "Peak Hold";
            this._guiSpectrumAverageModePeakHold.UseVisualStyleBackColor = true;
            this._guiSpectrumAverageModePeakHold.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiSpectrumAverageModeRms
            // 
            this._guiSpectrumAverageModeRms.AutoSize = true;
            this._guiSpectrumAverageModeRms.Checked = true;
            this._guiSpectrumAverageModeRms.Location = new System.Drawing.Point(9, 55);
            this._guiSpectrumAverageModeRms.Name = "_guiSpectrumAverageModeRms";
            this._guiSpectrumAverageModeRms.Size = new System.Drawing.Size(135, 23);
            this._guiSpectrumAverageModeRms.TabIndex = 9;
            this._guiSpectrumAverageModeRms.TabStop = true;
            this._guiSpectrumAverageModeRms.Text = "RMS Averaging";
            this._guiSpectrumAverageModeRms.UseVisualStyleBackColor = true;
            this._guiSpectrumAverageModeRms.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiSpectrumAverageModeNone
            // 
            this._guiSpectrumAverageModeNone.AutoSize = true;
            this._guiSpectrumAverageModeNone.Location = new System.Drawing.Point(10, 26);
            this._guiSpectrumAverageModeNone.Name = "_guiSpectrumAverageModeNone";
            this._guiSpectrumAverageModeNone.Size = new System.Drawing.Size(124, 23);
            this._guiSpectrumAverageModeNone.TabIndex = 9;
            this._guiSpectrumAverageModeNone.TabStop = true;
            this._guiSpectrumAverageModeNone.Text = "No Averaging";
            this._guiSpectrumAverageModeNone.UseVisualStyleBackColor = true;
            this._guiSpectrumAverageModeNone.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this._guiSpectralLinesSetting);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(327, 402);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Advance";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // _guiSpectralLinesSetting
            // 
            this._guiSpectralLinesSetting.Controls.Add(this._guiNumOfSpectralLines);
            this._guiSpectralLinesSetting.Controls.Add(this._guiNumOfSpectralLinesManual);
            this._guiSpectralLinesSetting.Controls.Add(this._guiNumOfSpectralLinesAuto);
            this._guiSpectralLinesSetting.Location = new System.Drawing.Point(5, 6);
            this._guiSpectralLinesSetting.Name = "_guiSpectralLinesSetting";
            this._guiSpectralLinesSetting.Size = new System.Drawing.Size(304, 105);
            this._guiSpectralLinesSetting.TabIndex = 0;
            this._guiSpectralLinesSetting.TabStop = false;
            this._guiSpectralLinesSetting.Text = "Spectral Lines";
            // 
            // _guiNumOfSpectralLines
            // 
            this._guiNumOfSpectralLines.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiNumOfSpectralLines.Location = new System.Drawing.Point(170, 64);
            this._guiNumOfSpectralLines.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._guiNumOfSpectralLines.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._guiNumOfSpectralLines.Name = "_guiNumOfSpectralLines";
            this._guiNumOfSpectralLines.Size = new System.Drawing.Size(128, 27);
            this._guiNumOfSpectralLines.TabIndex = 2;
            this._guiNumOfSpectralLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._guiNumOfSpectralLines.ThousandsSeparator = true;
            this._guiNumOfSpectralLines.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // _guiNumOfSpectralLinesManual
            // 
            this._guiNumOfSpectralLinesManual.AutoSize = true;
            this._guiNumOfSpectralLinesManual.Location = new System.Drawing.Point(11, 64);
            this._guiNumOfSpectralLinesManual.Name = "_guiNumOfSpectralLinesManual";
            this._guiNumOfSpectralLinesManual.Size = new System.Drawing.Size(77, 23);
            this._guiNumOfSpectralLinesManual.TabIndex = 1;
            this._guiNumOfSpectralLinesManual.Text = "Manual";
            this._guiNumOfSpectralLinesManual.UseVisualStyleBackColor = true;
            this._guiNumOfSpectralLinesManual.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiNumOfSpectralLinesAuto
            // 
            this._guiNumOfSpectralLinesAuto.AutoSize = true;
            this._guiNumOfSpectralLinesAuto.Checked = true;
            this._guiNumOfSpectralLinesAuto.Location = new System.Drawing.Point(11, 35);
            this._guiNumOfSpectralLinesAuto.Name = "_guiNumOfSpectralLinesAuto";
            this._guiNumOfSpectralLinesAuto.Size = new System.Drawing.Size(61, 23);
            this._guiNumOfSpectralLinesAuto.TabIndex = 1;
            this._guiNumOfSpectralLinesAuto.TabStop = true;
            this._guiNumOfSpectralLinesAuto.Text = "Auto";
            this._guiNumOfSpectralLinesAuto.UseVisualStyleBackColor = true;
            this._guiNumOfSpectralLinesAuto.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiSpectrumChart
            // 
            this._guiSpectrumChart.AutoClear = true;
            // 
            // _guiSpectrumChart.AxisX
            // 
            this._guiSpectrumChart.AxisX.AutoScale = true;
            this._guiSpectrumChart.AxisX.AutoZoomReset = false;
            this._guiSpectrumChart.AxisX.Color = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisX.IsLogarithmic = false;
            this._guiSpectrumChart.AxisX.LabelAngle = 0;
            this._guiSpectrumChart.AxisX.LabelEnabled = true;
            this._guiSpectrumChart.AxisX.LabelFormat = null;
            this._guiSpectrumChart.AxisX.LogarithmBase = 10;
            this._guiSpectrumChart.AxisX.MajorGridColor = System.Drawing.Color.DarkGray;
            this._guiSpectrumChart.AxisX.MajorGridEnabled = true;
            this._guiSpectrumChart.AxisX.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash;
            this._guiSpectrumChart.AxisX.Maximum = 10D;
            this._guiSpectrumChart.AxisX.MinGridCountPerPixel = 0.01D;
            this._guiSpectrumChart.AxisX.Minimum = 1D;
            this._guiSpectrumChart.AxisX.MinorGridColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisX.MinorGridEnabled = true;
            this._guiSpectrumChart.AxisX.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.DashDot;
            this._guiSpectrumChart.AxisX.ShowLogarithmicLines = false;
            this._guiSpectrumChart.AxisX.TickLineColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisX.TickWidth = 1F;
            this._guiSpectrumChart.AxisX.Title = "";
            this._guiSpectrumChart.AxisX.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            this._guiSpectrumChart.AxisX.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            this._guiSpectrumChart.AxisX.ViewMaximum = 10D;
            this._guiSpectrumChart.AxisX.ViewMinimum = 1D;
            // 
            // _guiSpectrumChart.AxisY
            // 
            this._guiSpectrumChart.AxisY.AutoScale = true;
            this._guiSpectrumChart.AxisY.AutoZoomReset = false;
            this._guiSpectrumChart.AxisY.Color = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisY.IsLogarithmic = false;
            this._guiSpectrumChart.AxisY.LabelAngle = 0;
            this._guiSpectrumChart.AxisY.LabelEnabled = true;
            this._guiSpectrumChart.AxisY.LabelFormat = null;
            this._guiSpectrumChart.AxisY.LogarithmBase = 10;
            this._guiSpectrumChart.AxisY.MajorGridColor = System.Drawing.Color.DarkGray;
            this._guiSpectrumChart.AxisY.MajorGridEnabled = true;
            this._guiSpectrumChart.AxisY.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash;
            this._guiSpectrumChart.AxisY.Maximum = 10D;
            this._guiSpectrumChart.AxisY.MinGridCountPerPixel = 0.01D;
            this._guiSpectrumChart.AxisY.Minimum = 1D;
            this._guiSpectrumChart.AxisY.MinorGridColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisY.MinorGridEnabled = true;
            this._guiSpectrumChart.AxisY.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.DashDot;
            this._guiSpectrumChart.AxisY.ShowLogarithmicLines = false;
            this._guiSpectrumChart.AxisY.TickLineColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisY.TickWidth = 1F;
            this._guiSpectrumChart.AxisY.Title = "";
            this._guiSpectrumChart.AxisY.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            this._guiSpectrumChart.AxisY.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            this._guiSpectrumChart.AxisY.ViewMaximum = 10D;
            this._guiSpectrumChart.AxisY.ViewMinimum = 1D;
            // 
            // _guiSpectrumChart.AxisY2
            // 
            this._guiSpectrumChart.AxisY2.AutoScale = true;
            this._guiSpectrumChart.AxisY2.AutoZoomReset = false;
            this._guiSpectrumChart.AxisY2.Color = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisY2.IsLogarithmic = false;
            this._guiSpectrumChart.AxisY2.LabelAngle = 0;
            this._guiSpectrumChart.AxisY2.LabelEnabled = true;
            this._guiSpectrumChart.AxisY2.LabelFormat = null;
            this._guiSpectrumChart.AxisY2.LogarithmBase = 10;
            this._guiSpectrumChart.AxisY2.MajorGridColor = System.Drawing.Color.DarkGray;
            this._guiSpectrumChart.AxisY2.MajorGridEnabled = true;
            this._guiSpectrumChart.AxisY2.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash;
            this._guiSpectrumChart.AxisY2.Maximum = 10D;
            this._guiSpectrumChart.AxisY2.MinGridCountPerPixel = 0.01D;
            this._guiSpectrumChart.AxisY2.Minimum = 1D;
            this._guiSpectrumChart.AxisY2.MinorGridColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisY2.MinorGridEnabled = true;
            this._guiSpectrumChart.AxisY2.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.DashDot;
            this._guiSpectrumChart.AxisY2.ShowLogarithmicLines = false;
            this._guiSpectrumChart.AxisY2.TickLineColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.AxisY2.TickWidth = 1F;
            this._guiSpectrumChart.AxisY2.Title = "";
            this._guiSpectrumChart.AxisY2.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Horizontal;
            this._guiSpectrumChart.AxisY2.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            this._guiSpectrumChart.AxisY2.ViewMaximum = 10D;
            this._guiSpectrumChart.AxisY2.ViewMinimum = 1D;
            this._guiSpectrumChart.BackColor = System.Drawing.Color.White;
            this._guiSpectrumChart.ChartAreaBackColor = System.Drawing.Color.White;
            this._guiSpectrumChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSpectrumChart.ForeColor = System.Drawing.Color.Black;
            this._guiSpectrumChart.GradientStyle = SeeSharpTools.JY.GUI.EasyChartX.ChartGradientStyle.None;
            this._guiSpectrumChart.LegendBackColor = System.Drawing.Color.White;
            this._guiSpectrumChart.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._guiSpectrumChart.LegendForeColor = System.Drawing.Color.Black;
            this._guiSpectrumChart.LegendVisible = true;
            this._guiSpectrumChart.Location = new System.Drawing.Point(0, 0);
            this._guiSpectrumChart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // _guiSpectrumChart.Miscellaneous
            // 
            this._guiSpectrumChart.Miscellaneous.CheckNegtiveOrZero = false;
            this._guiSpectrumChart.Miscellaneous.DataStorage = SeeSharpTools.JY.GUI.DataStorageType.Clone;
            this._guiSpectrumChart.Miscellaneous.DirectionChartCount = 3;
            this._guiSpectrumChart.Miscellaneous.EnableSimplification = true;
            this._guiSpectrumChart.Miscellaneous.MarkerSize = 7;
            this._guiSpectrumChart.Miscellaneous.MaxSeriesCount = 32;
            this._guiSpectrumChart.Miscellaneous.MaxSeriesPointCount = 4000;
            this._guiSpectrumChart.Miscellaneous.ShowFunctionMenu = true;
            this._guiSpectrumChart.Miscellaneous.SplitLayoutColumnInterval = 0F;
            this._guiSpectrumChart.Miscellaneous.SplitLayoutDirection = SeeSharpTools.JY.GUI.EasyChartXUtility.LayoutDirection.LeftToRight;
            this._guiSpectrumChart.Miscellaneous.SplitLayoutRowInterval = 0F;
            this._guiSpectrumChart.Miscellaneous.SplitViewAutoLayout = true;
            this._guiSpectrumChart.Name = "_guiSpectrumChart";
            // 
            // 
            // 
            this._guiSpectrumChart.Series.Count = 0;
            this._guiSpectrumChart.Size = new System.Drawing.Size(935, 316);
            this._guiSpectrumChart.SplitView = false;
            this._guiSpectrumChart.TabIndex = 0;
            // 
            // _guiSpectrumChart.XCursor
            // 
            this._guiSpectrumChart.XCursor.AutoInterval = true;
            this._guiSpectrumChart.XCursor.Color = System.Drawing.Color.DeepSkyBlue;
            this._guiSpectrumChart.XCursor.Interval = 0.001D;
            this._guiSpectrumChart.XCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Zoom;
            this._guiSpectrumChart.XCursor.SelectionColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.XCursor.Value = double.NaN;
            // 
            // _guiSpectrumChart.YCursor
            // 
            this._guiSpectrumChart.YCursor.AutoInterval = true;
            this._guiSpectrumChart.YCursor.Color = System.Drawing.Color.DeepSkyBlue;
            this._guiSpectrumChart.YCursor.Interval = 0.001D;
            this._guiSpectrumChart.YCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Disabled;
            this._guiSpectrumChart.YCursor.SelectionColor = System.Drawing.Color.LightGray;
            this._guiSpectrumChart.YCursor.Value = double.NaN;
            // 
            // _guiFunctionTab
            // 
            this._guiFunctionTab.Controls.Add(this._guiPeakAnalysisPage);
            this._guiFunctionTab.Controls.Add(this._guiHarmonicAnalysisPage);
            this._guiFunctionTab.Controls.Add(this._guiNoiseAnalysisPage);
            this._guiFunctionTab.Controls.Add(this._guiToneAnalysisPage);
            this._guiFunctionTab.Controls.Add(this._guiInterchannelSkewPage);
            this._guiFunctionTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiFunctionTab.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiFunctionTab.Location = new System.Drawing.Point(0, 0);
            this._guiFunctionTab.Name = "_guiFunctionTab";
            this._guiFunctionTab.SelectedIndex = 0;
            this._guiFunctionTab.Size = new System.Drawing.Size(1274, 351);
            this._guiFunctionTab.TabIndex = 0;
            this._guiFunctionTab.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiPeakAnalysisPage
            // 
            this._guiPeakAnalysisPage.Controls.Add(this._guiSplitContainerSpecPk);
            this._guiPeakAnalysisPage.Location = new System.Drawing.Point(4, 28);
            this._guiPeakAnalysisPage.Name = "_guiPeakAnalysisPage";
            this._guiPeakAnalysisPage.Padding = new System.Windows.Forms.Padding(3);
            this._guiPeakAnalysisPage.Size = new System.Drawing.Size(1266, 319);
            this._guiPeakAnalysisPage.TabIndex = 0;
            this._guiPeakAnalysisPage.Text = "Spectrum Peak";
            this._guiPeakAnalysisPage.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerSpecPk
            // 
            this._guiSplitContainerSpecPk.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerSpecPk.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerSpecPk.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerSpecPk.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerSpecPk.Name = "_guiSplitContainerSpecPk";
            // 
            // _guiSplitContainerSpecPk.Panel1
            // 
            this._guiSplitContainerSpecPk.Panel1.BackColor = System.Drawing.Color.Transparent;
            this._guiSplitContainerSpecPk.Panel1.Controls.Add(this._guiPeakSearchFreqRange);
            this._guiSplitContainerSpecPk.Panel1.Controls.Add(this._guiPeakSearchFreqRangeCustom);
            this._guiSplitContainerSpecPk.Panel1.Controls.Add(this._guiPeakSearchFreqRangeFull);
            // 
            // _guiSplitContainerSpecPk.Panel2
            // 
            this._guiSplitContainerSpecPk.Panel2.Controls.Add(this.panelSpecPkResult);
            this._guiSplitContainerSpecPk.Size = new System.Drawing.Size(1260, 313);
            this._guiSplitContainerSpecPk.SplitterDistance = 300;
            this._guiSplitContainerSpecPk.TabIndex = 0;
            // 
            // _guiPeakSearchFreqRange
            // 
            this._guiPeakSearchFreqRange.Controls.Add(this.label2);
            this._guiPeakSearchFreqRange.Controls.Add(this.label1);
            this._guiPeakSearchFreqRange.Controls.Add(this._guiPeakSearchFreqEnd);
            this._guiPeakSearchFreqRange.Controls.Add(this._guiPeakSearchFreqStart);
            this._guiPeakSearchFreqRange.Location = new System.Drawing.Point(9, 69);
            this._guiPeakSearchFreqRange.Name = "_guiPeakSearchFreqRange";
            this._guiPeakSearchFreqRange.Size = new System.Drawing.Size(253, 100);
            this._guiPeakSearchFreqRange.TabIndex = 2;
            this._guiPeakSearchFreqRange.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "Freq End [Hz]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Freq Start [Hz]";
            // 
            // _guiPeakSearchFreqEnd
            // 
            this._guiPeakSearchFreqEnd.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiPeakSearchFreqEnd.Location = new System.Drawing.Point(123, 59);
            this._guiPeakSearchFreqEnd.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._guiPeakSearchFreqEnd.Name = "_guiPeakSearchFreqEnd";
            this._guiPeakSearchFreqEnd.Size = new System.Drawing.Size(124, 27);
            this._guiPeakSearchFreqEnd.TabIndex = 0;
            this._guiPeakSearchFreqEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiPeakSearchFreqEnd.ThousandsSeparator = true;
            this._guiPeakSearchFreqEnd.Value = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            // 
            // _guiPeakSearchFreqStart
            // 
            this._guiPeakSearchFreqStart.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiPeakSearchFreqStart.Location = new System.Drawing.Point(123, 26);
            this._guiPeakSearchFreqStart.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._guiPeakSearchFreqStart.Name = "_guiPeakSearchFreqStart";
            this._guiPeakSearchFreqStart.Size = new System.Drawing.Size(124, 27);
            this._guiPeakSearchFreqStart.TabIndex = 0;
            this._guiPeakSearchFreqStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiPeakSearchFreqStart.ThousandsSeparator = true;
            // 
            // _guiPeakSearchFreqRangeCustom
            // 
            this._guiPeakSearchFreqRangeCustom.AutoSize = true;
            this._guiPeakSearchFreqRangeCustom.Location = new System.Drawing.Point(11, 40);
            this._guiPeakSearchFreqRangeCustom.Name = "_guiPeakSearchFreqRangeCustom";
            this._guiPeakSearchFreqRangeCustom.Size = new System.Drawing.Size(162, 23);
            this._guiPeakSearchFreqRangeCustom.TabIndex = 1;
            this._guiPeakSearchFreqRangeCustom.Text = "Specify Freq Range";
            this._guiPeakSearchFreqRangeCustom.UseVisualStyleBackColor = true;
            this._guiPeakSearchFreqRangeCustom.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiPeakSearchFreqRangeFull
            // 
            this._guiPeakSearchFreqRangeFull.AutoSize = true;
            this._guiPeakSearchFreqRangeFull.Checked = true;
            this._guiPeakSearchFreqRangeFull.Location = new System.Drawing.Point(11, 11);
            this._guiPeakSearchFreqRangeFull.Name = "_guiPeakSearchFreqRangeFull";
            this._guiPeakSearchFreqRangeFull.Size = new System.Drawing.Size(137, 23);
            this._guiPeakSearchFreqRangeFull.TabIndex = 1;
            this._guiPeakSearchFreqRangeFull.TabStop = true;
            this._guiPeakSearchFreqRangeFull.Text = "Full Freq Range";
            this._guiPeakSearchFreqRangeFull.UseVisualStyleBackColor = true;
            this._guiPeakSearchFreqRangeFull.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // panelSpecPkResult
            // 
            this.panelSpecPkResult.Controls.Add(this._guiSpectrumPeakAnalysisResult);
            this.panelSpecPkResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpecPkResult.Location = new System.Drawing.Point(0, 0);
            this.panelSpecPkResult.Name = "panelSpecPkResult";
            this.panelSpecPkResult.Size = new System.Drawing.Size(952, 309);
            this.panelSpecPkResult.TabIndex = 3;
            // 
            // _guiSpectrumPeakAnalysisResult
            // 
            this._guiSpectrumPeakAnalysisResult.AllowUserToAddRows = false;
            this._guiSpectrumPeakAnalysisResult.AllowUserToDeleteRows = false;
            this._guiSpectrumPeakAnalysisResult.AllowUserToResizeRows = false;
            this._guiSpectrumPeakAnalysisResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiSpectrumPeakAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PeakResultChannelName,
            this.SpectrumPeakFrequency,
            this.SpectrumPeakValue});
            this._guiSpectrumPeakAnalysisResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSpectrumPeakAnalysisResult.Location = new System.Drawing.Point(0, 0);
            this._guiSpectrumPeakAnalysisResult.Name = "_guiSpectrumPeakAnalysisResult";
            this._guiSpectrumPeakAnalysisResult.ReadOnly = true;
            this._guiSpectrumPeakAnalysisResult.RowHeadersVisible = false;
            this._guiSpectrumPeakAnalysisResult.RowTemplate.Height = 23;
            this._guiSpectrumPeakAnalysisResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiSpectrumPeakAnalysisResult.Size = new System.Drawing.Size(952, 309);
            this._guiSpectrumPeakAnalysisResult.TabIndex = 0;
            this._guiSpectrumPeakAnalysisResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.GeneralResult_SortCompare);
            // 
            // PeakResultChannelName
            // 
            this.PeakResultChannelName.Frozen = true;
            this.PeakResultChannelName.HeaderText = "Channel";
            this.PeakResultChannelName.Name = "PeakResultChannelName";
            this.PeakResultChannelName.ReadOnly = true;
            // 
            // SpectrumPeakFrequency
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "f3";
            this.SpectrumPeakFrequency.DefaultCellStyle = dataGridViewCellStyle1;
            this.SpectrumPeakFrequency.HeaderText = "Frequency [Hz]";
            this.SpectrumPeakFrequency.Name = "SpectrumPeakFrequency";
            this.SpectrumPeakFrequency.ReadOnly = true;
            this.SpectrumPeakFrequency.Width = 160;
            // 
            // SpectrumPeakValue
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "f3";
            this.SpectrumPeakValue.DefaultCellStyle = dataGridViewCellStyle2;
            this.SpectrumPeakValue.HeaderText = "Peak Value";
            this.SpectrumPeakValue.Name = "SpectrumPeakValue";
            this.SpectrumPeakValue.ReadOnly = true;
            this.SpectrumPeakValue.Width = 160;
            // 
            // _guiHarmonicAnalysisPage
            // 
            this._guiHarmonicAnalysisPage.Controls.Add(this._guiSplitContainerHarmAna);
            this._guiHarmonicAnalysisPage.Location = new System.Drawing.Point(4, 28);
            this._guiHarmonicAnalysisPage.Name = "_guiHarmonicAnalysisPage";
            this._guiHarmonicAnalysisPage.Padding = new System.Windows.Forms.Padding(3);
            this._guiHarmonicAnalysisPage.Size = new System.Drawing.Size(1248, 319);
            this._guiHarmonicAnalysisPage.TabIndex = 2;
            this._guiHarmonicAnalysisPage.Text = "Harmonic Analysis";
            this._guiHarmonicAnalysisPage.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerHarmAna
            // 
            this._guiSplitContainerHarmAna.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerHarmAna.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerHarmAna.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerHarmAna.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerHarmAna.Name = "_guiSplitContainerHarmAna";
            // 
            // _guiSplitContainerHarmAna.Panel1
            // 
            this._guiSplitContainerHarmAna.Panel1.AutoScroll = true;
            this._guiSplitContainerHarmAna.Panel1.BackColor = System.Drawing.Color.Transparent;
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this.label11);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiHarmonicComponentLevelUnit);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this.label3);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiHighestHarmonicNumber);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiHarmonicComponentEnabled);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiEnobEnabled);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiTHDEnabled);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiSinadEnabled);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiSnrEnabled);
            this._guiSplitContainerHarmAna.Panel1.Controls.Add(this._guiSfdrEnabled);
            // 
            // _guiSplitContainerHarmAna.Panel2
            // 
            this._guiSplitContainerHarmAna.Panel2.Controls.Add(this.panelHarmAnaResult);
            this._guiSplitContainerHarmAna.Size = new System.Drawing.Size(1242, 313);
            this._guiSplitContainerHarmAna.SplitterDistance = 264;
            this._guiSplitContainerHarmAna.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 152);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 19);
            this.label11.TabIndex = 8;
            this.label11.Text = "Level Unit";
            // 
            // _guiHarmonicComponentLevelUnit
            // 
            this._guiHarmonicComponentLevelUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiHarmonicComponentLevelUnit.FormattingEnabled = true;
            this._guiHarmonicComponentLevelUnit.Items.AddRange(new object[] {
            "dBV",
            "V"});
            this._guiHarmonicComponentLevelUnit.Location = new System.Drawing.Point(147, 149);
            this._guiHarmonicComponentLevelUnit.Margin = new System.Windows.Forms.Padding(2);
            this._guiHarmonicComponentLevelUnit.Name = "_guiHarmonicComponentLevelUnit";
            this._guiHarmonicComponentLevelUnit.Size = new System.Drawing.Size(74, 27);
            this._guiHarmonicComponentLevelUnit.TabIndex = 7;
            this._guiHarmonicComponentLevelUnit.SelectedIndexChanged += new System.EventHandler(this.GuiHarmonicComponentLevelUnit_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 197);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 19);
            this.label3.TabIndex = 3;
            this.label3.Text = "Highest Harmonic";
            // 
            // _guiHighestHarmonicNumber
            // 
            this._guiHighestHarmonicNumber.Location = new System.Drawing.Point(147, 195);
            this._guiHighestHarmonicNumber.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._guiHighestHarmonicNumber.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._guiHighestHarmonicNumber.Name = "_guiHighestHarmonicNumber";
            this._guiHighestHarmonicNumber.Size = new System.Drawing.Size(74, 27);
            this._guiHighestHarmonicNumber.TabIndex = 2;
            this._guiHighestHarmonicNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._guiHighestHarmonicNumber.ThousandsSeparator = true;
            this._guiHighestHarmonicNumber.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._guiHighestHarmonicNumber.ValueChanged += new System.EventHandler(this.GuiHighestHarmonicNumber_ValueChanged);
            // 
            // _guiHarmonicComponentEnabled
            // 
            this._guiHarmonicComponentEnabled.AutoSize = true;
            this._guiHarmonicComponentEnabled.Checked = true;
            this._guiHarmonicComponentEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiHarmonicComponentEnabled.Location = new System.Drawing.Point(10, 121);
            this._guiHarmonicComponentEnabled.Name = "_guiHarmonicComponentEnabled";
            this._guiHarmonicComponentEnabled.Size = new System.Drawing.Size(224, 23);
            this._guiHarmonicComponentEnabled.TabIndex = 1;
            this._guiHarmonicComponentEnabled.Text = "Harmonic Component Level";
            this._guiHarmonicComponentEnabled.UseVisualStyleBackColor = true;
            this._guiHarmonicComponentEnabled.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiEnobEnabled
            // 
            this._guiEnobEnabled.AutoSize = true;
            this._guiEnobEnabled.Checked = true;
            this._guiEnobEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiEnobEnabled.Location = new System.Drawing.Point(10, 98);
            this._guiEnobEnabled.Name = "_guiEnobEnabled";
            this._guiEnobEnabled.Size = new System.Drawing.Size(69, 23);
            this._guiEnobEnabled.TabIndex = 1;
            this._guiEnobEnabled.Text = "ENOB";
            this._guiEnobEnabled.UseVisualStyleBackColor = true;
            this._guiEnobEnabled.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiTHDEnabled
            // 
            this._guiTHDEnabled.AutoSize = true;
            this._guiTHDEnabled.Checked = true;
            this._guiTHDEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiTHDEnabled.Location = new System.Drawing.Point(10, 75);
            this._guiTHDEnabled.Name = "_guiTHDEnabled";
            this._guiTHDEnabled.Size = new System.Drawing.Size(60, 23);
            this._guiTHDEnabled.TabIndex = 1;
            this._guiTHDEnabled.Text = "THD";
            this._guiTHDEnabled.UseVisualStyleBackColor = true;
            this._guiTHDEnabled.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiSinadEnabled
            // 
            this._guiSinadEnabled.AutoSize = true;
            this._guiSinadEnabled.Checked = true;
            this._guiSinadEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiSinadEnabled.Location = new System.Drawing.Point(10, 52);
            this._guiSinadEnabled.Name = "_guiSinadEnabled";
            this._guiSinadEnabled.Size = new System.Drawing.Size(76, 23);
            this._guiSinadEnabled.TabIndex = 1;
            this._guiSinadEnabled.Text = "SINAD";
            this._guiSinadEnabled.UseVisualStyleBackColor = true;
            this._guiSinadEnabled.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiSnrEnabled
            // 
            this._guiSnrEnabled.AutoSize = true;
            this._guiSnrEnabled.Checked = true;
            this._guiSnrEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiSnrEnabled.Location = new System.Drawing.Point(10, 29);
            this._guiSnrEnabled.Name = "_guiSnrEnabled";
            this._guiSnrEnabled.Size = new System.Drawing.Size(58, 23);
            this._guiSnrEnabled.TabIndex = 1;
            this._guiSnrEnabled.Text = "SNR";
            this._guiSnrEnabled.UseVisualStyleBackColor = true;
            this._guiSnrEnabled.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiSfdrEnabled
            // 
            this._guiSfdrEnabled.AutoSize = true;
            this._guiSfdrEnabled.Checked = true;
            this._guiSfdrEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiSfdrEnabled.Location = new System.Drawing.Point(10, 6);
            this._guiSfdrEnabled.Name = "_guiSfdrEnabled";
            this._guiSfdrEnabled.Size = new System.Drawing.Size(66, 23);
            this._guiSfdrEnabled.TabIndex = 1;
            this._guiSfdrEnabled.Text = "SFDR";
            this._guiSfdrEnabled.UseVisualStyleBackColor = true;
            this._guiSfdrEnabled.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // panelHarmAnaResult
            // 
            this.panelHarmAnaResult.Controls.Add(this._guiHarmonicAnalysisResult);
            this.panelHarmAnaResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHarmAnaResult.Location = new System.Drawing.Point(0, 0);
            this.panelHarmAnaResult.Name = "panelHarmAnaResult";
            this.panelHarmAnaResult.Size = new System.Drawing.Size(970, 309);
            this.panelHarmAnaResult.TabIndex = 4;
            // 
            // _guiHarmonicAnalysisResult
            // 
            this._guiHarmonicAnalysisResult.AllowUserToAddRows = false;
            this._guiHarmonicAnalysisResult.AllowUserToDeleteRows = false;
            this._guiHarmonicAnalysisResult.AllowUserToResizeRows = false;
            this._guiHarmonicAnalysisResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiHarmonicAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HarmonicResultChannelName,
            this.SfdrValue,
            this.SnrValue,
            this.SinadValue,
            this.THDValue,
            this.EnobValue,
            this.HarmonicFundermentalFreq,
            this.HarmonicFundamentalLevel});
            this._guiHarmonicAnalysisResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiHarmonicAnalysisResult.Location = new System.Drawing.Point(0, 0);
            this._guiHarmonicAnalysisResult.Name = "_guiHarmonicAnalysisResult";
            this._guiHarmonicAnalysisResult.ReadOnly = true;
            this._guiHarmonicAnalysisResult.RowHeadersVisible = false;
            this._guiHarmonicAnalysisResult.RowTemplate.Height = 23;
            this._guiHarmonicAnalysisResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiHarmonicAnalysisResult.Size = new System.Drawing.Size(970, 309);
            this._guiHarmonicAnalysisResult.TabIndex = 0;
            this._guiHarmonicAnalysisResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.GeneralResult_SortCompare);
            // 
            // HarmonicResultChannelName
            // 
            this.HarmonicResultChannelName.Frozen = true;
            this.HarmonicResultChannelName.HeaderText = "Channel";
            this.HarmonicResultChannelName.Name = "HarmonicResultChannelName";
            this.HarmonicResultChannelName.ReadOnly = true;
            // 
            // SfdrValue
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "f2";
            this.SfdrValue.DefaultCellStyle = dataGridViewCellStyle3;
            this.SfdrValue.HeaderText = "SFDR [dB]";
            this.SfdrValue.Name = "SfdrValue";
            this.SfdrValue.ReadOnly = true;
            this.SfdrValue.Width = 120;
            // 
            // SnrValue
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "f2";
            this.SnrValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.SnrValue.HeaderText = "SNR [dB]";
            this.SnrValue.Name = "SnrValue";
            this.SnrValue.ReadOnly = true;
            this.SnrValue.Width = 120;
            // 
            // SinadValue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "f2";
            this.SinadValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.SinadValue.HeaderText = "SINAD [dB]";
            this.SinadValue.Name = "SinadValue";
            this.SinadValue.ReadOnly = true;
            this.SinadValue.Width = 120;
            // 
            // THDValue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "f2";
            this.THDValue.DefaultCellStyle = dataGridViewCellStyle6;
            this.THDValue.HeaderText = "THD [dB]";
            this.THDValue.Name = "THDValue";
            this.THDValue.ReadOnly = true;
            this.THDValue.Width = 120;
            // 
            // EnobValue
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "f2";
            this.EnobValue.DefaultCellStyle = dataGridViewCellStyle7;
            this.EnobValue.HeaderText = "ENOB [bit]";
            this.EnobValue.Name = "EnobValue";
            this.EnobValue.ReadOnly = true;
            this.EnobValue.Width = 120;
            // 
            // HarmonicFundermentalFreq
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "f3";
            this.HarmonicFundermentalFreq.DefaultCellStyle = dataGridViewCellStyle8;
            this.HarmonicFundermentalFreq.HeaderText = "Fundamental Freq";
            this.HarmonicFundermentalFreq.Name = "HarmonicFundermentalFreq";
            this.HarmonicFundermentalFreq.ReadOnly = true;
            this.HarmonicFundermentalFreq.Width = 200;
            // 
            // HarmonicFundamentalLevel
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "f3";
            this.HarmonicFundamentalLevel.DefaultCellStyle = dataGridViewCellStyle9;
            this.HarmonicFundamentalLevel.HeaderText = "Fundamental Level";
            this.HarmonicFundamentalLevel.Name = "HarmonicFundamentalLevel";
            this.HarmonicFundamentalLevel.ReadOnly = true;
            this.HarmonicFundamentalLevel.Width = 200;
            // 
            // _guiNoiseAnalysisPage
            // 
            this._guiNoiseAnalysisPage.Controls.Add(this._guiSplitContainerNoiseAna);
            this._guiNoiseAnalysisPage.Location = new System.Drawing.Point(4, 28);
            this._guiNoiseAnalysisPage.Name = "_guiNoiseAnalysisPage";
            this._guiNoiseAnalysisPage.Padding = new System.Windows.Forms.Padding(3);
            this._guiNoiseAnalysisPage.Size = new System.Drawing.Size(1248, 319);
            this._guiNoiseAnalysisPage.TabIndex = 3;
            this._guiNoiseAnalysisPage.Text = "Noise Analysis";
            this._guiNoiseAnalysisPage.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerNoiseAna
            // 
            this._guiSplitContainerNoiseAna.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerNoiseAna.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerNoiseAna.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerNoiseAna.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerNoiseAna.Name = "_guiSplitContainerNoiseAna";
            // 
            // _guiSplitContainerNoiseAna.Panel1
            // 
            this._guiSplitContainerNoiseAna.Panel1.AutoScroll = true;
            this._guiSplitContainerNoiseAna.Panel1.BackColor = System.Drawing.Color.Transparent;
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this.label20);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this.label10);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this.label9);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this._guiNoiseRmsUnit);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this._guiNoiseDensityUnit);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this._guiNoiseDensityAverageSize);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this._guiNoiseAnalysisFreqRange);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this._guiNoiseAnalysisFreqRangeCustom);
            this._guiSplitContainerNoiseAna.Panel1.Controls.Add(this._guiNoiseAnalysisFreqRangeFull);
            // 
            // _guiSplitContainerNoiseAna.Panel2
            // 
            this._guiSplitContainerNoiseAna.Panel2.Controls.Add(this.panelNoiseAnaResult);
            this._guiSplitContainerNoiseAna.Size = new System.Drawing.Size(1242, 313);
            this._guiSplitContainerNoiseAna.SplitterDistance = 303;
            this._guiSplitContainerNoiseAna.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 177);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(171, 19);
            this.label20.TabIndex = 8;
            this.label20.Text = "Noise Density Avg Size";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 258);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(118, 19);
            this.label10.TabIndex = 6;
            this.label10.Text = "Noise RMS Unit";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 227);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(139, 19);
            this.label9.TabIndex = 6;
            this.label9.Text = "Noise Density Unit";
            // 
            // _guiNoiseRmsUnit
            // 
            this._guiNoiseRmsUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiNoiseRmsUnit.FormattingEnabled = true;
            this._guiNoiseRmsUnit.Items.AddRange(new object[] {
            "uV",
            "dBV"});
            this._guiNoiseRmsUnit.Location = new System.Drawing.Point(151, 255);
            this._guiNoiseRmsUnit.Margin = new System.Windows.Forms.Padding(2);
            this._guiNoiseRmsUnit.Name = "_guiNoiseRmsUnit";
            this._guiNoiseRmsUnit.Size = new System.Drawing.Size(109, 27);
            this._guiNoiseRmsUnit.TabIndex = 5;
            this._guiNoiseRmsUnit.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiNoiseDensityUnit
            // 
            this._guiNoiseDensityUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiNoiseDensityUnit.FormattingEnabled = true;
            this._guiNoiseDensityUnit.Items.AddRange(new object[] {
            "nV/√Hz",
            "dBm/Hz"});
            this._guiNoiseDensityUnit.Location = new System.Drawing.Point(151, 224);
            this._guiNoiseDensityUnit.Margin = new System.Windows.Forms.Padding(2);
            this._guiNoiseDensityUnit.Name = "_guiNoiseDensityUnit";
            this._guiNoiseDensityUnit.Size = new System.Drawing.Size(109, 27);
            this._guiNoiseDensityUnit.TabIndex = 5;
            this._guiNoiseDensityUnit.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiNoiseDensityAverageSize
            // 
            this._guiNoiseDensityAverageSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._guiNoiseDensityAverageSize.Location = new System.Drawing.Point(187, 175);
            this._guiNoiseDensityAverageSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiNoiseDensityAverageSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiNoiseDensityAverageSize.Name = "_guiNoiseDensityAverageSize";
            this._guiNoiseDensityAverageSize.Size = new System.Drawing.Size(79, 27);
            this._guiNoiseDensityAverageSize.TabIndex = 2;
            this._guiNoiseDensityAverageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._guiNoiseDensityAverageSize.ThousandsSeparator = true;
            this._guiNoiseDensityAverageSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // _guiNoiseAnalysisFreqRange
            // 
            this._guiNoiseAnalysisFreqRange.Controls.Add(this.label7);
            this._guiNoiseAnalysisFreqRange.Controls.Add(this.label8);
            this._guiNoiseAnalysisFreqRange.Controls.Add(this._guiNoiseAnalysisFreqEnd);
            this._guiNoiseAnalysisFreqRange.Controls.Add(this._guiNoiseAnalysisFreqStart);
            this._guiNoiseAnalysisFreqRange.Location = new System.Drawing.Point(13, 69);
            this._guiNoiseAnalysisFreqRange.Name = "_guiNoiseAnalysisFreqRange";
            this._guiNoiseAnalysisFreqRange.Size = new System.Drawing.Size(253, 100);
            this._guiNoiseAnalysisFreqRange.TabIndex = 2;
            this._guiNoiseAnalysisFreqRange.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 19);
            this.label7.TabIndex = 1;
            this.label7.Text = "Freq End [Hz]";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 19);
            this.label8.TabIndex = 1;
            this.label8.Text = "Freq Start [Hz]";
            // 
            // _guiNoiseAnalysisFreqEnd
            // 
            this._guiNoiseAnalysisFreqEnd.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiNoiseAnalysisFreqEnd.Location = new System.Drawing.Point(123, 59);
            this._guiNoiseAnalysisFreqEnd.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._guiNoiseAnalysisFreqEnd.Name = "_guiNoiseAnalysisFreqEnd";
            this._guiNoiseAnalysisFreqEnd.Size = new System.Drawing.Size(124, 27);
            this._guiNoiseAnalysisFreqEnd.TabIndex = 0;
            this._guiNoiseAnalysisFreqEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiNoiseAnalysisFreqEnd.ThousandsSeparator = true;
            this._guiNoiseAnalysisFreqEnd.Value = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            // 
            // _guiNoiseAnalysisFreqStart
            // 
            this._guiNoiseAnalysisFreqStart.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiNoiseAnalysisFreqStart.Location = new System.Drawing.Point(123, 26);
            this._guiNoiseAnalysisFreqStart.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._guiNoiseAnalysisFreqStart.Name = "_guiNoiseAnalysisFreqStart";
            this._guiNoiseAnalysisFreqStart.Size = new System.Drawing.Size(124, 27);
            this._guiNoiseAnalysisFreqStart.TabIndex = 0;
            this._guiNoiseAnalysisFreqStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiNoiseAnalysisFreqStart.ThousandsSeparator = true;
            // 
            // _guiNoiseAnalysisFreqRangeCustom
            // 
            this._guiNoiseAnalysisFreqRangeCustom.AutoSize = true;
            this._guiNoiseAnalysisFreqRangeCustom.Location = new System.Drawing.Point(11, 40);
            this._guiNoiseAnalysisFreqRangeCustom.Name = "_guiNoiseAnalysisFreqRangeCustom";
            this._guiNoiseAnalysisFreqRangeCustom.Size = new System.Drawing.Size(162, 23);
            this._guiNoiseAnalysisFreqRangeCustom.TabIndex = 1;
            this._guiNoiseAnalysisFreqRangeCustom.Text = "Specify Freq Range";
            this._guiNoiseAnalysisFreqRangeCustom.UseVisualStyleBackColor = true;
            this._guiNoiseAnalysisFreqRangeCustom.CheckedChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // _guiNoiseAnalysisFreqRangeFull
            // 
            this._guiNoiseAnalysisFreqRangeFull.AutoSize = true;
            this._guiNoiseAnalysisFreqRangeFull.Checked = true;
            this._guiNoiseAnalysisFreqRangeFull.Location = new System.Drawing.Point(11, 11);
            this._guiNoiseAnalysisFreqRangeFull.Name = "_guiNoiseAnalysisFreqRangeFull";
            this._guiNoiseAnalysisFreqRangeFull.Size = new System.Drawing.Size(137, 23);
            this._guiNoiseAnalysisFreqRangeFull.TabIndex = 1;
            this._guiNoiseAnalysisFreqRangeFull.TabStop = true;
            this._guiNoiseAnalysisFreqRangeFull.Text = "Full Freq Range";
            this._guiNoiseAnalysisFreqRangeFull.UseVisualStyleBackColor = true;
            // 
            // panelNoiseAnaResult
            // 
            this.panelNoiseAnaResult.Controls.Add(this._guiNoiseAnalysisResult);
            this.panelNoiseAnaResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNoiseAnaResult.Location = new System.Drawing.Point(0, 0);
            this.panelNoiseAnaResult.Name = "panelNoiseAnaResult";
            this.panelNoiseAnaResult.Size = new System.Drawing.Size(931, 309);
            this.panelNoiseAnaResult.TabIndex = 5;
            // 
            // _guiNoiseAnalysisResult
            // 
            this._guiNoiseAnalysisResult.AllowUserToAddRows = false;
            this._guiNoiseAnalysisResult.AllowUserToDeleteRows = false;
            this._guiNoiseAnalysisResult.AllowUserToResizeRows = false;
            this._guiNoiseAnalysisResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiNoiseAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NoiseResultChannelName,
            this.NoiseDensityValue,
            this.NoiseRmsValue});
            this._guiNoiseAnalysisResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiNoiseAnalysisResult.Location = new System.Drawing.Point(0, 0);
            this._guiNoiseAnalysisResult.Name = "_guiNoiseAnalysisResult";
            this._guiNoiseAnalysisResult.ReadOnly = true;
            this._guiNoiseAnalysisResult.RowHeadersVisible = false;
            this._guiNoiseAnalysisResult.RowTemplate.Height = 23;
            this._guiNoiseAnalysisResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiNoiseAnalysisResult.Size = new System.Drawing.Size(931, 309);
            this._guiNoiseAnalysisResult.TabIndex = 0;
            this._guiNoiseAnalysisResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.GeneralResult_SortCompare);
            // 
            // NoiseResultChannelName
            // 
            this.NoiseResultChannelName.Frozen = true;
            this.NoiseResultChannelName.HeaderText = "Channel";
            this.NoiseResultChannelName.Name = "NoiseResultChannelName";
            this.NoiseResultChannelName.ReadOnly = true;
            // 
            // NoiseDensityValue
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "f2";
            this.NoiseDensityValue.DefaultCellStyle = dataGridViewCellStyle10;
            this.NoiseDensityValue.HeaderText = "Noise Density";
            this.NoiseDensityValue.Name = "NoiseDensityValue";
            this.NoiseDensityValue.ReadOnly = true;
            this.NoiseDensityValue.Width = 260;
            // 
            // NoiseRmsValue
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "f2";
            this.NoiseRmsValue.DefaultCellStyle = dataGridViewCellStyle11;
            this.NoiseRmsValue.HeaderText = "Noise RMS";
            this.NoiseRmsValue.Name = "NoiseRmsValue";
            this.NoiseRmsValue.ReadOnly = true;
            this.NoiseRmsValue.Width = 260;
            // 
            // _guiToneAnalysisPage
            // 
            this._guiToneAnalysisPage.Controls.Add(this._guiSplitContainerToneAna);
            this._guiToneAnalysisPage.Location = new System.Drawing.Point(4, 28);
            this._guiToneAnalysisPage.Name = "_guiToneAnalysisPage";
            this._guiToneAnalysisPage.Padding = new System.Windows.Forms.Padding(3);
            this._guiToneAnalysisPage.Size = new System.Drawing.Size(1248, 319);
            this._guiToneAnalysisPage.TabIndex = 1;
            this._guiToneAnalysisPage.Text = "Tone Analysis";
            this._guiToneAnalysisPage.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerToneAna
            // 
            this._guiSplitContainerToneAna.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerToneAna.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerToneAna.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerToneAna.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerToneAna.Name = "_guiSplitContainerToneAna";
            // 
            // _guiSplitContainerToneAna.Panel1
            // 
            this._guiSplitContainerToneAna.Panel1.AutoScroll = true;
            this._guiSplitContainerToneAna.Panel1.BackColor = System.Drawing.Color.Transparent;
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this.splitContainer9);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this._guiToneAnalysisLevelUnit);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this.label6);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this._guiToneAnalysisNumOfFreqBins);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this.label5);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this._guiToneAnalysisBandwidth);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this.label17);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this.label4);
            this._guiSplitContainerToneAna.Panel1.Controls.Add(this._guiToneAnalysisAlgorithmType);
            // 
            // _guiSplitContainerToneAna.Panel2
            // 
            this._guiSplitContainerToneAna.Panel2.Controls.Add(this.panelToneAnaResult);
            this._guiSplitContainerToneAna.Size = new System.Drawing.Size(1242, 313);
            this._guiSplitContainerToneAna.SplitterDistance = 264;
            this._guiSplitContainerToneAna.TabIndex = 1;
            // 
            // splitContainer9
            // 
            this.splitContainer9.Location = new System.Drawing.Point(3, 167);
            this.splitContainer9.Name = "splitContainer9";
            this.splitContainer9.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer9.Panel1
            // 
            this.splitContainer9.Panel1.Controls.Add(this._guiToneAnalysisFreqList);
            // 
            // splitContainer9.Panel2
            // 
            this.splitContainer9.Panel2.Controls.Add(this._guiLoadToneAnalysisFreqList);
            this.splitContainer9.Panel2.Controls.Add(this._guiSaveToneAnalysisFreqList);
            this.splitContainer9.Size = new System.Drawing.Size(222, 178);
            this.splitContainer9.SplitterDistance = 134;
            this.splitContainer9.TabIndex = 29;
            // 
            // _guiToneAnalysisFreqList
            // 
            this._guiToneAnalysisFreqList.AllowUserToAddRows = false;
            this._guiToneAnalysisFreqList.AllowUserToDeleteRows = false;
            this._guiToneAnalysisFreqList.AllowUserToResizeColumns = false;
            this._guiToneAnalysisFreqList.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._guiToneAnalysisFreqList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this._guiToneAnalysisFreqList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiToneAnalysisFreqList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ToneAnalysisFreqBinNumber,
            this.ToneAnalysisFreqBinValue});
            this._guiToneAnalysisFreqList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiToneAnalysisFreqList.Location = new System.Drawing.Point(0, 0);
            this._guiToneAnalysisFreqList.MultiSelect = false;
            this._guiToneAnalysisFreqList.Name = "_guiToneAnalysisFreqList";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._guiToneAnalysisFreqList.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this._guiToneAnalysisFreqList.RowHeadersVisible = false;
            this._guiToneAnalysisFreqList.RowHeadersWidth = 70;
            this._guiToneAnalysisFreqList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._guiToneAnalysisFreqList.RowTemplate.Height = 27;
            this._guiToneAnalysisFreqList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._guiToneAnalysisFreqList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiToneAnalysisFreqList.Size = new System.Drawing.Size(222, 134);
            this._guiToneAnalysisFreqList.TabIndex = 25;
            this._guiToneAnalysisFreqList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._guiToneAnalysisFreqList_CellEndEdit);
            // 
            // ToneAnalysisFreqBinNumber
            // 
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            this.ToneAnalysisFreqBinNumber.DefaultCellStyle = dataGridViewCellStyle14;
            this.ToneAnalysisFreqBinNumber.HeaderText = "";
            this.ToneAnalysisFreqBinNumber.Name = "ToneAnalysisFreqBinNumber";
            this.ToneAnalysisFreqBinNumber.ReadOnly = true;
            this.ToneAnalysisFreqBinNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ToneAnalysisFreqBinNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ToneAnalysisFreqBinNumber.Width = 40;
            // 
            // ToneAnalysisFreqBinValue
            // 
            this.ToneAnalysisFreqBinValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.NullValue = "0";
            this.ToneAnalysisFreqBinValue.DefaultCellStyle = dataGridViewCellStyle15;
            this.ToneAnalysisFreqBinValue.HeaderText = "Frequency [Hz]";
            this.ToneAnalysisFreqBinValue.Name = "ToneAnalysisFreqBinValue";
            this.ToneAnalysisFreqBinValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // _guiLoadToneAnalysisFreqList
            // 
            this._guiLoadToneAnalysisFreqList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._guiLoadToneAnalysisFreqList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiLoadToneAnalysisFreqList.Location = new System.Drawing.Point(147, 3);
            this._guiLoadToneAnalysisFreqList.Name = "_guiLoadToneAnalysisFreqList";
            this._guiLoadToneAnalysisFreqList.Size = new System.Drawing.Size(75, 23);
            this._guiLoadToneAnalysisFreqList.TabIndex = 26;
            this._guiLoadToneAnalysisFreqList.Text = "Load";
            this._guiLoadToneAnalysisFreqList.UseVisualStyleBackColor = true;
            this._guiLoadToneAnalysisFreqList.Click += new System.EventHandler(this._guiLoadToneAnalysisFreqList_Click);
            // 
            // _guiSaveToneAnalysisFreqList
            // 
            this._guiSaveToneAnalysisFreqList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._guiSaveToneAnalysisFreqList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiSaveToneAnalysisFreqList.Location = new System.Drawing.Point(0, 3);
            this._guiSaveToneAnalysisFreqList.Name = "_guiSaveToneAnalysisFreqList";
            this._guiSaveToneAnalysisFreqList.Size = new System.Drawing.Size(75, 23);
            this._guiSaveToneAnalysisFreqList.TabIndex = 26;
            this._guiSaveToneAnalysisFreqList.Text = "Save";
            this._guiSaveToneAnalysisFreqList.UseVisualStyleBackColor = true;
            this._guiSaveToneAnalysisFreqList.Click += new System.EventHandler(this._guiSaveToneAnalysisFreqList_Click);
            // 
            // _guiToneAnalysisLevelUnit
            // 
            this._guiToneAnalysisLevelUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiToneAnalysisLevelUnit.FormattingEnabled = true;
            this._guiToneAnalysisLevelUnit.Items.AddRange(new object[] {
            "dBV",
            "V"});
            this._guiToneAnalysisLevelUnit.Location = new System.Drawing.Point(102, 42);
            this._guiToneAnalysisLevelUnit.Margin = new System.Windows.Forms.Padding(2);
            this._guiToneAnalysisLevelUnit.Name = "_guiToneAnalysisLevelUnit";
            this._guiToneAnalysisLevelUnit.Size = new System.Drawing.Size(123, 27);
            this._guiToneAnalysisLevelUnit.TabIndex = 27;
            this._guiToneAnalysisLevelUnit.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(135, 19);
            this.label6.TabIndex = 6;
            this.label6.Text = "Num Of Freq Bins";
            // 
            // _guiToneAnalysisNumOfFreqBins
            // 
            this._guiToneAnalysisNumOfFreqBins.Location = new System.Drawing.Point(144, 134);
            this._guiToneAnalysisNumOfFreqBins.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiToneAnalysisNumOfFreqBins.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiToneAnalysisNumOfFreqBins.Name = "_guiToneAnalysisNumOfFreqBins";
            this._guiToneAnalysisNumOfFreqBins.Size = new System.Drawing.Size(81, 27);
            this._guiToneAnalysisNumOfFreqBins.TabIndex = 5;
            this._guiToneAnalysisNumOfFreqBins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiToneAnalysisNumOfFreqBins.ThousandsSeparator = true;
            this._guiToneAnalysisNumOfFreqBins.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this._guiToneAnalysisNumOfFreqBins.ValueChanged += new System.EventHandler(this.GuiToneAnalysisNumOfFreqBins_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 19);
            this.label5.TabIndex = 6;
            this.label5.Text = "Search Range [Hz]";
            // 
            // _guiToneAnalysisBandwidth
            // 
            this._guiToneAnalysisBandwidth.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiToneAnalysisBandwidth.Location = new System.Drawing.Point(144, 79);
            this._guiToneAnalysisBandwidth.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this._guiToneAnalysisBandwidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._guiToneAnalysisBandwidth.Name = "_guiToneAnalysisBandwidth";
            this._guiToneAnalysisBandwidth.Size = new System.Drawing.Size(81, 27);
            this._guiToneAnalysisBandwidth.TabIndex = 5;
            this._guiToneAnalysisBandwidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiToneAnalysisBandwidth.ThousandsSeparator = true;
            this._guiToneAnalysisBandwidth.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 45);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(38, 19);
            this.label17.TabIndex = 4;
            this.label17.Text = "Unit";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 19);
            this.label4.TabIndex = 4;
            this.label4.Text = "Algorithm";
            // 
            // _guiToneAnalysisAlgorithmType
            // 
            this._guiToneAnalysisAlgorithmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiToneAnalysisAlgorithmType.FormattingEnabled = true;
            this._guiToneAnalysisAlgorithmType.Items.AddRange(new object[] {
            "SingleTone",
            "Spectrum Peak"});
            this._guiToneAnalysisAlgorithmType.Location = new System.Drawing.Point(102, 11);
            this._guiToneAnalysisAlgorithmType.Margin = new System.Windows.Forms.Padding(2);
            this._guiToneAnalysisAlgorithmType.Name = "_guiToneAnalysisAlgorithmType";
            this._guiToneAnalysisAlgorithmType.Size = new System.Drawing.Size(123, 27);
            this._guiToneAnalysisAlgorithmType.TabIndex = 3;
            this._guiToneAnalysisAlgorithmType.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // panelToneAnaResult
            // 
            this.panelToneAnaResult.Controls.Add(this._guiToneAnalysisResult);
            this.panelToneAnaResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelToneAnaResult.Location = new System.Drawing.Point(0, 0);
            this.panelToneAnaResult.Name = "panelToneAnaResult";
            this.panelToneAnaResult.Size = new System.Drawing.Size(970, 309);
            this.panelToneAnaResult.TabIndex = 6;
            // 
            // _guiToneAnalysisResult
            // 
            this._guiToneAnalysisResult.AllowUserToAddRows = false;
            this._guiToneAnalysisResult.AllowUserToDeleteRows = false;
            this._guiToneAnalysisResult.AllowUserToResizeRows = false;
            this._guiToneAnalysisResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiToneAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ToneResultChannelName});
            this._guiToneAnalysisResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiToneAnalysisResult.Location = new System.Drawing.Point(0, 0);
            this._guiToneAnalysisResult.Name = "_guiToneAnalysisResult";
            this._guiToneAnalysisResult.ReadOnly = true;
            this._guiToneAnalysisResult.RowHeadersVisible = false;
            this._guiToneAnalysisResult.RowTemplate.Height = 23;
            this._guiToneAnalysisResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiToneAnalysisResult.Size = new System.Drawing.Size(970, 309);
            this._guiToneAnalysisResult.TabIndex = 0;
            this._guiToneAnalysisResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.GeneralResult_SortCompare);
            // 
            // ToneResultChannelName
            // 
            this.ToneResultChannelName.Frozen = true;
            this.ToneResultChannelName.HeaderText = "Channel";
            this.ToneResultChannelName.Name = "ToneResultChannelName";
            this.ToneResultChannelName.ReadOnly = true;
            // 
            // _guiInterchannelSkewPage
            // 
            this._guiInterchannelSkewPage.Controls.Add(this._guiSplitContainerInterSkew);
            this._guiInterchannelSkewPage.Location = new System.Drawing.Point(4, 28);
            this._guiInterchannelSkewPage.Name = "_guiInterchannelSkewPage";
            this._guiInterchannelSkewPage.Padding = new System.Windows.Forms.Padding(3);
            this._guiInterchannelSkewPage.Size = new System.Drawing.Size(1248, 319);
            this._guiInterchannelSkewPage.TabIndex = 4;
            this._guiInterchannelSkewPage.Text = "Interchannel Skew";
            this._guiInterchannelSkewPage.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerInterSkew
            // 
            this._guiSplitContainerInterSkew.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerInterSkew.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerInterSkew.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerInterSkew.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerInterSkew.Name = "_guiSplitContainerInterSkew";
            // 
            // _guiSplitContainerInterSkew.Panel1
            // 
            this._guiSplitContainerInterSkew.Panel1.AutoScroll = true;
            this._guiSplitContainerInterSkew.Panel1.BackColor = System.Drawing.Color.Transparent;
            this._guiSplitContainerInterSkew.Panel1.Controls.Add(this._guiInterchannelSkewUnitType);
            this._guiSplitContainerInterSkew.Panel1.Controls.Add(this.label21);
            this._guiSplitContainerInterSkew.Panel1.Controls.Add(this._guiInterchannelSkewAvgSize);
            this._guiSplitContainerInterSkew.Panel1.Controls.Add(this.label23);
            // 
            // _guiSplitContainerInterSkew.Panel2
            // 
            this._guiSplitContainerInterSkew.Panel2.Controls.Add(this.panelResultInterSk);
            this._guiSplitContainerInterSkew.Size = new System.Drawing.Size(1242, 313);
            this._guiSplitContainerInterSkew.SplitterDistance = 256;
            this._guiSplitContainerInterSkew.TabIndex = 3;
            // 
            // _guiInterchannelSkewUnitType
            // 
            this._guiInterchannelSkewUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiInterchannelSkewUnitType.FormattingEnabled = true;
            this._guiInterchannelSkewUnitType.Items.AddRange(new object[] {
            "Deg",
            "ps"});
            this._guiInterchannelSkewUnitType.Location = new System.Drawing.Point(102, 13);
            this._guiInterchannelSkewUnitType.Margin = new System.Windows.Forms.Padding(2);
            this._guiInterchannelSkewUnitType.Name = "_guiInterchannelSkewUnitType";
            this._guiInterchannelSkewUnitType.Size = new System.Drawing.Size(123, 27);
            this._guiInterchannelSkewUnitType.TabIndex = 27;
            this._guiInterchannelSkewUnitType.SelectedIndexChanged += new System.EventHandler(this.GuiControl_EnabledStateChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(9, 57);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 19);
            this.label21.TabIndex = 6;
            this.label21.Text = "Average Size";
            // 
            // _guiInterchannelSkewAvgSize
            // 
            this._guiInterchannelSkewAvgSize.Location = new System.Drawing.Point(144, 55);
            this._guiInterchannelSkewAvgSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._guiInterchannelSkewAvgSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiInterchannelSkewAvgSize.Name = "_guiInterchannelSkewAvgSize";
            this._guiInterchannelSkewAvgSize.Size = new System.Drawing.Size(81, 27);
            this._guiInterchannelSkewAvgSize.TabIndex = 5;
            this._guiInterchannelSkewAvgSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiInterchannelSkewAvgSize.ThousandsSeparator = true;
            this._guiInterchannelSkewAvgSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(38, 19);
            this.label23.TabIndex = 4;
            this.label23.Text = "Unit";
            // 
            // panelResultInterSk
            // 
            this.panelResultInterSk.Controls.Add(this._guiInterchannelSkewResult);
            this.panelResultInterSk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResultInterSk.Location = new System.Drawing.Point(0, 0);
            this.panelResultInterSk.Name = "panelResultInterSk";
            this.panelResultInterSk.Size = new System.Drawing.Size(978, 309);
            this.panelResultInterSk.TabIndex = 7;
            // 
            // _guiInterchannelSkewResult
            // 
            this._guiInterchannelSkewResult.AllowUserToAddRows = false;
            this._guiInterchannelSkewResult.AllowUserToDeleteRows = false;
            this._guiInterchannelSkewResult.AllowUserToResizeRows = false;
            this._guiInterchannelSkewResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiInterchannelSkewResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InterchannelSewResultChannelName,
            this.InterchannelSkewCurrentValue,
            this.InterchannelSkewAverageValue,
            this.InterchannelSkewMaxValue,
            this.InterchannelSkewMinValue,
            this.InterchannelSkewStdDeviationValue,
            this.InterchannelSkewDetectedFreq,
            this.InterchannelSkewDetectedPhase});
            this._guiInterchannelSkewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiInterchannelSkewResult.Location = new System.Drawing.Point(0, 0);
            this._guiInterchannelSkewResult.Name = "_guiInterchannelSkewResult";
            this._guiInterchannelSkewResult.ReadOnly = true;
            this._guiInterchannelSkewResult.RowHeadersVisible = false;
            this._guiInterchannelSkewResult.RowTemplate.Height = 23;
            this._guiInterchannelSkewResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiInterchannelSkewResult.Size = new System.Drawing.Size(978, 309);
            this._guiInterchannelSkewResult.TabIndex = 0;
            this._guiInterchannelSkewResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.GeneralResult_SortCompare);
            // 
            // InterchannelSewResultChannelName
            // 
            this.InterchannelSewResultChannelName.Frozen = true;
            this.InterchannelSewResultChannelName.HeaderText = "Channel";
            this.InterchannelSewResultChannelName.Name = "InterchannelSewResultChannelName";
            this.InterchannelSewResultChannelName.ReadOnly = true;
            // 
            // InterchannelSkewCurrentValue
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "f4";
            this.InterchannelSkewCurrentValue.DefaultCellStyle = dataGridViewCellStyle16;
            this.InterchannelSkewCurrentValue.HeaderText = "Current";
            this.InterchannelSkewCurrentValue.Name = "InterchannelSkewCurrentValue";
            this.InterchannelSkewCurrentValue.ReadOnly = true;
            this.InterchannelSkewCurrentValue.Width = 120;
            // 
            // InterchannelSkewAverageValue
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "f4";
            this.InterchannelSkewAverageValue.DefaultCellStyle = dataGridViewCellStyle17;
            this.InterchannelSkewAverageValue.HeaderText = "Average";
            this.InterchannelSkewAverageValue.Name = "InterchannelSkewAverageValue";
            this.InterchannelSkewAverageValue.ReadOnly = true;
            this.InterchannelSkewAverageValue.Width = 120;
            // 
            // InterchannelSkewMaxValue
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "f4";
            this.InterchannelSkewMaxValue.DefaultCellStyle = dataGridViewCellStyle18;
            this.InterchannelSkewMaxValue.HeaderText = "Max";
            this.InterchannelSkewMaxValue.Name = "InterchannelSkewMaxValue";
            this.InterchannelSkewMaxValue.ReadOnly = true;
            this.InterchannelSkewMaxValue.Width = 120;
            // 
            // InterchannelSkewMinValue
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "f4";
            this.InterchannelSkewMinValue.DefaultCellStyle = dataGridViewCellStyle19;
            this.InterchannelSkewMinValue.HeaderText = "Min";
            this.InterchannelSkewMinValue.Name = "InterchannelSkewMinValue";
            this.InterchannelSkewMinValue.ReadOnly = true;
            this.InterchannelSkewMinValue.Width = 120;
            // 
            // InterchannelSkewStdDeviationValue
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "f4";
            this.InterchannelSkewStdDeviationValue.DefaultCellStyle = dataGridViewCellStyle20;
            this.InterchannelSkewStdDeviationValue.HeaderText = "Std Deviation";
            this.InterchannelSkewStdDeviationValue.Name = "InterchannelSkewStdDeviationValue";
            this.InterchannelSkewStdDeviationValue.ReadOnly = true;
            this.InterchannelSkewStdDeviationValue.Width = 160;
            // 
            // InterchannelSkewDetectedFreq
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "f4";
            this.InterchannelSkewDetectedFreq.DefaultCellStyle = dataGridViewCellStyle21;
            this.InterchannelSkewDetectedFreq.HeaderText = "Frequency [Hz]";
            this.InterchannelSkewDetectedFreq.Name = "InterchannelSkewDetectedFreq";
            this.InterchannelSkewDetectedFreq.ReadOnly = true;
            this.InterchannelSkewDetectedFreq.Width = 160;
            // 
            // InterchannelSkewDetectedPhase
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "f4";
            this.InterchannelSkewDetectedPhase.DefaultCellStyle = dataGridViewCellStyle22;
            this.InterchannelSkewDetectedPhase.HeaderText = "Phase [Deg]";
            this.InterchannelSkewDetectedPhase.Name = "InterchannelSkewDetectedPhase";
            this.InterchannelSkewDetectedPhase.ReadOnly = true;
            this.InterchannelSkewDetectedPhase.Width = 120;
            // 
            // _guiToolStrip
            // 
            this._guiToolStrip.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiShowChannelSelection,
            this._guiConfigFunction,
            this.toolStripDropDownButtonSave,
            this._guiHideSpectrumConfig,
            this._guiHideAnalysisConfig});
            this._guiToolStrip.Location = new System.Drawing.Point(0, 0);
            this._guiToolStrip.Name = "_guiToolStrip";
            this._guiToolStrip.Size = new System.Drawing.Size(1278, 25);
            this._guiToolStrip.TabIndex = 0;
            this._guiToolStrip.Text = "toolStrip1";
            // 
            // _guiShowChannelSelection
            // 
            this._guiShowChannelSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiShowChannelSelection.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiShowChannelSelection.Image = ((System.Drawing.Image)(resources.GetObject("_guiShowChannelSelection.Image")));
            this._guiShowChannelSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiShowChannelSelection.Name = "_guiShowChannelSelection";
            this._guiShowChannelSelection.Size = new System.Drawing.Size(23, 22);
            this._guiShowChannelSelection.Text = "Channel Select";
            this._guiShowChannelSelection.Visible = false;
            // 
            // _guiConfigFunction
            // 
            this._guiConfigFunction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiConfigFunction.Image = ((System.Drawing.Image)(resources.GetObject("_guiConfigFunction.Image")));
            this._guiConfigFunction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiConfigFunction.Name = "_guiConfigFunction";
            this._guiConfigFunction.Size = new System.Drawing.Size(23, 22);
            this._guiConfigFunction.Text = "Analysis Function";
            this._guiConfigFunction.Click += new System.EventHandler(this._guiConfigFunction_Click);
            // 
            // toolStripDropDownButtonSave
            // 
            this.toolStripDropDownButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveWaveformToolStripMenuItem,
            this.saveAnalysisToolStripMenuItem});
            this.toolStripDropDownButtonSave.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.saveImg;
            this.toolStripDropDownButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonSave.Name = "toolStripDropDownButtonSave";
            this.toolStripDropDownButtonSave.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButtonSave.Text = "Save Data";
            // 
            // saveWaveformToolStripMenuItem
            // 
            this.saveWaveformToolStripMenuItem.Name = "saveWaveformToolStripMenuItem";
            this.saveWaveformToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.saveWaveformToolStripMenuItem.Text = "Save Spectrum";
            this.saveWaveformToolStripMenuItem.Click += new System.EventHandler(this.saveWaveformToolStripMenuItem_Click);
            // 
            // saveAnalysisToolStripMenuItem
            // 
            this.saveAnalysisToolStripMenuItem.Name = "saveAnalysisToolStripMenuItem";
            this.saveAnalysisToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.saveAnalysisToolStripMenuItem.Text = "Save Measurement";
            this.saveAnalysisToolStripMenuItem.Click += new System.EventHandler(this.saveAnalysisToolStripMenuItem_Click);
            // 
            // _guiHideSpectrumConfig
            // 
            this._guiHideSpectrumConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiHideSpectrumConfig.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_on_spectrum;
            this._guiHideSpectrumConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiHideSpectrumConfig.Name = "_guiHideSpectrumConfig";
            this._guiHideSpectrumConfig.Size = new System.Drawing.Size(23, 22);
            this._guiHideSpectrumConfig.Click += new System.EventHandler(this.GuiHideSpectrumConfig_Click);
            // 
            // _guiHideAnalysisConfig
            // 
            this._guiHideAnalysisConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiHideAnalysisConfig.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_off_analysis;
            this._guiHideAnalysisConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiHideAnalysisConfig.Name = "_guiHideAnalysisConfig";
            this._guiHideAnalysisConfig.Size = new System.Drawing.Size(23, 22);
            this._guiHideAnalysisConfig.Click += new System.EventHandler(this.GuiHideAnalysisConfig_Click);
            // 
            // _guiToolStripExceptionBar
            // 
            this._guiToolStripExceptionBar.AutoSize = false;
            this._guiToolStripExceptionBar.BackColor = System.Drawing.SystemColors.Control;
            this._guiToolStripExceptionBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._guiToolStripExceptionBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this._guiToolStripExceptionBar.Name = "_guiToolStripExceptionBar";
            this._guiToolStripExceptionBar.Size = new System.Drawing.Size(150, 20);
            this._guiToolStripExceptionBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._guiToolStripExceptionBar.Click += new System.EventHandler(this._guiToolStripExceptionBar_Click);
            // 
            // RealWaveformFrequencyDomainAnalysisView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1278, 729);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._guiStatusStrip);
            this.Controls.Add(this._guiToolStrip);
            this.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "RealWaveformFrequencyDomainAnalysisView";
            this.ShowIcon = false;
            this.Text = "Frequency Domain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealWaveformFrequencyDomainAnalysisView_FormClosing);
            this.Load += new System.EventHandler(this.RealWaveformFrqeuencyDomainAnalysisView_Load);
            this.Shown += new System.EventHandler(this.RealWaveformFrequencyDomainAnalysisView_Shown);
            this._guiStatusStrip.ResumeLayout(false);
            this._guiStatusStrip.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this._guiSplitContainerTotal.Panel1.ResumeLayout(false);
            this._guiSplitContainerTotal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerTotal)).EndInit();
            this._guiSplitContainerTotal.ResumeLayout(false);
            this._guiSplitterForSpectrum.Panel1.ResumeLayout(false);
            this._guiSplitterForSpectrum.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitterForSpectrum)).EndInit();
            this._guiSplitterForSpectrum.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this._guiSpectrumUnitParam.ResumeLayout(false);
            this._guiSpectrumUnitParam.PerformLayout();
            this._guiSpectrumAverageParam.ResumeLayout(false);
            this._guiSpectrumAverageParam.PerformLayout();
            this._guiSpectrumRmsAveragingParam.ResumeLayout(false);
            this._guiSpectrumRmsAveragingParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSpectrumRmsAvgLinearMovingSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiSpectrumRmsAvgExponentialAlpha)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this._guiSpectralLinesSetting.ResumeLayout(false);
            this._guiSpectralLinesSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumOfSpectralLines)).EndInit();
            this._guiFunctionTab.ResumeLayout(false);
            this._guiPeakAnalysisPage.ResumeLayout(false);
            this._guiSplitContainerSpecPk.Panel1.ResumeLayout(false);
            this._guiSplitContainerSpecPk.Panel1.PerformLayout();
            this._guiSplitContainerSpecPk.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerSpecPk)).EndInit();
            this._guiSplitContainerSpecPk.ResumeLayout(false);
            this._guiPeakSearchFreqRange.ResumeLayout(false);
            this._guiPeakSearchFreqRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiPeakSearchFreqEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiPeakSearchFreqStart)).EndInit();
            this.panelSpecPkResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSpectrumPeakAnalysisResult)).EndInit();
            this._guiHarmonicAnalysisPage.ResumeLayout(false);
            this._guiSplitContainerHarmAna.Panel1.ResumeLayout(false);
            this._guiSplitContainerHarmAna.Panel1.PerformLayout();
            this._guiSplitContainerHarmAna.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerHarmAna)).EndInit();
            this._guiSplitContainerHarmAna.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiHighestHarmonicNumber)).EndInit();
            this.panelHarmAnaResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiHarmonicAnalysisResult)).EndInit();
            this._guiNoiseAnalysisPage.ResumeLayout(false);
            this._guiSplitContainerNoiseAna.Panel1.ResumeLayout(false);
            this._guiSplitContainerNoiseAna.Panel1.PerformLayout();
            this._guiSplitContainerNoiseAna.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerNoiseAna)).EndInit();
            this._guiSplitContainerNoiseAna.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseDensityAverageSize)).EndInit();
            this._guiNoiseAnalysisFreqRange.ResumeLayout(false);
            this._guiNoiseAnalysisFreqRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAnalysisFreqEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAnalysisFreqStart)).EndInit();
            this.panelNoiseAnaResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiNoiseAnalysisResult)).EndInit();
            this._guiToneAnalysisPage.ResumeLayout(false);
            this._guiSplitContainerToneAna.Panel1.ResumeLayout(false);
            this._guiSplitContainerToneAna.Panel1.PerformLayout();
            this._guiSplitContainerToneAna.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerToneAna)).EndInit();
            this._guiSplitContainerToneAna.ResumeLayout(false);
            this.splitContainer9.Panel1.ResumeLayout(false);
            this.splitContainer9.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
            this.splitContainer9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisFreqList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisNumOfFreqBins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisBandwidth)).EndInit();
            this.panelToneAnaResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiToneAnalysisResult)).EndInit();
            this._guiInterchannelSkewPage.ResumeLayout(false);
            this._guiSplitContainerInterSkew.Panel1.ResumeLayout(false);
            this._guiSplitContainerInterSkew.Panel1.PerformLayout();
            this._guiSplitContainerInterSkew.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerInterSkew)).EndInit();
            this._guiSplitContainerInterSkew.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiInterchannelSkewAvgSize)).EndInit();
            this.panelResultInterSk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiInterchannelSkewResult)).EndInit();
            this._guiToolStrip.ResumeLayout(false);
            this._guiToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
