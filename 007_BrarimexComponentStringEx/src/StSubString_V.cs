using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.StringEx {
    /// <summary>
    /// 部分文字列コンポーネントの詳細情報画面です。
    /// </summary>
    internal class StSubString_V : DsEditForm_V, StSubString_VI {
        private EventHandler okButton_Click;
        private EventHandler cancelButton_Click;

        private IContainer components;
        private GroupBox groupBox1;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel3;
        private KryptonCheckButton beginIndexCheckButton;
        private KryptonCheckButton lengthCheckButton;
        private KryptonButton okButton;
        private KryptonButton cancelButton;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;

        public StSubString_V() {
            this.InitializeComponent();
        }

        public Action OkButton_Click {
            set {
                this.okButton.Click -= this.okButton_Click;
                this.okButton_Click = (sender, e) => value();
                this.okButton.Click += this.okButton_Click;
            }
        }

        public Action CancelButton_Click {
            set {
                this.cancelButton.Click -= this.cancelButton_Click;
                this.cancelButton_Click = (sender, e) => value();
                this.cancelButton.Click += this.cancelButton_Click;
            }
        }

        public string Message {
            set { this.statusLabel.Text = value; }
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
            this.UpdateCheckButtonText();
            this.beginIndexCheckButton.CheckedChanged += (sender, e) => this.UpdateCheckButtonText();
            this.lengthCheckButton.CheckedChanged += (sender, e) => this.UpdateCheckButtonText();
        }

        private void UpdateCheckButtonText() {
            this.beginIndexCheckButton.Text = this.beginIndexCheckButton.Checked ? "指定する" : "指定しない";
            this.lengthCheckButton.Text = this.lengthCheckButton.Checked ? "指定する" : "指定しない";
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonLabel3 = new KryptonLabel();
            this.beginIndexCheckButton = new KryptonCheckButton();
            this.lengthCheckButton = new KryptonCheckButton();
            this.okButton = new KryptonButton();
            this.cancelButton = new KryptonButton();
            this.statusStrip = new StatusStrip();
            this.statusLabel = new ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.kryptonLabel1);
            this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(410, 95);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "部分文字列";
            //
            // kryptonLabel1
            //
            this.kryptonLabel1.Location = new Point(6, 25);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(398, 60);
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = "データの文字列から部分文字列を取り出します。\r\n「開始位置」「長さ」を指定すると、それぞれの入力端子が追加されます。\r\n指定しない場合、開始位置は先頭、長さは末尾までです。";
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
            //
            // okButton
            //
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(203, 200);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(105, 28);
            this.okButton.TabIndex = 2;
            this.okButton.Values.Text = "OK";
            //
            // cancelButton
            //
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(317, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(105, 28);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Values.Text = "キャンセル";
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
            this.statusStrip.Location = new Point(0, 236);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(434, 23);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 23;
            //
            // statusLabel
            //
            this.statusLabel.ForeColor = Color.Red;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(23, 18);
            this.statusLabel.Text = "---";
            //
            // StSubString_V
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(7F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(434, 259);
            this.Controls.Add(this.beginIndexCheckButton);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.lengthCheckButton);
            this.Controls.Add(this.kryptonLabel3);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StSubString_V";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "部分文字列";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
