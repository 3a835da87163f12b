/*
 * Turns a right click on the canvas into a context menu and the next editor state. It runs the
 * same reset and hit tests as a left click. It then opens the menu for the topmost component, data
 * connection or sequence connection, or the general canvas menu when nothing is hit. The canvas is
 * redrawn before the state is returned.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;
internal partial class CanvasRightClickEvent : FlowEvent<EventDrivenState> {
    private DesignRootState rootState;
    private CanvasManager canvasManager;
    public CanvasRightClickEvent(DesignRootState parentState, CanvasManager canvasManager) {
        this.rootState = parentState;
        this.canvasManager = canvasManager;
    }
    public EventDrivenState PrevState {
        get {
            return null;
        }
    }
    public int EventId {
        get {
            return 0;
        }
    }
    /// <summary>
    /// Every read runs the whole sequence again, including opening a menu, so read it once per
    /// right click.
    /// </summary>
    public EventDrivenState NextState {
        get {
            canvasManager.ActiveOutputPort = null;
            canvasManager.ActiveInputPort = null;
            canvasManager.ActiveFromPort = null;
            canvasManager.ActiveToPort = null;
            canvasManager.SelectingArea.Disable();

            int x = rootState.Position.X;
            int y = rootState.Position.Y;

            DsComponentImpl component = canvasManager.FindTopComponent(x, y);
            if (component == null) {
                canvasManager.ActiveComponentCollection.Clear();
            }
            DsDataConnection dataConnection = canvasManager.FindTopDataConnection(x, y);
            if (dataConnection == null) {
                canvasManager.ActiveDataConnectionCollection.Clear();
            }
            DsSeqConnection seqConnection = canvasManager.FindTopSeqConnection(x, y);
            if (seqConnection == null) {
                canvasManager.ActiveSeqConnectionCollection.Clear();
            }

            EventDrivenState next;
            if (component != null) {
                next = ShowComponentMenu(component);
            }
            else if (dataConnection != null) {
                next = ShowDataConnectionMenu(dataConnection);
            }
            else if (seqConnection != null) {
                next = ShowSeqConnectionMenu(seqConnection);
            }
            else {
                // All three probes found nothing, so every active collection was cleared above;
                // the canvas menu opens at the click point and control returns to the initial
                // state.
                canvasManager.ShowMenu(x, y);
                next = rootState.InitialState;
            }
            canvasManager.RedrawCanvas();
            return next;
        }
    }
}
