/*
 * Pairs a sub-state with the event id to raise on it. FindEventChain builds one per match and
 * RaiseEvent forwards the event there at once.
 */
using System;
using Brarimex.StateChart;

internal partial class StateEventTarget
{
    private EventDrivenState mState;
    private Int32 mEventId;

    public StateEventTarget(EventDrivenState state, Int32 eventId)
    {
        this.State = state;
        this.EventId = eventId;
    }

    public Int32 EventId
    {
        get { return this.mEventId; }
        private set { this.mEventId = value; }
    }

    public EventDrivenState State
    {
        get { return this.mState; }
        private set { this.mState = value; }
    }
}
