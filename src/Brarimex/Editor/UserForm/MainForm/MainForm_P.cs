using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.ProcessEx;
using Brarimex.Design;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Connection;
using Brarimex.Design.Utility;
using Brarimex.Editor.Properties;
using Brarimex.Editor.UserForm.LogForm;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Form.Job;
using Brarimex.Form.Library;
using Brarimex.Window.Utility;
using WeifenLuo.WinFormsUI.Docking;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ParentForm;
using Brarimex.Window.Core;

namespace Brarimex.Editor.UserForm.MainForm
{
    /// <summary>
    /// Presenter of the main window. It sets the view's menu actions and hosts the dockable child
    /// forms of the plugins.
    /// </summary>
    public class MainForm_P : BaseForm_P<MainForm_VI>, ParentForm_PI
    {
        /// <summary>
        /// Element names of the design in a project file: the element Write gives FileManager, which
        /// Read hands back.
        /// </summary>
        private const string DesignElementName = "Design";
        private const string ComponentsElementName = "Components";
        private const string DataConnectionsElementName = "DataConnections";
        private const string SeqConnectionsElementName = "SeqConnections";

        /// <summary>
        /// The ids the configuration holds the undo and redo stacks under.
        /// </summary>
        private const string OperationUndoStackId = "OperationUndoStack";
        private const string OperationRedoStackId = "OperationRedoStack";

        /// <summary>
        /// The id the configuration holds the event log manager under.
        /// </summary>
        private const string EventLogManagerId = "EventLogManager";

        private EditorContext editorContext;
        private OperationUndoStack operationUndoStack;
        private OperationRedoStack operationRedoStack;

        /// <summary>
        /// The file the project was opened from or last saved to; null for a new project.
        /// </summary>
        private string projectFilePath;

        /// <summary>
        /// Whether the project was edited since it was created, opened or saved.
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Drives the execution of the project (Execute, Stop and the end of a run).
        /// </summary>
        private ExecutionStateChart executionStateChart;

        /// <summary>
        /// Whether the project may be executed (Settings > Execution).
        /// </summary>
        private bool isExecutionEnabled = true;

        protected override void OnViewSet()
        {
            base.OnViewSet();
            this.View.Form_Load = this.Form_Load;
            this.View.Form_FormClosing = this.Form_FormClosing;
            this.View.FileNewProjectMenuItem_Click = this.FileNewProjectMenuItem_Click;
            this.View.FileOpenProjectMenuItem_Click = this.FileOpenProjectMenuItem_Click;
            this.View.FileSaveMenuItem_Click = this.FileSaveMenuItem_Click;
            this.View.FileSaveAsMenuItem_Click = this.FileSaveAsMenuItem_Click;
            this.View.FileExitMenuItem_Click = this.FileExitMenuItem_Click;
            this.View.EditMenuItem_Click = this.EditMenuItem_Click;
            this.View.EditUndoMenuItem_Click = this.EditUndoMenuItem_Click;
            this.View.EditRedoMenuItem_Click = this.EditRedoMenuItem_Click;
            this.View.EditCopyMenuItem_Click = this.EditCopyMenuItem_Click;
            this.View.EditPasteMenuItem_Click = this.EditPasteMenuItem_Click;
            this.View.HelpVersionMenuItem_Click = this.HelpVersionMenuItem_Click;
            this.View.ProjectPrepareMenuItem_Click = this.ProjectPrepareMenuItem_Click;
            this.View.ProjectExecuteMenuItem_Click = this.ProjectExecuteMenuItem_Click;
            this.View.ProjectStopMenuItem_Click = this.ProjectStopMenuItem_Click;
            this.View.ToolStripExecuteButton_Click = this.ProjectExecuteMenuItem_Click;
            this.View.ToolStripStopButton_Click = this.ProjectStopMenuItem_Click;
            this.View.F09_KeyDown = (sender, e) => { this.ProjectExecuteMenuItem_Click(); };
            this.View.SettingsExecutionMenuItem_Click = this.SettingsExecutionMenuItem_Click;
        }

        #region ParentForm_PI Members

        public void ShowChild(DockContent dockContent, DockState dockState)
        {
            this.View.ShowChild(dockContent, dockState);
        }

        #endregion

