using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    /// <summary>
    /// Acts as a toolbar button with an on/off State that picks its caption and text colour from
    /// one of two text/colour pairs. Only the State setter applies these values. Changing OnText,
    /// OffText or the colours, or loading localized texts, takes effect the next time State is
    /// assigned. The container constructor lets a form's component container dispose the button
    /// along with the form.
    /// </summary>
    public class TwoStateButton : ToolStripButton
    {
        private bool _state;
        private string _onText = "ON";
        private string _offText = "OFF";
        private Color _onForeColor = Color.Green;
        private Color _offForeColor = Color.Red;
        private IContainer components;

        public TwoStateButton()
        {
            InitializeComponent();
        }

        public TwoStateButton(IContainer container)
        {
            // Adding to the container ties the button's disposal to its owner's.
            container.Add(this);
            InitializeComponent();
        }


        [Category("Appearance"), Description("按钮的状态")]
        public bool State
        {
            get
            {
                return _state;
            }
            set
            {
                // Text and ForeColor are set on every assignment, even when the value does not
                // change. True uses the On pair and false uses the Off pair.
                _state = value;
                if (_state)
                {
                    Text = OnText;
                    ForeColor = _onForeColor;
                }
                else
                {
                    Text = OffText;
                    ForeColor = _offForeColor;
                }
            }
        }

        [Category("Appearance"), Description("状态为ON时的文本"), Localizable(true)]
        public string OnText { get { return _onText; } set { _onText = value; } }

        [Category("Appearance"), Description("状态为OFF时的文本"), Localizable(true)]
        public string OffText { get { return _offText; } set { _offText = value; } }

        [Category("Appearance"), Description("状态为ON时的文本颜色")]
        public Color OnForeColor { get { return _onForeColor; } set { _onForeColor = value; } }

        [Category("Appearance"), Description("状态为OFF时的文本颜色")]

        public Color OffForeColor { get { return _offForeColor; } set { _offForeColor = value; } }

        public void SetLocalizedTexts(ComponentResourceManager resources)
        {
            // Reads the "OnText" and "OffText" resource strings into the fields. State must be
            // assigned afterwards for the new text to show.
            _onText = resources.GetString("OnText");
            _offText = resources.GetString("OffText");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
