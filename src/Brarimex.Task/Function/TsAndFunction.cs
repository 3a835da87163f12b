/*
 * Gives logical AND, which the base class applies pairwise across inputs or folds over a single
 * input's values.
 */
using Brarimex.Task.Function.Base;

namespace Brarimex.Task.Function
{
    /// <summary>
    /// Logical AND.
    /// </summary>
    internal sealed class TsAndFunction : TsLogicalFunction_A
    {
        /// <summary>
        /// Folded by the base class, so one input [true true false] gives [false].
        /// </summary>
        protected override bool Calculate(bool value0, bool value1)
        {
            return value0 && value1;
        }
    }
}
