using System.Collections.Generic;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port
{
    /// <summary>
    /// Read-only view of a component's ports of one kind, in port order.
    /// </summary>
    public interface DsPortCollection_Ro<T1> : IEnumerable<T1>
        where T1 : DsPort
    {
        int Count { get; }

        T1 GetPort(int index);

        T1 GetPort(DsPortGuid guid);

        int IndexOf(DsPortGuid guid);

        bool Contains(DsPortGuid guid);

        T1 FindByDefinitionName(string name);
    }
}
