using System;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Task.Utility
{
    public static class TsDataTypeCheckUtils
    {
        /// <summary>
        /// Throws TsInvalidDataTypeException when the input's type is not the one expected.
        /// </summary>
        public static void Check(string definitionPath, Type expectedType, Type actualType)
        {
            if (expectedType != actualType) {
                throw new TsInvalidDataTypeException(definitionPath,
                    string.Format("データ型が不正です。{0}型が必要ですが、{1}型が入力されました。", expectedType.Name, actualType.Name));
            }
        }
    }
}
