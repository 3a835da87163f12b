/*
 * Deletes everything currently selected on the canvas and returns to the root's initial state.
 * Selected data connections go first, then sequence connections, then components. Removing a
 * component first removes its qualifying data and sequence connections, then its children from
 * last to first, then the component itself. Each removal goes through a manager call that pushes
 * onto the undo stack. The stack is flushed and the canvas reloaded only when at least one removal
 * pass reported success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.StateChart;
using Brarimex.Window.Core;

/// <summary>
/// 選択中のコンポーネントと接続を削除するフロー（イベント）です。
/// </summary>
internal partial class DeleteSelectionEvent : FlowEvent<EventDrivenState>
{
  private ComponentManager componentManager;
  private DataConnectionManager dataConnectionManager;
  private SeqConnectionManager seqConnectionManager;
  private CanvasManager canvasManager;
  private OperationUndoStack operationUndoStack;
  private DesignRootState parentState;

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public DeleteSelectionEvent(DesignRootState parentState,
                              CanvasManager canvasManager,
                              ComponentManager componentManager,
                              DataConnectionManager connectionManager,
                              SeqConnectionManager seqConManager,
                              OperationUndoStack operationUndoStack)
  {
    this.canvasManager = canvasManager;
    this.componentManager = componentManager;
    this.dataConnectionManager = connectionManager;
    this.seqConnectionManager = seqConManager;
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
  /// 選択中の接続とコンポーネントを削除します。
  /// </summary>
  public EventDrivenState NextState
  {
    get
    {
      // The non-short-circuiting |= makes all three removal passes run even after an earlier one
      // returns true.
      bool isRemoved = false;
      isRemoved |= this.RemoveDataConnections(this.canvasManager.ActiveDataConnectionCollection);
      isRemoved |= this.RemoveSeqConnections(this.canvasManager.ActiveSeqConnectionCollection);
      isRemoved |= this.RemoveComponents(this.canvasManager.ActiveComponentCollection);
      // When nothing was removed, the undo stack is not flushed, the canvas is not reloaded and
      // the cursor is left as it is.
      if (!isRemoved) {
        return this.parentState.InitialState;
      }
      this.operationUndoStack.Flush();
      this.canvasManager.ReloadCanvas();
      this.canvasManager.CurrentCursor = CursorType.Default;
      return this.parentState.InitialState;
    }
  }

  /// <summary>
  /// コンポーネントとその接続、子コンポーネントを削除します。
  /// </summary>
  private void RemoveComponent(DsComponentImpl com)
  {
    // A component that cannot be removed keeps its connections and its whole child subtree,
    // because this check returns before any of them is touched.
    if (!com.CanRemove) {
      return;
    }
    this.RemoveDataConnection(com);
    this.RemoveSeqConnection(com);
    // Counting down from the last child keeps the indices still to be visited valid if removing a
    // child shrinks ChildComponentDataList.
    for (int i = com.Data.ChildComponentDataList.Count() - 1; i >= 0; i--) {
      DsComponentData child = com.Data.ChildComponentDataList.ElementAt(i);
      this.RemoveComponent(child.Component);
    }
    // The parent is pushed last, so the undo stack holds its connections' and children's entries
    // before the parent's.
    this.componentManager.RemoveComponentAndPushUndoStack(com);
  }

  /// <summary>
  /// コンポーネントのデータ接続を削除します。
  /// </summary>
  private void RemoveDataConnection(DsComponentImpl com)
  {
    // Only connections accepted by IsRemovableDataConnection are removed. The Where filter is lazy
    // and is evaluated port by port as the loop runs, so each removal happens before the next port
    // is tested. Input ports are handled before output ports.
    Predicate<DsDataConnection> matchesConnection = this.IsRemovableDataConnection;
    IEnumerable<DsInputPort> inputPorts = com.Data.InputPortCollection.Where(port => matchesConnection(port.DataConnection));
    foreach (DsDataConnection connection in inputPorts.Select(port => port.DataConnection)) {
      this.dataConnectionManager.RemoveDataConnectionAndPushUndoStack(connection);
    }
    IEnumerable<DsOutputPort> outputPorts = com.Data.OutputPortCollection.Where(port => matchesConnection(port.DataConnection));
    foreach (DsDataConnection connection in outputPorts.Select(port => port.DataConnection)) {
      this.dataConnectionManager.RemoveDataConnectionAndPushUndoStack(connection);
    }
  }

  /// <summary>
  /// コンポーネントのシーケンス接続を削除します。
  /// </summary>
  private void RemoveSeqConnection(DsComponentImpl com)
  {
    // Same pattern for sequence connections: From ports are handled before To ports, each filtered
    // through IsRemovableSeqConnection as the loop advances.
    Predicate<DsSeqConnection> matchesConnection = this.IsRemovableSeqConnection;
    IEnumerable<DsFromPort> fromPorts = com.Data.FromPortCollection.Where(port => matchesConnection(port.SeqConnection));
    foreach (DsSeqConnection connection in fromPorts.Select(port => port.SeqConnection)) {
      this.seqConnectionManager.RemoveSeqConnectionAndPushUndoStack(connection);
    }
    IEnumerable<DsToPort> toPorts = com.Data.ToPortCollection.Where(port => matchesConnection(port.SeqConnection));
    foreach (DsSeqConnection connection in toPorts.Select(port => port.SeqConnection)) {
      this.seqConnectionManager.RemoveSeqConnectionAndPushUndoStack(connection);
    }
  }
}
