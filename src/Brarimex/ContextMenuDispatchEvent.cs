/*
 * Chooses the state after a right click, using the same hit test and order as the left-click
 * dispatcher. Active ports and the selecting rectangle are cleared, then a component, data
 * connection or sequence connection under the root's Position is selected. Only when nothing is
 * hit does it open the canvas menu at that point and return to the root's initial state. Ports are
 * never tested here.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;

/// <summary>
/// 右クリックされた位置にあるものに応じて状態を遷移し、
/// 何もない場合はメニューを表示するフロー（イベント）です。
/// </summary>
internal partial class ContextMenuDispatchEvent : FlowEvent<EventDrivenState>
{
  private DesignRootState parentState;
  private CanvasManager canvasManager;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public ContextMenuDispatchEvent(DesignRootState parentState, CanvasManager canvasManager)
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
      // Empty space clears all three selections before the menu is shown, so the menu opens with
      // nothing selected.
      if (topCom == null && topData == null && topSeq == null) {
        this.canvasManager.ActiveComponentCollection.Clear();
        this.canvasManager.ActiveDataConnectionCollection.Clear();
        this.canvasManager.ActiveSeqConnectionCollection.Clear();
      }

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
      // A right click on a port with no component or connection over it also reaches this line and
      // opens the menu.
      this.canvasManager.ShowMenu(x, y);
      this.canvasManager.RedrawCanvas();
      return this.parentState.InitialState;
    }
  }
}
