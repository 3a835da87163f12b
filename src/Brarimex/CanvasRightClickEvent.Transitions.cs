/*
 * Right presses on a hit component or connection go to CanvasPressUtils for the next state.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.StateChart;
internal partial class CanvasRightClickEvent {
    /// <summary>
    /// Opens no menu yet: it selects the component and enters ComponentPaste, which opens the menu
    /// on a release without a drag.
    /// </summary>
    private EventDrivenState ShowComponentMenu(DsComponentImpl component) {
        return CanvasPressUtils.PressComponent(rootState, canvasManager, component);
    }
    private EventDrivenState ShowDataConnectionMenu(DsDataConnection dataConnection) {
        return CanvasPressUtils.ShowDataConnectionMenu(rootState, canvasManager, dataConnection);
    }
    private EventDrivenState ShowSeqConnectionMenu(DsSeqConnection seqConnection) {
        return CanvasPressUtils.ShowSeqConnectionMenu(rootState, canvasManager, seqConnection);
    }
}
