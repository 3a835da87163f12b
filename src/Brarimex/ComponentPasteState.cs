/*
 * Lets the user pick a spot on the canvas and pastes the clipboard there. Entry switches to the
 * paste cursor and snapshots the selected components as XML. Exit shows the component menu when no
 * paste happened. Otherwise it calls the clipboard manager's Copy and Paste and shifts each top
 * pasted component by the clamped mouse offset from BasePosition, snapped to a 12-pixel grid. Each
 * move goes on the undo stack, which is flushed once at the end.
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
/// コンポーネントを貼り付ける状態です。
/// </summary>
internal partial class ComponentPasteState : EventDrivenState
{
  /// <summary>
  /// Target point for the paste; Exit overwrites both coordinates with their clamped values.
  /// </summary>
  private PointPosition mouseLocation;
  /// <summary>
  /// Reset on every Entry; Exit treats false as a cancelled paste.
  /// </summary>
  private bool isPasted;
  private ComponentManager componentManager;
  private CanvasManager canvasManager;
  private OperationUndoStack operationUndoStack;
  private ClipboardManager clipboardManager;
  private DsPoint startPosition;
  private List<XElement> originalElements = new List<XElement>();

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public ComponentPasteState(EventDrivenState parentState, PointPosition mouseLocation, DevContext devContext, OperationUndoStack operationUndoStack)
    : base(parentState)
  {
    this.mouseLocation = mouseLocation;
    this.componentManager = devContext.ComponentManager;
    this.canvasManager = devContext.CanvasManager;
    this.operationUndoStack = operationUndoStack;
    this.clipboardManager = devContext.ClipboardManager;
    this.RegisterFunctionEvent(PasteEventId, this.OnPaste);
  }

  /// <summary>
  /// 状態を表す名前です。
  /// </summary>
  public override string Name
  {
    get { return StringDecoder.Decode("|POFVQXlK^KZ"); }
  }

  /// <summary>
  /// 状態に入る時に実行されます。
  /// </summary>
  public override void Entry()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      this.isPasted = false;
      this.canvasManager.CurrentCursor = CursorType.Paste;
      this.originalElements = new List<XElement>(this.canvasManager.ActiveComponentCollection.Select(com => com.GetXElement()));
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 状態から出る時に実行されます。
  /// 貼り付けがされていない場合はコンポーネントメニューを表示します。
  /// </summary>
  public override void Exit()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      this.canvasManager.CurrentCursor = CursorType.Default;
      // On this path the cursor has still been reset above, and the menu opens at the stored mouse
      // location.
      if (!this.isPasted) {
        this.canvasManager.ShowComponentMenu(this.mouseLocation.X, this.mouseLocation.Y);
        return;
      }
      int minX = int.MaxValue;
      int minY = int.MaxValue;
      int maxX = 0;
      int maxY = 0;
      // GetBounds must assign all four values through its out parameters, so the initial values
      // above never reach the clamps.
      this.GetBounds(out minX, out minY, out maxX, out maxY);
      this.mouseLocation.X = this.ClampX(minX, maxX, 12, 2388, this.BasePosition.X, this.mouseLocation.X);
      this.mouseLocation.Y = this.ClampY(minY, maxY, 12, 2388, this.BasePosition.Y, this.mouseLocation.Y);
      // Copy is called immediately before Paste, and TopDstComponentList is read only after both
      // have run.
      this.clipboardManager.Copy();
      this.clipboardManager.Paste();
      int x, y;
      foreach (DsComponentImpl com in this.clipboardManager.TopDstComponentList) {
        x = com.X + this.mouseLocation.X - this.BasePosition.X;
        y = com.Y + this.mouseLocation.Y - this.BasePosition.Y;
        // Snaps by subtracting the remainder. With com.X 30, mouse X 150 and base X 100, x is 80
        // and becomes 72. C# keeps the sign of the remainder, so a negative value moves toward
        // zero: -5 becomes 0.
        x -= x % 12;
        y -= y % 12;
        // The paste recorded each component where it was pasted, so the move is recorded too.
        XElement pastedElement = com.GetXElement();
        com.Move(x, y);
        this.componentManager.UpdateComponentAndPushUndoStack(pastedElement, com.GetXElement());
      }
      // Flushed once after the whole loop, not once per component.
      this.operationUndoStack.Flush();
      this.canvasManager.RedrawCanvas();
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 貼り付けイベントのIDです。
  /// </summary>
  public static readonly int PasteEventId = 1;

  /// <summary>
  /// One logger per declaring type, shared by all instances.
  /// </summary>
  private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}
