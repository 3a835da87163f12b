using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Brarimex.Component.Csv;
using Brarimex.Component.Math;
using Brarimex.Controller.Executer;
using Brarimex.Design;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Container;
using Brarimex.Design.Utility;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Window.Core;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>Outputs the list it is given.</summary>
    internal class McSource : DsSimpleComponent_0_1
    {
        public TsDataList Values;

        protected override void Initialize_0_1() { }

        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            return new Task(this, outputDataStoreGuid);
        }

        private class Task : TsTask_0_1
        {
            private readonly McSource source;

            public Task(McSource source, TsDataStoreGuid guid) : base(source.DefinitionPath, guid) { this.source = source; }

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

    /// <summary>Keeps the values that reach its input.</summary>
    internal class McProbe : DsSimpleComponent_1_0
    {
        public object[] Values;

        protected override void Initialize_1_0() { }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid)
        {
            return new Task(this, inputDataStoreGuid);
        }

        private class Task : TsTask_1_0
        {
            private readonly McProbe probe;

            public Task(McProbe probe, TsDataStoreGuid guid) : base(probe.DefinitionPath, guid) { this.probe = probe; }

            protected override void CheckInputDataList(TsDataList inputDataList) { }

            protected override void ExecuteInternal(TsDataList inputDataList)
            {
                this.probe.Values = Enumerable.Range(0, inputDataList.Count).Select(inputDataList.GetObjectValue).ToArray();
            }
        }
    }

    /// <summary>
    /// Stands in for the dialogs: OK with the settings they would save, so that DoubleClick then
    /// changes the ports as after the real dialog.
    /// </summary>
    internal static class McDialog
    {
        internal static Dictionary<string, string> Settings;

        internal static FormResult Save(DsComponentImpl com)
        {
            com.SetParameter(Settings);
            return FormResult.OK;
        }
    }

    internal class McAndDialog : DsAnd { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McConcatDialog : DsConcat { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McUnionDialog : DsUnion { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McExceptDialog : DsExcept { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McIntersectDialog : DsIntersect { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McRandomDialog : DsRandom { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McCsvReaderDialog : DsCsvReader { protected override FormResult ShowDialog() { return McDialog.Save(this); } }
    internal class McCsvWriterDialog : DsCsvWriter { protected override FormResult ShowDialog() { return McDialog.Save(this); } }

    /// <summary>
    /// The math and CSV components, each run as a user runs it: placed in a job, wired, turned into
    /// tasks by GetTask and executed by CtSingleThreadExecuter.
    /// </summary>
    public class MathCsvTests
    {
        #region job fixture

        /// <summary>The editor's context, which new ports read their collection from.</summary>
        private class JobAppContext : DsAppContext
        {
            private readonly DsCollection collection = new DsCollection();

            public override DsCollection DsCollection { get { return this.collection; } }
            public override TsDataManager TsDataManager { get { return null; } }
            public override Dictionary<string, string> ComponentParameter { get; } = new Dictionary<string, string>();
            public override object GetObject(string name) { return null; }
        }

        /// <summary>A job on which components are placed, wired in sequence order and run.</summary>
        private class Job
        {
            private readonly DsCollection collection = new JobAppContext().DsCollection;
            private readonly DsRootSystem root;
            private int sequence;
            public readonly List<string> Log = new List<string>();

            public Job()
            {
                this.root = DsComponentCreationUtils.CreateRootSystemComponent(this.collection);
                this.root.Initialize();
            }

            public T Add<T>(params (string Key, string Value)[] parameters) where T : DsComponentImpl
            {
                var com = (T)DsComponentCreationUtils.CreateComponent(this.collection, typeof(T).FullName, 0, 0, typeof(T).Name + this.sequence, this.root);
                com.Data.SequenceNumber = new DsSequenceNumberData(this.sequence++);
                com.SetParameter(parameters.ToDictionary(x => x.Key, x => x.Value));
                return com;
            }

            public McSource Source<T>(params T[] values)
            {
                var source = this.Add<McSource>();
                source.Values = new TsDataListT<T>();
                ((TsDataListT<T>)source.Values).ValueList.AddRange(values);
                return source;
            }

            public void Connect(DsComponentImpl from, DsComponentImpl to, int inputIndex, int outputIndex = 0)
            {
                this.collection.Add(DsComponentConnectionUtils.ConnectForData(
                    from.OutputPortCollection.GetPort(outputIndex), to.InputPortCollection.GetPort(inputIndex)));
            }

            /// <summary>
            /// Wires the sources into the component's inputs in order, and numbers them so that they
            /// run before it.
            /// </summary>
            public void Feed(DsComponentImpl com, params DsComponentImpl[] sources)
            {
                for (int i = 0; i < sources.Length; i++) {
                    this.Connect(sources[i], com, i);
                }
                foreach (var x in sources.Concat(new[] { com })) {
                    x.Data.SequenceNumber = new DsSequenceNumberData(this.sequence++);
                }
            }

            /// <summary>Feeds the component and wires its output into a probe.</summary>
            public McProbe Wire(DsComponentImpl com, params DsComponentImpl[] sources)
            {
                this.Feed(com, sources);
                var probe = this.Add<McProbe>();
                this.Connect(com, probe, 0);
                return probe;
            }

            public void Run()
            {
                new CtSingleThreadExecuter(this.root, new TsDataManager(), null, (path, level, id, text) => this.Log.Add(text)).Execute();
            }

            /// <summary>Runs the job and asserts that the component failed with a message that contains <paramref name="message"/>.</summary>
            public void RunAndExpectError(DsComponentImpl com, string message)
            {
                this.Run();
                Assert.True(com.IsError);
                Assert.Contains(this.Log, x => x.Contains(message));
            }
        }

        /// <summary>Double-clicks the component and saves the settings in its dialog.</summary>
        private static T Edit<T>(T com, params (string Key, string Value)[] parameters) where T : DsComponentImpl
        {
            McDialog.Settings = parameters.ToDictionary(x => x.Key, x => x.Value);
            com.DoubleClick();
            return com;
        }

        #endregion

        #region math

        public static IEnumerable<object[]> ArithmeticCases()
        {
            yield return new object[] { typeof(DsAdd), new[] { 1, 2, 3 }, new[] { 10, 20, 30 }, new object[] { 11, 22, 33 } };
            yield return new object[] { typeof(DsSubtract), new[] { 5, 7 }, new[] { 2 }, new object[] { 3, 5 } };
            yield return new object[] { typeof(DsDivide), new[] { 9, 6 }, new[] { 3 }, new object[] { 3, 2 } };
        }

        [Theory]
        [MemberData(nameof(ArithmeticCases))]
        public void ArithmeticWorksElementWiseAndBroadcastsASingleValue(Type type, int[] in0, int[] in1, object[] expected)
        {
            var job = new Job();
            var com = (DsComponentImpl)typeof(Job).GetMethod("Add").MakeGenericMethod(type).Invoke(job, new object[] { new (string, string)[0] });
            var probe = job.Wire(com, job.Source(in0), job.Source(in1));
            job.Run();
            Assert.Equal(expected, probe.Values);
        }

        [Fact]
        public void ArithmeticCastsIntToFloatWhileAutoCastIsOn()
        {
            try {
                TsAppContext.AutoCastEnabled = true;
                var job = new Job();
                var probe = job.Wire(job.Add<DsSubtract>(), job.Source(5, 7), job.Source(0.5f));
                job.Run();
                Assert.Equal(new object[] { 4.5f, 6.5f }, probe.Values);
            }
            finally {
                TsAppContext.AutoCastEnabled = false;
            }
        }

        [Fact]
        public void ArithmeticOnListsOfDifferentLengthsFails()
        {
            var job = new Job();
            var add = job.Add<DsAdd>();
            job.Wire(add, job.Source(1, 2), job.Source(1, 2, 3));
            job.RunAndExpectError(add, "入力データの数が不正です");
        }

        [Theory]
        [InlineData("＝＝", new[] { false, true, false })]
        [InlineData("！＝", new[] { true, false, true })]
        [InlineData("＜", new[] { true, false, false })]
        [InlineData("＜＝", new[] { true, true, false })]
        [InlineData("＞", new[] { false, false, true })]
        [InlineData("＞＝", new[] { false, true, true })]
        public void CompareUsesTheOperatorChosenInItsDialog(string symbol, bool[] expected)
        {
            var job = new Job();
            var compare = job.Add<DsRelationalOperator>(("ComparationType", symbol));
            var probe = job.Wire(compare, job.Source(1, 2, 3), job.Source(2));
            job.Run();
            Assert.Equal(expected.Cast<object>(), probe.Values);
            Assert.Equal(symbol, compare.DataToXElement().Single().Value);
        }

        [Fact]
        public void AndCombinesTheNumberOfInputsSetInItsDialog()
        {
            var job = new Job();
            var and = Edit(job.Add<McAndDialog>(), ("InputDataLength", "3"));
            var probe = job.Wire(and, job.Source(true, true, false), job.Source(true, false, true), job.Source(true));
            job.Run();
            Assert.Equal(new object[] { true, false, false }, probe.Values);
        }

        public static IEnumerable<object[]> AggregateCases()
        {
            yield return new object[] { typeof(McConcatDialog), new object[] { 1, 2, 3, 2, 3, 4, 4, 5 } };
            yield return new object[] { typeof(McUnionDialog), new object[] { 1, 2, 3, 4, 5 } };
            yield return new object[] { typeof(McExceptDialog), new object[] { 1 } };
            yield return new object[] { typeof(McIntersectDialog), new object[0] };
        }

        [Theory]
        [MemberData(nameof(AggregateCases))]
        public void SetOperationsFoldTheInputsSetInTheirDialog(Type type, object[] expected)
        {
            var job = new Job();
            var com = (DsComponentImpl)typeof(Job).GetMethod("Add").MakeGenericMethod(type).Invoke(job, new object[] { new (string, string)[0] });
            Edit(com, ("InputDataLength", "3"));
            var probe = job.Wire(com, job.Source(1, 2, 3), job.Source(2, 3, 4), job.Source(4, 5));
            job.Run();
            Assert.Equal(expected, probe.Values);
        }

        [Fact]
        public void DistinctKeepsTheFirstOfEachValue()
        {
            var job = new Job();
            var probe = job.Wire(job.Add<DsDistinct>(), job.Source(1, 6, 2, 3, 2, 4, 5, 1, 2));
            job.Run();
            Assert.Equal(new object[] { 1, 6, 2, 3, 4, 5 }, probe.Values);
        }

        [Fact]
        public void SetOperationOnMixedTypesFails()
        {
            var job = new Job();
            var concat = job.Add<DsConcat>();
            job.Wire(concat, job.Source(1), job.Source("1"));
            job.RunAndExpectError(concat, "対応していないデータ型です");
        }

        [Fact]
        public void RandomDrawsWithoutBoundsOrWithinTheDialogsBounds()
        {
            var job = new Job();
            var free = job.Wire(job.Add<DsRandom>(("Length", "20")));
            var bounded = job.Wire(job.Add<DsRandom>(("RandomType", "MinMax"), ("Length", "50"), ("MinValue", "-2"), ("MaxValue", "1")));
            job.Run();
            Assert.Equal(20, free.Values.Length);
            Assert.All(free.Values, x => Assert.True((int)x >= 0));
            Assert.Equal(new object[] { -2, -1, 0 }, bounded.Values.Distinct().OrderBy(x => x));
        }

        [Fact]
        public void RandomTakesItsBoundsFromTwoInputsOfOneValueEach()
        {
            var job = new Job();
            var random = Edit(job.Add<McRandomDialog>(("Length", "3")), ("RandomType", "ExternalMinMax"));
            var probe = job.Wire(random, job.Source(7), job.Source(8));
            job.Run();
            Assert.Equal(new object[] { 7, 7, 7 }, probe.Values);

            job = new Job();
            var failing = Edit(job.Add<McRandomDialog>(("Length", "3")), ("RandomType", "ExternalMinMax"));
            job.Wire(failing, job.Source(7, 8), job.Source(9));
            job.RunAndExpectError(failing, "入力0のデータ数は1");
        }

        #endregion

        #region csv

        /// <summary>Wires a probe to each output of the component.</summary>
        private static List<McProbe> ProbeAll(Job job, DsComponentImpl com)
        {
            var probes = new List<McProbe>();
            for (int i = 0; i < com.OutputPortCollection.Count; i++) {
                probes.Add(job.Add<McProbe>());
                job.Connect(com, probes[i], 0, i);
            }
            return probes;
        }

        private static string TempFile(string text, Encoding encoding)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text, encoding);
            return path;
        }

        [Theory]
        [InlineData(true, ",", 932)]
        [InlineData(false, "\t", 50220)]
        [InlineData(true, "\t", 51932)]
        [InlineData(false, ",", 65001)]
        [InlineData(true, ",", 65000)]
        public void CsvReadsWithOrWithoutHeaderCommaOrTabInTheEncodingsOfItsTable(bool hasHeader, string delimiter, int codePage)
        {
            var encoding = Encoding.GetEncoding(codePage);
            var text = (hasHeader ? "名前,値\n" : "") + " りんご , 1\n\"み,かん\",2\n";
            var path = TempFile(text.Replace(",", delimiter).Replace("み" + delimiter + "かん", "み,かん"), encoding);
            var job = new Job();
            var reader = Edit(job.Add<McCsvReaderDialog>(), ("Encoding", codePage.ToString()), ("HasHeader", hasHeader.ToString()),
                ("Delimiter", delimiter), ("ColumnLength", "2"));
            job.Feed(reader, job.Source(path));
            var probes = ProbeAll(job, reader);
            job.Run();
            var expected = new List<object[]> { new object[] { "りんご", "み,かん" }, new object[] { "1", "2" } };
            if (hasHeader) {
                expected.Insert(0, new object[] { "名前", "値" });
            }
            Assert.Equal(expected, probes.Select(x => x.Values));
        }

        [Fact]
        public void CsvReadFailsWhenTheFirstRowHasFewerFieldsThanColumns()
        {
            var job = new Job();
            var reader = Edit(job.Add<McCsvReaderDialog>(), ("ColumnLength", "2"));
            job.Feed(reader, job.Source(TempFile("a\nb,c\n", Encoding.UTF8)));
            ProbeAll(job, reader);
            job.RunAndExpectError(reader, "範囲外の列を読み込もうとしました。");
        }

        [Fact]
        public void CsvReaderShrinksTheDataPortsBehindItsHeaderPort()
        {
            var reader = Edit(new Job().Add<McCsvReaderDialog>(), ("HasHeader", "True"), ("ColumnLength", "3"));
            var ports = Enumerable.Range(0, 4).Select(reader.OutputPortCollection.GetPort).ToList();
            Edit(reader, ("ColumnLength", "2"));
            Assert.Equal(ports.Take(3), Enumerable.Range(0, reader.OutputPortCollection.Count).Select(reader.OutputPortCollection.GetPort));
        }

        [Fact]
        public void TabDelimiterSurvivesSavingAndLoading()
        {
            var job = new Job();
            foreach (var com in new DsComponentImpl[] { job.Add<DsCsvReader>(), job.Add<DsCsvWriter>() }) {
                com.SetParameter(new Dictionary<string, string> { { "Delimiter", "\t" } });
                var saved = XElement.Parse(new XElement("Data", com.DataToXElement()).ToString());
                com.Initialize(saved.Elements());
                Assert.Equal("\t", com.DataToXElement().Single(x => x.Name == "Delimiter").Value);
            }
        }

        [Theory]
        [InlineData(true, "\"名前\",\"値\"\r\n\"a\",\"1\"\r\n\"b,\\\"c\\\"\",\"2\"\r\n")]
        [InlineData(false, "\"a\",\"1\"\r\n\"b,\\\"c\\\"\",\"2\"\r\n")]
        public void CsvWritesStringColumnsWithOrWithoutHeaderThatCsvReadReadsBack(bool hasHeader, string expected)
        {
            var path = Path.GetTempFileName();
            var job = new Job();
            var writer = Edit(job.Add<McCsvWriterDialog>(), ("HasHeader", hasHeader.ToString()), ("ColumnLength", "2"));
            var sources = new List<DsComponentImpl> { job.Source(path), job.Source("a", "b,\"c\""), job.Source("1", "2") };
            if (hasHeader) {
                sources.Insert(1, job.Source("名前", "値"));
            }
            job.Feed(writer, sources.ToArray());
            var reader = Edit(job.Add<McCsvReaderDialog>(), ("HasHeader", hasHeader.ToString()), ("ColumnLength", "2"));
            job.Feed(reader, job.Source(path));
            var probes = ProbeAll(job, reader);
            job.Run();
            Assert.Equal(expected, File.ReadAllText(path, Encoding.UTF8));
            Assert.Equal(new object[] { "a", "b,\"c\"" }, probes[hasHeader ? 1 : 0].Values);
        }

        [Fact]
        public void CsvWriteOfNonStringDataFails()
        {
            var job = new Job();
            var writer = job.Add<DsCsvWriter>();
            job.Feed(writer, job.Source(Path.GetTempFileName()), job.Source(1, 2));
            job.RunAndExpectError(writer, "書き込めるデータは文字列型のみです");
        }

        #endregion
    }
}
