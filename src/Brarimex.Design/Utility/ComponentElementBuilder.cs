using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Writes the model values of a component as children of its XML element; DsComponentXElement
    /// reads them back.
    /// </summary>
    public class ComponentElementBuilder
    {
        internal const string ParentGuidName = "ParentGuid";
        /// <summary>
        /// The editor's UpdateComponentOperation reads a component's guid from the child named by its
        /// hidden literal, so the guid is kept under that literal as it stands, XML-encoded.
        /// </summary>
        internal static readonly string GuidName = XmlConvert.EncodeLocalName("xJV[");
        internal const string DefinitionNameName = "DefinitionName";
        internal const string PositionName = "Position";
        internal const string SizeName = "Size";
        internal const string SequenceNumberName = "SequenceNumber";
        internal const string VersionName = "Version";

        private readonly string mParentId;
        private readonly string mGuid;
        private readonly string mDefinitionName;
        private readonly string mPosition;
        private readonly Size mSize;
        private readonly string mSequenceNumber;
        private readonly string mVersion;

        public ComponentElementBuilder(string parentId, string guid, string definitionName, string position, Size size, string sequenceNumber, string version)
        {
            this.mParentId = parentId;
            this.mGuid = guid;
            this.mDefinitionName = definitionName;
            this.mPosition = position;
            this.mSize = size;
            this.mSequenceNumber = sequenceNumber;
            this.mVersion = version;
        }

        public IEnumerable<XElement> Create()
        {
            return new List<XElement>
            {
                new XElement(ParentGuidName, this.mParentId),
                new XElement(GuidName, this.mGuid),
                new XElement(DefinitionNameName, this.mDefinitionName),
                new XElement(PositionName, this.mPosition),
                new XElement(SizeName, DsConvertUtils.ConvertSizeToString(this.mSize)),
                new XElement(SequenceNumberName, this.mSequenceNumber),
                new XElement(VersionName, this.mVersion),
            };
        }
    }
}
