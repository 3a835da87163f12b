/*
 * Gives a component two input ports and one output port. It then passes the data store GUIDs of
 * the three wires to the subclass's task factory, as two operands and a result.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    /// <summary>
    /// A component with two data inputs and one data output (a binary operator).
    /// </summary>
    public abstract class DsSimpleComponent_2_1 : DsComponentImpl
    {
        protected abstract void Initialize_2_1();

        protected abstract TsTask GetTask(TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid);

        protected virtual string InputName0
        {
            get { return "入力1"; }
        }

        protected virtual string InputName1
        {
            get { return "入力2"; }
        }

        protected virtual string OutputName0
        {
            get { return "out"; }
        }

        public override void Initialize()
        {
            // GetTask reads the input ports by index 0 and 1, in the order they are added here.
            this.AddInputPort(InputName0);
            this.AddInputPort(InputName1);
            this.AddOutputPort(OutputName0);

            // The subclass hook runs only after all three ports exist.
            Initialize_2_1();
        }

        public override TsTask GetTask()
        {
            // Passes the two input store GUIDs as operands in port order, followed by the output
            // store GUID.
            return this.GetTask(
                this.InputPortCollection.GetPort(0).DataConnection.DataStoreGuid,
                this.InputPortCollection.GetPort(1).DataConnection.DataStoreGuid,
                this.OutputPortCollection.GetPort(0).DataConnection.DataStoreGuid);
        }
    }
}
