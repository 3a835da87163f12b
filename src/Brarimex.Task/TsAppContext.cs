using System.Linq;
using Brarimex.Task.Function;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Copy;
using Brarimex.Task.Function.Create;

namespace Brarimex.Task
{
    /// <summary>
    /// The calculation functions that every task shares, and the auto-cast switch.
    /// </summary>
    public static class TsAppContext
    {
        /// <summary>
        /// While on, tasks convert their inputs to the types they need (int and float in
        /// arithmetic), and the functions calculate int with float as float.
        /// </summary>
        public static bool AutoCastEnabled { get; set; }

        public static TsCreateFunction TsCreateFunction { get; } = new TsCreateFunction();

        public static TsCopyFunction TsCopyFunction { get; } = new TsCopyFunction();

        public static TsFunction_2_1 TsAddFunction { get; } = new TsArithmeticFunction((a, b) => a + b, (a, b) => a + b);

        public static TsFunction_2_1 TsSubtractFunction { get; } = new TsArithmeticFunction((a, b) => a - b, (a, b) => a - b);

        /// <summary>
        /// int divided by int gives the int quotient; an int divisor of zero throws.
        /// </summary>
        public static TsFunction_2_1 TsDivideFunction { get; } = new TsArithmeticFunction((a, b) => a / b, (a, b) => a / b);

        public static TsFunction_2_1 TsEqualFunction { get; } = new TsRelationalFunction(x => x == 0);

        public static TsFunction_2_1 TsNotEqualFunction { get; } = new TsRelationalFunction(x => x != 0);

        public static TsFunction_2_1 TsLessThanFunction { get; } = new TsRelationalFunction(x => x < 0);

        public static TsFunction_2_1 TsLessEqualFunction { get; } = new TsRelationalFunction(x => x <= 0);

        public static TsFunction_2_1 TsGreaterThanFunction { get; } = new TsRelationalFunction(x => x > 0);

        public static TsFunction_2_1 TsGreaterEqualFunction { get; } = new TsRelationalFunction(x => x >= 0);

        /// <summary>[1 2 3] and [2 3 4] give [1 2 3 2 3 4].</summary>
        public static TsAggregateFunction_2_1 TsConcatFunction { get; } = new TsListFunction((a, b) => a.Concat(b));

        /// <summary>[1 2 3] and [2 3 4] give [1 2 3 4].</summary>
        public static TsAggregateFunction_2_1 TsUnionFunction { get; } = new TsListFunction((a, b) => a.Union(b));

        /// <summary>[1 2 3] and [2 3 4] give [1].</summary>
        public static TsAggregateFunction_2_1 TsExceptFunction { get; } = new TsListFunction((a, b) => a.Except(b));

        /// <summary>[1 2 3] and [2 3 4] give [2 3].</summary>
        public static TsAggregateFunction_2_1 TsIntersectFunction { get; } = new TsListFunction((a, b) => a.Intersect(b));

        /// <summary>[1 6 2 3 2 4 5 1 2] gives [1 6 2 3 4 5].</summary>
        public static TsAggregateFunction_1_1 TsDistinctFunction { get; } = new Function.TsDistinctFunction();

        public static TsLogicalFunction_A TsAndFunction { get; } = new Function.TsAndFunction();
    }
}
