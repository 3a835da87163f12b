using System;
using System.Collections.Generic;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Utility;

namespace Brarimex.Task.Function.Base
{
    /// <summary>
    /// A calculation of two inputs, element by element: lists of equal length pair up, and a
    /// single value is paired with every element of the other list.
    /// </summary>
    public abstract class TsFunction_2_1
    {
        /// <summary>
        /// The element type of the result for inputs of the given types. An unsupported pair gives
        /// TsFunctionException "Y_10000".
        /// </summary>
        public abstract Type GetResultType(Type type0, Type type1);

        /// <summary>
        /// Replaces the output's values with the results. Lengths that cannot be paired give
        /// TsFunctionException "Y_10030".
        /// </summary>
        public void Execute(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList)
        {
            var resultType = this.GetResultType(inputDataList0.Type, inputDataList1.Type);
            var resultList = new List<object>();
            TsDataListUtilsT.Func_M_N_O(TsAggregateFunction_2_1.GetValueList(inputDataList0), TsAggregateFunction_2_1.GetValueList(inputDataList1),
                resultList, (value0, value1) => this.Calculate(value0, value1, resultType));
            outputDataList.ClearValueList();
            resultList.ForEach(outputDataList.AddObjectValue);
        }

        /// <summary>
        /// The result for one pair of values.
        /// </summary>
        protected abstract object Calculate(object value0, object value1, Type resultType);

        /// <summary>
        /// Whether the pair is int and float in either order, which is calculated as float only
        /// while auto-cast is on.
        /// </summary>
        protected static bool IsAutoCastPair(Type type0, Type type1)
        {
            return TsAppContext.AutoCastEnabled
                && ((type0 == typeof(int) && type1 == typeof(float)) || (type0 == typeof(float) && type1 == typeof(int)));
        }

        protected static TsFunctionException CreateUnsupportedDataTypeException(Type type0, Type type1)
        {
            return new TsFunctionException(TsFunctionException.UnsupportedDataType,
                string.Format("サポートされていないデータ型の組み合わせです。({0}, {1})", type0.Name, type1.Name));
        }
    }
}
