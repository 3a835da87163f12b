using Brarimex.Design.Component.Input;
using Brarimex.Task;
using Brarimex.Task.Base;

namespace Brarimex.Design.Component.LoopInput
{
    /// <summary>
    /// Loop input node of a loop subsystem: an input node whose data the subsystem hands to its
    /// body one element per pass.
    /// </summary>
    public class DsLoopInput : DsInput
    {
        public override string TypeName
        {
            get { return "LoopInput"; }
        }

        public override TsTask GetTask()
        {
            var parentGuid = GetParentInputPort().DataConnection.DataStoreGuid;
            var outputGuid = OutputPortCollection.GetPort(0).DataConnection.DataStoreGuid;

            return new TsLoopInput(DefinitionPath, parentGuid, outputGuid, TsAppContext.TsCreateFunction, TsAppContext.TsCopyFunction);
        }
    }
}
