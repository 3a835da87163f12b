namespace Brarimex.Editor.UserForm.LogForm
{
    partial class LogForm_V
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl logTabControl;
        private System.Windows.Forms.TabPage eventLogTabPage;
        private System.Windows.Forms.TabPage executionLogTabPage;
        private System.Windows.Forms.ListView eventLogListView;
        private System.Windows.Forms.ColumnHeader sourceColumnHeader;
        private System.Windows.Forms.ColumnHeader logLevelColumnHeader;
        private System.Windows.Forms.ColumnHeader eventIdColumnHeader;
        private System.Windows.Forms.ColumnHeader messageColumnHeader;
        private System.Windows.Forms.ListBox executionLogListBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.logTabControl = new System.Windows.Forms.TabControl();
            this.eventLogTabPage = new System.Windows.Forms.TabPage();
            this.executionLogTabPage = new System.Windows.Forms.TabPage();
            this.eventLogListView = new System.Windows.Forms.ListView();
            this.sourceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.logLevelColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.eventIdColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.messageColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.executionLogListBox = new System.Windows.Forms.ListBox();
            this.logTabControl.SuspendLayout();
            this.eventLogTabPage.SuspendLayout();
            this.executionLogTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // logTabControl
            // 
            this.logTabControl.Controls.Add(this.eventLogTabPage);
            this.logTabControl.Controls.Add(this.executionLogTabPage);
            this.logTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTabControl.Name = "logTabControl";
            this.logTabControl.SelectedIndex = 0;
            this.logTabControl.TabIndex = 0;
            // 
            // eventLogTabPage
            // 
            this.eventLogTabPage.Controls.Add(this.eventLogListView);
            this.eventLogTabPage.Name = "eventLogTabPage";
            this.eventLogTabPage.Text = "イベントログ";
            // 
            // executionLogTabPage
            // 
            this.executionLogTabPage.Controls.Add(this.executionLogListBox);
            this.executionLogTabPage.Name = "executionLogTabPage";
            this.executionLogTabPage.Text = "実行ログ";
            // 
            // eventLogListView
            // 
            this.eventLogListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sourceColumnHeader,
            this.logLevelColumnHeader,
            this.eventIdColumnHeader,
            this.messageColumnHeader});
            this.eventLogListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventLogListView.FullRowSelect = true;
            this.eventLogListView.Name = "eventLogListView";
            this.eventLogListView.View = System.Windows.Forms.View.Details;
            // 
            // sourceColumnHeader
            // 
            this.sourceColumnHeader.Text = "コンポーネント";
            this.sourceColumnHeader.Width = 200;
            // 
            // logLevelColumnHeader
            // 
            this.logLevelColumnHeader.Text = "レベル";
            this.logLevelColumnHeader.Width = 130;
            // 
            // eventIdColumnHeader
            // 
            this.eventIdColumnHeader.Text = "処理";
            this.eventIdColumnHeader.Width = 90;
            // 
            // messageColumnHeader
            // 
            this.messageColumnHeader.Text = "メッセージ";
            this.messageColumnHeader.Width = 600;
            // 
            // executionLogListBox
            // 
            this.executionLogListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.executionLogListBox.IntegralHeight = false;
            this.executionLogListBox.Name = "executionLogListBox";
            // 
            // LogForm_V
            // 
            this.ClientSize = new System.Drawing.Size(800, 200);
            this.Controls.Add(this.logTabControl);
            this.HideOnClose = true;
            this.Name = "LogForm_V";
            this.Text = "ログ";
            this.logTabControl.ResumeLayout(false);
            this.eventLogTabPage.ResumeLayout(false);
            this.executionLogTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
