/*
 * Maps a left press on a hit component, connection or port to the next state through
 * CanvasPressUtils, as ClickDispatchEvent does.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.StateChart;
internal partial class CanvasClickEvent {
    /// <summary>
    /// Gives ResizeComponent when a lone selected component is pressed on its size grip, else
    /// MoveComponents based at the press position.
    /// </summary>
    private EventDrivenState SelectComponent(DsComponentImpl component) {
        return CanvasPressUtils.SelectComponent(rootState, canvasManager, component);
    }
    private EventDrivenState SelectDataConnection(DsDataConnection dataConnection) {
        return CanvasPressUtils.SelectDataConnection(rootState, canvasManager, dataConnection);
    }
    private EventDrivenState SelectSeqConnection(DsSeqConnection seqConnection) {
        return CanvasPressUtils.SelectSeqConnection(rootState, canvasManager, seqConnection);
    }
    /// <summary>
    /// Enters SnapToGrid with the wire drawn to the press position.
    /// </summary>
    private EventDrivenState StartDataConnection(DsOutputPort outputPort) {
        return CanvasPressUtils.StartDataConnection(rootState, canvasManager, outputPort);
    }
    private EventDrivenState StartSeqConnection(DsToPort toPort) {
        return CanvasPressUtils.StartSeqConnection(rootState, canvasManager, toPort);
    }
}
