using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Copying saved connections of one kind; the data and sequence kinds derive from this.
    /// </summary>
    public abstract class DsConnectionCopyUtils<T, TGuid>
        where T : DsConnection<T, TGuid>
        where TGuid : DsGuid<TGuid>
    {
        /// <summary>
        /// Creates copies of the saved connections with new GUIDs, recorded in
        /// <paramref name="guidDic"/> (old to new, as text) so that copied ports find them. A
        /// connection saved twice is copied once. <paramref name="load"/> reads a saved connection,
        /// <paramref name="create"/> makes one with a new GUID under the given parent GUID.
        /// </summary>
        protected static IEnumerable<T> Copy(List<XElement> elems, Dictionary<string, string> guidDic, Func<XElement, T> load, Func<DsComponentGuid, T> create)
        {
            var list = new List<T>();
            foreach (var elem in elems) {
                var original = load(elem);
                var oldGuid = original.Guid.ToString();
                if (guidDic.ContainsKey(oldGuid)) {
                    continue;
                }
                var copy = create(original.ParentGuid);
                guidDic[oldGuid] = copy.Guid.ToString();
                list.Add(copy);
            }
            return list;
        }

        /// <summary>
        /// Links each copied connection to its parent: the component its saved parent GUID maps to.
        /// </summary>
        public static void UpdateParent(List<T> connections, DsComponentCollection components, Dictionary<string, string> guidDic)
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
