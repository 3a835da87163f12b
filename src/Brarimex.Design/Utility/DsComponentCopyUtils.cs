using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;

namespace Brarimex.Design.Utility
{
    public static class DsComponentCopyUtils
    {
        /// <summary>
        /// Creates copies of the components saved in <paramref name="elems"/>. Each copy gets a new
        /// GUID, recorded in <paramref name="guidDic"/> (old to new, as text) so that later copies
        /// find their copied parent; parent and connection GUIDs are mapped through it (a connection
        /// that was not copied is dropped), and the position moves by <paramref name="offset"/>.
        /// Each copy is made by <paramref name="create"/> and then linked to its parent.
        /// </summary>
        public static IEnumerable<DsComponentImpl> CopyComponent(List<XElement> elems, Dictionary<string, string> guidDic,
            Func<XElement, DsComponentImpl> create, int offset)
        {
            var list = new List<DsComponentImpl>();
            foreach (var elem in elems) {
                var e = new XElement(elem);

                var guid = e.Element(ComponentElementBuilder.GuidName);
                var newGuid = Guid.NewGuid().ToString();
                guidDic[guid.Value] = newGuid;
                guid.Value = newGuid;

                var parentGuid = e.Element(ComponentElementBuilder.ParentGuidName);
                string mapped;
                if (guidDic.TryGetValue(parentGuid.Value, out mapped)) {
                    parentGuid.Value = mapped;
                }

                var position = e.Element(ComponentElementBuilder.PositionName);
                var location = new LocationTagValue(position.Value);
                position.Value = new LocationTagValue(location.X + offset, location.Y + offset).StringValue;

                foreach (var port in e.Elements()) {
                    var portGuid = port.Element(ComponentXmlWriter.GuidName);
                    var connectionGuid = port.Element(ComponentXmlWriter.ConnectionGuidName);
                    if (portGuid == null || connectionGuid == null) {
                        continue;
                    }
                    if (guidDic.TryGetValue(portGuid.Value, out mapped)) {
                        portGuid.Value = mapped;
                    }
                    if (connectionGuid.Value != "") {
                        connectionGuid.Value = guidDic.TryGetValue(connectionGuid.Value, out mapped) ? mapped : "";
                    }
                }

                var com = create(e);
                com.PostInitialize();
                list.Add(com);
            }
            return list;
        }
    }
}
