using System;
using Brarimex.Task.Function.Base;

namespace Brarimex.Task.Function
{
    /// <summary>
    /// Comparison of two values of the same type (int, float, string or bool; strings by ordinal),
    /// or of int with float while auto-cast is on, giving bool.
    /// </summary>
    internal sealed class TsRelationalFunction : TsFunction_2_1
    {
        private readonly Func<int, bool> mResultFunc;

        /// <param name="resultFunc">gives the result from the comparison (negative, zero or positive)</param>
        internal TsRelationalFunction(Func<int, bool> resultFunc)
        {
            this.mResultFunc = resultFunc;
        }

        public override Type GetResultType(Type type0, Type type1)
        {
            var isSameSupportedType = type0 == type1
                && (type0 == typeof(int) || type0 == typeof(float) || type0 == typeof(string) || type0 == typeof(bool));
            if (isSameSupportedType || IsAutoCastPair(type0, type1)) {
                return typeof(bool);
            }
            throw CreateUnsupportedDataTypeException(type0, type1);
        }

        protected override object Calculate(object value0, object value1, Type resultType)
        {
            int comparison;
            if (value0 is string) {
                comparison = string.CompareOrdinal((string)value0, (string)value1);
            }
            else if (value0.GetType() == value1.GetType()) {
                comparison = ((IComparable)value0).CompareTo(value1);
            }
            else {
                comparison = Convert.ToSingle(value0).CompareTo(Convert.ToSingle(value1));
            }
            return this.mResultFunc(comparison);
        }
    }
}
