/*
 * Defines the view contract of the main editor window. A presenter assigns handlers to the
 * setter-only callback properties for menu items, toolbar buttons, load, closing and a key
 * handler, and pushes state back through Title, Processing and the ...Enabled setters. Docking
 * content is managed through AddDockingForm, through ShowChild with a DockPanel Suite DockState,
 * and through SaveDockPanel and LoadDockPanel for the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarimex.Design.Component.Variable;
using Brarimex.Design.Expression;
using Brarimex.EditorDev.Design.Composite;
using Brarimex.EditorDev.Manager;
using Brarimex.Utility.Event;
using Brarimex.Utility.ExceptionHandling;
using Brarimex.Utility.Log;
using Brarimex.Utility.UndoRedo;
using Brarimex.Utility.Window;
using Brarimex.Window.Core;
using Brarimex.Window.View;
using Brarimex.Window.ChildForm;
using Brarimex.Window.SelectionStatus;
using Brarimex.Window.UndoRedo;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Editor.UserForm.MainForm
{
    public interface MainForm_VI : Window.BaseForm.BaseForm_VI, IDisposable, Window.Core.Invoker
    {
        bool Processing { set; }
        string Title { set; }
        System.Action Form_Load { set; }
        /// <summary>
        /// The only callback that returns a value, so the view gets a bool answer from the handler
        /// when the form is closing.
        /// </summary>
        System.Func<bool> Form_FormClosing { set; }
        System.Action FileNewProjectMenuItem_Click { set; }
        System.Action FileOpenProjectMenuItem_Click { set; }
        System.Action FileSaveMenuItem_Click { set; }
        System.Action FileSaveAsMenuItem_Click { set; }
        System.Action FileExitMenuItem_Click { set; }
        bool FileSaveMenuItem_Enabled { set; }
        bool FileSaveAsMenuItem_Enabled { set; }
        bool EditUndoMenuItem_Enabled { set; }
        bool EditRedoMenuItem_Enabled { set; }
        bool EditPasteMenuItem_Enabled { set; }
        bool PrepareButtonEnabled { set; }
        bool StartButtonEnabled { set; }
        bool StopButtonEnabled { set; }
        /// <summary>
        /// Takes a whole sequence of ToolStripItem objects for the Edit menu contents rather than a
        /// single flag.
        /// </summary>
        IEnumerable<ToolStripItem> EditMenuItemList { set; }
        System.Action EditUndoMenuItem_Click { set; }
        System.Action EditRedoMenuItem_Click { set; }
        System.Action EditCopyMenuItem_Click { set; }
        System.Action EditPasteMenuItem_Click { set; }
        System.Action EditMenuItem_Click { set; }
        System.Action ProjectPrepareMenuItem_Click { set; }
        System.Action ProjectExecuteMenuItem_Click { set; }
        System.Action ProjectStopMenuItem_Click { set; }
        System.Action SettingsExecutionMenuItem_Click { set; }
        System.Action HelpVersionMenuItem_Click { set; }
        System.Action ToolStripExecuteButton_Click { set; }
        System.Action ToolStripStopButton_Click { set; }
        KeyEventHandler F09_KeyDown { set; }
        void CloseForm();
        /// <summary>
        /// Takes an Action to run on the form, alongside the Invoker contract this interface also
        /// inherits.
        /// </summary>
        void InvokeForm(System.Action action);
        void AddDockingForm(string name, ChildForm_PI parentForm_PI);
        void AddSettingsForm(string name, System.Action action);
        void SaveDockPanel();
        void LoadDockPanel();
        void ShowChild(DockContent dockContent, DockState dockState);
    }
}
