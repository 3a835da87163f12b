/*
 * Holds a transition whose source and event id are fixed but whose target is read from another
 * FlowEvent. FindNextState reads NextState at match time, so the wrapped object's NextState at
 * that moment decides where the transition leads.
 */
using System;

namespace Brarimex.StateChart
{
    public class FunctionFlowEvent<T1> : FlowEvent<T1>
    {
        private T1 mPrevState;
        private Int32 mEventId;
        private FlowEvent<T1> mFunctionEvent;

        public FunctionFlowEvent(T1 prevState, Int32 eventId, FlowEvent<T1> functionEvent)
        {
            this.PrevState = prevState;
            this.EventId = eventId;
            this.mFunctionEvent = functionEvent;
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
            // Read on each call and never cached.
            get { return this.mFunctionEvent.NextState; }
        }
    }
}
