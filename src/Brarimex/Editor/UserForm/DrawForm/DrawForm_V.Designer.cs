namespace Brarimex.Editor.UserForm.DrawForm
{
	partial class DrawForm_V
	{
		private System.ComponentModel.IContainer components = null;

		private CanvasControl glControl;
		private System.Windows.Forms.HScrollBar hScrollBar;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ContextMenuStrip componentMenu;
		private System.Windows.Forms.ToolStripMenuItem componentRenameMenuItem;
		private System.Windows.Forms.ToolStripMenuItem componentDeleteMenuItem;
		private System.Windows.Forms.ContextMenuStrip dataConnectionMenu;
		private System.Windows.Forms.ToolStripMenuItem dataConnectionDeleteMenuItem;
		private System.Windows.Forms.ContextMenuStrip seqConnectionMenu;
		private System.Windows.Forms.ToolStripMenuItem seqConnectionDeleteMenuItem;
		private System.Windows.Forms.ContextMenuStrip canvasMenu;
		private System.Windows.Forms.ToolStripMenuItem canvasPasteMenuItem;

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
			this.components = new System.ComponentModel.Container();
			this.glControl = new CanvasControl();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.componentMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.componentRenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.componentDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataConnectionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.dataConnectionDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.seqConnectionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.seqConnectionDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.canvasMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.canvasPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip.SuspendLayout();
			this.componentMenu.SuspendLayout();
			this.dataConnectionMenu.SuspendLayout();
			this.seqConnectionMenu.SuspendLayout();
			this.canvasMenu.SuspendLayout();
			this.SuspendLayout();
			//
			// glControl
			//
			this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glControl.Name = "glControl";
			this.glControl.TabIndex = 0;
			//
			// hScrollBar
			//
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.TabIndex = 1;
			//
			// vScrollBar
			//
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.TabIndex = 2;
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel});
			this.statusStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.TabIndex = 3;
			//
			// statusLabel
			//
			this.statusLabel.Name = "statusLabel";
			//
			// componentMenu
			//
			this.componentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.componentRenameMenuItem,
			this.componentDeleteMenuItem});
			this.componentMenu.Name = "componentMenu";
			this.componentRenameMenuItem.Name = "componentRenameMenuItem";
			this.componentRenameMenuItem.Text = "名前の変更(&M)...";
			this.componentDeleteMenuItem.Name = "componentDeleteMenuItem";
			this.componentDeleteMenuItem.Text = "削除(&D)";
			//
			// dataConnectionMenu
			//
			this.dataConnectionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dataConnectionDeleteMenuItem});
			this.dataConnectionMenu.Name = "dataConnectionMenu";
			this.dataConnectionDeleteMenuItem.Name = "dataConnectionDeleteMenuItem";
			this.dataConnectionDeleteMenuItem.Text = "削除(&D)";
			//
			// seqConnectionMenu
			//
			this.seqConnectionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.seqConnectionDeleteMenuItem});
			this.seqConnectionMenu.Name = "seqConnectionMenu";
			this.seqConnectionDeleteMenuItem.Name = "seqConnectionDeleteMenuItem";
			this.seqConnectionDeleteMenuItem.Text = "削除(&D)";
			//
			// canvasMenu
			//
			this.canvasMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.canvasPasteMenuItem});
			this.canvasMenu.Name = "canvasMenu";
			this.canvasPasteMenuItem.Name = "canvasPasteMenuItem";
			this.canvasPasteMenuItem.Text = "貼り付け(&P)";
			//
			// DrawForm_V
			//
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.glControl);
			this.Controls.Add(this.vScrollBar);
			this.Controls.Add(this.hScrollBar);
			this.Controls.Add(this.statusStrip);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
			this.KeyPreview = true;
			this.Name = "DrawForm_V";
			this.Text = "キャンバス";
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.componentMenu.ResumeLayout(false);
			this.dataConnectionMenu.ResumeLayout(false);
			this.seqConnectionMenu.ResumeLayout(false);
			this.canvasMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
