/*
 * Drags the selected components and commits the result on exit. Entry switches to the move cursor
 * and snapshots each selected component as XML in collection order. Exit acts only when isMoved is
 * set: it applies the clamped mouse offset from BasePosition to every selected component and snaps
 * each one to the 12-pixel grid. For each component whose position changed, it pushes the before
 * and after XML onto the undo stack, which is flushed once at the end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.GraphicsEx;
using Brarimex.EditorDev;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.StateChart;
using Brarimex.Utility.Log;
using Brarimex.Window.Core;

/// <summary>
/// 選択中のコンポーネントを移動する状態です。
/// </summary>
internal partial class MoveComponentsState : EventDrivenState
{
  private DsPoint dragPosition;
  private PointPosition mouseLocation;
  private bool isMoved;
  private ComponentManager componentManager;
  private CanvasManager canvasManager;
  private OperationUndoStack operationUndoStack;
  /// <summary>
  /// Indexed in parallel with ActiveComponentCollection, so the selection must keep the same
  /// members in the same order between Entry and Exit.
  /// </summary>
  private List<XElement> originalElements = new List<XElement>();

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public MoveComponentsState(EventDrivenState parentState, PointPosition mouseLocation, DevContext devContext, OperationUndoStack operationUndoStack)
    : base(parentState)
  {
    this.mouseLocation = mouseLocation;
    this.componentManager = devContext.ComponentManager;
    this.canvasManager = devContext.CanvasManager;
    this.operationUndoStack = operationUndoStack;
    this.RegisterFunctionEvent(MoveEventId, this.OnMove);
  }

  /// <summary>
  /// 状態を表す名前です。
  /// </summary>
  public override string Name
  {
    get { return StringDecoder.Decode("rPIVQXlK^KZ"); }
  }

  /// <summary>
  /// 状態に入る時に実行されます。
  /// 移動前のコンポーネントの状態を保持します。
  /// </summary>
  public override void Entry()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      this.isMoved = false;
      this.canvasManager.CurrentCursor = CursorType.Move;
      this.originalElements = new List<XElement>(this.canvasManager.ActiveComponentCollection.Select(com => com.GetXElement()));
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 状態から出る時に実行されます。
  /// 移動したコンポーネントをグリッドに合わせ、アンドゥスタックに積みます。
  /// </summary>
  public override void Exit()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      // Without a move, nothing is snapped, recorded or redrawn.
      if (!this.isMoved) {
        return;
      }
      int minX = int.MaxValue;
      int minY = int.MaxValue;
      int maxX = 0;
      int maxY = 0;
      this.GetBounds(out minX, out minY, out maxX, out maxY);
      this.mouseLocation.X = this.ClampX(minX, maxX, 12, 2388, this.BasePosition.X, this.mouseLocation.X);
      this.mouseLocation.Y = this.ClampY(minY, maxY, 12, 2388, this.BasePosition.Y, this.mouseLocation.Y);
      List<DsComponentImpl> comList = this.canvasManager.ActiveComponentCollection.ToList();
      for (int i = 0; i < comList.Count; i++) {
        DsComponentImpl com = comList[i];
        int x = com.X + this.mouseLocation.X - this.BasePosition.X;
        int y = com.Y + this.mouseLocation.Y - this.BasePosition.Y;
        // Example: com.X 50, mouse X 200 and base X 170 give 80, which snaps to 72. A negative
        // result moves toward zero because C# keeps the remainder's sign.
        x -= x % 12;
        y -= y % 12;
        // Components that already sit on their target cell are skipped and add no undo entry.
        if (com.X != x || com.Y != y) {
          com.Move(x, y);
          XElement newElement = com.GetXElement();
          // originalElements[i] is the state captured in Entry, so undo restores the position from
          // before the drag.
          this.componentManager.UpdateComponentAndPushUndoStack(this.originalElements[i], newElement);
        }
      }
      this.operationUndoStack.Flush();
      this.canvasManager.RedrawCanvas();
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 移動イベントのIDです。
  /// </summary>
  public static readonly int MoveEventId = 1;

  private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}
