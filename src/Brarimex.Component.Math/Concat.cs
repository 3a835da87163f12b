/*
 * Defines the Concat component, which joins any number of input lists into one. DsConcat supplies
 * the dialog title and help text, and builds a TsConcat task from the input and output store ids.
 * TsConcat folds the inputs left to right with the concat function from TsAppContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;
using Brarimex.Design.Component.Simple;

namespace Brarimex.Component.Math
{
    public class DsConcat : DsAggregateOperator_N_1
    {
        internal override string Title { get { return "Concat"; } }

        internal override string Description 
        { 
            get
            {
                return "データを連結します。\r\n" +
                    "「入力データ数」には連結するデータの数を指定してください。\r\n" +
                    "例 : 入力データ数が2のとき\r\n" +
                    "入力1 : [1 2 3]\r\n" +
                    "入力2 : [2 3 4]\r\n" +
                    "出力 : [1 2 3 2 3 4]";
            }
        }

        protected override TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsConcat(DefinitionPath, inputDataStoreGuidList, outputDataStoreGuid, TsAppContext.TsCreateFunction, TsAppContext.TsConcatFunction);
        }
    }

    public class TsConcat : TsAggregateOperator_N_1
    {
        public TsConcat(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc, TsAggregateFunction_2_1 func)
            : base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid, createFunc, func)
        {

        }

        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            // At least one input is required, because an empty sequence makes the [0] index throw
            // ArgumentOutOfRangeException.
            var tempDataListList = inputDataListList.ToList();

            var tempData = tempDataListList[0];
            // A fresh list of the first input's type holds the running result, so the fold writes
            // into it rather than into the first input list.
            var writeData = CreateFunc.Execute(tempData.Type);

            writeData.CopyFrom(tempData);

            // Each later input is combined into the running result in port order. The help text's
            // [1 2 3] and [2 3 4] give [1 2 3 2 3 4].
            for (int i = 1; i < tempDataListList.Count; i++)
            {
                Func.Execute(writeData, tempDataListList[i], writeData);
            }

            outputDataList.CopyFrom(writeData);
        }
    }
}
