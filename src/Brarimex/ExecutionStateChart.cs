/*
 * Builds the execution state chart that drives an ExecutionManager. The chart starts in
 * InitialState. Event Start moves it to RunningState, whose Entry calls ExecutionManager.Start,
 * and StopRequest moves Running to StopRequestState, whose Entry calls
 * ExecutionManager.StopRequest. Stop and Abort from either of those two states lead to one shared
 * StopExecutionEvent. Every Entry and Exit wraps its work in begin and end method logging.
 */
using System.Reflection;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;
using Brarimex.Utility.Log;

/// <summary>
/// Root of the chart; the constructor creates each child state and registers all six transitions
/// before setting the default state.
/// </summary>
internal class ExecutionStateChart : RootState
{
    /// <summary>
    /// Numeric event ids passed to RegisterFlowEvent; only the value identifies an event, so each
    /// must stay distinct from the others.
    /// </summary>
    public const int Start = 1;
    public const int Stop = 2;
    public const int StopRequest = 3;
    public const int Abort = 4;
    private RunningState runningState;
    private StopRequestState stopRequestState;
    private InitialState initialState;
    public InitialState InitialState => initialState;
    public ExecutionStateChart(ExecutionManager executionManager)
    {
        initialState = new InitialState(this);
        runningState = new RunningState(this, executionManager);
        stopRequestState = new StopRequestState(this, executionManager);
        // One instance serves as the target of all four Stop and Abort transitions.
        StopExecutionEvent stopEvent = new StopExecutionEvent(this, executionManager);
        // Only Start is registered for InitialState, so Stop, StopRequest and Abort have no
        // transition from the initial state.
        this.RegisterFlowEvent(initialState, Start, runningState);
        this.RegisterFlowEvent(runningState, StopRequest, stopRequestState);
        this.RegisterFlowEvent(stopRequestState, Stop, stopEvent);
        this.RegisterFlowEvent(runningState, Stop, stopEvent);
        this.RegisterFlowEvent(runningState, Abort, stopEvent);
        this.RegisterFlowEvent(stopRequestState, Abort, stopEvent);
        // The chart begins in initialState, so Start is the first event with a registered
        // transition.
        this.DefaultState = initialState;
    }

    public override string Name => StringDecoder.Decode("zGZ\\JKVPQlK^KZ");

    /// <summary>
    /// The root state's Entry and Exit only log method begin and end.
    /// </summary>
    public override void Entry()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    public override void Exit()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    /// <summary>
    /// Set in the static initializer, where GetCurrentMethod returns the type initializer, so
    /// DeclaringType is this class and each state class gets its own logger.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}

internal class RunningState : EventDrivenState
{
    private ExecutionManager executionManager;
    public RunningState(EventDrivenState parentState, ExecutionManager executionManager) : base(parentState)
    {
        this.executionManager = executionManager;
    }

    public override string Name => StringDecoder.Decode("");

    public override void Entry()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
            // Execution starts on entry to this state; because the call sits inside try, EndMethod
            // is still logged if Start throws.
            this.executionManager.Start();
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    public override void Exit()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}

internal class StopRequestState : EventDrivenState
{
    private ExecutionManager executionManager;
    public StopRequestState(EventDrivenState parentState, ExecutionManager executionManager) : base(parentState)
    {
        this.executionManager = executionManager;
    }

    public override string Name => StringDecoder.Decode("lKPOmZNJZLKlK^KZ");

    public override void Entry()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
            // Entering this state forwards the stop request to the manager; a later Stop or Abort
            // event moves the chart on to the shared stop event.
            this.executionManager.StopRequest();
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    public override void Exit()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}

internal class InitialState : EventDrivenState
{
    /// <summary>
    /// Takes no ExecutionManager; its Entry and Exit only log.
    /// </summary>
    public InitialState(EventDrivenState parentState) : base(parentState)
    {
    }

    public override string Name => StringDecoder.Decode("");

    public override void Entry()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    public override void Exit()
    {
        try
        {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally
        {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }

    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
}

internal enum ClipboardAction
{
    Copy,
    Paste
}
