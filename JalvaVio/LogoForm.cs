using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using RenbeTec.EventLogger;

namespace JalvaVio
{
    /// <summary>
    /// LOGO窗体
    /// </summary>
    public partial class LogoForm : Form
    {
		public bool ClickToExit { get; set; }

        public LogoForm()
        {
            InitializeComponent();

            ClickToExit = true;

            versionLabel.BackColor = Color.Transparent;


			// Both texts depend only on the two-letter language code, so any other language gets
			// the English strings.
			var culture = Thread.CurrentThread.CurrentUICulture;
			var version1 = culture.TwoLetterISOLanguageName == "zh" ? "版本" : "Version";
			var version2 = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			var copyright = culture.TwoLetterISOLanguageName == "zh" ? "示例公司 版权所有" : "ZALBERIO. All rights reserved.";

			versionLabel.Text = $@"{version1} : {version2}";
			copyLabel.Text = $@"@ 2024 " + copyright;
		}

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Traces four arcs of 20-pixel bounding squares, which gives corners of radius 10, and
            // joins them into one closed outline.
            var pth = new GraphicsPath();

            pth.AddArc(0, 0, 20, 20, 180, 90);
            pth.AddArc(Width - 20, 0, 20, 20, 270, 90);
            pth.AddArc(Width - 20, Height - 20, 20, 20, 0, 90);
            pth.AddArc(0, Height - 20, 20, 20, 90, 90);
            pth.CloseAllFigures();

            // Sets the window shape to that outline on every paint, so it follows the current
            // Width and Height.
            Region = new Region(pth);

        }

        private void LogoForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refresh makes each label and the form repaint synchronously rather than waiting for
        /// queued paint messages.
        /// </summary>
        private void LogoForm_Shown(object sender, EventArgs e)
        {
            signalPanelLabel.Invalidate();
            signalPanelLabel.Refresh();

            versionLabel.Invalidate();
            versionLabel.Refresh();

            copyLabel.Invalidate();
            copyLabel.Refresh();

            Invalidate();
            Refresh();
        }
    }

}
