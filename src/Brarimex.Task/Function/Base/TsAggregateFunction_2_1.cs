using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Task.Function.Base
{
    /// <summary>
    /// A calculation on two whole lists of the same type (concatenation and the set operations).
    /// </summary>
    public abstract class TsAggregateFunction_2_1
    {
        /// <summary>
        /// Replaces the output's values with the result. The output may be one of the inputs, since
        /// the result is complete before the output is touched. Lists of different types give
        /// TsFunctionException "Y_10000".
        /// </summary>
        public void Execute(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList)
        {
            if (inputDataList0.Type != inputDataList1.Type) {
                throw new TsFunctionException(TsFunctionException.UnsupportedDataType,
                    string.Format("データ型が一致しません。({0}, {1})", inputDataList0.Type.Name, inputDataList1.Type.Name));
            }
            var resultList = this.Calculate(GetValueList(inputDataList0), GetValueList(inputDataList1)).ToList();
            outputDataList.ClearValueList();
            resultList.ForEach(outputDataList.AddObjectValue);
        }

        protected abstract IEnumerable<object> Calculate(IEnumerable<object> valueList0, IEnumerable<object> valueList1);

        internal static List<object> GetValueList(TsDataList dataList)
        {
            return Enumerable.Range(0, dataList.Count).Select(dataList.GetObjectValue).ToList();
        }
    }
}
