using Brarimex.StateChart;
internal partial class DesignRootState {
#region Properties
    private Brarimex.Editor.UserForm.DrawForm.DrawForm_PI DrawForm {
        get {
            return this.drawForm;
        }
        set {
            this.drawForm = value;
        }
    }
    private Brarimex.EditorDev.Manager.DataConnectionManager DataConnectionManager {
        get {
            return this.dataConnectionManager;
        }
        set {
            this.dataConnectionManager = value;
        }
    }
    private Brarimex.EditorDev.Manager.SeqConnectionManager SeqConnectionManager {
        get {
            return this.seqConnectionManager;
        }
        set {
            this.seqConnectionManager = value;
        }
    }
    /// <summary>
    /// The mouse position on the sheet, shared with the draw form that writes it.
    /// </summary>
    public PointPosition Position {
        get {
            return this.position;
        }
    }
    /// <summary>
    /// The default state: nothing is selected and no gesture is in progress.
    /// </summary>
    public DesignInitialState InitialState {
        get {
            return this.initialState;
        }
        private set {
            this.initialState = value;
        }
    }
    /// <summary>
    /// Something is selected and no gesture is in progress.
    /// </summary>
    public SelectionState Selection {
        get {
            return this.selectionState;
        }
        private set {
            this.selectionState = value;
        }
    }
    /// <summary>
    /// The state a gesture that selected something returns to.
    /// </summary>
    public EventDrivenState SelectedState {
        get {
            return this.Selection;
        }
    }
    public PlaceholderState Placeholder {
        get {
            return this.placeholderState;
        }
        private set {
            this.placeholderState = value;
        }
    }
    /// <summary>
    /// Dragging the selected components.
    /// </summary>
    public MoveComponentsState MoveComponents {
        get {
            return this.moveComponentsState;
        }
        private set {
            this.moveComponentsState = value;
        }
    }
    /// <summary>
    /// Dragging a copy of the selected components with the right button.
    /// </summary>
    public ComponentPasteState ComponentPaste {
        get {
            return this.componentPasteState;
        }
        private set {
            this.componentPasteState = value;
        }
    }
    /// <summary>
    /// Resizing the one selected component.
    /// </summary>
    public ResizeComponentState ResizeComponent {
        get {
            return this.resizeComponentState;
        }
        private set {
            this.resizeComponentState = value;
        }
    }
    /// <summary>
    /// Dragging a wire from an output port or a To port.
    /// </summary>
    public SnapToGridState SnapToGrid {
        get {
            return this.snapToGridState;
        }
        private set {
            this.snapToGridState = value;
        }
    }
    public IdleState Idle {
        get {
            return this.idleState;
        }
        private set {
            this.idleState = value;
        }
    }
    /// <summary>
    /// Dragging the rubber band.
    /// </summary>
    public SelectAreaState SelectArea {
        get {
            return this.selectAreaState;
        }
        private set {
            this.selectAreaState = value;
        }
    }
#endregion
#region Methods
    /// <summary>
    /// Registers a transition taken from the selection state.
    /// </summary>
    private void RegisterSelectionEvent(EventId eventId, FlowEvent<EventDrivenState> flowEvent) {
        this.RegisterFlowEvent(this.Selection, (int)eventId, flowEvent);
    }
    /// <summary>
    /// Registers a transition taken while no gesture is in progress: in the initial state and
    /// in the selection state. Registered after the selection's own events, it adds only the
    /// events the selection state does not take itself.
    /// </summary>
    private void RegisterIdleEvent(EventId eventId, FlowEvent<EventDrivenState> flowEvent) {
        this.RegisterFlowEvent(this.InitialState, (int)eventId, flowEvent);
        this.RegisterFlowEvent(this.Selection, (int)eventId, flowEvent);
    }
    /// <summary>
    /// Registers a transition taken from the rubber-band state.
    /// </summary>
    private void RegisterSelectAreaEvent(EventId eventId, FlowEvent<EventDrivenState> flowEvent) {
        this.RegisterFlowEvent(this.SelectArea, (int)eventId, flowEvent);
    }
#endregion
}
