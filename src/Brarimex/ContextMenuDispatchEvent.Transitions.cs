/*
 * Maps a right press from the initial state to the next state through CanvasPressUtils, as
 * CanvasRightClickEvent does.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.StateChart;

internal partial class ContextMenuDispatchEvent
{
  private EventDrivenState CreateComponentSelectedState(DsComponentImpl component)
  {
    return CanvasPressUtils.PressComponent(this.parentState, this.canvasManager, component);
  }

  /// <summary>
  /// Always replaces the selection with this connection, selected or not, then opens its menu at
  /// the press position.
  /// </summary>
  private EventDrivenState CreateDataConnectionSelectedState(DsDataConnection dataConnection)
  {
    return CanvasPressUtils.ShowDataConnectionMenu(this.parentState, this.canvasManager, dataConnection);
  }

  private EventDrivenState CreateSeqConnectionSelectedState(DsSeqConnection seqConnection)
  {
    return CanvasPressUtils.ShowSeqConnectionMenu(this.parentState, this.canvasManager, seqConnection);
  }
}
