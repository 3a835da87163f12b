/*
 * Design-time union component that takes a user-chosen number of inputs and produces one output.
 * The title and the Japanese description are shown by the base aggregate-operator editor. GetTask
 * builds a TsUnion task over all the input data store GUIDs, using the create and union functions
 * from TsAppContext.
 */
using System;
using System.Collections.Generic;
using Brarimex.Design.Component.Aggregate_Component.Aggregate_Component_N_1;
using Brarimex.Design.GraphUI.GraphUserControl;

using TsDataStoreGuidList = System.Collections.Generic.IEnumerable<Brarimex.Task.Data.TsDataStoreGuid>;
using TsTask = Brarimex.Task.Base.TsTask;
using TsDataStoreGuid = Brarimex.Task.Data.TsDataStoreGuid;
using TsCreateFunction = Brarimex.Task.Function.Create.TsCreateFunction;

namespace Brarimex.Component.Math
{
    public class DsUnion : DsAggregateOperator_N_1
    {
        #region "DsAggregateOperator_N_1オーバーライドメソッド"
        #region "コンポーネントの説明"
        internal override string Title
        {
            get
            {
                return "Union";
            }
        }

        internal override string Description
        {
            get
            {
                // The description includes a worked example for two inputs: [1 2 3] and [2 3 4]
                // give [1 2 3 4].
                return "データの和集合を求めます。\r\n「入力データ数」には和集合を求めるデータの数を指定してください。\r\n" +
                       "例 : 入力データ数が2のとき\r\n入力1 : [1 2 3]\r\n入力2 : [2 3 4]\r\n出力 : [1 2 3 4]";
            }
        }
        #endregion

        protected override TsTask GetTask(TsDataStoreGuidList inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid)
        {
            // All input GUIDs are passed as one sequence, so the task sees however many inputs the
            // user configured.
            return new TsUnion(this.DefinitionPath, inputDataStoreGuidList, outputDataStoreGuid, Task.TsAppContext.TsCreateFunction, Task.TsAppContext.TsUnionFunction);
        }
        #endregion
    }
}
