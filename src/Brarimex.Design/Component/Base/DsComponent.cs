using System.Collections.Generic;
using Brarimex.Design.Connection;
using Brarimex.Task.Base;

namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// A design component as the executer sees it: it builds the component's task and walks its
    /// children.
    /// </summary>
    public interface DsComponent
    {
        IEnumerable<DsComponent> ChildComponentList { get; }

        IEnumerable<DsDataConnection> OutputDataConnectionList { get; }

        IEnumerable<DsDataConnection> ChildDataConnectionList { get; }

        string DefinitionPath { get; }

        bool IsError { get; set; }

        bool IsRootSystem { get; }

        bool IsSubSystem { get; }

        /// <summary>
        /// Execution order among siblings.
        /// </summary>
        int Sequence { get; }

        string ElapsedTimeMs { set; }

        TsTask GetTask();

        bool CheckVersion();

        void InitializeExecution();

        void FinalizeExecution();
    }
}
