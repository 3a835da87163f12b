/*
 * Resting state of the editor that does no work of its own. Entry and Exit only log their start
 * and end, and the constructor registers no function events.
 */
using System.Reflection;
using Brarimex.StateChart;
using Brarimex.Utility.Log;

/// <summary>
/// 何もしていない状態です。
/// </summary>
internal class IdleState : EventDrivenState
{
  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public IdleState(EventDrivenState parentState)
    : base(parentState)
  {
  }

  /// <summary>
  /// 状態を表す名前です。
  /// </summary>
  public override string Name
  {
    get { return StringDecoder.Decode("qPKWVQXlK^KZ"); }
  }

  /// <summary>
  /// 状態に入る時に実行されます。
  /// </summary>
  public override void Entry()
  {
    // The try/finally writes the end log entry even if the begin call throws.
    try {
      Logger.BeginMethod(MethodBase.GetCurrentMethod());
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
    } finally {
      Logger.EndMethod(MethodBase.GetCurrentMethod());
    }
  }

  /// <summary>
  /// Static logger for the declaring type, shared by every instance.
  /// </summary>
  private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}
