using System;
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Utility;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task that applies a function of two values element by element: lists of equal length pair
    /// up, and a single value is paired with every element of the other list.
    /// </summary>
    public class TsFuncTask_2_1<T1, T2, TOut> : TsTask_2_1
    {
        private readonly Func<T1, T2, TOut> mFunc;

        public TsFuncTask_2_1(string definitionPath, TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid outputDataStoreGuid, Func<T1, T2, TOut> func)
            : base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid)
        {
            this.mFunc = func;
        }

        protected override void CheckInputDataList(TsDataList inputDataList0, TsDataList inputDataList1)
        {
            FuncTaskUtils.Check<T1>(this.DefinitionPath, inputDataList0);
            FuncTaskUtils.Check<T2>(this.DefinitionPath, inputDataList1);
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<TOut>();
        }

        protected override void ExecuteInternal(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList)
        {
            var resultList = new List<TOut>();
            TsDataListUtilsT.Func_M_N_O(FuncTaskUtils.GetValueList<T1>(inputDataList0), FuncTaskUtils.GetValueList<T2>(inputDataList1),
                resultList, this.mFunc);
            FuncTaskUtils.SetValueList(outputDataList, resultList);
        }
    }
}
