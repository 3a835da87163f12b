/*
 * Implements one node of a hierarchical state machine that tracks a single active sub-state. On an
 * event it first forwards any chained event down to that sub-state, then looks for a registered
 * transition out of the active sub-state. A transition exits the old sub-state tree from the
 * bottom up, runs the event's actions, then enters the new sub-state and its chain of defaults
 * from the top down. An event with no transition only runs its actions. Registration only adds
 * entries and nothing removes them.
 */
using System;
using System.Collections.Generic;

namespace Brarimex.StateChart
{
    public abstract class EventDrivenState
    {
        /// <summary>現在のステート状態。</summary>
        private EventDrivenState mCurrentState;

        /// <summary>ステートに入ったときのデフォルトの状態。</summary>
        private EventDrivenState mDefaultState;

        /// <summary>親状態。</summary>
        private EventDrivenState mParentState;

        /// <summary>FlowEvent の配列。</summary>
        private List<FlowEvent<EventDrivenState>> mFlowEventList = new List<FlowEvent<EventDrivenState>>();

        /// <summary>EventChain の配列。</summary>
        private List<EventChainLink> mEventChainList = new List<EventChainLink>();

        /// <summary>FunctionEvent ののルックアップテーブル。</summary>
        private Dictionary<Int32, List<Action>> mFunctionEventTable = new Dictionary<Int32, List<Action>>();


        public abstract String Name
        {
            get;
        }

        public abstract void Entry();

        public abstract void Exit();

        public EventDrivenState(EventDrivenState parentState)
        {
            this.mParentState = parentState;
        }


        public EventDrivenState CurrentState
        {
            get { return this.mCurrentState; }
        }

        public EventDrivenState DefaultState
        {
            set { this.mDefaultState = value; }
        }


        public String FullName
        {
            // Walks down the active chain: a root named Root with active sub-state A, whose active
            // sub-state is B, yields "Root.A.B". A state with no active sub-state gives just its
            // Name.
            get { return (this.mCurrentState == null) ? this.Name : this.Name + '.' + this.mCurrentState.FullName; }
        }

        /// <summary>
        /// The chain is forwarded before the transition lookup, so the sub-state handles the
        /// derived event while still active, even if this same event then moves this state
        /// elsewhere.
        /// </summary>
        public void RaiseEvent(Int32 eventId)
        {
            //EventChain を調べて下位のステートに連鎖イベントを送る
            StateEventTarget eventChain = FindEventChain(eventId);
            if (eventChain != null) {
                eventChain.State.RaiseEvent(eventChain.EventId);
            }

            //Event を調べる
            EventDrivenState nextState = this.FindNextState(eventId);
            IEnumerable<Action> actions = this.GetFunctionEvents(eventId);

            //状態遷移する場合
            if (nextState != null) {
                // A flow event registered from no sub-state has no current state to exit.
                this.mCurrentState?.PreExit();
                // Actions run between exit and entry, so the old sub-state has already exited and
                // the new one has not yet entered.
                if (actions != null) {
                    foreach (Action action in actions) {
                        action();
                    }
                }
                this.mCurrentState = nextState;
                this.mCurrentState.PreEntry();
            }
            //状態遷移しない場合
            else {
                if (actions != null) {
                    foreach (Action action in actions) {
                        action();
                    }
                }
            }
        }

        /// <summary>
        /// Compares the active sub-state by reference, which is null before any is set, and returns
        /// the first match in registration order, so a later entry with the same pair is never
        /// used.
        /// </summary>
        public EventDrivenState FindNextState(Int32 eventId)
        {
            foreach (FlowEvent<EventDrivenState> fe in this.mFlowEventList) {
                if (this.mCurrentState == fe.PrevState && eventId == fe.EventId) {
                    return fe.NextState;
                }
            }
            return null;
        }


        public void RegisterFlowEvent(EventDrivenState prevState, Int32 eventId, EventDrivenState nextState)
        {
            this.mFlowEventList.Add(new ConstantFlowEvent<EventDrivenState>(prevState, eventId, nextState));
        }

        public void RegisterFlowEvent(EventDrivenState prevState, Int32 eventId, FlowEvent<EventDrivenState> flowEvent)
        {
            this.mFlowEventList.Add(new FunctionFlowEvent<EventDrivenState>(prevState, eventId, flowEvent));
        }

        public void RegisterEventChain(EventDrivenState currentState, Int32 eventId, Int32 chainEventId)
        {
            this.mEventChainList.Add(new EventChainLink(currentState, eventId, chainEventId));
        }

        /// <summary>
        /// 状態遷移を伴わないイベントを登錄する。
        /// </summary>
        public void RegisterFunctionEvent(Int32 eventId, Action action)
        {
            // Actions build up per id in registration order; adding the same action twice makes it
            // run twice.
            if (this.mFunctionEventTable.ContainsKey(eventId)) {
                this.mFunctionEventTable[eventId].Add(action);
            }
            else {
                List<Action> functionList = new List<Action>();
                functionList.Add(action);
                this.mFunctionEventTable.Add(eventId, functionList);
            }
        }

        /// <summary>
        /// すでに状態に入った後，再帰適に下位のステートに移行させる。
        /// </summary>
        protected void PreEntry()
        {
            // Entry runs on the outer state before any sub-state enters. If no default is set,
            // mCurrentState keeps its earlier value, because PreExit does not clear it.
            this.Entry();
            if (this.mDefaultState != null) {
                this.mCurrentState = this.mDefaultState;
                this.mCurrentState.PreEntry();
            }
        }

        /// <summary>
        /// これから状態から抜ける前に，遷移を再帰的に実行する。
        /// </summary>
        protected void PreExit()
        {
            // Sub-states exit innermost first, before this state's own Exit.
            if (this.mCurrentState != null) {
                this.mCurrentState.PreExit();
            }

            this.Exit();
        }

        internal StateEventTarget FindEventChain(Int32 eventId)
        {
            foreach (EventChainLink eventChain in this.mEventChainList) {
                // As in FindNextState, the first match by reference on the active sub-state wins,
                // and the target is always that active sub-state.
                if (this.mCurrentState == eventChain.SourceState && eventId == eventChain.SourceEventId) {
                    return new StateEventTarget(this.mCurrentState, eventChain.DestinyEventId);
                }
            }
            return null;
        }

        /// <summary>
        /// FunctionEvent を取得する。
        /// </summary>
        internal IEnumerable<Action> GetFunctionEvents(Int32 eventId)
        {
            if (this.mFunctionEventTable.ContainsKey(eventId)) {
                // Returns the stored list itself, not a copy; null means the id has no actions.
                return this.mFunctionEventTable[eventId];
            }
            return null;
        }
    }
}
