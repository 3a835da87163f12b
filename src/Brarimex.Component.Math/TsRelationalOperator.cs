/*
 * Runtime task for comparing two inputs with a two-input function that produces booleans.
 * CheckInputDataList asks the function for a result type and turns function errors into task
 * exceptions. CreateOutputDataList then makes a bool output list. ExecuteInternal runs the
 * function and maps its error codes in the same way.
 */
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Component.Math
{
public class TsRelationalOperator : TsTask_2_1
{
	private TsFunction_2_1 func;
	
    public TsRelationalOperator(
        string definitionPath,
        TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid,
        TsFunction_2_1 func)
		: base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid)
	{
		this.func = func;
	}
	
    /// <summary>引数の入力データリストの型が対応したものか確認する</summary>
    /// <param name="inputDataList0">入力データリスト0</param>
    /// <param name="inputDataList1">入力データリスト1</param>
    protected override void CheckInputDataList(TsDataList inputDataList0, TsDataList inputDataList1)
    {
        System.Type type0 = inputDataList0.Type;
        System.Type type1 = inputDataList1.Type;
        try
        {
            // The returned type is discarded. The call is made only so that an unsupported type
            // pair raises TsFunctionException.
            this.func.GetResultType(type0, type1);
        }
        catch (TsFunctionException exception)
        {
            // Y_10000 becomes a data-type exception. Any other code is rethrown as a generic
            // TsException that keeps the original code.
            switch (exception.ErrorCode)
            {
                case "Y_10000":
                    throw new TsInvalidDataTypeException(this.DefinitionPath, Properties.Resource.UnsupportedDataType);
                default:
                    throw new TsException(this.DefinitionPath, exception.ErrorCode, Properties.Resource.UndefinedException);
            }
        }
    }

    protected override void CreateOutputDataList(out TsDataList outputDataList)
    {
        TsDataStore store0 = this.GetInputDataStore(Constants.InputPortIndex0);
        TsDataStore store1 = this.GetInputDataStore(Constants.InputPortIndex1);
        System.Type typeA = store0.DataList.Type;
        System.Type typeB = store1.DataList.Type;
        // The result type is not kept, and exceptions from this call are not translated here as
        // they are in CheckInputDataList.
        this.func.GetResultType(typeA, typeB);
        // The output list holds bool values whatever the input types are.
        outputDataList = new TsDataListT<bool>();
    }

    protected override void ExecuteInternal(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList)
    {
        try
        {
            this.func.Execute(inputDataList0, inputDataList1, outputDataList);
        }
        catch (TsFunctionException exception)
        {
            // Y_10030 maps to a length exception and Y_10000 to a type exception. Any other code
            // is wrapped in a TsException that still carries it.
            switch (exception.ErrorCode)
            {
                case "Y_10030":
                    throw new TsInputDataInvalidLengthException(this.DefinitionPath, Properties.Resource.InvalidDataLength);
                case "Y_10000":
                    throw new TsInvalidDataTypeException(this.DefinitionPath, Properties.Resource.UnsupportedDataType);
                default:
                    throw new TsException(this.DefinitionPath, exception.ErrorCode, Properties.Resource.UndefinedException);
            }
        }
    }
}
}
