using System;
using System.Collections.Generic;
using Brarimex.Task.Data;
using Brarimex.Task.Utility;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task that applies a function of two values element by element: lists of equal length pair
    /// up, and a single value is paired with every element of the other list.
    /// </summary>
    public class TsFuncTask_2_1<T1, T2, TOut> : TsFuncTask_2_1__NN_N<T1, T2, TOut>
    {
        public TsFuncTask_2_1(string definitionPath, TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid outputDataStoreGuid, Func<T1, T2, TOut> func)
            : base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, (valueList0, valueList1) => {
                var resultList = new List<TOut>();
                TsDataListUtilsT.Func_M_N_O(valueList0, valueList1, resultList, func);
                return resultList;
            })
        {
        }
    }
}
