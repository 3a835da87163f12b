using System;
using Brarimex.Task.Function.Base;

namespace Brarimex.Task.Function
{
    /// <summary>
    /// Arithmetic on int and float values: int with int gives int, float with float gives float,
    /// and int with float gives float while auto-cast is on. Any other type is unsupported.
    /// </summary>
    internal sealed class TsArithmeticFunction : TsFunction_2_1
    {
        private readonly Func<int, int, int> mIntFunc;
        private readonly Func<float, float, float> mFloatFunc;

        internal TsArithmeticFunction(Func<int, int, int> intFunc, Func<float, float, float> floatFunc)
        {
            this.mIntFunc = intFunc;
            this.mFloatFunc = floatFunc;
        }

        public override Type GetResultType(Type type0, Type type1)
        {
            if (type0 == typeof(int) && type1 == typeof(int)) {
                return typeof(int);
            }
            if ((type0 == typeof(float) && type1 == typeof(float)) || IsAutoCastPair(type0, type1)) {
                return typeof(float);
            }
            throw CreateUnsupportedDataTypeException(type0, type1);
        }

        protected override object Calculate(object value0, object value1, Type resultType)
        {
            if (resultType == typeof(int)) {
                return this.mIntFunc((int)value0, (int)value1);
            }
            return this.mFloatFunc(Convert.ToSingle(value0), Convert.ToSingle(value1));
        }
    }
}
