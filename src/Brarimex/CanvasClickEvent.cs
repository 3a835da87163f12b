/*
 * Turns a left click on the design canvas into the next editor state. NextState clears port and
 * area highlights and hit-tests the shared pointer position. It then picks by priority: component,
 * data connection, sequence connection, unconnected output port, unconnected to-port, or else a
 * new area selection. The canvas is redrawn before the chosen state is returned.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;
internal partial class CanvasClickEvent : FlowEvent<EventDrivenState> {
    private DesignRootState rootState;
    private CanvasManager canvasManager;
    /// <summary>
    /// Both arguments are stored as given; the root state supplies both the pointer position and
    /// the SelectArea state used below.
    /// </summary>
    public CanvasClickEvent(DesignRootState parentState, CanvasManager canvasManager) {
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
    /// Every read has side effects: it clears active ports and selections and may start a
    /// connection, so read it once per click.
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

            // Each active collection is cleared only when nothing of its kind is under the
            // pointer; if a component and a connection overlap there, neither collection is
            // cleared.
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
                next = SelectComponent(component);
            }
            else if (dataConnection != null) {
                next = SelectDataConnection(dataConnection);
            }
            else if (seqConnection != null) {
                next = SelectSeqConnection(seqConnection);
            }
            else {
                DsOutputPort outputPort = canvasManager.FindTopOutputPort(x, y);
                // An output port that already has a data connection does not start another one;
                // the click falls through to the to-port test and then to area selection.
                if (outputPort != null && outputPort.DataConnection == null) {
                    next = StartDataConnection(outputPort);
                }
                else {
                    DsToPort toPort = canvasManager.FindTopToPort(x, y);
                    if (toPort != null && toPort.SeqConnection == null) {
                        next = StartSeqConnection(toPort);
                    }
                    else {
                        // The start point is set before the state is returned, so SelectArea is
                        // anchored at the click coordinates.
                        rootState.SelectArea.StartPoint = new DsPoint(x, y);
                        next = rootState.SelectArea;
                    }
                }
            }
            canvasManager.RedrawCanvas();
            return next;
        }
    }
}
