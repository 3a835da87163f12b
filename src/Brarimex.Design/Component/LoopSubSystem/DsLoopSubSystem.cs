using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Task;
using Brarimex.Task.Base;

namespace Brarimex.Design.Component.LoopSubSystem
{
    /// <summary>
    /// A subsystem: its canvas holds components between Input, LoopInput and Output nodes, which
    /// give it its ports. Its task runs the body once per element of the loop inputs, or once when
    /// it has none.
    /// </summary>
    public class DsLoopSubSystem : DsComponentImpl
    {
        public override string TypeName
        {
            get { return "LoopSubSystem"; }
        }

        public override bool IsSubSystem
        {
            get { return true; }
        }

        public override void Initialize()
        {
            InitializeTypeImage(TypeName);
        }

        public override void Initialize(IEnumerable<XElement> data)
        {
            InitializeTypeImage(TypeName);
        }

        /// <summary>
        /// The ports in their order, each by the data store of its wire outside the subsystem.
        /// </summary>
        public override TsTask GetTask()
        {
            var inputGuidList = InputPortCollection.Select(x => x.DataConnection.DataStoreGuid);
            var outputGuidList = OutputPortCollection.Select(x => x.DataConnection.DataStoreGuid);

            return new TsLoopSubSystem(DefinitionPath, inputGuidList, outputGuidList, TsAppContext.TsCreateFunction);
        }
    }
}
