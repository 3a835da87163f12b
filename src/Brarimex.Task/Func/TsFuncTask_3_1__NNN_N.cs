/*
 * Wraps a delegate over three lists as a task with three inputs and one output, built on the base
 * for any number of inputs. The three input store ids are passed in order as an array. The inputs
 * are read back by position 0, 1 and 2 and matched to T1, T2 and T3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task whose output holds the list the delegate makes from its three inputs' values.
    /// </summary>
    public class TsFuncTask_3_1__NNN_N<T1, T2, T3, TOut> : TsTask_N_1
    {
        private readonly Func<List<T1>, List<T2>, List<T3>, List<TOut>> mFunc;

        public TsFuncTask_3_1__NNN_N(string definitionPath, TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid inputDataStoreGuid2, TsDataStoreGuid outputDataStoreGuid, Func<List<T1>, List<T2>, List<T3>, List<TOut>> func)
            : base(definitionPath, new[] { inputDataStoreGuid0, inputDataStoreGuid1, inputDataStoreGuid2 }, outputDataStoreGuid)
        {
            this.mFunc = func;
        }

        protected override void CheckInputDataList(IEnumerable<TsDataList> inputDataListList)
        {
            // The inputs come as a sequence, which is read once into a list so that each input can
            // be taken by position.
            var inputDataLists = inputDataListList.ToList();
            FuncTaskUtils.Check<T1>(this.DefinitionPath, inputDataLists[0]);
            FuncTaskUtils.Check<T2>(this.DefinitionPath, inputDataLists[1]);
            FuncTaskUtils.Check<T3>(this.DefinitionPath, inputDataLists[2]);
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<TOut>();
        }

        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            var inputDataLists = inputDataListList.ToList();
            // The order of the arguments must follow the positions used by the type check, or each
            // list would be cast to the wrong type.
            var resultList = this.mFunc(FuncTaskUtils.GetValueList<T1>(inputDataLists[0]), FuncTaskUtils.GetValueList<T2>(inputDataLists[1]),
                FuncTaskUtils.GetValueList<T3>(inputDataLists[2]));
            // The result is copied into the output, so the delegate may keep using the list it
            // returned.
            FuncTaskUtils.SetValueList(outputDataList, resultList);
        }
    }
}
