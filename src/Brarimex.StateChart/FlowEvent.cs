/*
 * A transition: source state, triggering event id, target state.
 */
namespace Brarimex.StateChart
{
    public interface FlowEvent<T1>
    {
        T1 PrevState { get; }
        T1 NextState { get; }
        int EventId { get; }
    }
}
