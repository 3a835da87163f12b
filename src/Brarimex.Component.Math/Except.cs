/*
 * Defines the Except component, which takes the set difference of any number of input lists.
 * DsExcept supplies the dialog title and help text and builds a TsExcept task. TsExcept starts
 * from a copy of the first input and folds each later input into it with the except function from
 * TsAppContext.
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
    public class DsExcept : DsAggregateOperator_N_1
    {
        internal override string Title { get { return "Except"; } }

        internal override string Description 
        { 
            get
            {
                return "データの差集合を求めます。\r\n" +
                    "「入力データ数」には差集合を求めるデータの数を指定してください。\r\n" +
                    "例 : 入力データ数が2のとき\r\n" +
                    "入力1 : [1 2 3]\r\n" +
                    "入力2 : [2 3 4]\r\n" +
                    "出力 : [1]";
            }
        }

        protected override TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsExcept(DefinitionPath, inputDataStoreGuidList, outputDataStoreGuid, TsAppContext.TsCreateFunction, TsAppContext.TsExceptFunction);
        }
    }

    public class TsExcept : TsAggregateOperator_N_1
    {
        public TsExcept(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc, TsAggregateFunction_2_1 func)
            : base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid, createFunc, func)
        {

        }

        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            // An empty input sequence makes the [0] index throw ArgumentOutOfRangeException.
            var tempDataListList = inputDataListList.ToList();

            var tempData = tempDataListList[0];
            // A fresh list of the first input's type holds the running result, so the fold writes
            // into it rather than into the first input list.
            var writeData = CreateFunc.Execute(tempData.Type);

            writeData.CopyFrom(tempData);

            // The inputs are applied left to right, so three inputs A, B and C give (A except B)
            // except C. The help text's [1 2 3] and [2 3 4] give [1].
            for (int i = 1; i < tempDataListList.Count; i++)
            {
                Func.Execute(writeData, tempDataListList[i], writeData);
            }

            outputDataList.CopyFrom(writeData);
        }
    }
}
