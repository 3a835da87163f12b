using System;
using Brarimex.StateChart;

internal partial class EventChainLink
{
    private EventDrivenState mSourceState;
    private Int32 mSourceEventId;
    private Int32 mDestinyEventId;

    /// <summary>
    /// Forwards: when SourceState is the owner's current sub-state and SourceEventId is raised,
    /// DestinyEventId is raised on that sub-state.
    /// </summary>
    public EventChainLink(EventDrivenState sourceState, Int32 sourceEventId, Int32 destinyEventId)
    {
        this.SourceState = sourceState;
        this.SourceEventId = sourceEventId;
        this.DestinyEventId = destinyEventId;
    }
}