        /// <summary>
        /// Starts the editor: builds the managers' container and hands it on to the design model,
        /// loads the component plug-ins and begins a new project.
        /// </summary>
        private void Form_Load()
        {
            this.editorContext = EditorContext.GetDevContext();
            this.editorContext.Initialize();
            var designAppContext = new DesignAppContext();
            designAppContext.Initialize(this.editorContext.ApplicationContext);
            this.LoadComponents();

            this.operationUndoStack = this.editorContext.GetObject(OperationUndoStackId) as OperationUndoStack;
            this.operationRedoStack = this.editorContext.GetObject(OperationRedoStackId) as OperationRedoStack;
            this.operationUndoStack.Flushed += this.OperationUndoStack_Changed;
            this.operationUndoStack.Poped += this.OperationUndoStack_Changed;
            this.operationUndoStack.Cleared += this.UpdateView;
            this.operationRedoStack.Flushed += this.UpdateView;
            this.operationRedoStack.Poped += this.UpdateView;
            this.operationRedoStack.Cleared += this.UpdateView;
            this.editorContext.FileManager.Read += this.FileManager_Read;
            this.editorContext.FileManager.Write += this.FileManager_Write;
            DrawForm.DrawForm_P.Create(this, this.editorContext).Load();
            this.LoadExecution();
            this.LoadSettingsForms();
            this.LoadPanels();

            this.View.EditPasteMenuItem_Enabled = false;
            this.NewProject();
        }

        /// <summary>
        /// Docks the plug-in panels, the Job Explorer and the Component Library, each listed in the
        /// view menu under its title, then lays them out as they were left at the last exit.
        /// PluginManager.LoadForm finds their factories only under a hidden name, so the start calls
        /// them itself with the arguments LoadForm passes. The context holds the undo stack under an
        /// empty id, which finds nothing, so the Job Explorer is given the one the start holds.
        /// </summary>
        private void LoadPanels()
        {
            var jobForm_P = (JobForm_P)JobForm_P.Create(this, this.editorContext);
            jobForm_P.OperationUndoStack = this.operationUndoStack;
            var libraryForm_P = (LibraryForm_P)LibraryForm_P.Create(this, this.editorContext);
            jobForm_P.Load();
            libraryForm_P.Load();
            this.View.AddDockingForm(((DockContent)jobForm_P.View).Text, jobForm_P);
            this.View.AddDockingForm(((DockContent)libraryForm_P.View).Text, libraryForm_P);
            this.View.LoadDockPanel();
        }

        /// <summary>
        /// Builds the execution state chart on the execution manager and docks the log panel. The
        /// context holds the event log manager under an empty id, which finds nothing, so the start
        /// asks for it under the id the configuration gives it.
        /// </summary>
        private void LoadExecution()
        {
            var executionManager = this.editorContext.ExecutionManager;
            this.executionStateChart = new ExecutionStateChart(executionManager);
            this.executionStateChart.InitializeState();
            executionManager.Started += this.ExecutionManager_Started;
            executionManager.StopRequested += this.UpdateExecutionView;
            executionManager.Stoped += this.ExecutionManager_Stoped;

            var eventLogManager = this.editorContext.GetObject(EventLogManagerId) as EventLogManager;
            var logForm_P = LogForm_P.Create(this, this.editorContext.ExecutionLogManager, eventLogManager);
            logForm_P.Load();
            this.View.AddDockingForm(((DockContent)logForm_P.View).Text, logForm_P);
            this.UpdateExecutionView();
        }

        /// <summary>
        /// Adds the plug-ins' settings to the Settings menu. PluginManager.LoadForm finds the
        /// ProcessEx plug-in's Initialize and Create only under hidden names, so the start calls them
        /// itself with the arguments LoadForm and its launcher pass: Initialize publishes the saved
        /// zip program path; the menu entry, named after the form, opens a new form each time.
        /// </summary>
        private void LoadSettingsForms()
        {
            var pluginDirectoryPath = AppDomain.CurrentDomain.BaseDirectory;
            ProcessExForm_P.Initialize(pluginDirectoryPath);
            Func<BaseForm_PI> createProcessExForm = () => ProcessExForm_P.Create(this, DsAppContext.GetInstance(), pluginDirectoryPath);
            using (var processExForm_P = (ProcessExForm_P)createProcessExForm()) {
                this.editorContext.PluginManager.SettingsFormList.Add(((System.Windows.Forms.Form)processExForm_P.View).Text, () => {
                    using (var form_P = (ProcessExForm_P)createProcessExForm()) {
                        form_P.ShowModal();
                    }
                });
            }
            foreach (var settingsForm in this.editorContext.PluginManager.SettingsFormList) {
                this.View.AddSettingsForm(settingsForm.Key, settingsForm.Value);
            }
        }

