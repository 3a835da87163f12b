using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Math
{
	// StRelationalOperatorのビューのインターフェースです。
	interface StRelationalOperator_VI : DsEditForm_VI
	{
		// 比較演算子を取得または設定します
		MdRelationalOperator.ComparationType ComparationType { get; set; }
	}

	// 比較コンポーネントのビューです。
	class StRelationalOperator_V : DsEditForm_V, StRelationalOperator_VI
	{
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		private GroupBox groupBox1;
		private KryptonLabel kryptonLabel1;
		private KryptonLabel kryptonLabel2;
		private KryptonComboBox comparationTypeComboBox;
		private KryptonButton okButton;
		private KryptonButton cancelButton;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;

		// 比較演算子テーブル
		private DataTable comparationTypeTable = new DataTable();

		// コンストラクタです
		public StRelationalOperator_V()
		{
			this.InitializeComponent();
		}

		// ＯＫボタンを押した時のイベントを設定します
		public Action OkButton_Click
		{
			set
			{
				this.okButton.Click -= this.okButton_Click;
				this.okButton_Click = (sender, e) => value();
				this.okButton.Click += this.okButton_Click;
			}
		}

		// キャンセルボタンを押した時のイベントを設定します
		public Action CancelButton_Click
		{
			set
			{
				this.cancelButton.Click -= this.cancelButton_Click;
				this.cancelButton_Click = (sender, e) => value();
				this.cancelButton.Click += this.cancelButton_Click;
			}
		}

		// ステータス領域に表示するメッセージを設定します
		public string Message
		{
			set
			{
				this.statusLabel.Text = value;
			}
		}

		/// <summary>
		/// Valid only after Initialize has bound the table; before that SelectedValue is null.
		/// </summary>
		public MdRelationalOperator.ComparationType ComparationType
		{
			get
			{
				return (MdRelationalOperator.ComparationType)this.comparationTypeComboBox.SelectedValue;
			}
			set
			{
				this.comparationTypeComboBox.SelectedValue = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			this.comparationTypeComboBox.Focus();
			this.comparationTypeTable = this.CreateComparationTypeTable();
			this.comparationTypeComboBox.DataSource = this.comparationTypeTable;
			this.comparationTypeComboBox.DisplayMember = ComparationTypeTable.Name;
			this.comparationTypeComboBox.ValueMember = ComparationTypeTable.ComparationType;
		}

		/// <summary>
		/// One row per operator, shown with the same symbol the block draws; row order sets the
		/// dropdown order. The operator column is typed object because Mono stores an enum-typed
		/// column as int, which an enum SelectedValue then never matches.
		/// </summary>
		private DataTable CreateComparationTypeTable()
		{
			var table = new DataTable();
			table.Columns.Add(ComparationTypeTable.Name, typeof(string));
			table.Columns.Add(ComparationTypeTable.ComparationType, typeof(object));
			foreach (MdRelationalOperator.ComparationType type in Enum.GetValues(typeof(MdRelationalOperator.ComparationType))) {
				table.Rows.Add(MdRelationalOperator.ToString(type), type);
			}
			return table;
		}

		// リソースをクリーンアップします
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 画面部品を初期化します
		private void InitializeComponent()
		{
			this.components = new Container();
			this.groupBox1 = new GroupBox();
			this.kryptonLabel1 = new KryptonLabel();
			this.kryptonLabel2 = new KryptonLabel();
			this.comparationTypeComboBox = new KryptonComboBox();
			this.okButton = new KryptonButton();
			this.cancelButton = new KryptonButton();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			((ISupportInitialize)this.comparationTypeComboBox).BeginInit();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.kryptonLabel1);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 135);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "比較";

			// kryptonLabel1
			this.kryptonLabel1.Location = new Point(6, 25);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new Size(398, 100);
			this.kryptonLabel1.TabIndex = 3;
			this.kryptonLabel1.Values.Text = "比較を行います。\r\n配列の値同士の場合は\r\n配列の各要素ごとの比較結果となります。\r\n配列の値と単体の値の場合は\r\n配列の各要素と単体の値の比較結果となります。";

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 160);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(78, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = "比較演算子 : ";

			// comparationTypeComboBox
			this.comparationTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comparationTypeComboBox.DropDownWidth = 150;
			this.comparationTypeComboBox.Location = new Point(116, 159);
			this.comparationTypeComboBox.Name = "comparationTypeComboBox";
			this.comparationTypeComboBox.Size = new Size(150, 21);
			this.comparationTypeComboBox.TabIndex = 0;

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 200);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 1;
			this.okButton.Values.Text = "OK";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, 200);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Values.Text = "キャンセル";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 236);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 22;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// StRelationalOperator_V
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 259);
			this.Controls.Add(this.comparationTypeComboBox);
			this.Controls.Add(this.kryptonLabel2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StRelationalOperator_V";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "比較";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((ISupportInitialize)this.comparationTypeComboBox).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public class ComparationTypeTable
		{
			public const string Name = "Name";
			public const string ComparationType = "ComparationType";
		}
	}
}
