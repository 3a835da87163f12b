using Brarimex.Task.Utility;

namespace Brarimex.Task.Simple
{
    /// <summary>
    /// A simple task with one input of type TIn and one output of type TOut.
    /// </summary>
    public abstract class TsSimpleTask_1_1<TIn, TOut> : Base.TsTask_1_1
    {
        protected TsSimpleTask_1_1(
            string definitionPath, Data.TsDataStoreGuid inputDataStoreGuid, Data.TsDataStoreGuid outputDataStoreGuid) :
            base(definitionPath, inputDataStoreGuid, outputDataStoreGuid)
        {
        }

        protected override void CheckInputDataList(Data.TsDataList inputDataList)
        {
            TsDataTypeCheckUtils.Check(this.DefinitionPath, typeof(TIn), inputDataList.Type);
        }

        protected override void CreateOutputDataList(out Data.TsDataList outputDataList)
        {
            outputDataList = new Data.TsDataListT<TOut>();
        }
    }
}
