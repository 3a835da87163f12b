using System;
using System.Windows.Forms;
using Brarimex.Core.Message;
using Brarimex.Design.Canvas;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Message;
using Brarimex.Editor.Manager;
using Brarimex.EditorDev;
using Brarimex.EditorDev.Command;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Window.ChildForm;
using Brarimex.Window.Core;
using Brarimex.Window.ParentForm;
using Brarimex.Window.Utility;

namespace Brarimex.Editor.UserForm.DrawForm
{
    /// <summary>
    /// Presenter of the canvas. It runs the canvas's state chart (DesignRootState): every mouse and
    /// key event of the view becomes an event of the chart, with the mouse's place on the sheet in
    /// the position the chart's states share. A left press raises LeftClick and its release Drag,
    /// which ends the move, rubber band and wire gestures; a right press raises RightClick and its
    /// release Release, which ends the right-button drag that duplicates components.
    /// </summary>
    internal class DrawForm_P : ChildForm_P<DrawForm_VI>, DrawForm_PI
    {
        /// <summary>
        /// The id the configuration holds the undo stack under (EditorContext asks for it under an
        /// empty id, which finds nothing).
        /// </summary>
        private const string OperationUndoStackId = "OperationUndoStack";

        private readonly PointPosition position = new PointPosition();
        private DesignRootState rootState;

        /// <summary>
        /// The system the canvas showed when it was last reloaded.
        /// </summary>
        private DsComponentImpl shownSystem;

        public DrawForm_P(ParentForm_PI parentForm_P)
            : base(parentForm_P)
        {
        }

        public CanvasManager CanvasManager { private get; set; }
        public ComponentManager ComponentManager { private get; set; }
        public DataConnectionManager DataConnectionManager { private get; set; }
        public SeqConnectionManager SeqConnectionManager { private get; set; }
        public ClipboardManager ClipboardManager { private get; set; }
        public OperationUndoStack OperationUndoStack { private get; set; }

        public override event Action<bool> Form_VisibleChanged
        {
            add { ((ChildForm_V)this.View).Form_VisibleChanged += value; }
            remove { ((ChildForm_V)this.View).Form_VisibleChanged -= value; }
        }

        /// <summary>
        /// Builds the canvas with its view; the canvas manager draws on that view.
        /// </summary>
        public static DrawForm_P Create(ParentForm_PI parentForm_PI, DevContext context)
        {
            var form_P = new DrawForm_P(parentForm_PI);
            var form_V = new DrawForm_V();

            form_P.CanvasManager = context.CanvasManager;
            form_P.ComponentManager = context.ComponentManager;
            form_P.DataConnectionManager = context.DataConnectionManager;
            form_P.SeqConnectionManager = context.SeqConnectionManager;
            form_P.ClipboardManager = context.ClipboardManager;
            form_P.OperationUndoStack = context.GetObject(OperationUndoStackId) as OperationUndoStack;
            ((CanvasManagerImpl)context.CanvasManager).DrawForm = form_V;
            form_P.View = form_V;

            return form_P;
        }

        #region DrawForm_PI Members

        public void RedrawCanvas()
        {
            this.View.RedrawCanvas();
        }

        public void RedrawCanvas_Async()
        {
            this.View.RedrawCanvas_Async();
        }

        public CursorType CurrentCursor
        {
            set { this.View.CanvasCursor = value; }
        }

        #endregion

        protected override void OnViewSet()
        {
            base.OnViewSet();
            this.View.Form_Load = this.Form_Load;
            this.View.Paint = this.Paint;
            this.View.MouseDown = this.MouseDown;
            this.View.MouseMove = this.MouseMove;
            this.View.MouseUp = this.MouseUp;
            this.View.MouseDoubleClick = this.MouseDoubleClick;
            this.View.Form_KeyDown = this.Form_KeyDown;
            this.View.RenameMenuItem_Click = this.RenameMenuItem_Click;
            this.View.DeleteMenuItem_Click = this.DeleteMenuItem_Click;
            this.View.PasteMenuItem_Click = this.PasteMenuItem_Click;
            this.View.ComponentDrop = this.ComponentDrop;
            this.CanvasManager.Reloaded += this.CanvasManager_Reloaded;
            this.ComponentManager.ComponentNameUpdated += this.ComponentManager_ComponentNameUpdated;

            this.rootState = new DesignRootState(this, this.position, this.ComponentManager, this.DataConnectionManager,
                this.SeqConnectionManager, this.CanvasManager, this.OperationUndoStack);
            this.rootState.InitializeState();
        }

