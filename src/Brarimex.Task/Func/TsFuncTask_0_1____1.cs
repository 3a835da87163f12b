using System;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task whose one output holds the single value the delegate gives when the task runs.
    /// </summary>
    public class TsFuncTask_0_1____1<T> : TsTask_0_1
    {
        private readonly Func<T> mFunc;

        public TsFuncTask_0_1____1(string definitionPath, TsDataStoreGuid outputDataStoreGuid, Func<T> func)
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
            var value = this.mFunc();
            outputDataList.ClearValueList();
            outputDataList.AddObjectValue(value);
        }
    }
}
