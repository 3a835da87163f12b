/*
 * Wraps a delegate over two lists as a task with two inputs and one output. Each input is checked
 * against its own type: T1 for the first, T2 for the second. When the task runs, both are copied
 * into fresh lists, and the delegate's result list is copied into the output.
 */
using System;
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task whose output holds the list the delegate makes from its two inputs' values.
    /// </summary>
    public class TsFuncTask_2_1__NN_N<T1, T2, TOut> : TsTask_2_1
    {
        private readonly Func<List<T1>, List<T2>, List<TOut>> mFunc;

        public TsFuncTask_2_1__NN_N(string definitionPath, TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid outputDataStoreGuid, Func<List<T1>, List<T2>, List<TOut>> func)
            : base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid)
        {
            this.mFunc = func;
        }

        protected override void CheckInputDataList(TsDataList inputDataList0, TsDataList inputDataList1)
        {
            FuncTaskUtils.Check<T1>(this.DefinitionPath, inputDataList0);
            // A mismatch on the first input throws before the second input is checked.
            FuncTaskUtils.Check<T2>(this.DefinitionPath, inputDataList1);
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<TOut>();
        }

        protected override void ExecuteInternal(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList)
        {
            var resultList = this.mFunc(FuncTaskUtils.GetValueList<T1>(inputDataList0), FuncTaskUtils.GetValueList<T2>(inputDataList1));
            // The output is cleared and refilled only after the delegate returns, so a delegate
            // that throws leaves the output as it was.
            FuncTaskUtils.SetValueList(outputDataList, resultList);
        }
    }
}
