using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Utility;

namespace Brarimex.Task.Function.Base
{
    /// <summary>
    /// A logical operation on any number of Boolean inputs: with two or more inputs, element by
    /// element (a single value is paired with every element of the other lists); with one input,
    /// over all the elements of that input, giving one value.
    /// </summary>
    public abstract class TsLogicalFunction_A
    {
        /// <summary>
        /// Replaces the output's values with the result. A non-Boolean input gives
        /// TsFunctionException "Y_10000", lengths that cannot be paired give "Y_10030".
        /// </summary>
        public void Execute(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            var inputDataLists = inputDataListList.ToList();
            if (inputDataLists.Any(x => x.Type != typeof(bool))) {
                throw new TsFunctionException(TsFunctionException.UnsupportedDataType, "論理演算の入力はBoolean型である必要があります。");
            }
            var valueListList = inputDataLists.Select(x => TsAggregateFunction_2_1.GetValueList(x).Cast<bool>().ToList()).ToList();
            var resultList = new List<bool>();
            if (valueListList.Count == 1) {
                if (valueListList[0].Count > 0) {
                    resultList.Add(valueListList[0].Aggregate(this.Calculate));
                }
            }
            else {
                var length = TsDataListUtilsT.GetLength(valueListList.Select(x => x.Count).ToArray());
                for (int i = 0; i < length; i++) {
                    resultList.Add(valueListList.Select(x => x[x.Count == 1 ? 0 : i]).Aggregate(this.Calculate));
                }
            }
            outputDataList.ClearValueList();
            resultList.ForEach(x => outputDataList.AddObjectValue(x));
        }

        protected abstract bool Calculate(bool value0, bool value1);
    }
}