        private void Form_Load()
        {
            this.View.Initialize();
            this.CanvasManager_Reloaded();
        }

        /// <summary>
        /// Brings the canvas up to date before it is drawn: the components of the system on show and
        /// the connections between them, as the hit tests find them. It is built afresh for each frame,
        /// as a wire or a pasted component joins the design with a redraw, not a reload.
        /// </summary>
        private void Paint()
        {
            var canvasManager = (CanvasManagerImpl)this.CanvasManager;
            this.View.Canvas = canvasManager.ActiveSystemComponent == null ? null : new DsCanvas(
                new DsComponentCollection(canvasManager.ShownComponents()),
                new DsDataConnectionCollection(canvasManager.ShownDataConnections()),
                new DsSeqConnectionCollection(canvasManager.ShownSeqConnections()),
                canvasManager.SelectingArea);
        }

        /// <summary>
        /// Shows the system on show afresh, from the top left of the sheet when it is another one.
        /// </summary>
        private void CanvasManager_Reloaded()
        {
            DsComponentImpl system = this.CanvasManager.ActiveSystemComponent;
            if (system != this.shownSystem) {
                this.shownSystem = system;
                this.View.ResetView();
            }
            this.View.StatusText = system == null ? string.Empty : system.DefinitionPath;
            this.View.RedrawCanvas();
        }

        private void ComponentManager_ComponentNameUpdated(string oldPath, string newPath)
        {
            DsComponentImpl component = this.ComponentManager.ComponentCollection.FindByDefinitionPath(newPath);
            if (component != null) {
                this.View.RenameComponent(component.ComponentGuid, component.Data.DefinitionName);
            }
        }

        private void MouseDown()
        {
            this.SetPosition();
            if (this.View.MouseButton == MouseButtons.Left) {
                this.rootState.RaiseEvent((int)DesignRootState.EventId.LeftClick);
            } else if (this.View.MouseButton == MouseButtons.Right) {
                this.rootState.RaiseEvent((int)DesignRootState.EventId.RightClick);
            }
        }

        private void MouseMove()
        {
            this.SetPosition();
            this.rootState.RaiseEvent((int)DesignRootState.EventId.Move);
        }

        private void MouseUp()
        {
            this.SetPosition();
            if (this.View.MouseButton == MouseButtons.Left) {
                this.rootState.RaiseEvent((int)DesignRootState.EventId.Drag);
            } else if (this.View.MouseButton == MouseButtons.Right) {
                this.rootState.RaiseEvent((int)DesignRootState.EventId.Release);
            }
        }

        /// <summary>
        /// Opens the dialog of the component double-clicked and records what it changed as one undo
        /// step. The press the double click began is ended first, as the dialog takes the mouse.
        /// </summary>
        private void MouseDoubleClick()
        {
            this.SetPosition();
            DsComponentImpl component = this.CanvasManager.FindTopComponent(this.position.X, this.position.Y);
            if (this.View.MouseButton != MouseButtons.Left || component == null) {
                return;
            }
            this.rootState.RaiseEvent((int)DesignRootState.EventId.Drag);
            BaseMessage message = component.DoubleClick();
            if (message == null) {
                return;
            }
            this.ApplyMessage(message);
            this.OperationUndoStack.Flush();
            this.CanvasManager.RedrawCanvas();
        }

