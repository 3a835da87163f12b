/*
 * Completes a connection drag at the root state's Position. If an output port is active it
 * finishes a data connection; otherwise, if a To port is active, it finishes a sequence
 * connection. With neither port active the result is null. The canvas is redrawn in every case.
 */
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.StateChart;

/// <summary>
/// 選択中のポートに応じて接続の状態に遷移するフロー（イベント）です。
/// </summary>
internal partial class ConnectPortFlowEvent : FlowEvent<EventDrivenState>
{
  private ComponentManager componentManager;
  private DataConnectionManager dataConnectionManager;
  private SeqConnectionManager seqConnectionManager;
  private CanvasManager canvasManager;
  private DesignRootState parentState;
  private OperationUndoStack operationUndoStack;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public ConnectPortFlowEvent(DesignRootState parentState,
                              ComponentManager componentManager,
                              DataConnectionManager connectionManager,
                              SeqConnectionManager seqConManager,
                              CanvasManager canvasManager,
                              OperationUndoStack operationUndoStack)
  {
    this.componentManager = componentManager;
    this.dataConnectionManager = connectionManager;
    this.seqConnectionManager = seqConManager;
    this.canvasManager = canvasManager;
    this.operationUndoStack = operationUndoStack;
    this.parentState = parentState;
  }

  /// <summary>
  /// 状態遷移前の状態を返すプロパティです。
  /// </summary>
  /// <value>null</value>
  public EventDrivenState PrevState { get { return null; } }

  /// <summary>
  /// イベントのIDを返すプロパティです。
  /// </summary>
  /// <value>0</value>
  public int EventId { get { return 0; } }

  /// <summary>
  /// 状態遷移後の状態を返すプロパティです。
  /// </summary>
  public EventDrivenState NextState
  {
    get
    {
      // Stays null when no port is active, and that null is what NextState returns.
      EventDrivenState nextState = null;
      // An active output port takes precedence, so an active To port is ignored whenever both are
      // set.
      if (this.canvasManager.ActiveOutputPort != null) {
        nextState = this.FinishDataConnection(this.parentState.Position.X, this.parentState.Position.Y);
      } else if (this.canvasManager.ActiveToPort != null) {
        nextState = this.FinishSeqConnection(this.parentState.Position.X, this.parentState.Position.Y);
      }
      this.canvasManager.RedrawCanvas();
      return nextState;
    }
  }
}
