using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Function.Base;

namespace Brarimex.Task.Function
{
    /// <summary>
    /// Removes repeated values, keeping each value at its first place.
    /// </summary>
    internal sealed class TsDistinctFunction : TsAggregateFunction_1_1
    {
        protected override IEnumerable<object> Calculate(IEnumerable<object> valueList)
        {
            return valueList.Distinct();
        }
    }
}
