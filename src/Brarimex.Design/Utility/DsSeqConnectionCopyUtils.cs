/*
 * Ties the generic connection copy to sequence connections by supplying how a saved element is
 * read and how a fresh copy is built.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Connection;

namespace Brarimex.Design.Utility
{
    public abstract class DsSeqConnectionCopyUtils : DsConnectionCopyUtils<DsSeqConnection, DsSeqConnectionGuid>
    {
        /// <summary>
        /// Copies the saved sequence connections with new GUIDs; see DsConnectionCopyUtils.Copy.
        /// </summary>
        public static IEnumerable<DsSeqConnection> CopySeqConnection(List<XElement> elems, Dictionary<string, string> guidDic)
        {
            // Each copy starts with the original's parent GUID, unmapped; call UpdateParent after
            // copying so it links to the copied parent through guidDic.
            return Copy(elems, guidDic, x => new DsSeqConnection(x), p => new DsSeqConnection(new DsSeqConnectionGuid(), p));
        }
    }
}
