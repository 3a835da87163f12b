/*
 * Runtime union task that folds any number of input lists into one result. CreateFunc makes a list
 * of the first input's type, and the first input is copied into it. Func is then applied pairwise
 * with each later input, writing back into that same list, and the accumulated list is finally
 * copied into the output.
 */
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;
using TsDataStoreGuidList = System.Collections.Generic.IEnumerable<Brarimex.Task.Data.TsDataStoreGuid>;

namespace Brarimex.Component.Math
{
    public class TsUnion : TsAggregateOperator_N_1
    {
        public TsUnion(string definitionPath, TsDataStoreGuidList inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid, TsCreateFunction createFunc, TsAggregateFunction_2_1 func)
            : base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid, createFunc, func)
        {
        }

        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            // Materializing the sequence allows indexed access and a count. With no inputs, index
            // 0 throws.
            List<TsDataList> dataListList = inputDataListList.ToList();
            TsDataList firstDataList = dataListList[0];

            // The first input is copied into a list made by CreateFunc rather than used directly,
            // so Func never receives the first input object as its output argument.
            TsDataList execResult = this.CreateFunc.Execute(firstDataList.Type);
            execResult.CopyFrom(firstDataList);

            for (int i = 1; i < dataListList.Count; ++i)
            {
                // For inputs A, B and C: the accumulator starts as a copy of A, then becomes
                // Func(acc, B), then Func(acc, C), with each call writing into the accumulator.
                this.Func.Execute(execResult, dataListList[i], execResult);
            }

            outputDataList.CopyFrom(execResult);
        }
    }
}
