/*
 * Defines the design-time Copy component: one input port from its base class and two fixed output
 * ports, with a TsCopy task that receives the input GUID and the output GUIDs.
 */
using System.Collections.Generic;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Data;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Design.Component.Copy
{
    public class DsCopy : DsSimpleComponent_1_N
    {
        public override string TypeName
        {
            get
            {
                return "Copy";
            }
        }

        protected override void Initialize_1_N()
        {
            // Output ports are created in this order, and that order becomes the order of the
            // GUIDs the base class passes to GetTask.
            AddOutputPort("出力1");
            AddOutputPort("出力2");
        }

        protected override TsTask GetTask(TsDataStoreGuid inputConnection, IEnumerable<TsDataStoreGuid> outputConnectionList)
        {
            return new TsCopy(DefinitionPath, inputConnection, outputConnectionList);
        }
    }
}
