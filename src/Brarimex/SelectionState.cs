/*
 * Selection state of the design chart. It binds its Start event (1) to UpdateCursor and Finish (2)
 * to RangeSelect, and the root chains its RightClick and Move events onto Start. Entry and Exit
 * only log.
 */
using System.Reflection;
using System.Windows.Forms;
using Brarimex.Design.Component.Base;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.StateChart;
using Brarimex.Utility.Language;
using Brarimex.Utility.Log;
using Brarimex.Window.Core;
internal partial class SelectionState : EventDrivenState {
    /// <summary>
    /// Local ids Start=1 and Finish=2 are numbered apart from the root's EventId values.
    /// </summary>
    public enum EventId {
        Start = 1,
        Finish,
    }
    private Brarimex.EditorDev.Manager.CanvasManager CanvasManager { get; set; }
    /// <summary>
    /// This is the root's shared PointPosition held by reference, so it always reflects the current
    /// pointer.
    /// </summary>
    private PointPosition MouseLocation { get; set; }
    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public SelectionState(EventDrivenState parentState, PointPosition pos, CanvasManager canvasManager)
        : base(parentState) {
        this.CanvasManager = canvasManager;
        this.MouseLocation = pos;
        RegisterFunctionEvent((int)EventId.Start, UpdateCursor);
        RegisterFunctionEvent((int)EventId.Finish, RangeSelect);
    }
    public override string Name {
        get {
            return StringDecoder.Decode("lZSZ\\KZ[lK^KZ");
        }
    }
#region Methods
    /// <summary>
    /// Only logs; entering selection changes no canvas state.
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