        /// <summary>
        /// Records a component's change for undo. The component changed itself already; a port it
        /// added or removed comes back with its old or new XML, so only the connection a removed
        /// port held is removed here, its undo built from what the message read before the port
        /// went (the port's disposal unlinked it). A system whose ports changed is shown afresh.
        /// </summary>
        private void ApplyMessage(BaseMessage message)
        {
            if (message is MessageCollection) {
                foreach (BaseMessage child in (MessageCollection)message) {
                    this.ApplyMessage(child);
                }
            } else if (message is UpdateComponentMessage) {
                var update = (UpdateComponentMessage)message;
                this.ComponentManager.UpdateComponentAndPushUndoStack(update.OldElement, update.NewElement);
            } else if (message is PortRemovedMessage) {
                var removed = (PortRemovedMessage)message;
                if (removed.DataConnection != null) {
                    var operation = new RemoveDataConnectionOperation(this.DataConnectionManager, this.ComponentManager.ComponentCollection,
                        this.DataConnectionManager.DataConnectionCollection, removed.ConnectionElement, removed.DataConnection.Guid,
                        removed.InputComponentGuid, removed.InputPortGuid, removed.OutputComponentGuid, removed.OutputPortGuid);
                    this.DataConnectionManager.RemoveDataConnection(removed.DataConnection);
                    this.OperationUndoStack.PushAndClearRedoStack(operation);
                }
            } else if (message is ReloadSystemMessage) {
                this.CanvasManager.ReloadCanvas();
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) {
                this.rootState.RaiseEvent((int)DesignRootState.EventId.Delete);
            } else if (e.KeyCode == Keys.Escape) {
                this.rootState.RaiseEvent((int)DesignRootState.EventId.Cancel);
            }
        }

        /// <summary>
        /// Renames the component the menu was opened on, as one undo step.
        /// </summary>
        private void RenameMenuItem_Click(int x, int y)
        {
            DsComponentImpl component = this.CanvasManager.FindTopComponent(x, y);
            if (component == null) {
                return;
            }
            string oldPath = component.DefinitionPath;
            using (var presenter = new DefinitionNamePresenter(component)) {
                presenter.View = new DefinitionNameDialog();
                presenter.ShowModal();
                if (presenter.DefinitionName == null) {
                    return;
                }
                string newPath = oldPath.Substring(0, oldPath.LastIndexOf('/') + 1) + presenter.DefinitionName;
                this.ComponentManager.UpdateComponentNameAndPushUndoStack(oldPath, newPath);
                this.OperationUndoStack.Flush();
            }
        }

        private void DeleteMenuItem_Click()
        {
            this.rootState.RaiseEvent((int)DesignRootState.EventId.Delete);
        }

        /// <summary>
        /// Pastes the copied components into the system on show, as one undo step.
        /// </summary>
        private void PasteMenuItem_Click()
        {
            this.ClipboardManager.Paste();
            this.OperationUndoStack.Flush();
            this.CanvasManager.ReloadCanvas();
        }

        /// <summary>
        /// Places the component dragged from the library where it was dropped, in the system on
        /// show, under its default name, as one undo step. A component that may not stand in that
        /// system is taken away again and the reason shown.
        /// </summary>
        private void ComponentDrop(ComponentCreationCommand command)
        {
            this.SetPosition();
            DsComponentImpl parent = this.CanvasManager.ActiveSystemComponent;
            if (parent == null) {
                return;
            }
            DsComponentImpl component = command.Create(new System.Drawing.Point(this.position.X, this.position.Y), command.GetName(), parent);
            string message = command.CanCreate(parent, component);
            if (message != null) {
                this.ComponentManager.RemoveComponent(component);
                MessageBoxUtils.ShowOkWarningMessage(message, "コンポーネントの作成");
                return;
            }
            this.ComponentManager.AddComponentAndPushUndoStackRecursively(component);
            this.OperationUndoStack.Flush();
            this.CanvasManager.ReloadCanvas();
        }

        private void SetPosition()
        {
            this.position.X = this.View.MousePoint.X;
            this.position.Y = this.View.MousePoint.Y;
        }
    }
}
