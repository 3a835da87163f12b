using System.Collections.Generic;
using Brarimex.Task.Data;
using Brarimex.Task.Utility;

namespace Brarimex.Task.Func
{
    /// <summary>
    /// What the delegate tasks share: the input type check, and the copying of values between the
    /// data lists and the delegates' lists.
    /// </summary>
    internal static class FuncTaskUtils
    {
        internal static void Check<T>(string definitionPath, TsDataList inputDataList)
        {
            TsDataTypeCheckUtils.Check(definitionPath, typeof(T), inputDataList.Type);
        }

        /// <summary>
        /// A copy of the values, so the delegate cannot change the input.
        /// </summary>
        internal static List<T> GetValueList<T>(TsDataList inputDataList)
        {
            return new List<T>(((TsDataListT<T>)inputDataList).ValueList);
        }

        /// <summary>
        /// Replaces the output's values with copies of the given ones.
        /// </summary>
        internal static void SetValueList<T>(TsDataList outputDataList, List<T> valueList)
        {
            var values = new List<T>(valueList);
            var outputDataListT = (TsDataListT<T>)outputDataList;
            outputDataListT.ClearValueList();
            outputDataListT.ValueList.AddRange(values);
        }
    }
}
