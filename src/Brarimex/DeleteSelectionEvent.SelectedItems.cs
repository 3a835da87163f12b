using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;

internal partial class DeleteSelectionEvent
{
  /// <summary>
  /// Removes the data connections that are still held, each pushed to the undo stack; true when
  /// one was removed.
  /// </summary>
  private bool RemoveDataConnections(IEnumerable<DsDataConnection> connections)
  {
    List<DsDataConnection> removables = connections.Where(this.IsRemovableDataConnection).ToList();
    foreach (DsDataConnection connection in removables) {
      this.dataConnectionManager.RemoveDataConnectionAndPushUndoStack(connection);
    }
    return removables.Any();
  }

  /// <summary>
  /// Removes the sequence connections that are still held, each pushed to the undo stack; true
  /// when one was removed.
  /// </summary>
  private bool RemoveSeqConnections(IEnumerable<DsSeqConnection> connections)
  {
    List<DsSeqConnection> removables = connections.Where(this.IsRemovableSeqConnection).ToList();
    foreach (DsSeqConnection connection in removables) {
      this.seqConnectionManager.RemoveSeqConnectionAndPushUndoStack(connection);
    }
    return removables.Any();
  }

  /// <summary>
  /// Removes the components that may be removed, with their connections and children; true when
  /// one was removed.
  /// </summary>
  private bool RemoveComponents(IEnumerable<DsComponentImpl> components)
  {
    List<DsComponentImpl> removables = components.Where(com => com.CanRemove).ToList();
    foreach (DsComponentImpl com in removables) {
      this.RemoveComponent(com);
    }
    return removables.Any();
  }

  /// <summary>
  /// A port's connection is removed only when there is one and the manager still holds it (it may
  /// have gone with its other end).
  /// </summary>
  private bool IsRemovableDataConnection(DsDataConnection connection)
  {
    return connection != null && this.dataConnectionManager.Contains(connection);
  }

  private bool IsRemovableSeqConnection(DsSeqConnection connection)
  {
    return connection != null && this.seqConnectionManager.Contains(connection);
  }
}
