/*
 * A toolbar button whose State flag picks one of two text-and-colour pairs, by default green ON
 * and red OFF. Only the State setter copies a pair onto Text and ForeColor. Changes to OnText,
 * OffText, the colours or the localized texts therefore show only at the next State assignment.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenbeTec.GUI.Public
{
	/// <summary>
	/// 两种状态的按钮：通过State属性来切换按钮的状态及对应的文本和文本颜色
	/// 不支持指定多语言文本：使用本地化代替：SetLocalizedTexts(resources)
	/// </summary>
	public class TwoStateButton : ToolStripButton
	{
		private IContainer components;

		private bool _state = false;
		[Category("Appearance")]
		[Description("按钮的状态")]
		public bool State
		{
			get => _state;
            set
			{
				// The pair is applied on every assignment, even when the value is unchanged, so
				// re-assigning State is how edits to the texts or colours get refreshed.
				this._state = value;
				if (this._state)
				{
					Text = this._onText;
					this.ForeColor = this._onForeColor;
				}
				else
				{
					Text = this._offText;
					this.ForeColor = this._offForeColor;
				}
			}
		}

		private string _onText = "ON";
		[Category("Appearance")]
		[Description("状态为ON时的文本")]
		[Localizable(true)]
		public string OnText
		{
			get => _onText;
			set => _onText = value;
		}

		private string _offText = "OFF";
		[Category("Appearance")]
		[Description("状态为OFF时的文本")]
		[Localizable(true)]
		public string OffText
		{
			get => _offText;
			set { _offText = value; }
		}

		private Color _onForeColor = Color.Green;
		[Category("Appearance")]
		[Description("状态为ON时的文本颜色")]
		public Color OnForeColor
		{
			get => _onForeColor;
			set
			{
				this._onForeColor = value;
			}
		}

		private Color _offForeColor = Color.Red;
		[Category("Appearance")]
		[Description("状态为OFF时的文本颜色")]
		public Color OffForeColor
		{
			get => _offForeColor;
			set
			{
				this._offForeColor = value;
			}
		}

		public TwoStateButton()
		{
			InitializeComponent();
		}

		public TwoStateButton(IContainer container)
		{
			// Adding itself to the container lets the container dispose the button along with its
			// other components.
			container.Add(this);

			InitializeComponent();
		}

        /// <summary>
		/// 设置本地化文本:通过资源设置文本
		/// </summary>
		/// <param name="resources"></param>
		public void SetLocalizedTexts(ComponentResourceManager resources)
		{
			// ResourceManager.GetString returns null for a missing key, and that null becomes the
			// displayed text on the next State change.
			_onText = resources.GetString("OnText");
			_offText = resources.GetString("OffText");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
