/*
 * Logical AND component: it supplies the dialog title and Description, and GetTask builds a
 * TsLogicalOperator_A from the data-store GUIDs with the app context's create and AND functions.
 */
using System;
using System.Collections.Generic;
using Brarimex.Task.Data.Helper;
using Brarimex.Design.Param;
using Brarimex.Utility.Host;
using Brarimex.Utility.String;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task;
using Brarimex.Component.Math;

namespace Brarimex.Component.Math
{
    public class DsAnd : DsLogicalOperator_N_1
    {
        internal override string Title
        {
            get { return "論理積"; }
        }

        internal override string Description
        {
            get
            {
                // The CRLF-separated Japanese text describes element-wise AND for two arrays, for
                // an array with a single value, and across one array's elements when the input
                // count is 1.
                return "データの論理積を求めます。\r\n配列の値同士の場合は\r\n配列の各要素ごとの論理積となります。\r\n配列の値と単体の値の場合は\r\n配列の各要素と単体の値の論理積となります。\r\n「入力データ数」が1のときは配列の各要素の論理積となります。";
            }
        }

        protected override TsTask GetTask(
            IEnumerable<TsDataStoreGuid> inputDataStoreGuidList,
            TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsLogicalOperator_A(DefinitionPath,
                inputDataStoreGuidList,
                outputDataStoreGuid,
                TsAppContext.TsCreateFunction,
                TsAppContext.TsAndFunction);
        }
    }
}
