/*
 * Gives a component one input port and one output port. It then hands the data store GUIDs of the
 * wires on those two ports to the subclass's task factory.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    /// <summary>
    /// A component with one data input and one data output.
    /// </summary>
    public abstract class DsSimpleComponent_1_1 : DsComponentImpl
    {
        protected abstract void Initialize_1_1();

        protected abstract TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid);

        protected virtual string InputName0
        {
            get { return "入力"; }
        }

        protected virtual string OutputName0
        {
            get { return "out"; }
        }

        public override void Initialize()
        {
            // Both ports are added before the subclass hook runs, so Initialize_1_1 finds them
            // already in place.
            this.AddInputPort(InputName0);
            this.AddOutputPort(OutputName0);

            Initialize_1_1();
        }

        public override TsTask GetTask()
        {
            // Reads the data store GUID from the wire on input port 0 and on output port 0.
            return this.GetTask(
                this.InputPortCollection.GetPort(0).DataConnection.DataStoreGuid,
                this.OutputPortCollection.GetPort(0).DataConnection.DataStoreGuid);
        }
    }
}
