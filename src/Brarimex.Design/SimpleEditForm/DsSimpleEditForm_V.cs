using System.Drawing;
using Brarimex.Design.EditForm;

namespace Brarimex.Design.SimpleEditForm
{
	// DsSimpleEditFormのビューです
	public class DsSimpleEditForm_V : DsEditDialog_V, DsSimpleEditForm_VI
	{
		// コンストラクタです
		public DsSimpleEditForm_V()
		{
			this.InitializeDialog(null, null, 76, 100, 158);
		}

		// 説明欄の高さを設定します; the group box and the form follow it, and the anchored buttons
		// keep their place at the bottom.
		public FormSize FormSize
		{
			set
			{
				int height = GetDescriptionHeight(value);
				this.descriptionLabel.Height = height;
				this.groupBox1.Height = height + 36;
				this.ClientSize = new Size(this.ClientSize.Width, this.groupBox1.Bottom + 12 + this.okButton.Height + 8 + this.statusStrip.Height);
			}
		}

		// 説明を設定します
		public string DescriptionLabel
		{
			set
			{
				this.descriptionLabel.Values.Text = value;
			}
		}

		// 説明欄の高さを返します
		private static int GetDescriptionHeight(FormSize size)
		{
			switch (size) {
				case FormSize.Size080:
					return 80;
				case FormSize.Medium:
					return 110;
				case FormSize.TextArea_nVariable:
					return 200;
				default:
					return 40;
			}
		}
	}
}
