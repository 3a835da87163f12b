/*
 * A Windows Forms dialog that edits a random-number setting: an output count, a mode picked from a
 * three-row table, and minimum and maximum fields. Values go in and out as raw strings through
 * properties, and the form parses none of them; callers report problems back through the
 * Set...Error methods and the Message property. The OK and Cancel actions are injected as Action
 * delegates through write-only properties. Initialize must run after construction, because it
 * binds the mode list that RandomType reads and sets which fields are enabled; later selection
 * changes run UpdateText again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Math {
    internal class StRandom_V : DsEditForm_V, StRandom_VI {
        /// <summary>
        /// Holds the wrapper currently attached to okButton.Click. It is null before the first
        /// assignment, and removing a null handler with -= does nothing, so the first assignment
        /// needs no special case.
        /// </summary>
        private EventHandler okButton_Click;
        private EventHandler cancelButton_Click;
        private IContainer components;
        private GroupBox groupBox1;
        private KryptonLabel kryptonLabel1;
        private ToolStripStatusLabel statusLabel;
        private StatusStrip statusStrip;
        private KryptonLabel kryptonLabel3;
        private ErrorProvider errorProvider;
        private KryptonButton cancelButton;
        private KryptonButton okButton;
        private KryptonTextBox maxValueText;
        private KryptonTextBox minValueText;
        private KryptonComboBox randomTypeComboBox;
        private KryptonLabel kryptonLabel4;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel5;
        private KryptonTextBox lengthText;
        /// <summary>
        /// Replaced by the populated table when Initialize runs.
        /// </summary>
        private DataTable randomTypeTable = new DataTable();

        public StRandom_V() {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; the text shows in red in the status strip at the bottom of the form.
        /// </summary>
        public string Message {
            set { statusLabel.Text = value; }
        }

        /// <summary>
        /// Returned unparsed; MaxLength caps entry at 11 characters, as it does for both bound
        /// fields.
        /// </summary>
        public string Length {
            get { return lengthText.Text; }
            set { lengthText.Text = value; }
        }

        public string MinValue {
            get { return minValueText.Text; }
            set { minValueText.Text = value; }
        }

        public string MaxValue {
            get { return maxValueText.Text; }
            set { maxValueText.Text = value; }
        }

        /// <summary>
        /// Valid only after Initialize has bound the data source. Before that SelectedValue is null
        /// and the unboxing cast throws.
        /// </summary>
        public MdRandom.RandomType RandomType {
            get { return (MdRandom.RandomType)randomTypeComboBox.SelectedValue; }
            // After Initialize, a set that changes the selection raises SelectedIndexChanged, so
            // UpdateText refreshes the enabled state.
            set { randomTypeComboBox.SelectedValue = value; }
        }

        /// <summary>
        /// Each assignment unhooks the previous wrapper before adding the new one, so assigning
        /// twice still runs only the latest action once per click. The wrapper is kept in a field
        /// because an anonymous delegate cannot be removed otherwise.
        /// </summary>
        public Action OkButton_Click {
            set {
                okButton.Click -= okButton_Click;
                // The wrapper captures the action from this assignment, so each click calls the
                // action passed most recently.
                okButton_Click = delegate { value(); };
                okButton.Click += okButton_Click;
            }
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so a click
        /// or the Escape key closes the dialog after this action runs.
        /// </summary>
        public Action CancelButton_Click {
            set {
                cancelButton.Click -= cancelButton_Click;
                cancelButton_Click = delegate { value(); };
                cancelButton.Click += cancelButton_Click;
            }
        }

        /// <summary>
        /// The table must be bound before UpdateText runs, because UpdateText reads RandomType.
        /// </summary>
        public override void Initialize() {
            InitializeRandomTypeComboBox();
            // The handler is added after binding, so binding's own selection does not trigger it;
            // the explicit call below sets the starting state instead.
            randomTypeComboBox.SelectedIndexChanged += (sender, e) => UpdateText();
            UpdateText();
        }

        /// <summary>
        /// A null message removes the error icon beside each field.
        /// </summary>
        public void ClearError() {
            errorProvider.SetError(lengthText, null);
            errorProvider.SetError(minValueText, null);
            errorProvider.SetError(maxValueText, null);
        }

        /// <summary>
        /// A non-empty string shows an error icon beside the count field with that text as its
        /// tooltip, and ClearError removes it.
        /// </summary>
        public void SetLengthError(string value) {
            errorProvider.SetError(lengthText, value);
        }

        public void SetMinValueError(string value) {
            errorProvider.SetError(minValueText, value);
        }

        public void SetMaxValueError(string value) {
            errorProvider.SetError(maxValueText, value);
        }

        /// <summary>
        /// The bound fields are editable only for MinMax. None and ExternalMinMax, like any other
        /// value, leave them disabled.
        /// </summary>
        internal void UpdateText() {
            // For example, selecting MinMax sets this to true and enables both bound fields;
            // lengthText is never touched here, so the count stays editable in every mode.
            bool enabled = false;
            if (RandomType == MdRandom.RandomType.None) {
                enabled = false;
            } else if (RandomType == MdRandom.RandomType.MinMax) {
                enabled = true;
            } else if (RandomType == MdRandom.RandomType.ExternalMinMax) {
                enabled = false;
            }
            minValueText.Enabled = enabled;
            maxValueText.Enabled = enabled;
        }

        /// <summary>
        /// DisplayMember and ValueMember must match the column names built in
        /// CreateRandomTypeTable. Both use the RandomTypeTable constants to keep them in step.
        /// </summary>
        private void InitializeRandomTypeComboBox() {
            randomTypeTable = CreateRandomTypeTable();
            // Binding a table with rows selects the first row, so the mode starts as None unless
            // RandomType is set afterwards.
            randomTypeComboBox.DataSource = randomTypeTable;
            randomTypeComboBox.DisplayMember = RandomTypeTable.Name;
            randomTypeComboBox.ValueMember = RandomTypeTable.RandomType;
        }

        /// <summary>
        /// Row order sets the dropdown order. The mode column is typed object because Mono stores
        /// an enum-typed column as int, which an enum SelectedValue then never matches.
        /// </summary>
        private DataTable CreateRandomTypeTable() {
            return new DataTable() {
                Columns = {
                    { RandomTypeTable.Name, typeof(string) },
                    { RandomTypeTable.RandomType, typeof(object) },
                },
                Rows = {
                    { "指定なし", MdRandom.RandomType.None },
                    { "最小値・最大値を指定", MdRandom.RandomType.MinMax },
                    { "最小値・最大値を外部入力で指定", MdRandom.RandomType.ExternalMinMax },
                },
            };
        }

        protected override void Dispose(bool disposing) {
            // components holds the ErrorProvider, which was created with it. The controls in the
            // Controls collection are disposed by the base form.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs mode list, count, minimum, maximum, OK, Cancel. AcceptButton makes Enter
        /// click OK, and CancelButton makes Escape click Cancel.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            groupBox1 = new GroupBox();
            kryptonLabel1 = new KryptonLabel();
            statusLabel = new ToolStripStatusLabel();
            statusStrip = new StatusStrip();
            kryptonLabel3 = new KryptonLabel();
            errorProvider = new ErrorProvider(components);
            okButton = new KryptonButton();
            cancelButton = new KryptonButton();
            minValueText = new KryptonTextBox();
            maxValueText = new KryptonTextBox();
            randomTypeComboBox = new KryptonComboBox();
            kryptonLabel2 = new KryptonLabel();
            kryptonLabel4 = new KryptonLabel();
            lengthText = new KryptonTextBox();
            kryptonLabel5 = new KryptonLabel();
            groupBox1.SuspendLayout();
            statusStrip.SuspendLayout();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)randomTypeComboBox).BeginInit();
            SuspendLayout();
            //
            // groupBox1
            //
            groupBox1.Controls.Add(kryptonLabel1);
            groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 4, 3, 4);
            groupBox1.Size = new Size(370, 125);
            groupBox1.TabIndex = 17;
            groupBox1.TabStop = false;
            groupBox1.Text = "乱数";
            //
            // kryptonLabel1
            //
            kryptonLabel1.Location = new Point(6, 26);
            kryptonLabel1.Name = "kryptonLabel1";
            kryptonLabel1.Size = new Size(295, 84);
            kryptonLabel1.TabIndex = 1;
            kryptonLabel1.Values.Text = "乱数値を出力します。\r\n最小値、最大値を指定しない場合は\r\n０以上、2,147,483,647以下の整数値を出力します。\r\n最小値、最大値を指定する場合は\r\n最小値以上、最大値未満の整数値を出力します。\r\n";
            //
            // statusLabel
            //
            statusLabel.ForeColor = Color.Red;
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(23, 18);
            statusLabel.Text = "---";
            //
            // statusStrip
            //
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel });
            statusStrip.Location = new Point(0, 299);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new Padding(1, 0, 16, 0);
            statusStrip.Size = new Size(394, 23);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 16;
            //
            // kryptonLabel3
            //
            kryptonLabel3.Location = new Point(12, 196);
            kryptonLabel3.Name = "kryptonLabel3";
            kryptonLabel3.RightToLeft = RightToLeft.No;
            kryptonLabel3.Size = new Size(54, 20);
            kryptonLabel3.TabIndex = 15;
            kryptonLabel3.Values.Text = "最小値 : ";
            //
            // errorProvider
            //
            errorProvider.ContainerControl = this;
            //
            // okButton
            //
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(166, 268);
            okButton.Name = "okButton";
            okButton.Size = new Size(105, 28);
            okButton.TabIndex = 4;
            okButton.Values.Text = "OK";
            //
            // cancelButton
            //
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(277, 268);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(105, 28);
            cancelButton.TabIndex = 5;
            cancelButton.Values.Text = "キャンセル";
            //
            // minValueText
            //
            minValueText.Location = new Point(109, 196);
            minValueText.MaxLength = 11;
            minValueText.Name = "minValueText";
            minValueText.Size = new Size(150, 20);
            minValueText.TabIndex = 2;
            //
            // maxValueText
            //
            maxValueText.Location = new Point(109, 222);
            maxValueText.MaxLength = 11;
            maxValueText.Name = "maxValueText";
            maxValueText.Size = new Size(150, 20);
            maxValueText.TabIndex = 3;
            //
            // randomTypeComboBox
            //
            randomTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            randomTypeComboBox.DropDownWidth = 150;
            randomTypeComboBox.Location = new Point(109, 142);
            randomTypeComboBox.Name = "randomTypeComboBox";
            randomTypeComboBox.Size = new Size(243, 21);
            randomTypeComboBox.TabIndex = 0;
            //
            // kryptonLabel2
            //
            kryptonLabel2.Location = new Point(12, 222);
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.RightToLeft = RightToLeft.No;
            kryptonLabel2.Size = new Size(54, 20);
            kryptonLabel2.TabIndex = 26;
            kryptonLabel2.Values.Text = "最大値 : ";
            //
            // kryptonLabel4
            //
            kryptonLabel4.Location = new Point(12, 143);
            kryptonLabel4.Name = "kryptonLabel4";
            kryptonLabel4.RightToLeft = RightToLeft.No;
            kryptonLabel4.Size = new Size(66, 20);
            kryptonLabel4.TabIndex = 27;
            kryptonLabel4.Values.Text = "出力方法 : ";
            //
            // lengthText
            //
            lengthText.Location = new Point(109, 170);
            lengthText.MaxLength = 11;
            lengthText.Name = "lengthText";
            lengthText.Size = new Size(150, 20);
            lengthText.TabIndex = 1;
            //
            // kryptonLabel5
            //
            kryptonLabel5.Location = new Point(12, 170);
            kryptonLabel5.Name = "kryptonLabel5";
            kryptonLabel5.RightToLeft = RightToLeft.No;
            kryptonLabel5.Size = new Size(91, 20);
            kryptonLabel5.TabIndex = 29;
            kryptonLabel5.Values.Text = "出力データ数 : ";
            //
            // StRandom_V
            //
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(7F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(394, 322);
            Controls.Add(kryptonLabel5);
            Controls.Add(lengthText);
            Controls.Add(kryptonLabel4);
            Controls.Add(kryptonLabel2);
            Controls.Add(randomTypeComboBox);
            Controls.Add(maxValueText);
            Controls.Add(minValueText);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(groupBox1);
            Controls.Add(statusStrip);
            Controls.Add(kryptonLabel3);
            Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            Name = "StRandom_V";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "乱数";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)randomTypeComboBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// These names are shared by the table's columns and the combo box's DisplayMember and
        /// ValueMember, so changing a constant changes both sides together.
        /// </summary>
        public class RandomTypeTable {
            public const string Name = "Name";
            public const string RandomType = "RandomType";
        }
    }
}
