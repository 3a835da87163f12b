/*
 * Top of a state tree: has no parent; InitializeState enters it, FinalizeState exits everything.
 */
namespace Brarimex.StateChart
{
    public abstract class RootState : EventDrivenState
    {
        public RootState()
            : base(null)
        { }

        public void InitializeState()
        { this.PreEntry(); }

        public void FinalizeState()
        { this.PreExit(); }
    }
}
