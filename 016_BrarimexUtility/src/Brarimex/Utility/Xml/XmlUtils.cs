using System.Xml.Linq;

namespace Brarimex.Utility.Xml
{
    public static class XmlUtils
    {
        /// <summary>
        /// The text of the named child element, or null when there is no such child.
        /// </summary>
        public static string GetElementValue(XElement parent, string childName)
        {
            return (string)parent.Element(childName);
        }

        public static void Save(string filePath, XElement content)
        {
            content.Save(filePath);
        }
    }
}
