/*
 * Finishes a rectangle selection. CanvasManager reports the components, data connections and
 * sequence connections contained between the two stored corners, and these are added to the active
 * collections. If anything was found, the canvas is redrawn and the root's selected state follows.
 * Otherwise the initial state is returned without a redraw.
 */
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;

/// <summary>
/// 選択エリア内のコンポーネントと接続を選択するフロー（イベント）です。
/// </summary>
internal class SelectAreaFinishEvent : FlowEvent<EventDrivenState>
{
  private DesignRootState parentState;
  private CanvasManager canvasManager;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public SelectAreaFinishEvent(DesignRootState parentState, CanvasManager canvasManager)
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
      // The corners are passed on exactly as stored; nothing here orders the two points.
      int pos1_X = this.canvasManager.SelectingArea.Pos1_X;
      int pos1_Y = this.canvasManager.SelectingArea.Pos1_Y;
      int pos2_X = this.canvasManager.SelectingArea.Pos2_X;
      int pos2_Y = this.canvasManager.SelectingArea.Pos2_Y;

      IEnumerable<DsComponentImpl> resComs = this.canvasManager.GetContainsComponent(pos1_X, pos1_Y, pos2_X, pos2_Y);
      // Items are added to the existing selection, which is not cleared first.
      foreach (DsComponentImpl com in resComs) {
        this.canvasManager.ActiveComponentCollection.Add(com);
      }

      IEnumerable<DsDataConnection> resDatas = this.canvasManager.GetContainsDataConnection(pos1_X, pos1_Y, pos2_X, pos2_Y);
      foreach (DsDataConnection connection in resDatas) {
        this.canvasManager.ActiveDataConnectionCollection.Add(connection);
      }

      IEnumerable<DsSeqConnection> resSeqs = this.canvasManager.GetContainsSeqConnection(pos1_X, pos1_Y, pos2_X, pos2_Y);
      foreach (DsSeqConnection connection in resSeqs) {
        this.canvasManager.ActiveSeqConnectionCollection.Add(connection);
      }

      if (resComs.Any() || resDatas.Any() || resSeqs.Any()) {
        this.canvasManager.RedrawCanvas();
        return this.parentState.SelectedState;
      }
      return this.parentState.InitialState;
    }
  }
}
