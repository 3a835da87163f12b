using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;

namespace Brarimex.Design.Utility
{
    public static class DsSeqConnectionCopyUtils
    {
        /// <summary>
        /// Creates copies of the saved connections with new GUIDs, recorded in
        /// <paramref name="guidDic"/> (old to new, as text) so that copied ports find them. A
        /// connection saved twice is copied once.
        /// </summary>
        public static IEnumerable<DsSeqConnection> CopySeqConnection(List<XElement> elems, Dictionary<string, string> guidDic)
        {
            var list = new List<DsSeqConnection>();
            foreach (var elem in elems) {
                var original = new DsSeqConnection(elem);
                var oldGuid = original.Guid.ToString();
                if (guidDic.ContainsKey(oldGuid)) {
                    continue;
                }
                var copy = new DsSeqConnection(new DsSeqConnectionGuid(), original.ParentGuid);
                guidDic[oldGuid] = copy.Guid.ToString();
                list.Add(copy);
            }
            return list;
        }

        /// <summary>
        /// Links each copied connection to its parent: the component its saved parent GUID maps to.
        /// </summary>
        public static void UpdateParent(List<DsSeqConnection> connections, DsComponentCollection components, Dictionary<string, string> guidDic)
        {
            foreach (var connection in connections) {
                if (connection.ParentGuid == null) {
                    continue;
                }
                string mapped;
                var parentGuid = guidDic.TryGetValue(connection.ParentGuid.ToString(), out mapped)
                    ? new DsComponentGuid(new Guid(mapped))
                    : connection.ParentGuid;
                var parent = components.FindByGuid(parentGuid);
                if (parent != null) {
                    connection.SetParentLink(parent.Data);
                }
            }
        }
    }
}
