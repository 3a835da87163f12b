using System;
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
	class StRelationalOperator_V : DsEditDialog_V, StRelationalOperator_VI
	{
		private KryptonLabel kryptonLabel2 = new KryptonLabel();
		private KryptonComboBox comparationTypeComboBox = new KryptonComboBox();

		// 比較演算子テーブル
		private DataTable comparationTypeTable = new DataTable();

		// コンストラクタです
		public StRelationalOperator_V()
		{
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

			this.InitializeDialog("比較", "比較を行います。\r\n配列の値同士の場合は\r\n配列の各要素ごとの比較結果となります。\r\n配列の値と単体の値の場合は\r\n配列の各要素と単体の値の比較結果となります。", 135, 200, 259, this.comparationTypeComboBox, this.kryptonLabel2);
			this.MinimizeBox = false;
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

		public class ComparationTypeTable
		{
			public const string Name = "Name";
			public const string ComparationType = "ComparationType";
		}
	}
}
