/*
 * Ties the base zero-input task to a typed output list, so subclasses only choose the element type
 * T1.
 */
namespace Brarimex.Task.Simple
{
    /// <summary>
    /// 入力を持たない単純なタスクの基底クラス
    /// </summary>
    /// <typeparam name="T1">出力の型</typeparam>
    public abstract class TsSimpleTask_0_1<T1> : Base.TsTask_0_1
    {
        protected TsSimpleTask_0_1(
            string definitionPath, Data.TsDataStoreGuid outputDataStoreGuid) : 
            base(definitionPath, outputDataStoreGuid)
        {
        }

        protected override void CreateOutputDataList(
            out Data.TsDataList outputDataList)
        {
            // Handing back a TsDataListT<T1> fixes the output element type to T1.
            outputDataList = new Data.TsDataListT<T1>();
        }
    }
}
