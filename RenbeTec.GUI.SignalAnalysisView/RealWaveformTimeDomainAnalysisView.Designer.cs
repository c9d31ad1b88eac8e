namespace RenbeTec.GUI.SignalAnalysisView
{
    partial class RealWaveformTimeDomainAnalysisView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this._guiStatusStrip = new System.Windows.Forms.StatusStrip();
            this._guiAnalysisProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._guiAnalysisStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this._guiToolStripExceptionBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this._guiWaveformChart = new SeeSharpTools.JY.GUI.EasyChartX();
            this._guiFunctionTab = new System.Windows.Forms.TabControl();
            this.GeneralAnalysis = new System.Windows.Forms.TabPage();
            this._guiSplitContainerGeneralResultTotal = new System.Windows.Forms.SplitContainer();
            this._guiNumericUpDownGeneralDecimal = new System.Windows.Forms.NumericUpDown();
            this._guiComboBoxGenerateVUnit = new System.Windows.Forms.ComboBox();
            this.labelUnitGen = new System.Windows.Forms.Label();
            this.labelDecimalGen = new System.Windows.Forms.Label();
            this._guiCheckBoxGeneralNoiseRMS = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxGeneralRMS = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxGeneralVpp = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxGeneralMax = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxGeneralDC = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxGeneralMin = new System.Windows.Forms.CheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this._guiGeneralAnalysisResult = new System.Windows.Forms.DataGridView();
            this.GenernalResultChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AverageValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RmsValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeakToPeakValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoiseRms = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseAnalysis = new System.Windows.Forms.TabPage();
            this._guiSplitContainerPulseResultTotal = new System.Windows.Forms.SplitContainer();
            this._guiCheckBoxPulseFallingTime = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this._guiComboBoxPulseVUnit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this._guiCheckBoxPulseLvPkPk = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxPulseRisingTime = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxPulsePeriod = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this._guiNumericUpDownPulseDecimal = new System.Windows.Forms.NumericUpDown();
            this._guiCheckBoxPulseLowLv = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxPulseDutyCyc = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxPulseFrequency = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this._guiComboBoxPulseTUnit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._guiCheckBoxPulseHighLv = new System.Windows.Forms.CheckBox();
            this._guiCheckBoxPulseWidth = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this._guiPulseAnalysisResult = new System.Windows.Forms.DataGridView();
            this.PulseAnalysisChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseHighLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseLowLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseLevelPeakToPeak = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulsePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseFrequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PulseDutyCycle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransitionRisingTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransitionFallingTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this._guiShowChannelSelection = new System.Windows.Forms.ToolStripButton();
            this._guiConfigFunction = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.saveSamplesButton = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAnalysisButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._guiToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonChartSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHideConfig = new System.Windows.Forms.ToolStripButton();
            this._guiStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this._guiFunctionTab.SuspendLayout();
            this.GeneralAnalysis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerGeneralResultTotal)).BeginInit();
            this._guiSplitContainerGeneralResultTotal.Panel1.SuspendLayout();
            this._guiSplitContainerGeneralResultTotal.Panel2.SuspendLayout();
            this._guiSplitContainerGeneralResultTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumericUpDownGeneralDecimal)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiGeneralAnalysisResult)).BeginInit();
            this.PulseAnalysis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerPulseResultTotal)).BeginInit();
            this._guiSplitContainerPulseResultTotal.Panel1.SuspendLayout();
            this._guiSplitContainerPulseResultTotal.Panel2.SuspendLayout();
            this._guiSplitContainerPulseResultTotal.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumericUpDownPulseDecimal)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiPulseAnalysisResult)).BeginInit();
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
            // _guiToolStripExceptionBar
            // 
            this._guiToolStripExceptionBar.AutoSize = false;
            this._guiToolStripExceptionBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._guiToolStripExceptionBar.Name = "_guiToolStripExceptionBar";
            this._guiToolStripExceptionBar.Size = new System.Drawing.Size(150, 20);
            this._guiToolStripExceptionBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._guiToolStripExceptionBar.Click += new System.EventHandler(this._guiToolStripExceptionBar_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1278, 679);
            this.splitContainer1.SplitterDistance = 247;
            this.splitContainer1.TabIndex = 2;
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
            this.splitContainer2.Panel1.Controls.Add(this._guiWaveformChart);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this._guiFunctionTab);
            this.splitContainer2.Size = new System.Drawing.Size(1278, 679);
            this.splitContainer2.SplitterDistance = 320;
            this.splitContainer2.TabIndex = 0;
            // 
            // _guiWaveformChart
            // 
            this._guiWaveformChart.AutoClear = true;
            this._guiWaveformChart.AxisX.AutoScale = true;
            this._guiWaveformChart.AxisX.AutoZoomReset = false;
            this._guiWaveformChart.AxisX.Color = System.Drawing.Color.Black;
            this._guiWaveformChart.AxisX.IsLogarithmic = false;
            this._guiWaveformChart.AxisX.LabelAngle = 0;
            this._guiWaveformChart.AxisX.LabelEnabled = true;
            this._guiWaveformChart.AxisX.LabelFormat = null;
            this._guiWaveformChart.AxisX.LogarithmBase = 10D;
            this._guiWaveformChart.AxisX.MajorGridColor = System.Drawing.Color.DarkGray;
            this._guiWaveformChart.AxisX.MajorGridEnabled = true;
            this._guiWaveformChart.AxisX.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            this._guiWaveformChart.AxisX.Maximum = 10D;
            this._guiWaveformChart.AxisX.MinGridCountPerPixel = 0.01D;
            this._guiWaveformChart.AxisX.Minimum = 1D;
            this._guiWaveformChart.AxisX.MinorGridColor = System.Drawing.Color.LightGray;
            this._guiWaveformChart.AxisX.MinorGridEnabled = true;
            this._guiWaveformChart.AxisX.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash;
            this._guiWaveformChart.AxisX.ShowLogarithmicLines = false;
            this._guiWaveformChart.AxisX.TickLineColor = System.Drawing.Color.Black;
            this._guiWaveformChart.AxisX.TickWidth = 1F;
            this._guiWaveformChart.AxisX.Title = "";
            this._guiWaveformChart.AxisX.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto;
            this._guiWaveformChart.AxisX.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            this._guiWaveformChart.AxisX.ViewMaximum = 10D;
            this._guiWaveformChart.AxisX.ViewMinimum = 1D;
            this._guiWaveformChart.AxisY.AutoScale = true;
            this._guiWaveformChart.AxisY.AutoZoomReset = false;
            this._guiWaveformChart.AxisY.Color = System.Drawing.Color.Black;
            this._guiWaveformChart.AxisY.IsLogarithmic = false;
            this._guiWaveformChart.AxisY.LabelAngle = 0;
            this._guiWaveformChart.AxisY.LabelEnabled = true;
            this._guiWaveformChart.AxisY.LabelFormat = null;
            this._guiWaveformChart.AxisY.LogarithmBase = 10D;
            this._guiWaveformChart.AxisY.MajorGridColor = System.Drawing.Color.DarkGray;
            this._guiWaveformChart.AxisY.MajorGridEnabled = true;
            this._guiWaveformChart.AxisY.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            this._guiWaveformChart.AxisY.Maximum = 10D;
            this._guiWaveformChart.AxisY.MinGridCountPerPixel = 0.01D;
            this._guiWaveformChart.AxisY.Minimum = 1D;
            this._guiWaveformChart.AxisY.MinorGridColor = System.Drawing.Color.LightGray;
            this._guiWaveformChart.AxisY.MinorGridEnabled = true;
            this._guiWaveformChart.AxisY.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash;
            this._guiWaveformChart.AxisY.ShowLogarithmicLines = false;
            this._guiWaveformChart.AxisY.TickLineColor = System.Drawing.Color.Black;
            this._guiWaveformChart.AxisY.TickWidth = 1F;
            this._guiWaveformChart.AxisY.Title = "";
            this._guiWaveformChart.AxisY.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto;
            this._guiWaveformChart.AxisY.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            this._guiWaveformChart.AxisY.ViewMaximum = 10D;
            this._guiWaveformChart.AxisY.ViewMinimum = 1D;
            this._guiWaveformChart.AxisY2.AutoScale = true;
            this._guiWaveformChart.AxisY2.AutoZoomReset = false;
            this._guiWaveformChart.AxisY2.Color = System.Drawing.Color.Black;
            this._guiWaveformChart.AxisY2.IsLogarithmic = false;
            this._guiWaveformChart.AxisY2.LabelAngle = 0;
            this._guiWaveformChart.AxisY2.LabelEnabled = true;
            this._guiWaveformChart.AxisY2.LabelFormat = null;
            this._guiWaveformChart.AxisY2.LogarithmBase = 10D;
            this._guiWaveformChart.AxisY2.MajorGridColor = System.Drawing.Color.DarkGray;
            this._guiWaveformChart.AxisY2.MajorGridEnabled = true;
            this._guiWaveformChart.AxisY2.MajorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Solid;
            this._guiWaveformChart.AxisY2.Maximum = 10D;
            this._guiWaveformChart.AxisY2.MinGridCountPerPixel = 0.01D;
            this._guiWaveformChart.AxisY2.Minimum = 1D;
            this._guiWaveformChart.AxisY2.MinorGridColor = System.Drawing.Color.LightGray;
            this._guiWaveformChart.AxisY2.MinorGridEnabled = true;
            this._guiWaveformChart.AxisY2.MinorGridType = SeeSharpTools.JY.GUI.EasyChartXAxis.GridStyle.Dash;
            this._guiWaveformChart.AxisY2.ShowLogarithmicLines = false;
            this._guiWaveformChart.AxisY2.TickLineColor = System.Drawing.Color.Black;
            this._guiWaveformChart.AxisY2.TickWidth = 1F;
            this._guiWaveformChart.AxisY2.Title = "";
            this._guiWaveformChart.AxisY2.TitleOrientation = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextOrientation.Auto;
            this._guiWaveformChart.AxisY2.TitlePosition = SeeSharpTools.JY.GUI.EasyChartXAxis.AxisTextPosition.Center;
            this._guiWaveformChart.AxisY2.ViewMaximum = 10D;
            this._guiWaveformChart.AxisY2.ViewMinimum = 1D;
            this._guiWaveformChart.BackColor = System.Drawing.Color.White;
            this._guiWaveformChart.ChartAreaBackColor = System.Drawing.Color.Empty;
            this._guiWaveformChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiWaveformChart.GradientStyle = SeeSharpTools.JY.GUI.EasyChartX.ChartGradientStyle.None;
            this._guiWaveformChart.LegendBackColor = System.Drawing.Color.Transparent;
            this._guiWaveformChart.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._guiWaveformChart.LegendForeColor = System.Drawing.Color.Black;
            this._guiWaveformChart.LegendVisible = true;
            this._guiWaveformChart.Location = new System.Drawing.Point(0, 0);
            this._guiWaveformChart.Margin = new System.Windows.Forms.Padding(13986, 51108, 13986, 51108);
            this._guiWaveformChart.Miscellaneous.CheckNegtiveOrZero = false;
            this._guiWaveformChart.Miscellaneous.DataStorage = SeeSharpTools.JY.GUI.DataStorageType.Clone;
            this._guiWaveformChart.Miscellaneous.DirectionChartCount = 3;
            this._guiWaveformChart.Miscellaneous.EnableSimplification = true;
            this._guiWaveformChart.Miscellaneous.MarkerSize = 7;
            this._guiWaveformChart.Miscellaneous.MaxSeriesCount = 32;
            this._guiWaveformChart.Miscellaneous.MaxSeriesPointCount = 4000;
            this._guiWaveformChart.Miscellaneous.ShowFunctionMenu = true;
            this._guiWaveformChart.Miscellaneous.SplitLayoutColumnInterval = 0F;
            this._guiWaveformChart.Miscellaneous.SplitLayoutDirection = SeeSharpTools.JY.GUI.EasyChartXUtility.LayoutDirection.LeftToRight;
            this._guiWaveformChart.Miscellaneous.SplitLayoutRowInterval = 0F;
            this._guiWaveformChart.Miscellaneous.SplitViewAutoLayout = true;
            this._guiWaveformChart.Name = "_guiWaveformChart";
            this._guiWaveformChart.Series.Count = 0;
            this._guiWaveformChart.Size = new System.Drawing.Size(1274, 316);
            this._guiWaveformChart.SplitView = false;
            this._guiWaveformChart.TabIndex = 0;
            this._guiWaveformChart.XCursor.AutoInterval = true;
            this._guiWaveformChart.XCursor.Color = System.Drawing.Color.DeepSkyBlue;
            this._guiWaveformChart.XCursor.Interval = 0.001D;
            this._guiWaveformChart.XCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Zoom;
            this._guiWaveformChart.XCursor.SelectionColor = System.Drawing.Color.LightGray;
            this._guiWaveformChart.XCursor.Value = double.NaN;
            this._guiWaveformChart.YCursor.AutoInterval = true;
            this._guiWaveformChart.YCursor.Color = System.Drawing.Color.DeepSkyBlue;
            this._guiWaveformChart.YCursor.Interval = 0.001D;
            this._guiWaveformChart.YCursor.Mode = SeeSharpTools.JY.GUI.EasyChartXCursor.CursorMode.Disabled;
            this._guiWaveformChart.YCursor.SelectionColor = System.Drawing.Color.LightGray;
            this._guiWaveformChart.YCursor.Value = double.NaN;
            // 
            // _guiFunctionTab
            // 
            this._guiFunctionTab.Controls.Add(this.GeneralAnalysis);
            this._guiFunctionTab.Controls.Add(this.PulseAnalysis);
            this._guiFunctionTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiFunctionTab.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiFunctionTab.Location = new System.Drawing.Point(0, 0);
            this._guiFunctionTab.Name = "_guiFunctionTab";
            this._guiFunctionTab.SelectedIndex = 0;
            this._guiFunctionTab.Size = new System.Drawing.Size(1274, 351);
            this._guiFunctionTab.TabIndex = 0;
            // 
            // GeneralAnalysis
            // 
            this.GeneralAnalysis.Controls.Add(this._guiSplitContainerGeneralResultTotal);
            this.GeneralAnalysis.Location = new System.Drawing.Point(4, 28);
            this.GeneralAnalysis.Name = "GeneralAnalysis";
            this.GeneralAnalysis.Padding = new System.Windows.Forms.Padding(3);
            this.GeneralAnalysis.Size = new System.Drawing.Size(1266, 319);
            this.GeneralAnalysis.TabIndex = 0;
            this.GeneralAnalysis.Text = "General";
            this.GeneralAnalysis.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerGeneralResultTotal
            // 
            this._guiSplitContainerGeneralResultTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerGeneralResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerGeneralResultTotal.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerGeneralResultTotal.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerGeneralResultTotal.Name = "_guiSplitContainerGeneralResultTotal";
            // 
            // _guiSplitContainerGeneralResultTotal.Panel1
            // 
            this._guiSplitContainerGeneralResultTotal.Panel1.AutoScroll = true;
            this._guiSplitContainerGeneralResultTotal.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiNumericUpDownGeneralDecimal);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiComboBoxGenerateVUnit);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this.labelUnitGen);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this.labelDecimalGen);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiCheckBoxGeneralNoiseRMS);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiCheckBoxGeneralRMS);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiCheckBoxGeneralVpp);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiCheckBoxGeneralMax);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiCheckBoxGeneralDC);
            this._guiSplitContainerGeneralResultTotal.Panel1.Controls.Add(this._guiCheckBoxGeneralMin);
            // 
            // _guiSplitContainerGeneralResultTotal.Panel2
            // 
            this._guiSplitContainerGeneralResultTotal.Panel2.Controls.Add(this.panel6);
            this._guiSplitContainerGeneralResultTotal.Size = new System.Drawing.Size(1260, 313);
            this._guiSplitContainerGeneralResultTotal.SplitterDistance = 180;
            this._guiSplitContainerGeneralResultTotal.TabIndex = 0;
            // 
            // _guiNumericUpDownGeneralDecimal
            // 
            this._guiNumericUpDownGeneralDecimal.Location = new System.Drawing.Point(74, 184);
            this._guiNumericUpDownGeneralDecimal.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._guiNumericUpDownGeneralDecimal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiNumericUpDownGeneralDecimal.Name = "_guiNumericUpDownGeneralDecimal";
            this._guiNumericUpDownGeneralDecimal.Size = new System.Drawing.Size(59, 27);
            this._guiNumericUpDownGeneralDecimal.TabIndex = 15;
            this._guiNumericUpDownGeneralDecimal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiNumericUpDownGeneralDecimal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiNumericUpDownGeneralDecimal.ValueChanged += new System.EventHandler(this._guiNumericUpDownGeneralDecimal_ValueChanged);
            // 
            // _guiComboBoxGenerateVUnit
            // 
            this._guiComboBoxGenerateVUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiComboBoxGenerateVUnit.FormattingEnabled = true;
            this._guiComboBoxGenerateVUnit.Items.AddRange(new object[] {
            "V",
            "mV"});
            this._guiComboBoxGenerateVUnit.Location = new System.Drawing.Point(74, 149);
            this._guiComboBoxGenerateVUnit.Name = "_guiComboBoxGenerateVUnit";
            this._guiComboBoxGenerateVUnit.Size = new System.Drawing.Size(59, 27);
            this._guiComboBoxGenerateVUnit.TabIndex = 1;
            this._guiComboBoxGenerateVUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnitGen_SelectedIndexChanged);
            // 
            // labelUnitGen
            // 
            this.labelUnitGen.AutoSize = true;
            this.labelUnitGen.Location = new System.Drawing.Point(3, 152);
            this.labelUnitGen.Name = "labelUnitGen";
            this.labelUnitGen.Size = new System.Drawing.Size(59, 19);
            this.labelUnitGen.TabIndex = 0;
            this.labelUnitGen.Text = "Unit: V";
            // 
            // labelDecimalGen
            // 
            this.labelDecimalGen.AutoSize = true;
            this.labelDecimalGen.Location = new System.Drawing.Point(3, 186);
            this.labelDecimalGen.Name = "labelDecimalGen";
            this.labelDecimalGen.Size = new System.Drawing.Size(65, 19);
            this.labelDecimalGen.TabIndex = 0;
            this.labelDecimalGen.Text = "Decimal";
            // 
            // _guiCheckBoxGeneralNoiseRMS
            // 
            this._guiCheckBoxGeneralNoiseRMS.AutoSize = true;
            this._guiCheckBoxGeneralNoiseRMS.Checked = true;
            this._guiCheckBoxGeneralNoiseRMS.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxGeneralNoiseRMS.Location = new System.Drawing.Point(3, 118);
            this._guiCheckBoxGeneralNoiseRMS.Name = "_guiCheckBoxGeneralNoiseRMS";
            this._guiCheckBoxGeneralNoiseRMS.Size = new System.Drawing.Size(103, 23);
            this._guiCheckBoxGeneralNoiseRMS.TabIndex = 14;
            this._guiCheckBoxGeneralNoiseRMS.Text = "Noise RMS";
            this._guiCheckBoxGeneralNoiseRMS.UseVisualStyleBackColor = true;
            this._guiCheckBoxGeneralNoiseRMS.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxGeneralRMS
            // 
            this._guiCheckBoxGeneralRMS.AutoSize = true;
            this._guiCheckBoxGeneralRMS.Checked = true;
            this._guiCheckBoxGeneralRMS.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxGeneralRMS.Location = new System.Drawing.Point(3, 26);
            this._guiCheckBoxGeneralRMS.Name = "_guiCheckBoxGeneralRMS";
            this._guiCheckBoxGeneralRMS.Size = new System.Drawing.Size(59, 23);
            this._guiCheckBoxGeneralRMS.TabIndex = 10;
            this._guiCheckBoxGeneralRMS.Text = "RMS";
            this._guiCheckBoxGeneralRMS.UseVisualStyleBackColor = true;
            this._guiCheckBoxGeneralRMS.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxGeneralVpp
            // 
            this._guiCheckBoxGeneralVpp.AutoSize = true;
            this._guiCheckBoxGeneralVpp.Checked = true;
            this._guiCheckBoxGeneralVpp.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxGeneralVpp.Location = new System.Drawing.Point(3, 95);
            this._guiCheckBoxGeneralVpp.Name = "_guiCheckBoxGeneralVpp";
            this._guiCheckBoxGeneralVpp.Size = new System.Drawing.Size(56, 23);
            this._guiCheckBoxGeneralVpp.TabIndex = 13;
            this._guiCheckBoxGeneralVpp.Text = "Vpp";
            this._guiCheckBoxGeneralVpp.UseVisualStyleBackColor = true;
            this._guiCheckBoxGeneralVpp.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxGeneralMax
            // 
            this._guiCheckBoxGeneralMax.AutoSize = true;
            this._guiCheckBoxGeneralMax.Checked = true;
            this._guiCheckBoxGeneralMax.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxGeneralMax.Location = new System.Drawing.Point(3, 49);
            this._guiCheckBoxGeneralMax.Name = "_guiCheckBoxGeneralMax";
            this._guiCheckBoxGeneralMax.Size = new System.Drawing.Size(56, 23);
            this._guiCheckBoxGeneralMax.TabIndex = 11;
            this._guiCheckBoxGeneralMax.Text = "Max";
            this._guiCheckBoxGeneralMax.UseVisualStyleBackColor = true;
            this._guiCheckBoxGeneralMax.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxGeneralDC
            // 
            this._guiCheckBoxGeneralDC.AutoSize = true;
            this._guiCheckBoxGeneralDC.Checked = true;
            this._guiCheckBoxGeneralDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxGeneralDC.Location = new System.Drawing.Point(3, 3);
            this._guiCheckBoxGeneralDC.Name = "_guiCheckBoxGeneralDC";
            this._guiCheckBoxGeneralDC.Size = new System.Drawing.Size(49, 23);
            this._guiCheckBoxGeneralDC.TabIndex = 9;
            this._guiCheckBoxGeneralDC.Text = "DC";
            this._guiCheckBoxGeneralDC.UseVisualStyleBackColor = true;
            this._guiCheckBoxGeneralDC.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxGeneralMin
            // 
            this._guiCheckBoxGeneralMin.AutoSize = true;
            this._guiCheckBoxGeneralMin.Checked = true;
            this._guiCheckBoxGeneralMin.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxGeneralMin.Location = new System.Drawing.Point(3, 72);
            this._guiCheckBoxGeneralMin.Name = "_guiCheckBoxGeneralMin";
            this._guiCheckBoxGeneralMin.Size = new System.Drawing.Size(53, 23);
            this._guiCheckBoxGeneralMin.TabIndex = 12;
            this._guiCheckBoxGeneralMin.Text = "Min";
            this._guiCheckBoxGeneralMin.UseVisualStyleBackColor = true;
            this._guiCheckBoxGeneralMin.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this._guiGeneralAnalysisResult);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1072, 309);
            this.panel6.TabIndex = 2;
            // 
            // _guiGeneralAnalysisResult
            // 
            this._guiGeneralAnalysisResult.AllowUserToAddRows = false;
            this._guiGeneralAnalysisResult.AllowUserToDeleteRows = false;
            this._guiGeneralAnalysisResult.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._guiGeneralAnalysisResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._guiGeneralAnalysisResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiGeneralAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GenernalResultChannelName,
            this.AverageValue,
            this.RmsValue,
            this.MaxValue,
            this.MinValue,
            this.PeakToPeakValue,
            this.NoiseRms});
            this._guiGeneralAnalysisResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiGeneralAnalysisResult.Location = new System.Drawing.Point(0, 0);
            this._guiGeneralAnalysisResult.Name = "_guiGeneralAnalysisResult";
            this._guiGeneralAnalysisResult.ReadOnly = true;
            this._guiGeneralAnalysisResult.RowHeadersVisible = false;
            this._guiGeneralAnalysisResult.RowTemplate.Height = 23;
            this._guiGeneralAnalysisResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiGeneralAnalysisResult.Size = new System.Drawing.Size(1072, 309);
            this._guiGeneralAnalysisResult.TabIndex = 0;
            this._guiGeneralAnalysisResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this._guiGeneralAnalysisResult_SortCompare);
            // 
            // GenernalResultChannelName
            // 
            this.GenernalResultChannelName.Frozen = true;
            this.GenernalResultChannelName.HeaderText = "Channel";
            this.GenernalResultChannelName.Name = "GenernalResultChannelName";
            this.GenernalResultChannelName.ReadOnly = true;
            // 
            // AverageValue
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "f3";
            this.AverageValue.DefaultCellStyle = dataGridViewCellStyle2;
            this.AverageValue.HeaderText = "DC";
            this.AverageValue.Name = "AverageValue";
            this.AverageValue.ReadOnly = true;
            // 
            // RmsValue
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.RmsValue.DefaultCellStyle = dataGridViewCellStyle3;
            this.RmsValue.HeaderText = "RMS";
            this.RmsValue.Name = "RmsValue";
            this.RmsValue.ReadOnly = true;
            // 
            // MaxValue
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MaxValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.MaxValue.HeaderText = "Max";
            this.MaxValue.Name = "MaxValue";
            this.MaxValue.ReadOnly = true;
            // 
            // MinValue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MinValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.MinValue.HeaderText = "Min";
            this.MinValue.Name = "MinValue";
            this.MinValue.ReadOnly = true;
            // 
            // PeakToPeakValue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PeakToPeakValue.DefaultCellStyle = dataGridViewCellStyle6;
            this.PeakToPeakValue.HeaderText = "Vpp";
            this.PeakToPeakValue.Name = "PeakToPeakValue";
            this.PeakToPeakValue.ReadOnly = true;
            // 
            // NoiseRms
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.NoiseRms.DefaultCellStyle = dataGridViewCellStyle7;
            this.NoiseRms.HeaderText = "Noise RMS";
            this.NoiseRms.Name = "NoiseRms";
            this.NoiseRms.ReadOnly = true;
            this.NoiseRms.Width = 150;
            // 
            // PulseAnalysis
            // 
            this.PulseAnalysis.Controls.Add(this._guiSplitContainerPulseResultTotal);
            this.PulseAnalysis.Location = new System.Drawing.Point(4, 28);
            this.PulseAnalysis.Name = "PulseAnalysis";
            this.PulseAnalysis.Padding = new System.Windows.Forms.Padding(3);
            this.PulseAnalysis.Size = new System.Drawing.Size(1262, 319);
            this.PulseAnalysis.TabIndex = 1;
            this.PulseAnalysis.Text = "Pulse Analysis";
            this.PulseAnalysis.UseVisualStyleBackColor = true;
            // 
            // _guiSplitContainerPulseResultTotal
            // 
            this._guiSplitContainerPulseResultTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._guiSplitContainerPulseResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiSplitContainerPulseResultTotal.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._guiSplitContainerPulseResultTotal.Location = new System.Drawing.Point(3, 3);
            this._guiSplitContainerPulseResultTotal.Name = "_guiSplitContainerPulseResultTotal";
            // 
            // _guiSplitContainerPulseResultTotal.Panel1
            // 
            this._guiSplitContainerPulseResultTotal.Panel1.AutoScroll = true;
            this._guiSplitContainerPulseResultTotal.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseFallingTime);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this.panel4);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseLvPkPk);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseRisingTime);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulsePeriod);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this.panel3);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseLowLv);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseDutyCyc);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseFrequency);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this.panel7);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseHighLv);
            this._guiSplitContainerPulseResultTotal.Panel1.Controls.Add(this._guiCheckBoxPulseWidth);
            // 
            // _guiSplitContainerPulseResultTotal.Panel2
            // 
            this._guiSplitContainerPulseResultTotal.Panel2.Controls.Add(this.panel5);
            this._guiSplitContainerPulseResultTotal.Size = new System.Drawing.Size(1256, 313);
            this._guiSplitContainerPulseResultTotal.SplitterDistance = 180;
            this._guiSplitContainerPulseResultTotal.TabIndex = 1;
            // 
            // _guiCheckBoxPulseFallingTime
            // 
            this._guiCheckBoxPulseFallingTime.AutoSize = true;
            this._guiCheckBoxPulseFallingTime.Checked = true;
            this._guiCheckBoxPulseFallingTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseFallingTime.Location = new System.Drawing.Point(3, 188);
            this._guiCheckBoxPulseFallingTime.Name = "_guiCheckBoxPulseFallingTime";
            this._guiCheckBoxPulseFallingTime.Size = new System.Drawing.Size(115, 23);
            this._guiCheckBoxPulseFallingTime.TabIndex = 26;
            this._guiCheckBoxPulseFallingTime.Text = "Falling Time";
            this._guiCheckBoxPulseFallingTime.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseFallingTime.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this._guiComboBoxPulseVUnit);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Location = new System.Drawing.Point(3, 213);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(130, 27);
            this.panel4.TabIndex = 15;
            // 
            // _guiComboBoxPulseVUnit
            // 
            this._guiComboBoxPulseVUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiComboBoxPulseVUnit.FormattingEnabled = true;
            this._guiComboBoxPulseVUnit.Items.AddRange(new object[] {
            "V",
            "mV"});
            this._guiComboBoxPulseVUnit.Location = new System.Drawing.Point(68, 0);
            this._guiComboBoxPulseVUnit.Name = "_guiComboBoxPulseVUnit";
            this._guiComboBoxPulseVUnit.Size = new System.Drawing.Size(59, 27);
            this._guiComboBoxPulseVUnit.TabIndex = 1;
            this._guiComboBoxPulseVUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnitPulse_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "Unit: V";
            // 
            // _guiCheckBoxPulseLvPkPk
            // 
            this._guiCheckBoxPulseLvPkPk.AutoSize = true;
            this._guiCheckBoxPulseLvPkPk.Checked = true;
            this._guiCheckBoxPulseLvPkPk.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseLvPkPk.Location = new System.Drawing.Point(3, 50);
            this._guiCheckBoxPulseLvPkPk.Name = "_guiCheckBoxPulseLvPkPk";
            this._guiCheckBoxPulseLvPkPk.Size = new System.Drawing.Size(109, 23);
            this._guiCheckBoxPulseLvPkPk.TabIndex = 20;
            this._guiCheckBoxPulseLvPkPk.Text = "Level Pk-Pk";
            this._guiCheckBoxPulseLvPkPk.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseLvPkPk.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxPulseRisingTime
            // 
            this._guiCheckBoxPulseRisingTime.AutoSize = true;
            this._guiCheckBoxPulseRisingTime.Checked = true;
            this._guiCheckBoxPulseRisingTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseRisingTime.Location = new System.Drawing.Point(3, 165);
            this._guiCheckBoxPulseRisingTime.Name = "_guiCheckBoxPulseRisingTime";
            this._guiCheckBoxPulseRisingTime.Size = new System.Drawing.Size(112, 23);
            this._guiCheckBoxPulseRisingTime.TabIndex = 25;
            this._guiCheckBoxPulseRisingTime.Text = "Rising Time";
            this._guiCheckBoxPulseRisingTime.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseRisingTime.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxPulsePeriod
            // 
            this._guiCheckBoxPulsePeriod.AutoSize = true;
            this._guiCheckBoxPulsePeriod.Checked = true;
            this._guiCheckBoxPulsePeriod.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulsePeriod.Location = new System.Drawing.Point(3, 73);
            this._guiCheckBoxPulsePeriod.Name = "_guiCheckBoxPulsePeriod";
            this._guiCheckBoxPulsePeriod.Size = new System.Drawing.Size(73, 23);
            this._guiCheckBoxPulsePeriod.TabIndex = 21;
            this._guiCheckBoxPulsePeriod.Text = "Period";
            this._guiCheckBoxPulsePeriod.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulsePeriod.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this._guiNumericUpDownPulseDecimal);
            this.panel3.Location = new System.Drawing.Point(3, 279);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(130, 27);
            this.panel3.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Decimal";
            // 
            // _guiNumericUpDownPulseDecimal
            // 
            this._guiNumericUpDownPulseDecimal.Location = new System.Drawing.Point(69, 0);
            this._guiNumericUpDownPulseDecimal.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._guiNumericUpDownPulseDecimal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiNumericUpDownPulseDecimal.Name = "_guiNumericUpDownPulseDecimal";
            this._guiNumericUpDownPulseDecimal.Size = new System.Drawing.Size(59, 27);
            this._guiNumericUpDownPulseDecimal.TabIndex = 27;
            this._guiNumericUpDownPulseDecimal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._guiNumericUpDownPulseDecimal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._guiNumericUpDownPulseDecimal.ValueChanged += new System.EventHandler(this._guiNumericUpDownPulseDecimal_ValueChanged);
            // 
            // _guiCheckBoxPulseLowLv
            // 
            this._guiCheckBoxPulseLowLv.AutoSize = true;
            this._guiCheckBoxPulseLowLv.Checked = true;
            this._guiCheckBoxPulseLowLv.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseLowLv.Location = new System.Drawing.Point(3, 27);
            this._guiCheckBoxPulseLowLv.Name = "_guiCheckBoxPulseLowLv";
            this._guiCheckBoxPulseLowLv.Size = new System.Drawing.Size(98, 23);
            this._guiCheckBoxPulseLowLv.TabIndex = 19;
            this._guiCheckBoxPulseLowLv.Text = "Low Level";
            this._guiCheckBoxPulseLowLv.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseLowLv.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxPulseDutyCyc
            // 
            this._guiCheckBoxPulseDutyCyc.AutoSize = true;
            this._guiCheckBoxPulseDutyCyc.Checked = true;
            this._guiCheckBoxPulseDutyCyc.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseDutyCyc.Location = new System.Drawing.Point(3, 142);
            this._guiCheckBoxPulseDutyCyc.Name = "_guiCheckBoxPulseDutyCyc";
            this._guiCheckBoxPulseDutyCyc.Size = new System.Drawing.Size(103, 23);
            this._guiCheckBoxPulseDutyCyc.TabIndex = 24;
            this._guiCheckBoxPulseDutyCyc.Text = "Duty Cycle";
            this._guiCheckBoxPulseDutyCyc.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseDutyCyc.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxPulseFrequency
            // 
            this._guiCheckBoxPulseFrequency.AutoSize = true;
            this._guiCheckBoxPulseFrequency.Checked = true;
            this._guiCheckBoxPulseFrequency.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseFrequency.Location = new System.Drawing.Point(3, 96);
            this._guiCheckBoxPulseFrequency.Name = "_guiCheckBoxPulseFrequency";
            this._guiCheckBoxPulseFrequency.Size = new System.Drawing.Size(100, 23);
            this._guiCheckBoxPulseFrequency.TabIndex = 22;
            this._guiCheckBoxPulseFrequency.Text = "Frequency";
            this._guiCheckBoxPulseFrequency.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseFrequency.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this._guiComboBoxPulseTUnit);
            this.panel7.Controls.Add(this.label3);
            this.panel7.Location = new System.Drawing.Point(3, 246);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(130, 27);
            this.panel7.TabIndex = 17;
            // 
            // _guiComboBoxPulseTUnit
            // 
            this._guiComboBoxPulseTUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._guiComboBoxPulseTUnit.FormattingEnabled = true;
            this._guiComboBoxPulseTUnit.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this._guiComboBoxPulseTUnit.Location = new System.Drawing.Point(68, 0);
            this._guiComboBoxPulseTUnit.Name = "_guiComboBoxPulseTUnit";
            this._guiComboBoxPulseTUnit.Size = new System.Drawing.Size(59, 27);
            this._guiComboBoxPulseTUnit.TabIndex = 1;
            this._guiComboBoxPulseTUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxTUnitPulse_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 19);
            this.label3.TabIndex = 0;
            this.label3.Text = "Unit: t";
            // 
            // _guiCheckBoxPulseHighLv
            // 
            this._guiCheckBoxPulseHighLv.AutoSize = true;
            this._guiCheckBoxPulseHighLv.Checked = true;
            this._guiCheckBoxPulseHighLv.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseHighLv.Location = new System.Drawing.Point(3, 4);
            this._guiCheckBoxPulseHighLv.Name = "_guiCheckBoxPulseHighLv";
            this._guiCheckBoxPulseHighLv.Size = new System.Drawing.Size(102, 23);
            this._guiCheckBoxPulseHighLv.TabIndex = 18;
            this._guiCheckBoxPulseHighLv.Text = "High Level";
            this._guiCheckBoxPulseHighLv.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseHighLv.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // _guiCheckBoxPulseWidth
            // 
            this._guiCheckBoxPulseWidth.AutoSize = true;
            this._guiCheckBoxPulseWidth.Checked = true;
            this._guiCheckBoxPulseWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this._guiCheckBoxPulseWidth.Location = new System.Drawing.Point(3, 119);
            this._guiCheckBoxPulseWidth.Name = "_guiCheckBoxPulseWidth";
            this._guiCheckBoxPulseWidth.Size = new System.Drawing.Size(111, 23);
            this._guiCheckBoxPulseWidth.TabIndex = 23;
            this._guiCheckBoxPulseWidth.Text = "Pulse Width";
            this._guiCheckBoxPulseWidth.UseVisualStyleBackColor = true;
            this._guiCheckBoxPulseWidth.CheckedChanged += new System.EventHandler(this.UpdateStateOfResultComponents);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this._guiPulseAnalysisResult);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1068, 309);
            this.panel5.TabIndex = 3;
            // 
            // _guiPulseAnalysisResult
            // 
            this._guiPulseAnalysisResult.AllowUserToAddRows = false;
            this._guiPulseAnalysisResult.AllowUserToDeleteRows = false;
            this._guiPulseAnalysisResult.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._guiPulseAnalysisResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this._guiPulseAnalysisResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._guiPulseAnalysisResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PulseAnalysisChannelName,
            this.PulseHighLevel,
            this.PulseLowLevel,
            this.PulseLevelPeakToPeak,
            this.PulsePeriod,
            this.PulseFrequency,
            this.PulseWidth,
            this.PulseDutyCycle,
            this.TransitionRisingTime,
            this.TransitionFallingTime});
            this._guiPulseAnalysisResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this._guiPulseAnalysisResult.Location = new System.Drawing.Point(0, 0);
            this._guiPulseAnalysisResult.Name = "_guiPulseAnalysisResult";
            this._guiPulseAnalysisResult.ReadOnly = true;
            this._guiPulseAnalysisResult.RowHeadersVisible = false;
            this._guiPulseAnalysisResult.RowTemplate.Height = 23;
            this._guiPulseAnalysisResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._guiPulseAnalysisResult.Size = new System.Drawing.Size(1068, 309);
            this._guiPulseAnalysisResult.TabIndex = 0;
            this._guiPulseAnalysisResult.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this._guiGeneralAnalysisResult_SortCompare);
            // 
            // PulseAnalysisChannelName
            // 
            this.PulseAnalysisChannelName.Frozen = true;
            this.PulseAnalysisChannelName.HeaderText = "Channel";
            this.PulseAnalysisChannelName.Name = "PulseAnalysisChannelName";
            this.PulseAnalysisChannelName.ReadOnly = true;
            // 
            // PulseHighLevel
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulseHighLevel.DefaultCellStyle = dataGridViewCellStyle9;
            this.PulseHighLevel.HeaderText = "High Level";
            this.PulseHighLevel.Name = "PulseHighLevel";
            this.PulseHighLevel.ReadOnly = true;
            this.PulseHighLevel.Width = 150;
            // 
            // PulseLowLevel
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulseLowLevel.DefaultCellStyle = dataGridViewCellStyle10;
            this.PulseLowLevel.HeaderText = "Low Level";
            this.PulseLowLevel.Name = "PulseLowLevel";
            this.PulseLowLevel.ReadOnly = true;
            this.PulseLowLevel.Width = 150;
            // 
            // PulseLevelPeakToPeak
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulseLevelPeakToPeak.DefaultCellStyle = dataGridViewCellStyle11;
            this.PulseLevelPeakToPeak.HeaderText = "Level Pk-Pk";
            this.PulseLevelPeakToPeak.Name = "PulseLevelPeakToPeak";
            this.PulseLevelPeakToPeak.ReadOnly = true;
            this.PulseLevelPeakToPeak.Width = 150;
            // 
            // PulsePeriod
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulsePeriod.DefaultCellStyle = dataGridViewCellStyle12;
            this.PulsePeriod.HeaderText = "Period";
            this.PulsePeriod.Name = "PulsePeriod";
            this.PulsePeriod.ReadOnly = true;
            this.PulsePeriod.Width = 120;
            // 
            // PulseFrequency
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulseFrequency.DefaultCellStyle = dataGridViewCellStyle13;
            this.PulseFrequency.HeaderText = "Frequency(Hz)";
            this.PulseFrequency.Name = "PulseFrequency";
            this.PulseFrequency.ReadOnly = true;
            this.PulseFrequency.Width = 120;
            // 
            // PulseWidth
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulseWidth.DefaultCellStyle = dataGridViewCellStyle14;
            this.PulseWidth.HeaderText = "Pulse Width";
            this.PulseWidth.Name = "PulseWidth";
            this.PulseWidth.ReadOnly = true;
            this.PulseWidth.Width = 150;
            // 
            // PulseDutyCycle
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PulseDutyCycle.DefaultCellStyle = dataGridViewCellStyle15;
            this.PulseDutyCycle.HeaderText = "Duty Cycle(%)";
            this.PulseDutyCycle.Name = "PulseDutyCycle";
            this.PulseDutyCycle.ReadOnly = true;
            this.PulseDutyCycle.Width = 150;
            // 
            // TransitionRisingTime
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TransitionRisingTime.DefaultCellStyle = dataGridViewCellStyle16;
            this.TransitionRisingTime.HeaderText = "Rising Time";
            this.TransitionRisingTime.Name = "TransitionRisingTime";
            this.TransitionRisingTime.ReadOnly = true;
            this.TransitionRisingTime.Width = 150;
            // 
            // TransitionFallingTime
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TransitionFallingTime.DefaultCellStyle = dataGridViewCellStyle17;
            this.TransitionFallingTime.HeaderText = "Falling Time";
            this.TransitionFallingTime.Name = "TransitionFallingTime";
            this.TransitionFallingTime.ReadOnly = true;
            this.TransitionFallingTime.Width = 150;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleName = "新项选择";
            this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(-1, 32);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new System.Drawing.Size(24, 34);
            this.miniToolStrip.TabIndex = 0;
            // 
            // _guiShowChannelSelection
            // 
            this._guiShowChannelSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiShowChannelSelection.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiShowChannelSelection.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.channels;
            this._guiShowChannelSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiShowChannelSelection.Name = "_guiShowChannelSelection";
            this._guiShowChannelSelection.Size = new System.Drawing.Size(23, 22);
            this._guiShowChannelSelection.Text = "Channel Select";
            this._guiShowChannelSelection.Visible = false;
            // 
            // _guiConfigFunction
            // 
            this._guiConfigFunction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._guiConfigFunction.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.function;
            this._guiConfigFunction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._guiConfigFunction.Name = "_guiConfigFunction";
            this._guiConfigFunction.Size = new System.Drawing.Size(23, 22);
            this._guiConfigFunction.Text = "Analysis Function";
            this._guiConfigFunction.Click += new System.EventHandler(this._guiConfigFunction_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSamplesButton,
            this.saveAnalysisButton,
            this.toolStripSeparator1,
            this.saveConfigToolStripMenuItem,
            this.loadConfigToolStripMenuItem});
            this.toolStripButtonSave.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.saveImg;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(29, 22);
            this.toolStripButtonSave.Text = "Save Data";
            // 
            // saveSamplesButton
            // 
            this.saveSamplesButton.Name = "saveSamplesButton";
            this.saveSamplesButton.Size = new System.Drawing.Size(210, 24);
            this.saveSamplesButton.Text = "Save Waveform";
            this.saveSamplesButton.Click += new System.EventHandler(this.SaveWaveformData_Click);
            // 
            // saveAnalysisButton
            // 
            this.saveAnalysisButton.Name = "saveAnalysisButton";
            this.saveAnalysisButton.Size = new System.Drawing.Size(210, 24);
            this.saveAnalysisButton.Text = "Save Measurement";
            this.saveAnalysisButton.Click += new System.EventHandler(this.SaveMeasurementsData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
            // 
            // saveConfigToolStripMenuItem
            // 
            this.saveConfigToolStripMenuItem.Name = "saveConfigToolStripMenuItem";
            this.saveConfigToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.saveConfigToolStripMenuItem.Text = "Save Config";
            this.saveConfigToolStripMenuItem.Click += new System.EventHandler(this.SaveConfig_Click);
            // 
            // loadConfigToolStripMenuItem
            // 
            this.loadConfigToolStripMenuItem.Name = "loadConfigToolStripMenuItem";
            this.loadConfigToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.loadConfigToolStripMenuItem.Text = "Load Config";
            this.loadConfigToolStripMenuItem.Click += new System.EventHandler(this.LoadConfig_Click);
            // 
            // _guiToolStrip
            // 
            this._guiToolStrip.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._guiToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiShowChannelSelection,
            this._guiConfigFunction,
            this.toolStripButtonSave,
            this.toolStripButtonChartSetting,
            this.toolStripButtonHideConfig});
            this._guiToolStrip.Location = new System.Drawing.Point(0, 0);
            this._guiToolStrip.Name = "_guiToolStrip";
            this._guiToolStrip.Size = new System.Drawing.Size(1278, 25);
            this._guiToolStrip.TabIndex = 0;
            this._guiToolStrip.Text = "toolStrip1";
            // 
            // toolStripButtonChartSetting
            // 
            this.toolStripButtonChartSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonChartSetting.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.settings;
            this.toolStripButtonChartSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonChartSetting.Name = "toolStripButtonChartSetting";
            this.toolStripButtonChartSetting.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonChartSetting.Text = "Setting";
            this.toolStripButtonChartSetting.Click += new System.EventHandler(this.toolStripButtonChartSetting_Click);
            // 
            // toolStripButtonHideConfig
            // 
            this.toolStripButtonHideConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHideConfig.Image = global::RenbeTec.GUI.SignalAnalysisView.Properties.Resources.pin_on;
            this.toolStripButtonHideConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHideConfig.Name = "toolStripButtonHideConfig";
            this.toolStripButtonHideConfig.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHideConfig.Click += new System.EventHandler(this.toolStripHideConfig_ItemClicked);
            // 
            // RealWaveformTimeDomainAnalysisView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1278, 729);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._guiToolStrip);
            this.Controls.Add(this._guiStatusStrip);
            this.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "RealWaveformTimeDomainAnalysisView";
            this.ShowIcon = false;
            this.Text = "Time Domain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealWaveformTimeDomainAnalysisView_FormClosing);
            this.Shown += new System.EventHandler(this.RealWaveformTimeDomainAnalysisView_Shown);
            this._guiStatusStrip.ResumeLayout(false);
            this._guiStatusStrip.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this._guiFunctionTab.ResumeLayout(false);
            this.GeneralAnalysis.ResumeLayout(false);
            this._guiSplitContainerGeneralResultTotal.Panel1.ResumeLayout(false);
            this._guiSplitContainerGeneralResultTotal.Panel1.PerformLayout();
            this._guiSplitContainerGeneralResultTotal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerGeneralResultTotal)).EndInit();
            this._guiSplitContainerGeneralResultTotal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiNumericUpDownGeneralDecimal)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiGeneralAnalysisResult)).EndInit();
            this.PulseAnalysis.ResumeLayout(false);
            this._guiSplitContainerPulseResultTotal.Panel1.ResumeLayout(false);
            this._guiSplitContainerPulseResultTotal.Panel1.PerformLayout();
            this._guiSplitContainerPulseResultTotal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiSplitContainerPulseResultTotal)).EndInit();
            this._guiSplitContainerPulseResultTotal.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._guiNumericUpDownPulseDecimal)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._guiPulseAnalysisResult)).EndInit();
            this._guiToolStrip.ResumeLayout(false);
            this._guiToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip _guiStatusStrip;
        private System.Windows.Forms.ToolStripProgressBar _guiAnalysisProgressBar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private SeeSharpTools.JY.GUI.EasyChartX _guiWaveformChart;
        private System.Windows.Forms.ToolStripStatusLabel _guiAnalysisStatus;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.ToolStripButton _guiShowChannelSelection;
        private System.Windows.Forms.ToolStripButton _guiConfigFunction;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripMenuItem saveSamplesButton;
        private System.Windows.Forms.ToolStripMenuItem saveAnalysisButton;
        private System.Windows.Forms.ToolStrip _guiToolStrip;
        private System.Windows.Forms.ToolStripMenuItem saveConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem loadConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonHideConfig;
        private System.Windows.Forms.TabControl _guiFunctionTab;
        private System.Windows.Forms.TabPage GeneralAnalysis;
        private System.Windows.Forms.SplitContainer _guiSplitContainerGeneralResultTotal;
        private System.Windows.Forms.CheckBox _guiCheckBoxGeneralNoiseRMS;
        private System.Windows.Forms.ComboBox _guiComboBoxGenerateVUnit;
        private System.Windows.Forms.Label labelUnitGen;
        private System.Windows.Forms.CheckBox _guiCheckBoxGeneralRMS;
        private System.Windows.Forms.CheckBox _guiCheckBoxGeneralVpp;
        private System.Windows.Forms.CheckBox _guiCheckBoxGeneralMax;
        private System.Windows.Forms.NumericUpDown _guiNumericUpDownGeneralDecimal;
        private System.Windows.Forms.Label labelDecimalGen;
        private System.Windows.Forms.CheckBox _guiCheckBoxGeneralDC;
        private System.Windows.Forms.CheckBox _guiCheckBoxGeneralMin;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.DataGridView _guiGeneralAnalysisResult;
        private System.Windows.Forms.TabPage PulseAnalysis;
        private System.Windows.Forms.SplitContainer _guiSplitContainerPulseResultTotal;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseFallingTime;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox _guiComboBoxPulseVUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseLvPkPk;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseRisingTime;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulsePeriod;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _guiNumericUpDownPulseDecimal;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseLowLv;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseDutyCyc;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseFrequency;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ComboBox _guiComboBoxPulseTUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseHighLv;
        private System.Windows.Forms.CheckBox _guiCheckBoxPulseWidth;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView _guiPulseAnalysisResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseAnalysisChannelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseHighLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseLowLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseLevelPeakToPeak;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulsePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseFrequency;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseWidth;
        private System.Windows.Forms.DataGridViewTextBoxColumn PulseDutyCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransitionRisingTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransitionFallingTime;
        private System.Windows.Forms.ToolStripButton toolStripButtonChartSetting;
        private System.Windows.Forms.ToolStripStatusLabel _guiToolStripExceptionBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn GenernalResultChannelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AverageValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn RmsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn MinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeakToPeakValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoiseRms;
    }
}
