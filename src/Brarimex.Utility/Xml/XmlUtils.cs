using System.Xml;
using System.Xml.Linq;

namespace Brarimex.Utility.Xml
{
    public static class XmlUtils
    {
        /// <summary>
        /// The text of the named child element, or null when there is no such child. A name that XML
        /// does not allow as written is looked up in its XML-encoded form (XmlConvert.EncodeLocalName).
        /// </summary>
        public static string GetElementValue(XElement parent, string childName)
        {
            return (string)parent.Element(XmlConvert.EncodeLocalName(childName));
        }

        public static void Save(string filePath, XElement content)
        {
            content.Save(filePath);
        }
    }
}
