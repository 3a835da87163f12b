namespace Brarimex.Editor.UserForm.MainForm
{
	partial class MainForm_V
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileNewProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileOpenProjectMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileMenuSeparator1;
		private System.Windows.Forms.ToolStripMenuItem fileSaveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileSaveAsMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileMenuSeparator2;
		private System.Windows.Forms.ToolStripMenuItem fileExitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editUndoMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editRedoMenuItem;
		private System.Windows.Forms.ToolStripSeparator editMenuSeparator1;
		private System.Windows.Forms.ToolStripMenuItem editCopyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editPasteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem projectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem projectPrepareMenuItem;
		private System.Windows.Forms.ToolStripMenuItem projectExecuteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem projectStopMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsExecutionMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpVersionMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton toolStripExecuteButton;
		private System.Windows.Forms.ToolStripButton toolStripStopButton;
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileNewProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileOpenProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.fileSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileSaveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.fileExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editUndoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editRedoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.editCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectPrepareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectExecuteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectStopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsExecutionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpVersionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripExecuteButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripStopButton = new System.Windows.Forms.ToolStripButton();
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileMenuItem,
			this.editMenuItem,
			this.viewMenuItem,
			this.projectMenuItem,
			this.settingsMenuItem,
			this.helpMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(1024, 26);
			this.menuStrip.TabIndex = 0;
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileNewProjectMenuItem,
			this.fileOpenProjectMenuItem,
			this.fileMenuSeparator1,
			this.fileSaveMenuItem,
			this.fileSaveAsMenuItem,
			this.fileMenuSeparator2,
			this.fileExitMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			this.fileMenuItem.Text = "ファイル(&F)";
			// 
			// fileNewProjectMenuItem
			// 
			this.fileNewProjectMenuItem.Name = "fileNewProjectMenuItem";
			this.fileNewProjectMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.fileNewProjectMenuItem.Text = "新規作成(&N)";
			// 
			// fileOpenProjectMenuItem
			// 
			this.fileOpenProjectMenuItem.Name = "fileOpenProjectMenuItem";
			this.fileOpenProjectMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.fileOpenProjectMenuItem.Text = "開く(&O)...";
			// 
			// fileMenuSeparator1
			// 
			this.fileMenuSeparator1.Name = "fileMenuSeparator1";
			// 
			// fileSaveMenuItem
			// 
			this.fileSaveMenuItem.Name = "fileSaveMenuItem";
			this.fileSaveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.fileSaveMenuItem.Text = "上書き保存(&S)";
			// 
			// fileSaveAsMenuItem
			// 
			this.fileSaveAsMenuItem.Name = "fileSaveAsMenuItem";
			this.fileSaveAsMenuItem.Text = "名前を付けて保存(&A)...";
			// 
			// fileMenuSeparator2
			// 
			this.fileMenuSeparator2.Name = "fileMenuSeparator2";
			// 
			// fileExitMenuItem
			// 
			this.fileExitMenuItem.Name = "fileExitMenuItem";
			this.fileExitMenuItem.Text = "終了(&X)";
			// 
			// editMenuItem
			// 
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.editUndoMenuItem,
			this.editRedoMenuItem,
			this.editMenuSeparator1,
			this.editCopyMenuItem,
			this.editPasteMenuItem});
			this.editMenuItem.Name = "editMenuItem";
			this.editMenuItem.Text = "編集(&E)";
			// 
			// editUndoMenuItem
			// 
			this.editUndoMenuItem.Name = "editUndoMenuItem";
			this.editUndoMenuItem.Text = "元に戻す(&U)";
			// 
			// editRedoMenuItem
			// 
			this.editRedoMenuItem.Name = "editRedoMenuItem";
			this.editRedoMenuItem.Text = "やり直し(&R)";
			// 
			// editMenuSeparator1
			// 
			this.editMenuSeparator1.Name = "editMenuSeparator1";
			// 
			// editCopyMenuItem
			// 
			this.editCopyMenuItem.Name = "editCopyMenuItem";
			this.editCopyMenuItem.Text = "コピー(&C)";
			// 
			// editPasteMenuItem
			// 
			this.editPasteMenuItem.Name = "editPasteMenuItem";
			this.editPasteMenuItem.Text = "貼り付け(&P)";
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.Name = "viewMenuItem";
			this.viewMenuItem.Text = "表示(&V)";
			this.viewMenuItem.Visible = false;
			// 
			// projectMenuItem
			// 
			this.projectMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.projectPrepareMenuItem,
			this.projectExecuteMenuItem,
			this.projectStopMenuItem});
			this.projectMenuItem.Name = "projectMenuItem";
			this.projectMenuItem.Text = "プロジェクト(&P)";
			// 
			// projectPrepareMenuItem
			// 
			this.projectPrepareMenuItem.Name = "projectPrepareMenuItem";
			this.projectPrepareMenuItem.Text = "準備(&R)";
			// 
			// projectExecuteMenuItem
			// 
			this.projectExecuteMenuItem.Name = "projectExecuteMenuItem";
			this.projectExecuteMenuItem.ShortcutKeyDisplayString = "F9";
			this.projectExecuteMenuItem.Text = "実行(&E)";
			// 
			// projectStopMenuItem
			// 
			this.projectStopMenuItem.Name = "projectStopMenuItem";
			this.projectStopMenuItem.Text = "停止(&S)";
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.settingsExecutionMenuItem});
			this.settingsMenuItem.Name = "settingsMenuItem";
			this.settingsMenuItem.Text = "設定(&S)";
			// 
			// settingsExecutionMenuItem
			// 
			this.settingsExecutionMenuItem.Name = "settingsExecutionMenuItem";
			this.settingsExecutionMenuItem.Text = "実行(&E)...";
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.helpVersionMenuItem});
			this.helpMenuItem.Name = "helpMenuItem";
			this.helpMenuItem.Text = "ヘルプ(&H)";
			// 
			// helpVersionMenuItem
			// 
			this.helpVersionMenuItem.Name = "helpVersionMenuItem";
			this.helpVersionMenuItem.Text = "バージョン情報(&V)";
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripExecuteButton,
			this.toolStripStopButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 26);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(1024, 25);
			this.toolStrip.TabIndex = 1;
			// 
			// toolStripExecuteButton
			// 
			this.toolStripExecuteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripExecuteButton.Name = "toolStripExecuteButton";
			this.toolStripExecuteButton.Text = "実行";
			// 
			// toolStripStopButton
			// 
			this.toolStripStopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStopButton.Name = "toolStripStopButton";
			this.toolStripStopButton.Text = "停止";
			// 
			// dockPanel
			// 
			this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
			this.dockPanel.Location = new System.Drawing.Point(0, 51);
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.Size = new System.Drawing.Size(1024, 717);
			this.dockPanel.TabIndex = 2;
			this.dockPanel.Theme = new Brarimex.DockPanelTheme.PlainTheme();
			// 
			// MainForm_V
			// 
			this.ClientSize = new System.Drawing.Size(1024, 768);
			this.Controls.Add(this.dockPanel);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm_V";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Brarimex";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
