using System;

namespace Brarimex.Design.Container
{
    /// <summary>
    /// One component type of the library, as a plugin settings file lists it.
    /// </summary>
    public class DsComponentInfo
    {
        private readonly string mFullName;
        private readonly string mClassName;
        private readonly Type mComponentType;

        public DsComponentInfo(string fullName, string className, Type componentType)
        {
            this.mFullName = fullName;
            this.mClassName = className;
            this.mComponentType = componentType;
        }

        /// <summary>
        /// "Category/Name", as the library shows it.
        /// </summary>
        public string FullName
        {
            get { return this.mFullName; }
        }

        /// <summary>
        /// Full name of the component class: the key a component is created by, and the name of
        /// its XML element.
        /// </summary>
        public string ClassName
        {
            get { return this.mClassName; }
        }

        public Type ComponentType
        {
            get { return this.mComponentType; }
        }
    }
}
