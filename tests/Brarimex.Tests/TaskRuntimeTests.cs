using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Simple;
using Brarimex.Task.Utility;
using Xunit;

namespace Brarimex.Tests
{
    public class TaskRuntimeTests
    {
        private static TsDataListT<T> List<T>(params T[] values)
        {
            var list = new TsDataListT<T>();
            list.ValueList.AddRange(values);
            return list;
        }

        private static object[] Values(TsDataList list)
        {
            return Enumerable.Range(0, list.Count).Select(list.GetObjectValue).ToArray();
        }

        private static TsDataList Run(TsFunction_2_1 func, TsDataList in0, TsDataList in1)
        {
            var output = TsAppContext.TsCreateFunction.Execute(func.GetResultType(in0.Type, in1.Type));
            func.Execute(in0, in1, output);
            return output;
        }

        [Fact]
        public void AStoreRegisteredAgainTakesThePlaceOfTheOldOneAndGoesWithItsLastOwner()
        {
            var manager = new TsDataManager();
            var wire = Guid.NewGuid();
            manager.AddDataStore(new TsDataStore(new TsDataStoreGuid(wire), List("old")), "producer");
            var store = new TsDataStore(new TsDataStoreGuid(wire), List(1, 2));
            manager.AddDataStore(store, "consumer");

            manager.RemoveDataStore(new TsDataStoreGuid(wire), "producer");
            Assert.Same(store, manager.GetDataStore(new TsDataStoreGuid(wire)));

            manager.RemoveDataStore(new TsDataStoreGuid(wire), "consumer");
            Assert.Null(manager.GetDataStore(new TsDataStoreGuid(wire)));
            Assert.Equal(typeof(int), manager.GetDataType(new TsDataStoreGuid(wire)));
        }

        public static IEnumerable<object[]> ElementWiseCases()
        {
            yield return new object[] { TsAppContext.TsAddFunction, List(1, 2, 3), List(10, 20, 30), new object[] { 11, 22, 33 } };
            yield return new object[] { TsAppContext.TsSubtractFunction, List(5f, 7f), List(1f), new object[] { 4f, 6f } };
            yield return new object[] { TsAppContext.TsDivideFunction, List(9), List(9, 3, 2), new object[] { 1, 3, 4 } };
            yield return new object[] { TsAppContext.TsLessThanFunction, List("a", "c"), List("b"), new object[] { true, false } };
            yield return new object[] { TsAppContext.TsGreaterEqualFunction, List(1, 2, 3), List(2), new object[] { false, true, true } };
        }

        [Theory]
        [MemberData(nameof(ElementWiseCases))]
        public void FunctionsWorkElementWiseAndBroadcastASingleValue(TsFunction_2_1 func, TsDataList in0, TsDataList in1, object[] expected)
        {
            Assert.Equal(expected, Values(Run(func, in0, in1)));
        }

        [Fact]
        public void LogicalAndWorksElementWiseOverInputsAndOverTheElementsOfOneInput()
        {
            var output = List<bool>();
            TsAppContext.TsAndFunction.Execute(new TsDataList[] { List(true, true, false), List(true, false, true), List(true) }, output);
            Assert.Equal(new[] { true, false, false }, output.ValueList);

            TsAppContext.TsAndFunction.Execute(new TsDataList[] { List(true, true) }, output);
            Assert.Equal(new[] { true }, output.ValueList);
        }

        [Fact]
        public void IntWithFloatIsCalculatedAsFloatOnlyWhileAutoCastIsOn()
        {
            try {
                TsAppContext.AutoCastEnabled = true;
                Assert.Equal(new object[] { 1.5f, 2.5f }, Values(Run(TsAppContext.TsAddFunction, List(1, 2), List(0.5f))));
                TsAppContext.AutoCastEnabled = false;
                var ex = Assert.Throws<TsFunctionException>(() => TsAppContext.TsAddFunction.GetResultType(typeof(int), typeof(float)));
                Assert.Equal("Y_10000", ex.ErrorCode);
            }
            finally {
                TsAppContext.AutoCastEnabled = false;
            }
        }

