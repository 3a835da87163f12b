/*
 * Defines the duplicate-removal component. DsDistinct gives its display name, default width and
 * help text. It builds a TsDistinct task that reads one input store and writes one output store
 * through the distinct function from TsAppContext.
 */
using System;

using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;
using Brarimex.Design.Component.Simple;

namespace Brarimex.Component.Math
{
    public class DsDistinct : DsAggregateOperator_1_1
    {
        public override string TypeName
        {
            get { return "重複削除"; }
        }

        public override int DefaultWidth
        {
            get { return 84; }
        }

        internal override string Description 
        { 
            get
            {
                // In the help example, the later repeats of 1 and 2 are dropped while first
                // occurrences keep their order, giving [1 6 2 3 4 5].
                return "データの重複を削除します。\r\n" +
                    "例 : \r\n" +
                    "入力1 : [1 6 2 3 2 4 5 1 2]\r\n" +
                    "出力 : [1 6 2 3 4 5]";
            }
        }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsDistinct(DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, TsAppContext.TsCreateFunction, TsAppContext.TsDistinctFunction);
        }
    }

    public class TsDistinct : TsAggregateOperator_1_1
    {
        public TsDistinct(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc, TsAggregateFunction_1_1 func)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuid, createFunc, func)
        { 
        
        }

        protected override void ExecuteInternal(TsDataList inputDataList, TsDataList outputDataList)
        {
            // Nothing is prepared here, and the whole result comes from the shared function, which
            // reads the input list and fills the output list.
            Func.Execute(inputDataList, outputDataList);
        }
    }
}
