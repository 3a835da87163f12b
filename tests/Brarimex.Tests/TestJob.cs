using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Controller.Executer;
using Brarimex.Core.Message;
using Brarimex.Design;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Container;
using Brarimex.Design.EditForm;
using Brarimex.Design.Utility;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Window.Core;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>Outputs the list it is given.</summary>
    internal class Source : DsSimpleComponent_0_1
    {
        public TsDataList Values;

        protected override void Initialize_0_1() { }

        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            return new Task(this, outputDataStoreGuid);
        }

        private class Task : TsTask_0_1
        {
            private readonly Source source;

            public Task(Source source, TsDataStoreGuid guid) : base(source.DefinitionPath, guid) { this.source = source; }

            protected override void CreateOutputDataList(out TsDataList outputDataList)
            {
                outputDataList = TsAppContext.TsCreateFunction.Execute(this.source.Values.Type);
            }

            protected override void ExecuteInternal(TsDataList outputDataList)
            {
                outputDataList.CopyFrom(this.source.Values);
            }
        }
    }

    /// <summary>Keeps the values that reach its input, each time its task runs.</summary>
    internal class Probe : DsSimpleComponent_1_0
    {
        public readonly List<object[]> Passes = new List<object[]>();

        /// <summary>The values of the last run; null when the task never ran.</summary>
        public object[] Values
        {
            get { return this.Passes.LastOrDefault(); }
        }

        protected override void Initialize_1_0() { }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid)
        {
            return new Task(this, inputDataStoreGuid);
        }

        private class Task : TsTask_1_0
        {
            private readonly Probe probe;

            public Task(Probe probe, TsDataStoreGuid guid) : base(probe.DefinitionPath, guid) { this.probe = probe; }

            protected override void CheckInputDataList(TsDataList inputDataList) { }

            protected override void ExecuteInternal(TsDataList inputDataList)
            {
                this.probe.Passes.Add(Enumerable.Range(0, inputDataList.Count).Select(inputDataList.GetObjectValue).ToArray());
            }
        }
    }

    /// <summary>
    /// A job as the editor builds one, without the editor: a root system in a design collection of
    /// its own, which the design model reaches as the context (DsAppContext); components placed in it
    /// by class, wired, numbered from their wires and run by CtSingleThreadExecuter (008).
    /// </summary>
    internal class TestJob : DsAppContext
    {
        private readonly DsCollection collection = new DsCollection();
        public readonly List<string> Log = new List<string>();

        public TestJob()
        {
            this.Root = DsComponentCreationUtils.CreateRootSystemComponent(this.collection);
            this.Root.Initialize();
        }

        public DsRootSystem Root { get; }

        public override DsCollection DsCollection { get { return this.collection; } }
        public override TsDataManager TsDataManager { get { return null; } }
        public override Dictionary<string, string> ComponentParameter { get; } = new Dictionary<string, string>();
        public override object GetObject(string name) { return null; }

        /// <summary>
        /// Places a component of the class in the system (the root when none is given), after those
        /// placed before, with the settings a loaded project file gives it.
        /// </summary>
        public DsComponentImpl Add(Type type, DsComponentImpl system, params XElement[] data)
        {
            var com = DsComponentCreationUtils.CreateComponent(this.collection, type.FullName, 0, 0, type.Name, system ?? this.Root);
            if (data.Length != 0) {
                com.Initialize(data);
            }
            return com;
        }

        public DsComponentImpl Add(Type type, params XElement[] data)
        {
            return this.Add(type, null, data);
        }

        public T Add<T>(params XElement[] data) where T : DsComponentImpl
        {
            return (T)this.Add(typeof(T), null, data);
        }

        public Source Source<T>(params T[] values)
        {
            var source = this.Add<Source>();
            var list = new TsDataListT<T>();
            list.ValueList.AddRange(values);
            source.Values = list;
            return source;
        }

        public void Wire(DsComponentImpl from, DsComponentImpl to, int inputIndex = 0, int outputIndex = 0)
        {
            this.collection.Add(DsComponentConnectionUtils.ConnectForData(
                from.OutputPortCollection.GetPort(outputIndex), to.InputPortCollection.GetPort(inputIndex)));
        }

        /// <summary>Wires the sources into the component's inputs in order.</summary>
        public void Feed(DsComponentImpl com, params DsComponentImpl[] sources)
        {
            for (int i = 0; i < sources.Length; i++) {
                this.Wire(sources[i], com, i);
            }
        }

        /// <summary>A probe beside the component, wired to the output.</summary>
        public Probe Probe(DsComponentImpl from, int outputIndex = 0)
        {
            var probe = (Probe)this.Add(typeof(Probe), from.Data.ParentComponent.Component);
            this.Wire(from, probe, 0, outputIndex);
            return probe;
        }

        /// <summary>
        /// Numbers the components from their wires and builds the executer, as the editor's Prepare
        /// does; the log keeps each event as "path: message".
        /// </summary>
        public CtSingleThreadExecuter Executer()
        {
            this.collection.UpdateSequenceNumbers();
            return new CtSingleThreadExecuter(this.Root, new TsDataManager(), null, (path, level, id, text) => this.Log.Add(path + ": " + text));
        }

        public CtSingleThreadExecuter Run()
        {
            var executer = this.Executer();
            executer.Execute();
            return executer;
        }

        /// <summary>Runs the job and asserts that the component failed with a message that contains <paramref name="message"/>.</summary>
        public void RunAndExpectError(DsComponentImpl com, string message)
        {
            this.Run();
            Assert.True(com.IsError);
            Assert.Contains(this.Log, x => x.StartsWith(com.DefinitionPath + ": ") && x.Contains(message));
        }

        /// <summary>
        /// Double-clicks the component, fills its dialog and presses OK; a dialog that refuses what
        /// was filled in is cancelled. Returns the status message of a refusal.
        /// </summary>
        public static string EditInDialog(DsComponentImpl com, Action<DsEditForm_V> fill, out BaseMessage update)
        {
            BaseMessage message = null;
            string refusal = EditInDialog(() => message = com.DoubleClick(), fill);
            update = message;
            return refusal;
        }

        /// <summary>
        /// Fills the dialog that <paramref name="open"/> shows and presses OK, as above.
        /// </summary>
        public static string EditInDialog(Action open, Action<DsEditForm_V> fill)
        {
            string refusal = null;
            using (var timer = new Timer { Interval = 50 }) {
                timer.Tick += (sender, e) => {
                    var form = Application.OpenForms.OfType<DsEditForm_V>().FirstOrDefault(x => x.Visible);
                    if (form == null) {
                        return;
                    }
                    timer.Stop();
                    fill(form);
                    Find<Button>(form, "okButton").PerformClick();
                    if (form.Result != FormResult.OK) {
                        refusal = Find<StatusStrip>(form, "statusStrip").Items[0].Text;
                        Find<Button>(form, "cancelButton").PerformClick();
                    }
                };
                timer.Start();
                open();
            }
            return refusal;
        }

        public static T EditInDialog<T>(T com, Action<DsEditForm_V> fill) where T : DsComponentImpl
        {
            BaseMessage update;
            Assert.Null(EditInDialog(com, fill, out update));
            return com;
        }

        /// <summary>The dialog's control of the name.</summary>
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }
    }
}
