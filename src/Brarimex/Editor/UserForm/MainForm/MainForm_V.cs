using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Editor.UserForm.MainForm
{
    /// <summary>
    /// The main window: the menus, the tool bar and the dock panel that holds the child forms.
    /// Form_Load, Form_FormClosing and CloseForm come from BaseForm_V.
    /// </summary>
    public partial class MainForm_V : BaseForm_V, MainForm_VI
    {
        /// <summary>
        /// Where SaveDockPanel keeps the layout of the dock panel and LoadDockPanel reads it back.
        /// </summary>
        private static readonly string DockPanelFilePath = Path.Combine(Application.StartupPath, "DockPanel.config");

        private EventHandler fileNewProjectMenuItem_Click;
        private EventHandler fileOpenProjectMenuItem_Click;
        private EventHandler fileSaveMenuItem_Click;
        private EventHandler fileSaveAsMenuItem_Click;
        private EventHandler fileExitMenuItem_Click;
        private EventHandler editMenuItem_Click;
        private EventHandler editUndoMenuItem_Click;
        private EventHandler editRedoMenuItem_Click;
        private EventHandler editCopyMenuItem_Click;
        private EventHandler editPasteMenuItem_Click;
        private EventHandler projectPrepareMenuItem_Click;
        private EventHandler projectExecuteMenuItem_Click;
        private EventHandler projectStopMenuItem_Click;
        private EventHandler settingsExecutionMenuItem_Click;
        private EventHandler helpVersionMenuItem_Click;
        private EventHandler toolStripExecuteButton_Click;
        private EventHandler toolStripStopButton_Click;
        private KeyEventHandler f09_KeyDown;

        /// <summary>
        /// The items EditMenuItemList put into the edit menu last.
        /// </summary>
        private List<ToolStripItem> editMenuItemList = new List<ToolStripItem>();

        /// <summary>
        /// The child forms shown in the dock panel, so a saved layout can find them by persist string.
        /// </summary>
        private List<DockContent> dockContentList = new List<DockContent>();

        public MainForm_V()
        {
            this.InitializeComponent();
        }

        #region MainForm_VI Members

        /// <summary>
        /// Shows the wait cursor while the program is busy.
        /// </summary>
        public bool Processing
        {
            set { this.UseWaitCursor = value; }
        }

        public string Title
        {
            set { this.Text = value; }
        }

        public Action FileNewProjectMenuItem_Click
        {
            set { SetClick(this.fileNewProjectMenuItem, ref this.fileNewProjectMenuItem_Click, value); }
        }

        public Action FileOpenProjectMenuItem_Click
        {
            set { SetClick(this.fileOpenProjectMenuItem, ref this.fileOpenProjectMenuItem_Click, value); }
        }

        public Action FileSaveMenuItem_Click
        {
            set { SetClick(this.fileSaveMenuItem, ref this.fileSaveMenuItem_Click, value); }
        }

        public Action FileSaveAsMenuItem_Click
        {
            set { SetClick(this.fileSaveAsMenuItem, ref this.fileSaveAsMenuItem_Click, value); }
        }

        public Action FileExitMenuItem_Click
        {
            set { SetClick(this.fileExitMenuItem, ref this.fileExitMenuItem_Click, value); }
        }

        public bool FileSaveMenuItem_Enabled
        {
            set { this.fileSaveMenuItem.Enabled = value; }
        }

        public bool FileSaveAsMenuItem_Enabled
        {
            set { this.fileSaveAsMenuItem.Enabled = value; }
        }

        public bool EditUndoMenuItem_Enabled
        {
            set { this.editUndoMenuItem.Enabled = value; }
        }

        public bool EditRedoMenuItem_Enabled
        {
            set { this.editRedoMenuItem.Enabled = value; }
        }

        public bool EditPasteMenuItem_Enabled
        {
            set { this.editPasteMenuItem.Enabled = value; }
        }

        public bool PrepareButtonEnabled
        {
            set { this.projectPrepareMenuItem.Enabled = value; }
        }

        public bool StartButtonEnabled
        {
            set {
                this.projectExecuteMenuItem.Enabled = value;
                this.toolStripExecuteButton.Enabled = value;
            }
        }

        public bool StopButtonEnabled
        {
            set {
                this.projectStopMenuItem.Enabled = value;
                this.toolStripStopButton.Enabled = value;
            }
        }

        /// <summary>
        /// Replaces the items that the last set put at the end of the edit menu.
        /// </summary>
        public IEnumerable<ToolStripItem> EditMenuItemList
        {
            set {
                foreach (var item in this.editMenuItemList) {
                    this.editMenuItem.DropDownItems.Remove(item);
                }
                this.editMenuItemList = value.ToList();
                this.editMenuItem.DropDownItems.AddRange(this.editMenuItemList.ToArray());
            }
        }

        public Action EditUndoMenuItem_Click
        {
            set { SetClick(this.editUndoMenuItem, ref this.editUndoMenuItem_Click, value); }
        }

        public Action EditRedoMenuItem_Click
        {
            set { SetClick(this.editRedoMenuItem, ref this.editRedoMenuItem_Click, value); }
        }

        public Action EditCopyMenuItem_Click
        {
            set { SetClick(this.editCopyMenuItem, ref this.editCopyMenuItem_Click, value); }
        }

        public Action EditPasteMenuItem_Click
        {
            set { SetClick(this.editPasteMenuItem, ref this.editPasteMenuItem_Click, value); }
        }

        /// <summary>
        /// Runs when the edit menu itself is clicked, before it opens.
        /// </summary>
        public Action EditMenuItem_Click
        {
            set { SetClick(this.editMenuItem, ref this.editMenuItem_Click, value); }
        }

        public Action ProjectPrepareMenuItem_Click
        {
            set { SetClick(this.projectPrepareMenuItem, ref this.projectPrepareMenuItem_Click, value); }
        }

        public Action ProjectExecuteMenuItem_Click
        {
            set { SetClick(this.projectExecuteMenuItem, ref this.projectExecuteMenuItem_Click, value); }
        }

        public Action ProjectStopMenuItem_Click
        {
            set { SetClick(this.projectStopMenuItem, ref this.projectStopMenuItem_Click, value); }
        }

        public Action SettingsExecutionMenuItem_Click
        {
            set { SetClick(this.settingsExecutionMenuItem, ref this.settingsExecutionMenuItem_Click, value); }
        }

        public Action HelpVersionMenuItem_Click
        {
            set { SetClick(this.helpVersionMenuItem, ref this.helpVersionMenuItem_Click, value); }
        }

        public Action ToolStripExecuteButton_Click
        {
            set { SetClick(this.toolStripExecuteButton, ref this.toolStripExecuteButton_Click, value); }
        }

        public Action ToolStripStopButton_Click
        {
            set { SetClick(this.toolStripStopButton, ref this.toolStripStopButton_Click, value); }
        }

        /// <summary>
        /// Runs when F9 is pressed anywhere in the window (the form previews the keys).
        /// </summary>
        public KeyEventHandler F09_KeyDown
        {
            set {
                this.KeyDown -= this.f09_KeyDown;
                this.f09_KeyDown = (sender, e) => {
                    if (e.KeyCode == Keys.F9) {
                        value(sender, e);
                    }
                };
                this.KeyDown += this.f09_KeyDown;
            }
        }

        /// <summary>
        /// Runs the action on the window's thread, e.g. from the thread that executes the project.
        /// </summary>
        public void InvokeForm(Action action)
        {
            this.Invoke(action);
        }

        /// <summary>
        /// Adds an item for the child form to the view menu: it is checked while the form is visible,
        /// and clicking it shows the form again.
        /// </summary>
        public void AddDockingForm(string name, ChildForm_PI parentForm_PI)
        {
            var menuItem = new ToolStripMenuItem(name);
            menuItem.Click += (sender, e) => { parentForm_PI.Load(); };
            parentForm_PI.Form_VisibleChanged += (visible) => { menuItem.Checked = visible; };
            this.viewMenuItem.DropDownItems.Add(menuItem);
            this.viewMenuItem.Visible = true;
        }

        /// <summary>
        /// Adds an item to the settings menu that runs the action.
        /// </summary>
        public void AddSettingsForm(string name, Action action)
        {
            var menuItem = new ToolStripMenuItem(name);
            menuItem.Click += (sender, e) => { action(); };
            this.settingsMenuItem.DropDownItems.Add(menuItem);
        }

        public void SaveDockPanel()
        {
            this.dockPanel.SaveAsXml(DockPanelFilePath);
        }

        /// <summary>
        /// Lays the shown child forms out as SaveDockPanel saved them, if a layout was saved.
        /// </summary>
        public void LoadDockPanel()
        {
            if (!File.Exists(DockPanelFilePath)) {
                return;
            }
            // The dock panel loads a layout only while it holds no content.
            foreach (var dockContent in this.dockContentList) {
                dockContent.DockPanel = null;
            }
            this.dockPanel.LoadFromXml(DockPanelFilePath, this.FindDockContent);
        }

        public void ShowChild(DockContent dockContent, DockState dockState)
        {
            if (!this.dockContentList.Contains(dockContent)) {
                this.dockContentList.Add(dockContent);
            }
            dockContent.Show(this.dockPanel, dockState);
        }

        #endregion

        private IDockContent FindDockContent(string persistString)
        {
            return this.dockContentList.FirstOrDefault(x => x is ChildForm_VI childForm && childForm.PersistString == persistString);
        }

        /// <summary>
        /// Makes the action the only click handler that a setter put on the item.
        /// </summary>
        private static void SetClick(ToolStripItem item, ref EventHandler handler, Action action)
        {
            item.Click -= handler;
            handler = (sender, e) => { action(); };
            item.Click += handler;
        }
    }
}
