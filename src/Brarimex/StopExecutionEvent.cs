/*
 * Flow event that stops execution and returns the execution chart to its initial state.
 */
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;
using Brarimex.Utility.Language;
using Brarimex.Utility.Log;
using Brarimex.Execution.Message;
internal class StopExecutionEvent : FlowEvent<EventDrivenState> {
    private ExecutionStateChart ParentState { get; set; }
    private ExecutionManager ExecutionManager { get; set; }
    public StopExecutionEvent(ExecutionStateChart parentState, ExecutionManager executionManager) {
        this.ParentState = parentState;
        ExecutionManager = executionManager;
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
    /// Each read calls Stop before returning, so reading it twice stops execution twice; the result
    /// is always the parent's initial state.
    /// </summary>
    public EventDrivenState NextState {
        get {
            ExecutionManager.Stop();
            return ParentState.InitialState;
        }
    }
}
