namespace Brarimex.Form.Library
{
	partial class LibraryForm_V
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TreeView componentTreeView;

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
			this.componentTreeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// componentTreeView
			// 
			this.componentTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.componentTreeView.HideSelection = false;
			this.componentTreeView.Location = new System.Drawing.Point(0, 0);
			this.componentTreeView.Name = "componentTreeView";
			this.componentTreeView.PathSeparator = "/";
			this.componentTreeView.Size = new System.Drawing.Size(284, 364);
			this.componentTreeView.TabIndex = 0;
			// 
			// LibraryForm_V
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 364);
			this.Controls.Add(this.componentTreeView);
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
			this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "LibraryForm_V";
			this.Text = "コンポーネントライブラリ";
			this.ResumeLayout(false);
		}
	}
}
