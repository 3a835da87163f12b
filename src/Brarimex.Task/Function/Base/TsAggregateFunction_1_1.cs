using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;

namespace Brarimex.Task.Function.Base
{
    /// <summary>
    /// A calculation on one whole list (removing repeated values).
    /// </summary>
    public abstract class TsAggregateFunction_1_1
    {
        /// <summary>
        /// Replaces the output's values with the result.
        /// </summary>
        public void Execute(TsDataList inputDataList, TsDataList outputDataList)
        {
            var resultList = this.Calculate(TsAggregateFunction_2_1.GetValueList(inputDataList)).ToList();
            outputDataList.ClearValueList();
            resultList.ForEach(outputDataList.AddObjectValue);
        }

        protected abstract IEnumerable<object> Calculate(IEnumerable<object> valueList);
    }
}
