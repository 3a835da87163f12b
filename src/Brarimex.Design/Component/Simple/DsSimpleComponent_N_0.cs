using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    /// <summary>
    /// A component with any number of data inputs and no data output; the subclass adds its inputs.
    /// </summary>
    public abstract class DsSimpleComponent_N_0 : DsComponentImpl
    {
        protected abstract void Initialize_N_0();

        protected abstract TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList);

        public override void Initialize()
        {
            Initialize_N_0();
        }

        public override TsTask GetTask()
        {
            return this.GetTask(this.InputPortCollection.Select(x => x.DataConnection.DataStoreGuid).ToList());
        }
    }
}
