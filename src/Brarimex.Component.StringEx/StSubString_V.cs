/*
 * An edit dialog for the substring component, in which two toggle buttons choose whether the
 * component gets an input port for the start position and one for the length. The constructor
 * places the toggles and their labels, then hands them with the title and help text to the base
 * dialog's InitializeDialog. HasBeginIndex and HasLength read and write the toggles' checked state
 * directly, so the buttons hold the only copy of these two choices. Initialize focuses the first
 * toggle and keeps each button's caption in step with its state.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.StringEx {
    /// <summary>
    /// 部分文字列コンポーネントの詳細情報画面です。
    /// </summary>
    internal class StSubString_V : DsEditDialog_V, StSubString_VI {
        private KryptonLabel kryptonLabel2 = new KryptonLabel();
        private KryptonLabel kryptonLabel3 = new KryptonLabel();
        /// <summary>
        /// Tab indices 0 and 1 put these toggles first in the tab order, ahead of the labels at 21
        /// and 22.
        /// </summary>
        private KryptonCheckButton beginIndexCheckButton = new KryptonCheckButton();
        private KryptonCheckButton lengthCheckButton = new KryptonCheckButton();

        public StSubString_V() {
            //
            // kryptonLabel2
            //
            this.kryptonLabel2.Location = new Point(12, 127);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.RightToLeft = RightToLeft.No;
            this.kryptonLabel2.Size = new Size(98, 20);
            this.kryptonLabel2.TabIndex = 21;
            this.kryptonLabel2.Values.Text = "開始位置 : ";
            //
            // beginIndexCheckButton
            //
            this.beginIndexCheckButton.Location = new Point(116, 123);
            this.beginIndexCheckButton.Name = "beginIndexCheckButton";
            this.beginIndexCheckButton.Size = new Size(105, 28);
            this.beginIndexCheckButton.TabIndex = 0;
            // This starting caption matches an unchecked toggle; UpdateCheckButtonText takes over
            // once Initialize runs.
            this.beginIndexCheckButton.Values.Text = "指定しない";
            //
            // kryptonLabel3
            //
            this.kryptonLabel3.Location = new Point(12, 161);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.RightToLeft = RightToLeft.No;
            this.kryptonLabel3.Size = new Size(98, 20);
            this.kryptonLabel3.TabIndex = 22;
            this.kryptonLabel3.Values.Text = "長さ : ";
            //
            // lengthCheckButton
            //
            this.lengthCheckButton.Location = new Point(116, 157);
            this.lengthCheckButton.Name = "lengthCheckButton";
            this.lengthCheckButton.Size = new Size(105, 28);
            this.lengthCheckButton.TabIndex = 1;
            this.lengthCheckButton.Values.Text = "指定しない";

            this.InitializeDialog("部分文字列", "データの文字列から部分文字列を取り出します。\r\n「開始位置」「長さ」を指定すると、それぞれの入力端子が追加されます。\r\n指定しない場合、開始位置は先頭、長さは末尾までです。", 95, 200, 259, this.beginIndexCheckButton, this.kryptonLabel2, this.lengthCheckButton, this.kryptonLabel3);
        }

        /// <summary>
        /// 開始位置の入力端子を持つかどうかを取得または設定します。
        /// </summary>
        public bool HasBeginIndex {
            get { return this.beginIndexCheckButton.Checked; }
            set { this.beginIndexCheckButton.Checked = value; }
        }

        /// <summary>
        /// 長さの入力端子を持つかどうかを取得または設定します。
        /// </summary>
        public bool HasLength {
            get { return this.lengthCheckButton.Checked; }
            set { this.lengthCheckButton.Checked = value; }
        }

        /// <summary>
        /// The button texts follow the checked state, including values the presenter sets after
        /// this call.
        /// </summary>
        public override void Initialize() {
            this.beginIndexCheckButton.Focus();
            // Runs once before the handlers are attached, so a value set before Initialize, such
            // as HasLength = true, already shows 指定する.
            this.UpdateCheckButtonText();
            this.beginIndexCheckButton.CheckedChanged += (sender, e) => this.UpdateCheckButtonText();
            this.lengthCheckButton.CheckedChanged += (sender, e) => this.UpdateCheckButtonText();
        }

        private void UpdateCheckButtonText() {
            // Both captions are recomputed from their own toggles on every change, so each stays
            // right whichever button fired; a checked toggle reads 指定する and an unchecked one
            // 指定しない.
            this.beginIndexCheckButton.Text = this.beginIndexCheckButton.Checked ? "指定する" : "指定しない";
            this.lengthCheckButton.Text = this.lengthCheckButton.Checked ? "指定する" : "指定しない";
        }
    }
}
