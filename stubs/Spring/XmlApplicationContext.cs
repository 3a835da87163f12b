// Stand-in for Spring.NET's XmlApplicationContext, with only the members the editor calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Spring.Context.Support
{
    /// <summary>
    /// Reads its objects from XML files of the form
    /// <code>
    /// &lt;objects&gt;
    ///   &lt;object id="a" type="Full.Type.Name, AssemblyName"&gt;
    ///     &lt;property name="Other" ref="b"/&gt;
    ///   &lt;/object&gt;
    /// &lt;/objects&gt;
    /// </code>
    /// Every object is a singleton: all are created first, then their properties are injected, so
    /// objects may refer to each other and to themselves. A relative file name is resolved against
    /// the application's base directory.
    /// </summary>
    public class XmlApplicationContext : IApplicationContext
    {
        private Dictionary<string, object> mObjects = new Dictionary<string, object>();

        public XmlApplicationContext(params string[] configurationLocations)
        {
            var definitions = new List<XElement>();
            foreach (var location in configurationLocations)
            {
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, location);
                definitions.AddRange(XDocument.Load(path).Root.Elements("object"));
            }
            foreach (var definition in definitions)
            {
                var type = Type.GetType((string)definition.Attribute("type"), true);
                this.mObjects[(string)definition.Attribute("id")] = Activator.CreateInstance(type, true);
            }
            foreach (var definition in definitions)
            {
                var target = this.mObjects[(string)definition.Attribute("id")];
                foreach (var property in definition.Elements("property"))
                {
                    this.InjectProperty(target, property);
                }
            }
        }

        public object GetObject(string name)
        {
            object value;
            this.mObjects.TryGetValue(name, out value);
            return value;
        }

        /// <summary>
        /// Sets one property to the object of the container that ref names.
        /// </summary>
        private void InjectProperty(object target, XElement property)
        {
            var name = (string)property.Attribute("name");
            var info = target.GetType().GetProperty(name);
            var reference = (string)property.Attribute("ref");
            info.SetValue(target, this.mObjects[reference], null);
        }
    }
}
