using Brarimex.Design.Component.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    /// <summary>
    /// A component with no data input and one data output (a source such as a constant).
    /// </summary>
    public abstract class DsSimpleComponent_0_1 : DsComponentImpl
    {
        protected abstract void Initialize_0_1();

        protected abstract TsTask GetTask(TsDataStoreGuid outputDataStoreGuid);

        protected virtual string OutputName0
        {
            get { return "out"; }
        }

        public override void Initialize()
        {
            this.AddOutputPort(OutputName0);

            Initialize_0_1();
        }

        public override TsTask GetTask()
        {
            return this.GetTask(this.OutputPortCollection.GetPort(0).DataConnection.DataStoreGuid);
        }
    }
}
