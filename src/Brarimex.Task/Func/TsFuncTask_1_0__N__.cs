using System;
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// A task that hands a copy of its input's values to the action when it runs.
    /// </summary>
    public class TsFuncTask_1_0__N__<T> : TsTask_1_0
    {
        private readonly Action<List<T>> mAction;

        public TsFuncTask_1_0__N__(string definitionPath, TsDataStoreGuid inputDataStoreGuid, Action<List<T>> action)
            : base(definitionPath, inputDataStoreGuid)
        {
            this.mAction = action;
        }

        protected override void CheckInputDataList(TsDataList inputDataList)
        {
            FuncTaskUtils.Check<T>(this.DefinitionPath, inputDataList);
        }

        protected override void ExecuteInternal(TsDataList inputDataList)
        {
            this.mAction(FuncTaskUtils.GetValueList<T>(inputDataList));
        }
    }
}
