using System;
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task whose one output holds the values of the list the delegate gives when the task runs.
    /// The values are copied, so the delegate's list is never shared.
    /// </summary>
    public class TsFuncTask_0_1____N<T> : TsTask_0_1
    {
        private readonly Func<List<T>> mFunc;

        public TsFuncTask_0_1____N(string definitionPath, TsDataStoreGuid outputDataStoreGuid, Func<List<T>> func)
            : base(definitionPath, outputDataStoreGuid)
        {
            this.mFunc = func;
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<T>();
        }

        protected override void ExecuteInternal(TsDataList outputDataList)
        {
            FuncTaskUtils.SetValueList(outputDataList, this.mFunc());
        }
    }
}
