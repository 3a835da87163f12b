/*
 * Root of the design-canvas state chart. The constructor builds each child state around one shared
 * PointPosition and the canvas, component, connection and undo managers, and makes the initial
 * state the default. It then registers how root event ids reach each state. Clicks use shared
 * click events for selection and area selection, idle uses dispatch events, and chains forward
 * root ids to a child's own ids. Flow events lead out of the move, resize, area, paste and snap
 * states.
 */
using System;
using System.Reflection;
using Brarimex.Design.Component.Base;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Editor.UserForm.DrawForm.Dialog;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Execution.Message;
using Brarimex.StateChart;
using Brarimex.Utility.Language;
using Brarimex.Utility.Log;
internal partial class DesignRootState : RootState {
#region Enums
    /// <summary>
    /// The values are Delete=1, LeftClick=2, Drag=3, Move=4, RightClick=5, Release=6 and Cancel=7.
    /// They are cast to int when registered, and child states number their own ids separately.
    /// </summary>
    public enum EventId {
        Delete = 1,
        LeftClick,
        Drag,
        Move,
        RightClick,
        Release,
        Cancel,
    }
#endregion
#region Fields
    /// <summary>
    /// The 'new' modifier hides the inherited Logger, so this class logs under DesignRootState.
    /// </summary>
    private static readonly new Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// The same instance is handed to several child states, so they all share one set of pointer
    /// coordinates.
    /// </summary>
    private PointPosition position;
    private Brarimex.EditorDev.Manager.CanvasManager CanvasManager { get; set; }
    private Brarimex.EditorDev.Manager.ComponentManager ComponentManager { get; set; }
    private Brarimex.EditorDev.Operation.OperationUndoStack OperationUndoStack { get; set; }
    private DesignInitialState initialState;
    private MoveComponentsState moveComponentsState;
    private ComponentPasteState componentPasteState;
    private ResizeComponentState resizeComponentState;
    private SnapToGridState snapToGridState;
    private PlaceholderState placeholderState;
    private SelectionState selectionState;
    private IdleState idleState;
    private SelectAreaState selectAreaState;
    private Brarimex.Editor.UserForm.DrawForm.DrawForm_PI drawForm;
    private Brarimex.EditorDev.Manager.DataConnectionManager dataConnectionManager;
    private Brarimex.EditorDev.Manager.SeqConnectionManager seqConnectionManager;
#endregion
#region Constructors
    /// <summary>
    /// The child states are created before the registrations because the registrations pass them
    /// in. Registering first would hand over null properties.
    /// </summary>
    public DesignRootState(Brarimex.Editor.UserForm.DrawForm.DrawForm_PI drawForm_PI, PointPosition pos, Brarimex.EditorDev.Manager.ComponentManager componentManager, Brarimex.EditorDev.Manager.DataConnectionManager dataConManager, Brarimex.EditorDev.Manager.SeqConnectionManager seqConManager, Brarimex.EditorDev.Manager.CanvasManager canvasManager, Brarimex.EditorDev.Operation.OperationUndoStack operationUndoStack) {
        this.DrawForm = drawForm_PI;
        this.position = pos;
        this.ComponentManager = componentManager;
        this.DataConnectionManager = dataConManager;
        this.SeqConnectionManager = seqConManager;
        this.CanvasManager = canvasManager;
        this.OperationUndoStack = operationUndoStack;
        this.InitialState = new DesignInitialState(this);
        this.Selection = new SelectionState(this, pos, canvasManager);
        this.Placeholder = new PlaceholderState(this);
        // The move, paste and resize states take their managers from the dev context; the other
        // states get the managers passed to this constructor.
        this.MoveComponents = new MoveComponentsState(this, this.position, EditorContext.GetDevContext(), OperationUndoStack);
        this.ComponentPaste = new ComponentPasteState(this, this.position, EditorContext.GetDevContext(), OperationUndoStack);
        this.ResizeComponent = new ResizeComponentState(this, pos, EditorContext.GetDevContext(), OperationUndoStack);
        this.SnapToGrid = new SnapToGridState(this, pos, CanvasManager);
        this.Idle = new IdleState(this);
        this.SelectArea = new SelectAreaState(this, pos, CanvasManager);
        this.DefaultState = this.InitialState;
        
        // Selection and area selection get separate instances of the same two click events, so a
        // click is handled alike in both.
        RegisterSelectionEvent(EventId.LeftClick, new CanvasClickEvent(this, CanvasManager));
        RegisterSelectionEvent(EventId.RightClick, new CanvasRightClickEvent(this, CanvasManager));

        // Root RightClick (5) and Move (4) are both chained to SelectionState.EventId.Start (1),
        // which SelectionState binds to UpdateCursor.
        RegisterEventChain(Selection, (int)EventId.RightClick, (int)SelectionState.EventId.Start);
        RegisterEventChain(Selection, (int)EventId.Move, (int)SelectionState.EventId.Start);
        RegisterIdleEvent(EventId.LeftClick, new ClickDispatchEvent(this, CanvasManager));
        RegisterIdleEvent(EventId.RightClick, new ContextMenuDispatchEvent(this, CanvasManager));
        // Delete gets every manager and the undo stack, unlike the two click dispatchers.
        RegisterIdleEvent(EventId.Delete, new DeleteSelectionEvent(this, CanvasManager, ComponentManager, DataConnectionManager, SeqConnectionManager, OperationUndoStack));

        RegisterSelectAreaEvent(EventId.LeftClick, new CanvasClickEvent(this, CanvasManager));
        RegisterSelectAreaEvent(EventId.RightClick, new CanvasRightClickEvent(this, CanvasManager));

        RegisterEventChain(SelectArea, (int)EventId.Move, (int)SelectAreaState.EventId.Begin);
        // A Drag in the move or resize state leads to Selection, while in area selection it goes
        // through SelectAreaFinishEvent.
        RegisterFlowEvent(MoveComponents, (int)EventId.Drag, Selection);
        RegisterFlowEvent(ResizeComponent, (int)EventId.Drag, Selection);
        RegisterFlowEvent(SelectArea, (int)EventId.Drag, new SelectAreaFinishEvent(this, CanvasManager));
        RegisterFlowEvent(ComponentPaste, (int)EventId.Release, Selection);
        RegisterFlowEvent(SnapToGrid, (int)EventId.Drag, new ConnectPortFlowEvent(this, ComponentManager, DataConnectionManager, SeqConnectionManager, CanvasManager, OperationUndoStack));
        // Root Move (4) is chained to each child's own id; for ResizeComponent that id is
        // MoveEventId 1, which is bound to MouseMove.
        RegisterEventChain(MoveComponents, (int)EventId.Move, MoveComponentsState.MoveEventId);
        RegisterEventChain(ResizeComponent, (int)EventId.Move, ResizeComponentState.MoveEventId);
        RegisterEventChain(ComponentPaste, (int)EventId.Move, ComponentPasteState.PasteEventId);
        RegisterEventChain(SnapToGrid, (int)EventId.Move, SnapToGridState.PressEventId);
    }
#endregion
#region Properties/Indexers
    public override string Name {
        get {
            return StringDecoder.Decode("{M^HVQXlK^KZ");
        }
    }
#endregion
#region Methods
    /// <summary>
    /// Entry and Exit only log; the root sets up and tears down nothing here.
    /// </summary>
    public override void Entry() {
        try {
            Logger.BeginMethod(MethodInfo.GetCurrentMethod());
        }
        finally {
            Logger.EndMethod(MethodInfo.GetCurrentMethod());
        }
    }
    public override void Exit() {
        try {
            Logger.BeginMethod(MethodInfo.GetCurrentMethod());
        }
        finally {
            Logger.EndMethod(MethodInfo.GetCurrentMethod());
        }
    }
#endregion
}
