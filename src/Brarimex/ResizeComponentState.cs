/*
 * Resizes the first active component while the pointer moves and records the change for undo.
 * Entry takes that component and switches to the size cursor. It also snapshots the pointer start
 * and the component's bounds and XML for the handler registered under MoveEventId. Exit pushes one
 * UpdateComponentOperation only when IsComponentMoved is set, and redraws in every case.
 */
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;
using Brarimex.Design.Component.Base;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Operation;
using Brarimex.StateChart;
using Brarimex.Utility.Language;
using Brarimex.Utility.Log;
using Brarimex.Window.Core;
using Brarimex.Window.Base;
internal partial class ResizeComponentState : EventDrivenState {
    /// <summary>
    /// This is a local id; the root chains its Move event (4) to this value.
    /// </summary>
    public static readonly int MoveEventId = 1;
    private Brarimex.EditorDev.Manager.CanvasManager CanvasManager { get; set; }
    private Brarimex.EditorDev.Manager.ComponentManager ComponentManager { get; set; }
    private Brarimex.EditorDev.Manager.DataConnectionManager DataConnectionManager { get; set; }
    private Brarimex.EditorDev.Manager.SeqConnectionManager SeqConnectionManager { get; set; }
    private Brarimex.EditorDev.Operation.OperationUndoStack OperationUndoStack { get; set; }
    /// <summary>
    /// This reference is shared with the root, so it holds the live pointer position rather than a
    /// copy.
    /// </summary>
    private PointPosition MouseLocation { get; set; }
    private int StartX { get; set; }
    private int StartY { get; set; }
    private int OldComponentX { get; set; }
    private int OldComponentY { get; set; }
    private int OldComponentWidth { get; set; }
    private int OldComponentHeight { get; set; }
    private Brarimex.Design.Component.Base.DsComponentImpl CurrentComponent { get; set; }
    private System.Xml.Linq.XElement OldComponentXml { get; set; }
    /// <summary>
    /// Reset on Entry. Exit records an undo step only when this is true, so a press without a
    /// resize leaves the undo stack untouched.
    /// </summary>
    private bool IsComponentMoved { get; set; }
    private static readonly new Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// The managers come from devContext rather than separate arguments; pos is stored as the
    /// shared pointer.
    /// </summary>
    public ResizeComponentState(EventDrivenState parentState, PointPosition pos, Brarimex.EditorDev.DevContext devContext, Brarimex.EditorDev.Operation.OperationUndoStack operationUndoStack)
        : base(parentState) {
        this.CanvasManager = devContext.CanvasManager;
        this.ComponentManager = devContext.ComponentManager;
        this.DataConnectionManager = devContext.DataConnectionManager;
        this.SeqConnectionManager = devContext.SeqConnectionManager;
        this.OperationUndoStack = operationUndoStack;
        this.MouseLocation = pos;
        RegisterFunctionEvent(MoveEventId, MouseMove);
    }
    public override string Name {
        get {
            return StringDecoder.Decode("mZLVEVQXlK^KZ");
        }
    }
    public override void Entry() {
        try {
            Logger.BeginMethod(MethodInfo.GetCurrentMethod());
            // First() throws InvalidOperationException on an empty collection, so this state needs
            // at least one active component. With several, only the first is resized.
            CurrentComponent = CanvasManager.ActiveComponentCollection.First();
            CanvasManager.CurrentCursor = CursorType.Size;
            // X and Y are copied as ints, so the start point stays fixed while MouseLocation keeps
            // changing.
            StartX = MouseLocation.X;
            StartY = MouseLocation.Y;

            // 前の値を保存する
            OldComponentX = CurrentComponent.X;
            OldComponentY = CurrentComponent.Y;
            OldComponentWidth = CurrentComponent.Width;
            OldComponentHeight = CurrentComponent.Height;
            // This XML snapshot becomes the undo operation's before-image.
            OldComponentXml = CurrentComponent.GetXElement();
            IsComponentMoved = false;
        }
        finally {
            Logger.EndMethod(MethodInfo.GetCurrentMethod());
        }
    }
    public override void Exit() {
        try {
            Logger.BeginMethod(MethodInfo.GetCurrentMethod());

            // 移動された場合
            if (IsComponentMoved) {
                UpdateComponentOperation operation = new UpdateComponentOperation(OldComponentXml, CurrentComponent.GetXElement(), ComponentManager.ComponentCollection, DataConnectionManager.DataConnectionCollection, SeqConnectionManager.SeqConnectionCollection);
                // Pushing clears the redo stack, so existing redo history is dropped once a resize
                // is recorded.
                OperationUndoStack.PushAndClearRedoStack(operation);
                OperationUndoStack.Flush();
            }
            CanvasManager.RedrawCanvas();
        }
        finally {
            Logger.EndMethod(MethodInfo.GetCurrentMethod());
        }
    }
}
