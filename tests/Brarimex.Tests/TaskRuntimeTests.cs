/*
 * Checks the task runtime's data layer: stores held by a TsDataManager under a guid and an owner
 * name, the error code the typed functions give for types they cannot combine, and the lifecycle
 * of a simple task that owns one output store. List builds typed lists and Values reads any list
 * back as boxed objects for comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Simple;
using Xunit;

namespace Brarimex.Tests
{
    public class TaskRuntimeTests
    {
        /// <summary>
        /// Builds a typed list filled with the given values; List&lt;string&gt;() with no arguments
        /// gives an empty list of that type.
        /// </summary>
        private static TsDataListT<T> List<T>(params T[] values)
        {
            var list = new TsDataListT<T>();
            list.ValueList.AddRange(values);
            return list;
        }

        private static object[] Values(TsDataList list)
        {
            // Reads each index through GetObjectValue, so assertions compare boxed values whatever
            // the list's element type is.
            return Enumerable.Range(0, list.Count).Select(list.GetObjectValue).ToArray();
        }

        [Fact]
        public void AStoreRegisteredAgainTakesThePlaceOfTheOldOneAndGoesWithItsLastOwner()
        {
            var manager = new TsDataManager();
            var wire = Guid.NewGuid();
            // Two owners register under the same wire guid; the second registration replaces the
            // first store.
            manager.AddDataStore(new TsDataStore(new TsDataStoreGuid(wire), List("old")), "producer");
            var store = new TsDataStore(new TsDataStoreGuid(wire), List(1, 2));
            manager.AddDataStore(store, "consumer");

            // Removing under the first owner's name must leave the replacing store in place.
            manager.RemoveDataStore(new TsDataStoreGuid(wire), "producer");
            Assert.Same(store, manager.GetDataStore(new TsDataStoreGuid(wire)));

            manager.RemoveDataStore(new TsDataStoreGuid(wire), "consumer");
            Assert.Null(manager.GetDataStore(new TsDataStoreGuid(wire)));
            // After the last owner removes it, the store is gone but its type stays known, and it
            // is int from the replacing list, not string from the first.
            Assert.Equal(typeof(int), manager.GetDataType(new TsDataStoreGuid(wire)));
        }

        [Fact]
        public void UnsupportedTypesAreReportedAsY10000()
        {
            // Each call mixes types the function is expected to reject: adding strings, comparing
            // int with string, a union of int and string lists, And over bool and int lists, and
            // copying an int into a string list.
            var faults = new Action[] {
                () => TsAppContext.TsAddFunction.Execute(List("a"), List("b"), List<string>()),
                () => TsAppContext.TsEqualFunction.GetResultType(typeof(int), typeof(string)),
                () => TsAppContext.TsUnionFunction.Execute(List(1), List("1"), List<int>()),
                () => TsAppContext.TsAndFunction.Execute(new TsDataList[] { List(true), List(1) }, List<bool>()),
                () => TsAppContext.TsCopyFunction.Execute(typeof(int), List(1), List<string>()),
            };
            foreach (var fault in faults) {
                // Every one must throw TsFunctionException carrying the code "Y_10000", not just
                // any exception.
                Assert.Equal("Y_10000", Assert.Throws<TsFunctionException>(fault).ErrorCode);
            }
        }

        /// <summary>
        /// Logs each override as it is called; ExecuteInternal writes Log.Count, which is 2 once
        /// "create" and "execute" are logged, giving the value 2 asserted later.
        /// </summary>
        private class RecordingTask : TsSimpleTask_0_1<int>
        {
            public readonly List<string> Log = new List<string>();

            /// <summary>
            /// Hands the base the definition path "Root/Task" and the guid its output store is
            /// registered under.
            /// </summary>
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

            // Initializing is expected to register the output store with an int type; a second
            // call must throw TsAlreadyInitializedException.
            task.InitializeExecution();
            var created = manager.GetDataStore(guid).DataList;
            Assert.Equal(typeof(int), manager.GetDataType(guid));
            Assert.Throws<TsAlreadyInitializedException>(() => task.InitializeExecution());

            task.Execute();
            // The same list instance must still be in the store, so Execute writes into the list
            // made at initialize instead of replacing it.
            Assert.Same(created, manager.GetDataStore(guid).DataList);
            Assert.Equal(new object[] { 2 }, Values(created));

            // Finalizing is expected to remove the store from the manager.
            task.FinalizeExecution();
            Assert.Null(manager.GetDataStore(guid));
            // Only one "create" appears, so the refused second InitializeExecution never created a
            // list.
            Assert.Equal(new[] { "create", "execute" }, task.Log);
        }
    }
}
