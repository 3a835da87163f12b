/*
 * Records that when the owning state's active sub-state is SourceState and SourceEventId is
 * raised, DestinyEventId is forwarded to that sub-state. RegisterEventChain creates these links
 * and FindEventChain scans them, using the first match.
 */
using System;
using Brarimex.StateChart;

internal partial class EventChainLink
{
    private EventDrivenState mSourceState;
    private Int32 mSourceEventId;
    private Int32 mDestinyEventId;

    public EventChainLink(EventDrivenState sourceState, Int32 sourceEventId, Int32 destinyEventId)
    {
        this.SourceState = sourceState;
        this.SourceEventId = sourceEventId;
        this.DestinyEventId = destinyEventId;
    }

    public EventDrivenState SourceState
    {
        get { return this.mSourceState; }
        private set { this.mSourceState = value; }
    }

    public Int32 SourceEventId
    {
        get { return this.mSourceEventId; }
        private set { this.mSourceEventId = value; }
    }

    public Int32 DestinyEventId
    {
        get { return this.mDestinyEventId; }
        private set { this.mDestinyEventId = value; }
    }
}
