/*
 * Wraps a component element and reads its seven model values by the child names
 * ComponentElementBuilder defines, handing them back as raw strings through out parameters;
 * parsing them is left to the caller.
 */
using System.Xml.Linq;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Reads the model values ComponentElementBuilder wrote; a missing value reads as null.
    /// </summary>
    public class DsComponentXElement
    {
        private readonly XElement mElement;

        public DsComponentXElement(XElement e)
        {
            this.mElement = e;
        }

        public void GetValue(out string definitionName, out string guid, out string location, out string size,
            out string sequenceNumber, out string parentGuid, out string version)
        {
            definitionName = this.Value(ComponentElementBuilder.DefinitionNameName);
            guid = this.Value(ComponentElementBuilder.GuidName);
            location = this.Value(ComponentElementBuilder.PositionName);
            size = this.Value(ComponentElementBuilder.SizeName);
            sequenceNumber = this.Value(ComponentElementBuilder.SequenceNumberName);
            parentGuid = this.Value(ComponentElementBuilder.ParentGuidName);
            version = this.Value(ComponentElementBuilder.VersionName);
        }

        /// <summary>
        /// A missing child gives null rather than throwing, so an element without, say, a version
        /// child still reads; an empty child gives "".
        /// </summary>
        private string Value(string name)
        {
            var e = this.mElement.Element(name);
            return e == null ? null : e.Value;
        }
    }
}
