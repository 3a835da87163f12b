using Brarimex.Task.Data;

namespace Brarimex.Task.Function.Base
{
    /// <summary>
    /// A logical operation on one Boolean input. It reports its faults as TsFunctionException
    /// "Y_10000" (not Boolean) and "Y_10030" (invalid length).
    /// </summary>
    public abstract class TsLogicalFunction_B
    {
        public abstract void Execute(TsDataList inputDataList, TsDataList outputDataList);
    }
}
