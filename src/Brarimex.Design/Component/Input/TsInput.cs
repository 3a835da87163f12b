using Brarimex.Task.Data;
using Brarimex.Task.Function.Copy;
using Brarimex.Task.Function.Create;

namespace Brarimex.Design.Component.Input
{
    /// <summary>
    /// Runtime task of an input node: copies the data of the parent system's input into the
    /// node's own output data store. Counterpart of TsOutput.
    /// </summary>
    public class TsInput : TsInputBase
    {
        public TsInput(string definitionPath, TsDataStoreGuid parentConnectionGuid, TsDataStoreGuid outputDataStoreGuid, TsCreateFunction createFunc, TsCopyFunction copyFunc)
            : base(definitionPath, parentConnectionGuid, outputDataStoreGuid, createFunc, copyFunc)
        {
        }
    }
}
