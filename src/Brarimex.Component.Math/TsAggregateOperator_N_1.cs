/*
 * Base run task for N-input aggregate operations: the input check requires every input data list
 * to have the same type, and the create function then builds the output list from input port 0's
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Function.Create;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Component.Math
{
    public abstract class TsAggregateOperator_N_1 : TsTask_N_1
    {
        internal TsCreateFunction CreateFunc { get; private set; }
        internal TsAggregateFunction_2_1 Func { get; private set; }

        public TsAggregateOperator_N_1(
            string definitionPath,
            IEnumerable<TsDataStoreGuid> inputDataStoreGuidList,
            TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc,
            TsAggregateFunction_2_1 func)
            : base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid)
        {
            CreateFunc = createFunc;
            Func = func;
        }

        protected override void CheckInputDataList(IEnumerable<TsDataList> inputDataListList)
        {
            var list = inputDataListList.ToList();
            // Comparing neighbours is enough: the types int, int, float fail at i = 2; with zero
            // or one input the loop never runs and nothing is thrown.
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i - 1].Type != list[i].Type)
                {
                    throw new TsInvalidDataTypeException(DefinitionPath, Properties.Resource.UnsupportedDataType);
                }
            }
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            // Port 0's type stands for all inputs once the check has passed.
            var inputDataStore = GetInputDataStore(0);
            outputDataList = CreateFunc.Execute(inputDataStore.DataList.Type);
        }
    }
}
