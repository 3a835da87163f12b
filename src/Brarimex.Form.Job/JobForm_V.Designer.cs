namespace Brarimex.Form.Job
{
	partial class JobForm_V
	{
		private System.ComponentModel.IContainer components = null;

		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer1;
		private System.Windows.Forms.TreeView jobTreeView;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox componentListBox;
		private System.Windows.Forms.ContextMenuStrip treeViewContextMenuStrip;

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
			this.kryptonSplitContainer1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.jobTreeView = new System.Windows.Forms.TreeView();
			this.treeViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.componentListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).BeginInit();
			this.kryptonSplitContainer1.Panel1.SuspendLayout();
			this.kryptonSplitContainer1.Panel2.SuspendLayout();
			this.kryptonSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonSplitContainer1
			// 
			this.kryptonSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
			this.kryptonSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonSplitContainer1.Location = new System.Drawing.Point(0, 0);
			this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
			this.kryptonSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// kryptonSplitContainer1.Panel1
			// 
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.jobTreeView);
			// 
			// kryptonSplitContainer1.Panel2
			// 
			this.kryptonSplitContainer1.Panel2.Controls.Add(this.componentListBox);
			this.kryptonSplitContainer1.Size = new System.Drawing.Size(453, 364);
			this.kryptonSplitContainer1.SplitterDistance = 179;
			this.kryptonSplitContainer1.TabIndex = 1;
			// 
			// jobTreeView
			// 
			this.jobTreeView.ContextMenuStrip = this.treeViewContextMenuStrip;
			this.jobTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.jobTreeView.HideSelection = false;
			this.jobTreeView.LabelEdit = true;
			this.jobTreeView.Location = new System.Drawing.Point(0, 0);
			this.jobTreeView.Name = "jobTreeView";
			this.jobTreeView.PathSeparator = "/";
			this.jobTreeView.Size = new System.Drawing.Size(453, 179);
			this.jobTreeView.TabIndex = 1;
			// 
			// treeViewContextMenuStrip
			// 
			this.treeViewContextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.treeViewContextMenuStrip.Name = "treeViewContextMenuStrip";
			this.treeViewContextMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// componentListBox
			// 
			this.componentListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.componentListBox.Location = new System.Drawing.Point(0, 0);
			this.componentListBox.Name = "componentListBox";
			this.componentListBox.Size = new System.Drawing.Size(453, 180);
			this.componentListBox.TabIndex = 0;
			// 
			// JobForm_V
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(453, 364);
			this.Controls.Add(this.kryptonSplitContainer1);
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
				| WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
			this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "JobForm_V";
			this.Text = "ジョブエクスプローラー";
			this.kryptonSplitContainer1.Panel1.ResumeLayout(false);
			this.kryptonSplitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).EndInit();
			this.kryptonSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
