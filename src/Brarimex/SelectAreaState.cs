/*
 * State that is active while the user drags a selection rectangle. Entry enables the canvas
 * SelectingArea. Exit disables it again and redraws so the rectangle disappears. The constructor
 * registers OnBegin under EventId.Begin and keeps the given position.
 */
using System.Reflection;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;
using Brarimex.Utility.Log;

/// <summary>
/// 選択エリアを指定している状態です。
/// </summary>
internal partial class SelectAreaState : EventDrivenState
{
  private PointPosition position;
  private CanvasManager canvasManager;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public SelectAreaState(EventDrivenState parentState, PointPosition pos, CanvasManager canvasManager)
    : base(parentState)
  {
    this.position = pos;
    this.canvasManager = canvasManager;
    this.RegisterFunctionEvent((int)EventId.Begin, this.OnBegin);
  }

  /// <summary>
  /// 状態を表す名前です。
  /// </summary>
  public override string Name
  {
    get { return StringDecoder.Decode("lZSZ\\KVQX~MZ^lK^KZ"); }
  }

  /// <summary>
  /// 状態に入る時に実行されます。
  /// </summary>
  public override void Entry()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      this.canvasManager.SelectingArea.Enable();
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 状態から出る時に実行されます。
  /// </summary>
  public override void Exit()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      this.canvasManager.SelectingArea.Disable();
      this.canvasManager.RedrawCanvas();
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

  /// <summary>
  /// イベントのIDです。
  /// </summary>
  public enum EventId : int
  {
    /// <summary>
    /// This value is cast to int when OnBegin is registered in the constructor.
    /// </summary>
    Begin = 1,
  }
}
