/*
 * Tracks a pointer position while a button is pressed and released and snaps it to the 12-pixel
 * grid when the state is left. Both the press and release event IDs are routed to TrackPosition.
 * Exit rounds the stored position in place, one axis at a time.
 */
using System.Reflection;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;
using Brarimex.Utility.Log;

/// <summary>
/// 位置をグリッドに合わせる状態です。
/// </summary>
internal partial class SnapToGridState : EventDrivenState
{
  private CanvasManager canvasManager;
  private PointPosition position;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public SnapToGridState(EventDrivenState parentState, PointPosition pos, CanvasManager canvasManager)
    : base(parentState)
  {
    this.canvasManager = canvasManager;
    this.position = pos;
    this.RegisterFunctionEvent(PressEventId, this.TrackPosition);
    this.RegisterFunctionEvent(ReleaseEventId, this.TrackPosition);
  }

  /// <summary>
  /// 状態を表す名前です。
  /// </summary>
  public override string Name
  {
    get { return StringDecoder.Decode("{M^HVQXsVQZlK^KZ"); }
  }

  /// <summary>
  /// 状態に入る時に実行されます。
  /// </summary>
  public override void Entry()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 状態から出る時に実行されます。
  /// 位置をグリッドに合わせます。
  /// </summary>
  public override void Exit()
  {
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
      // Subtracting the remainder rounds positive values down to a multiple of 12, so 37 becomes
      // 36. C# keeps the sign of the remainder, so -5 becomes 0.
      this.position.X -= this.position.X % 12;
      this.position.Y -= this.position.Y % 12;
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// 押下イベントのIDです。
  /// </summary>
  public static readonly int PressEventId = 1;

  /// <summary>
  /// 解放イベントのIDです。
  /// </summary>
  public static readonly int ReleaseEventId = 11;

  private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}
