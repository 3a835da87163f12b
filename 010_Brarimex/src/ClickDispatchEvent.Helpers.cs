using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.StateChart;
using ___codefort;

internal partial class ClickDispatchEvent
{
  /// <summary>
  /// A press on a component that is not selected selects it alone; a press on a selected one
  /// keeps the selection. The press then moves the selection, or resizes a lone selected
  /// component from its bottom-right corner.
  /// </summary>
  private EventDrivenState CreateComponentSelectedState(DsComponentImpl component)
  {
    int x = this.parentState.Position.X;
    int y = this.parentState.Position.Y;
    if (!this.canvasManager.ActiveComponentCollection.Contains(component)) {
      this.canvasManager.ActiveComponentCollection.Clear();
      this.canvasManager.ActiveDataConnectionCollection.Clear();
      this.canvasManager.ActiveSeqConnectionCollection.Clear();
      this.canvasManager.ActiveComponentCollection.Add(component);
    }
    if (this.canvasManager.ActiveComponentCollection.Count() == 1 && MoveComponentState.IsOnSizeGrip(component, x, y)) {
      return this.parentState.MoveComponent;
    }
    this.parentState.MoveComponents.BasePosition = new DsPoint(x, y);
    return this.parentState.MoveComponents;
  }

  private EventDrivenState CreateDataConnectionSelectedState(DsDataConnection dataConnection)
  {
    if (!this.canvasManager.ActiveDataConnectionCollection.Contains(dataConnection)) {
      this.canvasManager.ActiveComponentCollection.Clear();
      this.canvasManager.ActiveDataConnectionCollection.Clear();
      this.canvasManager.ActiveSeqConnectionCollection.Clear();
      this.canvasManager.ActiveDataConnectionCollection.Add(dataConnection);
    }
    return this.parentState.SelectedState;
  }

  private EventDrivenState CreateSeqConnectionSelectedState(DsSeqConnection seqConnection)
  {
    if (!this.canvasManager.ActiveSeqConnectionCollection.Contains(seqConnection)) {
      this.canvasManager.ActiveComponentCollection.Clear();
      this.canvasManager.ActiveDataConnectionCollection.Clear();
      this.canvasManager.ActiveSeqConnectionCollection.Clear();
      this.canvasManager.ActiveSeqConnectionCollection.Add(seqConnection);
    }
    return this.parentState.SelectedState;
  }

  /// <summary>
  /// Starts a wire from the output port; it follows the mouse until the button is released.
  /// </summary>
  private EventDrivenState CreateDataConnectingState(DsOutputPort outputPort)
  {
    this.canvasManager.ActiveOutputPort = outputPort;
    outputPort.DrawDataConnectionLine(this.parentState.Position.X, this.parentState.Position.Y);
    return this.parentState.SnapToGrid;
  }

  private EventDrivenState CreateSeqConnectingState(DsToPort toPort)
  {
    this.canvasManager.ActiveToPort = toPort;
    toPort.DrawSeqConnectionLine(this.parentState.Position.X, this.parentState.Position.Y);
    return this.parentState.SnapToGrid;
  }
}