        [Fact]
        public void UnsupportedTypesAreReportedAsY10000()
        {
            var faults = new Action[] {
                () => TsAppContext.TsAddFunction.Execute(List("a"), List("b"), List<string>()),
                () => TsAppContext.TsEqualFunction.GetResultType(typeof(int), typeof(string)),
                () => TsAppContext.TsUnionFunction.Execute(List(1), List("1"), List<int>()),
                () => TsAppContext.TsAndFunction.Execute(new TsDataList[] { List(true), List(1) }, List<bool>()),
                () => TsAppContext.TsCopyFunction.Execute(typeof(int), List(1), List<string>()),
            };
            foreach (var fault in faults) {
                Assert.Equal("Y_10000", Assert.Throws<TsFunctionException>(fault).ErrorCode);
            }
        }

        [Fact]
        public void ListsOfDifferentLengthsAreReportedAsY10030()
        {
            var faults = new Action[] {
                () => TsAppContext.TsAddFunction.Execute(List(1, 2), List(1, 2, 3), List<int>()),
                () => TsAppContext.TsNotEqualFunction.Execute(List(1, 2), List(1, 2, 3), List<bool>()),
                () => TsAppContext.TsAndFunction.Execute(new TsDataList[] { List(true, true), List(true, true, true) }, List<bool>()),
                () => TsDataListUtilsT.Func_M_N_O(new List<string> { "a", "b" }, new List<int> { 1, 2, 3 }, new List<string>(), (s, n) => s),
            };
            foreach (var fault in faults) {
                Assert.Equal("Y_10030", Assert.Throws<TsFunctionException>(fault).ErrorCode);
            }
        }

        [Fact]
        public void ListFunctionsFollowTheirDescriptionsEvenWhenWritingIntoTheirFirstInput()
        {
            var cases = new Dictionary<TsAggregateFunction_2_1, int[]> {
                { TsAppContext.TsConcatFunction, new[] { 1, 2, 3, 2, 3, 4 } },
                { TsAppContext.TsUnionFunction, new[] { 1, 2, 3, 4 } },
                { TsAppContext.TsExceptFunction, new[] { 1 } },
                { TsAppContext.TsIntersectFunction, new[] { 2, 3 } },
            };
            foreach (var pair in cases) {
                var buffer = List(1, 2, 3);
                pair.Key.Execute(buffer, List(2, 3, 4), buffer);
                Assert.Equal(pair.Value, buffer.ValueList);
            }

            var output = List(99);
            TsAppContext.TsDistinctFunction.Execute(List(1, 6, 2, 3, 2, 4, 5, 1, 2), output);
            Assert.Equal(new[] { 1, 6, 2, 3, 4, 5 }, output.ValueList);
        }

        private class RecordingTask : TsSimpleTask_0_1<int>
        {
            public readonly List<string> Log = new List<string>();

            public RecordingTask(TsDataStoreGuid guid) : base("Root/Task", guid) { }

            protected override void CreateOutputDataList(out TsDataList outputDataList)
            {
                Log.Add("create");
                base.CreateOutputDataList(out outputDataList);
            }

            protected override void ExecuteInternal(TsDataList outputDataList)
            {
                Log.Add("execute");
                ((TsDataListT<int>)outputDataList).AddValue(Log.Count);
            }
        }

        [Fact]
        public void SimpleTaskCreatesItsStoreOnInitializeWritesItInPlaceOnExecuteAndReleasesItOnFinalize()
        {
            var manager = new TsDataManager();
            var guid = new TsDataStoreGuid(Guid.NewGuid());
            var task = new RecordingTask(guid) { DataManager = manager };

            task.InitializeExecution();
            var created = manager.GetDataStore(guid).DataList;
            Assert.Equal(typeof(int), manager.GetDataType(guid));
            Assert.Throws<TsAlreadyInitializedException>(() => task.InitializeExecution());

            task.Execute();
            Assert.Same(created, manager.GetDataStore(guid).DataList);
            Assert.Equal(new object[] { 2 }, Values(created));

            task.FinalizeExecution();
            Assert.Null(manager.GetDataStore(guid));
            Assert.Equal(new[] { "create", "execute" }, task.Log);
        }
    }
}
