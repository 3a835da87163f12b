/*
 * Base run task for one-input aggregate operations, holding a create function and an aggregate
 * function given to the constructor. The output data list is made by the create function from the
 * type of input port 0's data list.
 */
using System;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;

namespace Brarimex.Component.Math
{
    public abstract class TsAggregateOperator_1_1 : TsTask_1_1
    {
        internal TsCreateFunction CreateFunc { get; private set; }
        internal TsAggregateFunction_1_1 Func { get; private set; }

        public TsAggregateOperator_1_1(
            string definitionPath,
            TsDataStoreGuid inputDataStoreGuid,
            TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc,
            TsAggregateFunction_1_1 func)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuid)
        {
            CreateFunc = createFunc;
            Func = func;
        }

        /// <summary>
        /// No check is made here, so any input data type passes this stage.
        /// </summary>
        protected override void CheckInputDataList(TsDataList inputDataList) { }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            var inputDataStore = GetInputDataStore(0);
            outputDataList = CreateFunc.Execute(inputDataStore.DataList.Type);
        }
    }
}
