using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Func;

namespace Brarimex.Task.Value
{
    /// <summary>
    /// A task that turns its input's single value into a list of values.
    /// </summary>
    public abstract class TsValueTask_1_1__1_N<TIn, TOut> : TsTask_1_1
    {
        protected TsValueTask_1_1__1_N(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuid)
        {
        }

        protected override void CheckInputDataList(TsDataList inputDataList)
        {
            FuncTaskUtils.Check<TIn>(this.DefinitionPath, inputDataList);
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<TOut>();
        }

        /// <summary>
        /// The input must hold exactly one value; the output's values are replaced by the list made
        /// from it.
        /// </summary>
        protected override void ExecuteInternal(TsDataList inputDataList, TsDataList outputDataList)
        {
            var inputDataListT = (TsDataListT<TIn>)inputDataList;
            if (inputDataListT.Count != 1) {
                throw new TsInputDataInvalidLengthException(1, this.DefinitionPath, 0);
            }
            FuncTaskUtils.SetValueList(outputDataList, this.ExecuteInternal(inputDataListT.GetValue(0)));
        }

        protected abstract List<TOut> ExecuteInternal(TIn inputValue);
    }
}
