using Brarimex.Design.Component.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    /// <summary>
    /// A component with one data input and no data output (a sink such as a writer).
    /// </summary>
    public abstract class DsSimpleComponent_1_0 : DsComponentImpl
    {
        protected abstract void Initialize_1_0();

        protected abstract TsTask GetTask(TsDataStoreGuid inputDataStoreGuid);

        protected virtual string InputName0
        {
            get { return "入力"; }
        }

        public override void Initialize()
        {
            this.AddInputPort(InputName0);

            Initialize_1_0();
        }

        public override TsTask GetTask()
        {
            return this.GetTask(this.InputPortCollection.GetPort(0).DataConnection.DataStoreGuid);
        }
    }
}
