using Brarimex.Design.Component.Input;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Copy;
using Brarimex.Task.Function.Create;

namespace Brarimex.Design.Component.LoopInput
{
    /// <summary>
    /// Runtime task of a loop input node: copies the data of the parent loop system's input into
    /// its own output data store, which the loop then fills with one element per pass.
    /// </summary>
    public class TsLoopInput : TsInputBase
    {
        public TsLoopInput(string definitionPath, TsDataStoreGuid parentConnectionGuid, TsDataStoreGuid outputDataStoreGuid, TsCreateFunction createFunc, TsCopyFunction copyFunc)
            : base(definitionPath, parentConnectionGuid, outputDataStoreGuid, createFunc, copyFunc)
        {
        }

        /// <summary>
        /// The list of the output store; TsLoopSubSystem reads and refills it in place.
        /// </summary>
        public TsDataList OutputDataList
        {
            get { return DataManager.GetDataStore(mOutputDataStoreGuid).DataList; }
        }
    }
}