        /// <summary>
        /// Hands every settings file of the plug-in folder (the folder of the editor, where the
        /// component plug-ins lay their assemblies and settings files) to the plug-in manager.
        /// </summary>
        private void LoadComponents()
        {
            foreach (var settingFilePath in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.xml")) {
                this.editorContext.PluginManager.LoadComponent(settingFilePath);
            }
        }

        /// <summary>
        /// Runs when the window is closing; returns true to keep it open. An unsaved project is
        /// saved first (Yes), dropped (No) or kept open (Cancel).
        /// </summary>
        private bool Form_FormClosing()
        {
            this.View.SaveDockPanel();
            if (!this.isModified) {
                return false;
            }
            var result = MessageBox.Show(Messages.InfoMessage_ClosingWithoutSaving, Messages.Caption_Exit,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) {
                return !this.Save();
            }
            return result == DialogResult.Cancel;
        }

        private void FileNewProjectMenuItem_Click()
        {
            this.NewProject();
        }

        private void FileOpenProjectMenuItem_Click()
        {
            using (var openFileDialog = new OpenFileDialog()) {
                openFileDialog.Title = Messages.Caption_FileOpen;
                if (openFileDialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                this.OpenProject(openFileDialog.FileName);
            }
        }

        private void FileSaveMenuItem_Click()
        {
            this.Save();
        }

        private void FileSaveAsMenuItem_Click()
        {
            this.SaveAs();
        }

        private void FileExitMenuItem_Click()
        {
            this.View.CloseForm();
        }

        /// <summary>
        /// Paste is offered only while the clipboard holds components.
        /// </summary>
        private void EditMenuItem_Click()
        {
            this.View.EditPasteMenuItem_Enabled = this.editorContext.ClipboardManager.Any();
        }

        /// <summary>
        /// Takes back the last set of operations. The set moves to the redo stack, reversed on the
        /// way (Flush pushes its operations newest first), so that redo does them in their first order.
        /// </summary>
        private void EditUndoMenuItem_Click()
        {
            var operationSet = this.operationUndoStack.Pop();
            this.operationRedoStack.Flush(operationSet);
            operationSet.Undo();
            this.editorContext.CanvasManager.ReloadCanvas();
        }

        /// <summary>
        /// Does again the last set taken back; it moves back to the undo stack, reversed again.
        /// </summary>
        private void EditRedoMenuItem_Click()
        {
            var operationSet = this.operationRedoStack.Pop();
            this.operationUndoStack.Flush(operationSet);
            operationSet.Redo();
            this.editorContext.CanvasManager.ReloadCanvas();
        }

        /// <summary>
        /// Copies the selected components of the system on show, with their connections.
        /// </summary>
        private void EditCopyMenuItem_Click()
        {
            this.editorContext.ClipboardManager.Copy();
        }

        /// <summary>
        /// Pastes the copied components into the system on show, as one step of undo.
        /// </summary>
        private void EditPasteMenuItem_Click()
        {
            this.editorContext.ClipboardManager.Paste();
            this.operationUndoStack.Flush();
            this.editorContext.CanvasManager.ReloadCanvas();
        }

        /// <summary>
        /// Shows the about box with the product version.
        /// </summary>
        private void HelpVersionMenuItem_Click()
        {
            using (var licenseForm = new LicenseForm())
            {
                licenseForm.ShowModal();
            }
        }

        /// <summary>
        /// Builds the tasks of the job on show, so that a fault in building them shows before
        /// anything runs.
        /// </summary>
        private void ProjectPrepareMenuItem_Click()
        {
            this.PrepareExecution();
        }

        /// <summary>
        /// Executes the job on show (also the tool bar's Execute and F9) while no run is going and
        /// execution is enabled: prepares it anew, then asks the execution manager to start.
        /// </summary>
        private void ProjectExecuteMenuItem_Click()
        {
            if (!this.IsExecutionIdle || !this.isExecutionEnabled) {
                return;
            }
            if (this.PrepareExecution()) {
                this.editorContext.ExecutionManager.StartRequest();
            }
        }

        /// <summary>
        /// Asks the run to stop (also the tool bar's Stop); the chart ignores it while no run is going.
        /// </summary>
        private void ProjectStopMenuItem_Click()
        {
            this.executionStateChart.RaiseEvent(ExecutionStateChart.StopRequest);
        }

        /// <summary>
        /// Settings > Execution: whether the project may be executed.
        /// </summary>
        private void SettingsExecutionMenuItem_Click()
        {
            using (var executionSettingsForm_P = new ExecutionSettingsForm_P()) {
                executionSettingsForm_P.IsExecutionEnabled = this.isExecutionEnabled;
                executionSettingsForm_P.View = new ExecutionSettingsForm_V();
                if (executionSettingsForm_P.ShowModal() == FormResult.OK) {
                    this.isExecutionEnabled = executionSettingsForm_P.IsExecutionEnabled;
                    this.UpdateExecutionView();
                }
            }
        }

        /// <summary>
        /// Clears the logs of the last run and builds the tasks; a fault in building them (such as a
        /// setting a component lacks) is shown, and false returned.
        /// </summary>
        private bool PrepareExecution()
        {
            var executionManager = this.editorContext.ExecutionManager;
            executionManager.Initialize();
            try {
                executionManager.Prepare();
            } catch (Exception ex) {
                MessageBoxUtils.ShowOkErrorMessage(ex.Message, Messages.Caption_Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The start was asked for: the chart goes to running, which starts the run.
        /// </summary>
        private void ExecutionManager_Started()
        {
            this.executionStateChart.RaiseEvent(ExecutionStateChart.Start);
            this.UpdateExecutionView();
        }

        /// <summary>
        /// The run ended, on the thread that ran it. On the window's thread the chart stops it,
        /// which runs what the run left for the main thread, and the canvas shows the components a
        /// fault marked.
        /// </summary>
        private void ExecutionManager_Stoped()
        {
            this.View.InvokeForm(() => {
                this.executionStateChart.RaiseEvent(ExecutionStateChart.Stop);
                this.UpdateExecutionView();
                this.editorContext.CanvasManager.RedrawCanvas();
            });
        }

        private bool IsExecutionIdle
        {
            get { return this.executionStateChart.CurrentState == this.executionStateChart.InitialState; }
        }

        /// <summary>
        /// Prepare and Execute are offered while no run is going (Execute only while execution is
        /// enabled), Stop while a run is going that was not yet asked to stop.
        /// </summary>
        private void UpdateExecutionView()
        {
            this.View.PrepareButtonEnabled = this.IsExecutionIdle;
            this.View.StartButtonEnabled = this.IsExecutionIdle && this.isExecutionEnabled;
            this.View.StopButtonEnabled = this.executionStateChart.CurrentState is RunningState;
        }

        /// <summary>
        /// Drops the open project with its undo and redo, and begins a new one with a job on show.
        /// </summary>
        private void NewProject()
        {
            this.ClearProject();
            this.editorContext.ProjectManager.NewProject(string.Empty);
            this.projectFilePath = null;
            this.isModified = false;
            this.UpdateView();
        }

        /// <summary>
        /// Drops the open project and opens the file's; FileManager's Read rebuilds its design. A file
        /// that cannot be read leaves a new project, not the old file's name over a part of its design.
        /// </summary>
        internal void OpenProject(string filePath)
        {
            try {
                this.ClearProject();
                this.editorContext.ProjectManager.Project = this.editorContext.FileManager.ReadProjectFile(filePath);
                this.projectFilePath = filePath;
            } catch (Exception ex) {
                MessageBoxUtils.ShowOkErrorMessage(Messages.ErrorMessage_FileOpen + Environment.NewLine + ex.Message, Messages.Caption_Error);
                this.NewProject();
                return;
            }
            this.isModified = false;
            this.UpdateView();
        }

        /// <summary>
        /// Saves to the project's file, or asks for one if it has none; false when not saved.
        /// </summary>
        private bool Save()
        {
            if (this.projectFilePath == null) {
                return this.SaveAs();
            }
            return this.SaveProject(this.projectFilePath);
        }

        /// <summary>
        /// Saves to a file the user chooses; the project takes the file's name.
        /// </summary>
        private bool SaveAs()
        {
            using (var saveFileDialog = new SaveFileDialog()) {
                saveFileDialog.Title = Messages.Caption_FileSaveAs;
                if (saveFileDialog.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                this.editorContext.ProjectManager.ProjectName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                return this.SaveProject(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the project to the file through FileManager; false when it could not.
        /// </summary>
        internal bool SaveProject(string filePath)
        {
            try {
                this.editorContext.FileManager.WriteProjectFile(filePath, this.editorContext.ProjectManager.Project);
            } catch (Exception ex) {
                MessageBoxUtils.ShowOkErrorMessage(Messages.ErrorMessage_FileSave + Environment.NewLine + ex.Message, Messages.Caption_Error);
                return false;
            }
            this.projectFilePath = filePath;
            this.isModified = false;
            this.UpdateView();
            return true;
        }

        private void ClearProject()
        {
            this.editorContext.ComponentManager.Clear();
            this.editorContext.DataConnectionManager.Clear();
            this.editorContext.SeqConnectionManager.Clear();
            this.operationUndoStack.Clear();
            this.operationRedoStack.Clear();
        }

        /// <summary>
        /// An edit was done (a set flushed) or taken back (a set popped).
        /// </summary>
        private void OperationUndoStack_Changed()
        {
            this.isModified = true;
            this.UpdateView();
        }

        /// <summary>
        /// The title shows the project's file (or name) and whether it is saved; Save follows the
        /// unsaved edits, Undo and Redo whether their stacks hold a set.
        /// </summary>
        private void UpdateView()
        {
            var project = this.editorContext.ProjectManager.Project;
            var name = this.projectFilePath != null ? Path.GetFileName(this.projectFilePath) : project == null ? "" : project.Name;
            var title = name + (this.isModified ? "*" : "");
            var productName = FileVersionInfo.GetVersionInfo(typeof(MainForm_P).Assembly.Location).ProductName;
            this.View.Title = title.Length == 0 ? productName : title + " - " + productName;
            this.View.FileSaveMenuItem_Enabled = this.isModified;
            this.View.FileSaveAsMenuItem_Enabled = project != null;
            this.View.EditUndoMenuItem_Enabled = this.operationUndoStack.OperationList.Any();
            this.View.EditRedoMenuItem_Enabled = this.operationRedoStack.OperationList.Any();
        }

        /// <summary>
        /// The design of the project: its components, each under its class name, then its data and
        /// sequence connections.
        /// </summary>
        private XElement FileManager_Write()
        {
            return new XElement(DesignElementName,
                new XElement(ComponentsElementName, this.editorContext.ComponentManager.ComponentCollection.Select(x => x.GetXElement())),
                new XElement(DataConnectionsElementName, this.editorContext.DataConnectionManager.DataConnectionCollection.Select(x => x.GetXElement())),
                new XElement(SeqConnectionsElementName, this.editorContext.SeqConnectionManager.SeqConnectionCollection.Select(x => x.GetXElement())));
        }

        /// <summary>
        /// Rebuilds the design Write saved: the components, linked to their parents, then the
        /// connections, linked to their ports and parents; then announces them through the managers
        /// and shows the first job.
        /// </summary>
        private void FileManager_Read(XElement root)
        {
            var design = root.Element(DesignElementName);
            var components = design.Element(ComponentsElementName).Elements()
                .Select(x => DsComponentCreationUtils.CreateComponent(this.editorContext.DsCollection, x)).ToList();
            components.ForEach(x => x.PostInitialize());

            var dataConnections = design.Element(DataConnectionsElementName).Elements().Select(x => new DsDataConnection(x)).ToList();
            var seqConnections = design.Element(SeqConnectionsElementName).Elements().Select(x => new DsSeqConnection(x)).ToList();
            var dataConnectionCollection = new DsDataConnectionCollection(dataConnections);
            var seqConnectionCollection = new DsSeqConnectionCollection(seqConnections);
            foreach (var component in components) {
                DsConnectionUtils.SetUpDataConnection(component.Data, dataConnectionCollection);
                DsConnectionUtils.SetUpSeqConnection(component.Data, seqConnectionCollection);
            }
            // With no GUID mapped, each connection goes to the parent it was saved under.
            var guidDic = new Dictionary<string, string>();
            DsDataConnectionCopyUtils.UpdateParent(dataConnections, this.editorContext.ComponentManager.ComponentCollection, guidDic);
            DsSeqConnectionCopyUtils.UpdateParent(seqConnections, this.editorContext.ComponentManager.ComponentCollection, guidDic);

            foreach (var component in components) {
                if (component.IsRootSystem) {
                    this.editorContext.ComponentManager.AddJob((DsRootSystem)component);
                } else {
                    this.editorContext.ComponentManager.AddComponent(component);
                }
            }
            dataConnections.ForEach(x => this.editorContext.DataConnectionManager.AddDataConnection(x));
            seqConnections.ForEach(x => this.editorContext.SeqConnectionManager.AddSeqConnection(x));
            this.editorContext.CanvasManager.ReloadCanvas(components.FirstOrDefault(x => x.IsRootSystem));
        }
    }
}
