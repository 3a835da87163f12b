/*
 * Runtime subtraction task with two inputs and one output. It adds no behavior of its own and
 * passes everything, including the create function and the subtract function, to
 * TsArithmeticOperator.
 */
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;

namespace Brarimex.Component.Math
{
    public class TsSubtract : TsArithmeticOperator
    {
        public TsSubtract(
            string definitionPath,
            TsDataStoreGuid inputDataStoreGuid0,
            TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc,
            TsFunction_2_1 subtractFunc)
            : base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, createFunc, subtractFunc)
        {
        }
    }
}
