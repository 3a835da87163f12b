/*
 * Ties the generic connection copy to data connections by supplying how a saved element is read
 * and how a fresh copy is built.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Connection;

namespace Brarimex.Design.Utility
{
    public abstract class DsDataConnectionCopyUtils : DsConnectionCopyUtils<DsDataConnection, DsDataConnectionGuid>
    {
        /// <summary>
        /// Copies the saved data connections with new GUIDs; see DsConnectionCopyUtils.Copy.
        /// </summary>
        public static IEnumerable<DsDataConnection> CopyDataConnection(List<XElement> elems, Dictionary<string, string> guidDic)
        {
            // Each copy keeps the original's parent GUID as saved; UpdateParent later resolves it
            // to the copied parent when guidDic maps it.
            return Copy(elems, guidDic, x => new DsDataConnection(x), p => new DsDataConnection(new DsDataConnectionGuid(), p));
        }
    }
}
