using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.StateChart;
using ___codefort;

internal partial class ContextMenuDispatchEvent
{
  /// <summary>
  /// Selects the component (alone, unless it was selected already). Dragging with the right
  /// button then duplicates the selection; releasing it without a drag opens the component menu.
  /// </summary>
  private EventDrivenState CreateComponentSelectedState(DsComponentImpl component)
  {
    if (!this.canvasManager.ActiveComponentCollection.Contains(component)) {
      this.canvasManager.ActiveComponentCollection.Clear();
      this.canvasManager.ActiveDataConnectionCollection.Clear();
      this.canvasManager.ActiveSeqConnectionCollection.Clear();
      this.canvasManager.ActiveComponentCollection.Add(component);
    }
    this.parentState.ComponentPaste.BasePosition = new DsPoint(this.parentState.Position.X, this.parentState.Position.Y);
    return this.parentState.ComponentPaste;
  }

  /// <summary>
  /// Selects the data connection alone and opens its menu.
  /// </summary>
  private EventDrivenState CreateDataConnectionSelectedState(DsDataConnection dataConnection)
  {
    this.canvasManager.ActiveComponentCollection.Clear();
    this.canvasManager.ActiveSeqConnectionCollection.Clear();
    this.canvasManager.ActiveDataConnectionCollection.Clear();
    this.canvasManager.ActiveDataConnectionCollection.Add(dataConnection);
    this.canvasManager.ShowDataConnectionMenu(this.parentState.Position.X, this.parentState.Position.Y);
    return this.parentState.SelectedState;
  }

  /// <summary>
  /// Selects the sequence connection alone and opens its menu.
  /// </summary>
  private EventDrivenState CreateSeqConnectionSelectedState(DsSeqConnection seqConnection)
  {
    this.canvasManager.ActiveComponentCollection.Clear();
    this.canvasManager.ActiveDataConnectionCollection.Clear();
    this.canvasManager.ActiveSeqConnectionCollection.Clear();
    this.canvasManager.ActiveSeqConnectionCollection.Add(seqConnection);
    this.canvasManager.ShowSeqConnectionMenu(this.parentState.Position.X, this.parentState.Position.Y);
    return this.parentState.SelectedState;
  }
}
