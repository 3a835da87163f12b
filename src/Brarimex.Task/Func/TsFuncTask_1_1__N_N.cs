/*
 * Wraps a delegate from a list of TIn to a list of TOut as a task with one input and one output:
 * the input's type is checked against TIn, and the output is made as a list of TOut.
 */
using System;
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task whose output holds the list the delegate makes from its input's values.
    /// </summary>
    public class TsFuncTask_1_1__N_N<TIn, TOut> : TsTask_1_1
    {
        private readonly Func<List<TIn>, List<TOut>> mFunc;

        public TsFuncTask_1_1__N_N(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid,
            Func<List<TIn>, List<TOut>> func)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuid)
        {
            this.mFunc = func;
        }

        protected override void CheckInputDataList(TsDataList inputDataList)
        {
            FuncTaskUtils.Check<TIn>(this.DefinitionPath, inputDataList);
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<TOut>();
        }

        protected override void ExecuteInternal(TsDataList inputDataList, TsDataList outputDataList)
        {
            // The delegate runs before the output is touched, so if it throws, the output keeps
            // its old values; a null result makes the list copy throw ArgumentNullException.
            FuncTaskUtils.SetValueList(outputDataList, this.mFunc(FuncTaskUtils.GetValueList<TIn>(inputDataList)));
        }
    }
}
