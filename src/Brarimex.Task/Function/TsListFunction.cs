using System;
using System.Collections.Generic;
using Brarimex.Task.Function.Base;

namespace Brarimex.Task.Function
{
    /// <summary>
    /// A calculation on two whole lists given as a delegate (concatenation, union, except,
    /// intersect); values are compared by equality.
    /// </summary>
    internal sealed class TsListFunction : TsAggregateFunction_2_1
    {
        private readonly Func<IEnumerable<object>, IEnumerable<object>, IEnumerable<object>> mFunc;

        internal TsListFunction(Func<IEnumerable<object>, IEnumerable<object>, IEnumerable<object>> func)
        {
            this.mFunc = func;
        }

        protected override IEnumerable<object> Calculate(IEnumerable<object> valueList0, IEnumerable<object> valueList1)
        {
            return this.mFunc(valueList0, valueList1);
        }
    }
}
