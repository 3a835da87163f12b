/*
 * Maps a left press from the initial state to the next state through CanvasPressUtils, passing
 * parentState as the root state.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.StateChart;

internal partial class ClickDispatchEvent
{
  /// <summary>
  /// Selects the component alone unless already selected, then moves the selection or, for a lone
  /// component pressed on its size grip, resizes it.
  /// </summary>
  private EventDrivenState CreateComponentSelectedState(DsComponentImpl component)
  {
    return CanvasPressUtils.SelectComponent(this.parentState, this.canvasManager, component);
  }

  private EventDrivenState CreateDataConnectionSelectedState(DsDataConnection dataConnection)
  {
    return CanvasPressUtils.SelectDataConnection(this.parentState, this.canvasManager, dataConnection);
  }

  private EventDrivenState CreateSeqConnectionSelectedState(DsSeqConnection seqConnection)
  {
    return CanvasPressUtils.SelectSeqConnection(this.parentState, this.canvasManager, seqConnection);
  }

  /// <summary>
  /// Marks the output port active; FinishDataConnection later reads and clears it.
  /// </summary>
  private EventDrivenState CreateDataConnectingState(DsOutputPort outputPort)
  {
    return CanvasPressUtils.StartDataConnection(this.parentState, this.canvasManager, outputPort);
  }

  private EventDrivenState CreateSeqConnectingState(DsToPort toPort)
  {
    return CanvasPressUtils.StartSeqConnection(this.parentState, this.canvasManager, toPort);
  }
}
