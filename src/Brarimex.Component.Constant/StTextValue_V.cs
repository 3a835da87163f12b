/*
 * Base dialog for constants whose value is typed as free text: it owns the value label, the text
 * box and an ErrorProvider, and leaves placement to subclasses. A subclass either calls the
 * four-argument constructor, which puts one single-line field under the description, or positions
 * the controls itself and then calls InitializeValue. Value always comes back with CRLF line
 * breaks, and errors found by the presenter are shown beside the box through SetValueError and
 * removed with ClearError.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 値を文字列のまま入力する定数の編集画面です。チェックはプレゼンターが行い、
	/// 値の誤りは値の欄の横に表示します。
	/// </summary>
	internal class StTextValue_V : DsEditDialog_V
	{
		protected KryptonLabel kryptonLabel2 = new KryptonLabel();
		protected KryptonTextBox valueText = new KryptonTextBox();
		/// <summary>
		/// Bound to this form through ContainerControl below and used only for valueText.
		/// </summary>
		private ErrorProvider errorProvider;

		// 値の欄とラベルを作ります。置く場所は各画面が決めます
		protected StTextValue_V()
		{
			this.errorProvider = new ErrorProvider(this.components);

			// kryptonLabel2
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(42, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = "値 : ";

			// valueText
			this.valueText.Name = "valueText";
			this.valueText.TabIndex = 0;

			// errorProvider
			this.errorProvider.ContainerControl = this;
		}

		// タイトル、説明、説明欄の枠の高さ、値の欄の幅を受け取り、値の欄を説明欄の下に1行で置きます
		protected StTextValue_V(string title, string description, int groupBoxHeight, int valueWidth)
			: this()
		{
			// For groupBoxHeight 75 and valueWidth 322, the label sits at (12, 101), the box at
			// (80, 99) and is 322 by 22, the buttons start at 141 and the client height is 200.
			this.kryptonLabel2.Location = new Point(12, groupBoxHeight + 26);
			this.valueText.Location = new Point(80, groupBoxHeight + 24);
			this.valueText.Size = new Size(valueWidth, 22);
			this.InitializeValue(title, description, groupBoxHeight, groupBoxHeight + 66, groupBoxHeight + 125);
		}

		// 値を取得または設定します。行は CRLF で区切って渡します (Mono の入力欄は LF で区切ります)
		public string Value
		{
			get
			{
				// Turning CRLF into LF first and then every LF into CRLF avoids doubling, so
				// "a\r\nb\nc" becomes "a\r\nb\r\nc"; a lone CR stays as it is.
				return this.valueText.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
			}
			set
			{
				this.valueText.Text = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			// The presenter sets Value before calling this, so the text is only selected here,
			// never reset.
			this.valueText.Select();
			this.valueText.SelectAll();
		}

		// エラー表示を消去します
		public void ClearError()
		{
			// Passing null clears the message for the value box.
			this.errorProvider.SetError(this.valueText, null);
		}

		// 値のエラーを表示します
		public void SetValueError(string value)
		{
			this.errorProvider.SetError(this.valueText, value);
		}

		// 値の欄とラベルを入力欄として画面部品を配置します
		protected void InitializeValue(string title, string description, int groupBoxHeight, int buttonTop, int clientHeight)
		{
			this.InitializeDialog(title, description, groupBoxHeight, buttonTop, clientHeight, this.valueText, this.kryptonLabel2);
			this.MinimizeBox = false;
		}
	}
}
