/*
 * Exercises the state chart by building small trees of recorder states under a root, registering
 * flow, chain and function events on a parent, then raising event numbers and checking the entry
 * and exit log and the current sub state. Every test registers its events and default states
 * before calling InitializeState, and raises events only after it.
 */
using System;
using System.Collections.Generic;
using Brarimex.StateChart;
using Xunit;

namespace Brarimex.Tests
{
    public class StateChartTests
    {
        /// <summary>
        /// Appends "Entry name" or "Exit name" to a list shared by all recorders of a test, so one
        /// list shows the order in which sibling and nested states were left and entered.
        /// </summary>
        private class Recorder : EventDrivenState
        {
            private readonly string mName;
            private readonly List<string> mLog;
            public Recorder(EventDrivenState parent, string name, List<string> log) : base(parent) { mName = name; mLog = log; }
            public override string Name => mName;
            public override void Entry() => mLog.Add("Entry " + mName);
            public override void Exit() => mLog.Add("Exit " + mName);
        }

        /// <summary>
        /// Entry and Exit do nothing, so only the recorders' own calls ever reach the log.
        /// </summary>
        private class Root : RootState
        {
            public override string Name => "Root";
            public override void Entry() { }
            public override void Exit() { }
        }

        [Fact]
        public void FlowEventExitsOneSubStateBeforeEnteringTheNext()
        {
            var log = new List<string>();
            var root = new Root();
            var a = new Recorder(root, "A", log);
            var b = new Recorder(root, "B", log);
            root.DefaultState = a;
            root.RegisterFlowEvent(a, 1, b);
            root.InitializeState();
            // Drops whatever InitializeState logged, so the assertion sees only what event 1
            // causes.
            log.Clear();

            root.RaiseEvent(1);

            Assert.Equal(new[] { "Exit A", "Entry B" }, log);
            Assert.Same(b, root.CurrentState);
            // Expected to be the root's name and the current sub state's name joined by a dot.
            Assert.Equal("Root.B", root.FullName);
        }

        [Fact]
        public void FlowEventFromNoSubStateEntersItsNextState()
        {
            var log = new List<string>();
            var root = new Root();
            var a = new Recorder(root, "A", log);
            // A null source state means the flow applies while no sub state is current; with no
            // DefaultState set, none is current after InitializeState.
            root.RegisterFlowEvent(null, 1, a);
            root.InitializeState();

            root.RaiseEvent(1);

            // The log is not cleared here, so this also expects InitializeState to enter nothing
            // when no default state is set.
            Assert.Equal(new[] { "Entry A" }, log);
            Assert.Same(a, root.CurrentState);
        }

        [Fact]
        public void EventChainForwardsToTheCurrentSubState()
        {
            var log = new List<string>();
            var root = new Root();
            var a = new Recorder(root, "A", log);
            var a1 = new Recorder(a, "A1", log);
            var a2 = new Recorder(a, "A2", log);
            a.DefaultState = a1;
            a.RegisterFlowEvent(a1, 20, a2);
            root.DefaultState = a;
            // Raising 10 at the root is expected to pass event 20 on to a, whose own flow moves it
            // from a1 to a2 while the root stays in a.
            root.RegisterEventChain(a, 10, 20);
            root.InitializeState();

            root.RaiseEvent(10);

            Assert.Same(a, root.CurrentState);
            Assert.Same(a2, a.CurrentState);
        }

        [Fact]
        public void UnregisteredEventChangesNothingAndFunctionEventsRun()
        {
            var log = new List<string>();
            var root = new Root();
            var a = new Recorder(root, "A", log);
            root.DefaultState = a;
            int calls = 0;
            root.RegisterFunctionEvent(5, () => calls++);
            root.InitializeState();
            log.Clear();

            // 99 has no registration and is expected to leave both the log and the current state
            // unchanged.
            root.RaiseEvent(99);
            root.RaiseEvent(5);

            Assert.Empty(log);
            Assert.Same(a, root.CurrentState);
            // The function event runs its delegate exactly once and, by the checks above, changes
            // no state.
            Assert.Equal(1, calls);
        }
    }
}
