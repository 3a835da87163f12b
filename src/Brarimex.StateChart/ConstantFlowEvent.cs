/*
 * Holds one fixed transition that EventDrivenState stores through RegisterFlowEvent. FindNextState
 * matches it on PrevState and EventId and returns NextState. All three values are set once in the
 * constructor, and the private setters keep them read-only from outside.
 */
using System;

namespace Brarimex.StateChart
{
    public class ConstantFlowEvent<T1> : FlowEvent<T1>
    {
        private T1 mPrevState;
        private Int32 mEventId;
        private T1 mNextState;

        public ConstantFlowEvent(T1 prevState, Int32 eventId, T1 nextState)
        {
            this.PrevState = prevState;
            this.EventId = eventId;
            this.NextState = nextState;
        }
        public T1 PrevState
        {
            get { return this.mPrevState; }
            private set { this.mPrevState = value; }
        }

        public Int32 EventId
        {
            get { return this.mEventId; }
            private set { this.mEventId = value; }
        }

        public T1 NextState
        {
            get { return this.mNextState; }
            private set { this.mNextState = value; }
        }
    }

}
