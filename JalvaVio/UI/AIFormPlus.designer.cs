using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using RenbeTec.DevicePlugin.Actuator;
using RenbeTec.Public.Struct;

using RenbeTec.GUI.SignalAnalysisView;
using RenbeTec.EventLogger;
using RenbeTec.GUI.Public;
using System.ComponentModel;
namespace JalvaVio.UI
{
    partial class AIFormPlus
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
        #region CodeGen
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIFormPlus));
            this._guiToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._guiTimeDomainAnalysis = new System.Windows.Forms.ToolStripButton();
            this._guiFreqDomainAnalysis = new System.Windows.Forms.ToolStripButton();
            this.StripToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.jtfaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._guiPreprocessPlugin = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._guiSetting = new System.Windows.Forms.ToolStripButton();
            this._guiDockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this._bgWorker = new System.ComponentModel.BackgroundWorker();
            this._guiUnixDockContainer = new RenbeTec.GUI.Public.DockContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._guiStartOrStop = new TwoStateButton(this.components);
            this._guiOneShot = new TwoStateButton(this.components);
            this._guiToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _guiToolStrip
            // 
            this._guiToolStrip.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this._guiToolStrip, "_guiToolStrip");
            this._guiToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._guiStartOrStop,
            this._guiOneShot,
            this.toolStripSeparator2,
            this._guiTimeDomainAnalysis,
            this._guiFreqDomainAnalysis,
            this.StripToolStripButton,
            this.jtfaToolStripButton,
            this.toolStripSeparator1,
            this._guiPreprocessPlugin,
            this.toolStripSeparator3,
            this._guiSetting});
            this._guiToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this._guiToolStrip.Name = "_guiToolStrip";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // _guiTimeDomainAnalysis
            // 
            resources.ApplyResources(this._guiTimeDomainAnalysis, "_guiTimeDomainAnalysis");
            this._guiTimeDomainAnalysis.Image = global::JalvaVio.Properties.Resources.timeline;
            this._guiTimeDomainAnalysis.Name = "_guiTimeDomainAnalysis";
            this._guiTimeDomainAnalysis.Click += new System.EventHandler(this.GuiTimeDomainAnalysis_Click);
            // 
            // _guiFreqDomainAnalysis
            // 
            resources.ApplyResources(this._guiFreqDomainAnalysis, "_guiFreqDomainAnalysis");
            this._guiFreqDomainAnalysis.Image = global::JalvaVio.Properties.Resources.fft;
            this._guiFreqDomainAnalysis.Name = "_guiFreqDomainAnalysis";
            this._guiFreqDomainAnalysis.Click += new System.EventHandler(this.GuiFrequencyDomainAnalysis_Click);
            // 
            // StripToolStripButton
            // 
            resources.ApplyResources(this.StripToolStripButton, "StripToolStripButton");
            this.StripToolStripButton.Image = global::JalvaVio.Properties.Resources.earthquake;
            this.StripToolStripButton.Name = "StripToolStripButton";
            this.StripToolStripButton.Click += new System.EventHandler(this.GuiStripChart_Click);
            // 
            // jtfaToolStripButton
            // 
            resources.ApplyResources(this.jtfaToolStripButton, "jtfaToolStripButton");
            this.jtfaToolStripButton.Image = global::JalvaVio.Properties.Resources.gradient;
            this.jtfaToolStripButton.Name = "jtfaToolStripButton";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // _guiPreprocessPlugin
            // 
            resources.ApplyResources(this._guiPreprocessPlugin, "_guiPreprocessPlugin");
            this._guiPreprocessPlugin.Image = global::JalvaVio.Properties.Resources.function;
            this._guiPreprocessPlugin.Name = "_guiPreprocessPlugin";
            this._guiPreprocessPlugin.Click += new System.EventHandler(this.GuiPreprocessPlugin_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // _guiSetting
            // 
            resources.ApplyResources(this._guiSetting, "_guiSetting");
            this._guiSetting.Image = global::JalvaVio.Properties.Resources.settings;
            this._guiSetting.Name = "_guiSetting";
            this._guiSetting.Click += new System.EventHandler(this.GuiDisplaySetting_Click);
            // 
            // _guiDockPanel
            // 
            resources.ApplyResources(this._guiDockPanel, "_guiDockPanel");
            this._guiDockPanel.DockBottomPortion = 0.01;
            this._guiDockPanel.DockLeftPortion = 0.01D;
            this._guiDockPanel.DockRightPortion = 0.01D;
            this._guiDockPanel.DockTopPortion = 0.01;
            this._guiDockPanel.Name = "_guiDockPanel";
            // 
            // _bgWorker
            // 
            this._bgWorker.WorkerSupportsCancellation = true;
            this._bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgWorker_DoWork);
            this._bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgWorker_RunWorkerCompleted);
            // 
            // _guiUnixDockContainer
            // 
            this._guiUnixDockContainer.AllowDrop = true;
            resources.ApplyResources(this._guiUnixDockContainer, "_guiUnixDockContainer");
            this._guiUnixDockContainer.Name = "_guiUnixDockContainer";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._guiDockPanel);
            this.splitContainer1.Panel2.Controls.Add(this._guiUnixDockContainer);
            // 
            // _guiStartOrStop
            // 
            this._guiStartOrStop.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this._guiStartOrStop, "_guiStartOrStop");
            this._guiStartOrStop.ForeColor = System.Drawing.Color.SeaGreen;
            this._guiStartOrStop.Image = global::JalvaVio.Properties.Resources.start;
            this._guiStartOrStop.Name = "_guiStartOrStop";
            this._guiStartOrStop.OffForeColor = System.Drawing.Color.Firebrick;
            this._guiStartOrStop.OnForeColor = System.Drawing.Color.SeaGreen;
            this._guiStartOrStop.State = true;
            this._guiStartOrStop.Click += new System.EventHandler(this.GuiStartOrStop_Click);
            // 
            // _guiOneShot
            // 
            resources.ApplyResources(this._guiOneShot, "_guiOneShot");
            this._guiOneShot.ForeColor = System.Drawing.Color.SeaGreen;
            this._guiOneShot.Image = global::JalvaVio.Properties.Resources.single;
            this._guiOneShot.Name = "_guiOneShot";
            this._guiOneShot.OffForeColor = System.Drawing.Color.Firebrick;
            this._guiOneShot.OnForeColor = System.Drawing.Color.SeaGreen;
            this._guiOneShot.State = true;
            this._guiOneShot.Click += new System.EventHandler(this.GuiOneShot_Click);
            // 
            // AIFormPlus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._guiToolStrip);
            this.Name = "AIFormPlus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AIFormPlus_FormClosing);
            this.Load += new System.EventHandler(this.AIFormPlus_Load);
            this.Shown += new System.EventHandler(this.AIFormPlus_Shown);
            this._guiToolStrip.ResumeLayout(false);
            this._guiToolStrip.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region gui
        private ToolStrip _guiToolStrip;
        private WeifenLuo.WinFormsUI.Docking.DockPanel _guiDockPanel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton _guiTimeDomainAnalysis;
        private ToolStripButton _guiFreqDomainAnalysis;
        private ToolStripButton jtfaToolStripButton;
        private TwoStateButton _guiStartOrStop;
        private TwoStateButton _guiOneShot;
        private ToolStripButton StripToolStripButton;
        private BackgroundWorker _bgWorker;
        private ToolStripButton _guiSetting;
        private ToolStripButton _guiPreprocessPlugin;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private DockContainer _guiUnixDockContainer;
        private SplitContainer splitContainer1;
        #endregion
    }
}
