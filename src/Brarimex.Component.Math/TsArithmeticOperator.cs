/*
 * Base run task for two-input arithmetic operations. ConvertType fixes the types both inputs are
 * used as and asks the function for the result type. CheckInputDataList calls it only so that
 * function errors surface as task exceptions, CreateOutputDataList builds the output for the
 * result type, and ExecuteInternal converts the inputs and runs the function. Each of these reads
 * the global AutoCastEnabled flag again, so output creation and execution agree only while that
 * flag keeps its value.
 */
using System;
using System.Text;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;
using Brarimex.Task;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Component.Math
{
    public abstract class TsArithmeticOperator : TsTask_2_1
    {
        private TsFunction_2_1 func;
        private TsCreateFunction createFunc;

        public TsArithmeticOperator(
            string definitionPath,
            TsDataStoreGuid inputDataStoreGuid0,
            TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc,
            TsFunction_2_1 func)
            : base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid)
        {
            this.createFunc = createFunc;
            this.func = func;
        }

        protected override void CheckInputDataList(TsDataList inputDataList0, TsDataList inputDataList1)
        {
            try
            {
                // The returned types are discarded; only exceptions raised from GetResultType
                // matter here.
                ConvertType(inputDataList0, inputDataList1);
            }
            catch (TsFunctionException ex)
            {
                // Only TsFunctionException is remapped: code Y_10000 becomes an unsupported-type
                // error, and any other code becomes a generic error carrying that code.
                switch (ex.ErrorCode)
                {
                    case "Y_10000":
                        throw new TsInvalidDataTypeException(DefinitionPath, Properties.Resource.UnsupportedDataType);
                    default:
                        throw new TsException(DefinitionPath, ex.ErrorCode, Properties.Resource.UndefinedException);
                }
            }
        }

        /// <summary>
        /// Returns the left type, the right type and the result type. With auto-cast on, int and
        /// float pairs stay as they are. Otherwise the right side is forced to a numeric left type,
        /// or else the left side to a numeric right type, or else both become float. Example:
        /// (float, double) gives (float, float, GetResultType(float, float)), and (double, string)
        /// gives the same.
        /// </summary>
        protected Tuple<Type, Type, Type> ConvertType(TsDataList inputDataList0, TsDataList inputDataList1)
        {
            if (TsAppContext.AutoCastEnabled)
            {
                var isIntIntSet = inputDataList0.Type == typeof(int) && inputDataList1.Type == typeof(int);
                var isIntFloatSet = inputDataList0.Type == typeof(int) && inputDataList1.Type == typeof(float);
                var isFloatIntSet = inputDataList0.Type == typeof(float) && inputDataList1.Type == typeof(int);
                var isFloatFloatSet = inputDataList0.Type == typeof(float) && inputDataList1.Type == typeof(float);
                if (isIntIntSet || isIntFloatSet || isFloatIntSet || isFloatFloatSet)
                {
                    return new Tuple<Type, Type, Type>(inputDataList0.Type, inputDataList1.Type, func.GetResultType(inputDataList0.Type, inputDataList1.Type));
                }
                else if (inputDataList0.Type == typeof(int))
                {
                    return new Tuple<Type, Type, Type>(inputDataList0.Type, typeof(int), func.GetResultType(inputDataList0.Type, typeof(int)));
                }
                else if (inputDataList0.Type == typeof(float))
                {
                    return new Tuple<Type, Type, Type>(inputDataList0.Type, typeof(float), func.GetResultType(inputDataList0.Type, typeof(float)));
                }
                else if (inputDataList1.Type == typeof(int))
                {
                    return new Tuple<Type, Type, Type>(typeof(int), inputDataList1.Type, func.GetResultType(typeof(int), inputDataList1.Type));
                }
                else if (inputDataList1.Type == typeof(float))
                {
                    return new Tuple<Type, Type, Type>(typeof(float), inputDataList1.Type, func.GetResultType(typeof(float), inputDataList1.Type));
                }
                else
                {
                    return new Tuple<Type, Type, Type>(typeof(float), typeof(float), func.GetResultType(typeof(float), typeof(float)));
                }
            }
            else
            {
                // With auto-cast off, the actual types go to GetResultType unchanged, so any
                // rejection of the pair comes from that call.
                return new Tuple<Type, Type, Type>(inputDataList0.Type, inputDataList1.Type, func.GetResultType(inputDataList0.Type, inputDataList1.Type));
            }
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            var inputDataStore0 = GetInputDataStore(Constants.InputPortIndex0);
            var inputDataStore1 = GetInputDataStore(Constants.InputPortIndex1);
            var types = ConvertType(inputDataStore0.DataList, inputDataStore1.DataList);
            // Item3, the result type, sets the output list's type.
            outputDataList = createFunc.Execute(types.Item3);
        }

        protected override void ExecuteInternal(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList)
        {
            var types = ConvertType(inputDataList0, inputDataList1);
            // Conversion only runs with auto-cast on, matching ConvertType, which returns the
            // original types when it is off.
            var convertedInputDataList0 = TsAppContext.AutoCastEnabled ? inputDataList0.Convert(types.Item1) : inputDataList0;
            var convertedInputDataList1 = TsAppContext.AutoCastEnabled ? inputDataList1.Convert(types.Item2) : inputDataList1;
                
            // The conversion calls sit outside the try, so only errors from the function call are
            // remapped.
            try
            {
                func.Execute(convertedInputDataList0, convertedInputDataList1, outputDataList);
            }
            catch (TsFunctionException ex)
            {
                // Y_10030 becomes an invalid-length error, Y_10000 an unsupported-type error, and
                // other codes a generic error that keeps the code.
                switch (ex.ErrorCode)
                {
                    case "Y_10030":
                        throw new TsInputDataInvalidLengthException(DefinitionPath, Properties.Resource.InvalidDataLength);
                    case "Y_10000":
                        throw new TsInvalidDataTypeException(DefinitionPath, Properties.Resource.UnsupportedDataType);
                    default:
                        throw new TsException(DefinitionPath, ex.ErrorCode, Properties.Resource.UndefinedException);
                }
            }
        }
    }
}
