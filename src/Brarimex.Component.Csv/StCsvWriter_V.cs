/*
 * A settings dialog for writing CSV files. The user picks an encoding, a delimiter and a quote
 * character from drop-down lists, sets whether a header row is written, and sets a column count.
 * Code that holds the form through StCsvWriter_VI reads and writes these values through its
 * properties, receives the OK and Cancel clicks as Action callbacks, and can show a message in the
 * status strip. Initialize binds the three lists to tables built by CsvUtils, so it has to run
 * before those lists' values can be set or read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Brarimex.Component.Csv
{
	// StCsvWriterのビューのインターフェースです。
	interface StCsvWriter_VI : Brarimex.Design.EditForm.DsEditForm_VI
	{
		// ＯＫボタンを押した時のイベントを取得または設定します
		Action OkButton_Click{ set; }

		// キャンセルボタンを押した時のイベントを取得または設定します
		Action CancelButton_Click { set; }

		// ステータス領域に表示するメッセージを取得または設定します
		string Message { set; }

		// 文字コードを取得または設定します
		System.Text.Encoding Encoding { get; set; }

		// ヘッダの有無を取得または設定します
		bool HasHeader { get; set; }

		// 区切り文字を取得または設定します
		char Delimiter { get; set; }

		// 囲み文字を取得または設定します
		char Quote { get; set; }

		// 書き込む列数を取得または設定します
		int ColumnLength { get; set; }
	}

	// StCsvWriterのビューです
	class StCsvWriter_V : Brarimex.Design.EditForm.DsEditForm_V, StCsvWriter_VI
	{
		/// <summary>
		/// These hold the EventHandler wrappers built from the Action callbacks, so that each
		/// setter can detach the earlier wrapper.
		/// </summary>
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		protected GroupBox groupBox1;
		protected ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		protected ComponentFactory.Krypton.Toolkit.KryptonCheckButton hasHeaderCheckButton;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox encodingComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
		protected ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown columnLengthUpDown;
		protected ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox quoteComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox delimiterComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;

		// 文字コードテーブル
		private DataTable encodingTable = new DataTable();

		// 区切り文字テーブル
		private DataTable delimiterTable = new DataTable();

		// 囲み文字テーブル
		private DataTable quoteTable = new DataTable();

		// コンストラクタです
		public StCsvWriter_V()
		{
			InitializeComponent();
		}

		// ＯＫボタンを押した時のイベントを取得または設定します
		public Action OkButton_Click
		{
			set
			{
				// Detach the wrapper stored by the previous assignment before attaching a new one,
				// so assigning again replaces the handler instead of adding a second one. The
				// first time the field is null, and removing null does nothing.
				this.okButton.Click -= okButton_Click;
				// The Action is wrapped to fit EventHandler, and the wrapper is kept in a field so
				// the next assignment can detach it.
				this.okButton_Click = (sender, e) => value();
				// The OK button is also the form's AcceptButton, so pressing Enter runs this
				// callback as well.
				this.okButton.Click += okButton_Click;
			}
		}

		// キャンセルボタンを押した時のイベントを取得または設定します
		public Action CancelButton_Click
		{
			set
			{
				// This uses the same replace-rather-than-add pattern as OkButton_Click. The cancel
				// button has DialogResult.Cancel and is the form's CancelButton, so when the form
				// is shown as a dialog, a click or Escape also closes it.
				this.cancelButton.Click -= cancelButton_Click;
				this.cancelButton_Click = (sender, e) => value();
				this.cancelButton.Click += cancelButton_Click;
			}
		}

		// ステータス領域に表示するメッセージを取得または設定します
		public string Message
		{
			set
			{
				// The status label's text is drawn in red, and the label starts out showing "---".
				statusLabel.Text = value;
			}
		}

		// 文字コードを取得または設定します
		public System.Text.Encoding Encoding
		{
			get
			{
				// Returns null when the selected value is not an Encoding.
				return this.encodingComboBox.SelectedValue as System.Text.Encoding;
			}
			set
			{
				this.encodingComboBox.SelectedValue = value;
			}
		}
		
		// ヘッダの有無を取得または設定します
		public bool HasHeader
		{
			get
			{
				return this.hasHeaderCheckButton.Checked;
			}
			set
			{
				this.hasHeaderCheckButton.Checked = value;
			}
		}
		
		// 区切り文字を取得または設定します
		public char Delimiter
		{
			// If the selected value is ",", this returns ','. A null or empty selected value makes
			// the cast or the indexing throw.
			get
			{
				// The selected value is a string from the delimiter table, and its first character
				// is returned.
				return ((string)this.delimiterComboBox.SelectedValue)[0];
			}
			set
			{
				// The table's value column holds strings, so the char is converted to a string to
				// match an entry.
				this.delimiterComboBox.SelectedValue = value.ToString();
			}
		}

		// 囲み文字を取得または設定します
		public char Quote
		{
			get
			{
				// This works like Delimiter: the first character of the selected string from the
				// quote table is returned.
				return ((string)this.quoteComboBox.SelectedValue)[0];
			}
			set
			{
				this.quoteComboBox.SelectedValue = value.ToString();
			}
		}

		// 書き込む列数を取得または設定します
		public int ColumnLength
		{
			get
			{
				// The up-down's minimum is 1, so this is at least 1.
				return Decimal.ToInt32(this.columnLengthUpDown.Value);
			}
			set
			{
				// The int converts implicitly to decimal. The value has to fall within the
				// up-down's range, whose minimum is set to 1 in InitializeComponent.
				this.columnLengthUpDown.Value = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			// This gives the encoding list the initial focus, the first of the settings on the
			// form.
			this.encodingComboBox.Focus();
			// The tables must be bound before the property setters run, or SelectedValue has no
			// entries to match.
			this.InitializeEncodingComboBox();
			this.InitializeDelimiterComboBox();
			this.InitializeQuoteComboBox();

			// Set the text once to match the initial checked state, then keep it in sync on every
			// change.
			UpdateHasHeaderCheckButtonText();
			// The handler is attached here and not in InitializeComponent, so the button text
			// follows the checked state only after Initialize has run.
			this.hasHeaderCheckButton.CheckedChanged += (sender, e) => UpdateHasHeaderCheckButtonText();
		}

		// 文字コードコンボボックスを初期化します
		private void InitializeEncodingComboBox()
		{
			// Each call replaces the empty DataTable that the field was given at construction with
			// the table from CsvUtils.
			this.encodingTable = CsvUtils.CreateEncodingTable();
			this.encodingComboBox.DataSource = this.encodingTable;
			// These names must match column names in the table from CsvUtils.
			this.encodingComboBox.DisplayMember = CsvUtils.EncodingTable.Name;
			this.encodingComboBox.ValueMember = CsvUtils.EncodingTable.Encoding;
		}

		// 区切り文字コンボボックスを初期化します
		private void InitializeDelimiterComboBox()
		{
			// The delimiter values are strings in the table, which is why the Delimiter property
			// converts between char and string.
			this.delimiterTable = CsvUtils.CreateDelimiterTable();
			this.delimiterComboBox.DataSource = this.delimiterTable;
			this.delimiterComboBox.DisplayMember = CsvUtils.DelimiterTable.Name;
			this.delimiterComboBox.ValueMember = CsvUtils.DelimiterTable.Delimiter;
		}

		// 囲み文字コンボボックスを初期化します
		private void InitializeQuoteComboBox()
		{
			this.quoteTable = CsvUtils.CreateQuoteTable();
			this.quoteComboBox.DataSource = this.quoteTable;
			this.quoteComboBox.DisplayMember = CsvUtils.QuoteTable.Name;
			this.quoteComboBox.ValueMember = CsvUtils.QuoteTable.Quote;
		}

		// ヘッダチェックボタンのテキストを更新します
		protected virtual void UpdateHasHeaderCheckButtonText()
		{
			// Checked shows "書き込む" (write), and unchecked shows "書き込まない" (don't write). Because
			// the method is virtual, a derived view can change these texts.
			this.hasHeaderCheckButton.Text = this.hasHeaderCheckButton.Checked ? "書き込む" : "書き込まない";
		}

		// リソースをクリーンアップする
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only when Dispose is called explicitly and not
			// from a finalizer. Base disposal then releases the controls.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 画面部品を初期化します
		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.hasHeaderCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.encodingComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.columnLengthUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.quoteComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.delimiterComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			((ISupportInitialize)this.encodingComboBox).BeginInit();
			((ISupportInitialize)this.quoteComboBox).BeginInit();
			((ISupportInitialize)this.delimiterComboBox).BeginInit();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.kryptonLabel1);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 136);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "CSV書き込み";

			// kryptonLabel1
			this.kryptonLabel1.Location = new Point(6, 25);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new Size(369, 100);
			this.kryptonLabel1.TabIndex = 3;
			this.kryptonLabel1.Values.Text = "CSVファイルへ書き込みます。\r\n「文字コード」にはファイルの文字コードを指定してください。\r\n「区切り文字」には列の区切り文字を指定してください。\r\n「囲み文字」には値の囲み文字を指定してください。\r\n「ヘッダ」にチェックすると１行目にヘッダを出力します。\r\n書き込めるデータは文字列型のみです。";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 349);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 21;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// hasHeaderCheckButton
			this.hasHeaderCheckButton.Location = new Point(116, 235);
			this.hasHeaderCheckButton.Name = "hasHeaderCheckButton";
			this.hasHeaderCheckButton.Size = new Size(105, 28);
			this.hasHeaderCheckButton.TabIndex = 28;
			this.hasHeaderCheckButton.Values.Text = "書き込まない";

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 240);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(54, 20);
			this.kryptonLabel2.TabIndex = 27;
			this.kryptonLabel2.Values.Text = "ヘッダ : ";

			// encodingComboBox
			this.encodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.encodingComboBox.DropDownWidth = 150;
			this.encodingComboBox.Location = new Point(116, 154);
			this.encodingComboBox.Name = "encodingComboBox";
			this.encodingComboBox.Size = new Size(150, 21);
			this.encodingComboBox.TabIndex = 26;

			// kryptonLabel3
			this.kryptonLabel3.Location = new Point(12, 154);
			this.kryptonLabel3.Name = "kryptonLabel3";
			this.kryptonLabel3.RightToLeft = RightToLeft.No;
			this.kryptonLabel3.Size = new Size(78, 20);
			this.kryptonLabel3.TabIndex = 25;
			this.kryptonLabel3.Values.Text = "文字コード : ";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, 318);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 24;
			this.cancelButton.Values.Text = "キャンセル";

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 318);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 23;
			this.okButton.Values.Text = "OK";

			// columnLengthUpDown
			this.columnLengthUpDown.Location = new Point(116, 269);
			this.columnLengthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.columnLengthUpDown.Name = "columnLengthUpDown";
			this.columnLengthUpDown.RightToLeft = RightToLeft.No;
			this.columnLengthUpDown.Size = new Size(90, 22);
			this.columnLengthUpDown.TabIndex = 30;
			this.columnLengthUpDown.TextAlign = HorizontalAlignment.Right;
			this.columnLengthUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

			// kryptonLabel4
			this.kryptonLabel4.Location = new Point(12, 271);
			this.kryptonLabel4.Name = "kryptonLabel4";
			this.kryptonLabel4.RightToLeft = RightToLeft.No;
			this.kryptonLabel4.Size = new Size(91, 20);
			this.kryptonLabel4.TabIndex = 29;
			this.kryptonLabel4.Values.Text = "書き込み列数 : ";

			// quoteComboBox
			this.quoteComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.quoteComboBox.DropDownWidth = 150;
			this.quoteComboBox.Location = new Point(116, 208);
			this.quoteComboBox.Name = "quoteComboBox";
			this.quoteComboBox.Size = new Size(192, 21);
			this.quoteComboBox.TabIndex = 34;

			// kryptonLabel6
			this.kryptonLabel6.Location = new Point(12, 209);
			this.kryptonLabel6.Name = "kryptonLabel6";
			this.kryptonLabel6.RightToLeft = RightToLeft.No;
			this.kryptonLabel6.Size = new Size(66, 20);
			this.kryptonLabel6.TabIndex = 33;
			this.kryptonLabel6.Values.Text = "囲み文字 : ";

			// delimiterComboBox
			this.delimiterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.delimiterComboBox.DropDownWidth = 150;
			this.delimiterComboBox.Location = new Point(116, 181);
			this.delimiterComboBox.Name = "delimiterComboBox";
			this.delimiterComboBox.Size = new Size(150, 21);
			this.delimiterComboBox.TabIndex = 31;

			// kryptonLabel5
			this.kryptonLabel5.Location = new Point(12, 182);
			this.kryptonLabel5.Name = "kryptonLabel5";
			this.kryptonLabel5.RightToLeft = RightToLeft.No;
			this.kryptonLabel5.Size = new Size(78, 20);
			this.kryptonLabel5.TabIndex = 32;
			this.kryptonLabel5.Values.Text = "区切り文字 : ";

			// StCsvWriter_V
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 372);
			this.Controls.Add(this.quoteComboBox);
			this.Controls.Add(this.kryptonLabel6);
			this.Controls.Add(this.delimiterComboBox);
			this.Controls.Add(this.kryptonLabel5);
			this.Controls.Add(this.columnLengthUpDown);
			this.Controls.Add(this.kryptonLabel4);
			this.Controls.Add(this.hasHeaderCheckButton);
			this.Controls.Add(this.kryptonLabel2);
			this.Controls.Add(this.encodingComboBox);
			this.Controls.Add(this.kryptonLabel3);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "StCsvWriter_V";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "CSV書き込み";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((ISupportInitialize)this.encodingComboBox).EndInit();
			((ISupportInitialize)this.quoteComboBox).EndInit();
			((ISupportInitialize)this.delimiterComboBox).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
