/*
 * Decides which editing state a left click leads to by hit-testing the canvas at the root state's
 * Position. Each read of NextState first clears the active ports and the selecting rectangle. It
 * then tries a component, a data connection and a sequence connection, then an output port with no
 * data connection and a To port with no sequence connection. If none of these is hit, it falls
 * back to the root's area-selection state. Every branch redraws the canvas before it returns the
 * chosen state.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;

/// <summary>
/// クリックされた位置にあるものに応じて状態を遷移するフロー（イベント）です。
/// </summary>
internal partial class ClickDispatchEvent : FlowEvent<EventDrivenState>
{
  /// <summary>
  /// Supplies the click position and the fallback area-selection state.
  /// </summary>
  private DesignRootState parentState;
  private CanvasManager canvasManager;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public ClickDispatchEvent(DesignRootState parentState, CanvasManager canvasManager)
  {
    this.parentState = parentState;
    this.canvasManager = canvasManager;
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
      // Port highlights left over from an earlier gesture are dropped before any new state is
      // chosen.
      this.canvasManager.ActiveOutputPort = null;
      this.canvasManager.ActiveInputPort = null;
      this.canvasManager.ActiveFromPort = null;
      this.canvasManager.ActiveToPort = null;
      this.canvasManager.SelectingArea.Disable();

      int x = this.parentState.Position.X;
      int y = this.parentState.Position.Y;
      DsComponentImpl topCom = this.canvasManager.FindTopComponent(x, y);
      DsDataConnection topData = this.canvasManager.FindTopDataConnection(x, y);
      DsSeqConnection topSeq = this.canvasManager.FindTopSeqConnection(x, y);
      // A click on empty space deselects everything. Ports are tested only after this block, so a
      // click on a free port with no component or connection over it also clears the selection.
      if (topCom == null && topData == null && topSeq == null) {
        this.canvasManager.ActiveComponentCollection.Clear();
        this.canvasManager.ActiveDataConnectionCollection.Clear();
        this.canvasManager.ActiveSeqConnectionCollection.Clear();
      }

      // A component wins over a data connection, which wins over a sequence connection, even when
      // they overlap at the same point.
      if (topCom != null) {
        EventDrivenState comState = this.CreateComponentSelectedState(topCom);
        this.canvasManager.RedrawCanvas();
        return comState;
      }
      if (topData != null) {
        EventDrivenState dataState = this.CreateDataConnectionSelectedState(topData);
        this.canvasManager.RedrawCanvas();
        return dataState;
      }
      if (topSeq != null) {
        EventDrivenState seqState = this.CreateSeqConnectionSelectedState(topSeq);
        this.canvasManager.RedrawCanvas();
        return seqState;
      }

      DsOutputPort topOutput = this.canvasManager.FindTopOutputPort(x, y);
      // An output port starts a new data connection only while it has none. An occupied port falls
      // through to the To-port test and then to area selection.
      if (topOutput != null && topOutput.DataConnection == null) {
        EventDrivenState dataConnectState = this.CreateDataConnectingState(topOutput);
        this.canvasManager.RedrawCanvas();
        return dataConnectState;
      }
      DsToPort topTo = this.canvasManager.FindTopToPort(x, y);
      if (topTo != null && topTo.SeqConnection == null) {
        EventDrivenState seqConnectState = this.CreateSeqConnectingState(topTo);
        this.canvasManager.RedrawCanvas();
        return seqConnectState;
      }
      // The click position is stored on the rubber-band state before that state is returned.
      this.parentState.SelectArea.StartPoint = new DsPoint(x, y);
      this.canvasManager.RedrawCanvas();
      return this.parentState.SelectArea;
    }
  }
}
