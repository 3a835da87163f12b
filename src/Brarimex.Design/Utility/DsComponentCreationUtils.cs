using System;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Core.ExceptionEx;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Container;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Creates components by class name, new or from their XML, and registers them in the collection.
    /// </summary>
    public static class DsComponentCreationUtils
    {
        /// <summary>
        /// A component restored from its XML (GetXElement's), of the given type.
        /// </summary>
        public static DsComponentImpl CreateComponent(DsCollection collection, Type type, XElement elem)
        {
            var com = Instantiate(type);
            var data = new DsComponentData(collection, com);
            com.Data = data;
            com.SetXElement(elem);
            collection.Add(data);
            return com;
        }

        public static DsComponentImpl CreateComponent(DsCollection collection, string className, XElement elem)
        {
            return CreateComponent(collection, GetType(collection, className), elem);
        }

        /// <summary>
        /// A component restored from its XML, whose element name is the class name.
        /// </summary>
        public static DsComponentImpl CreateComponent(DsCollection collection, XElement elem)
        {
            return CreateComponent(collection, elem.Name.ToString(), elem);
        }

        /// <summary>
        /// A new component at (x, y) inside <paramref name="parentComponent"/>, with its default
        /// ports and settings.
        /// </summary>
        public static DsComponentImpl CreateComponent(DsCollection collection, string className, int x, int y, string definitionName, DsComponentImpl parentComponent)
        {
            var com = CreateNew(collection, GetType(collection, className), x, y, definitionName, parentComponent);
            com.Initialize();
            return com;
        }

        /// <summary>
        /// The name a new component of the class gets: its name in the library, else the class's
        /// own name.
        /// </summary>
        public static string GetName(DsCollection collection, string className)
        {
            DsComponentInfo info;
            if (collection.ComponentInfoList.TryGetValue(className, out info)) {
                return info.FullName.Split('/').Last();
            }
            return GetType(collection, className).Name;
        }

        /// <summary>
        /// A new job. Its Initialize is left to the caller.
        /// </summary>
        public static DsRootSystem CreateRootSystemComponent(DsCollection collection)
        {
            var type = typeof(DsRootSystem);
            return (DsRootSystem)CreateNew(collection, type, 0, 0, GetName(collection, type.FullName), null);
        }

        private static DsComponentImpl CreateNew(DsCollection collection, Type type, int x, int y, string definitionName, DsComponentImpl parentComponent)
        {
            var com = Instantiate(type);
            var data = new DsComponentData(collection, com, new DsComponentGuid());
            com.Data = data;
            data.Version = DsComponentImpl.CurrentVersion;
            data.Initialize(x, y, com.DefaultWidth, DsComponentDisplayPart.DefaultHeight, definitionName,
                parentComponent == null ? null : parentComponent.Data);
            collection.Add(data);
            return com;
        }

        private static DsComponentImpl Instantiate(Type type)
        {
            return (DsComponentImpl)Activator.CreateInstance(type);
        }

        /// <summary>
        /// The class of a library entry, else a loaded class of that full name (such as the job,
        /// which the library does not list).
        /// </summary>
        private static Type GetType(DsCollection collection, string className)
        {
            DsComponentInfo info;
            if (collection.ComponentInfoList.TryGetValue(className, out info)) {
                return info.ComponentType;
            }
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(x => x.GetType(className))
                .FirstOrDefault(x => x != null);
            if (type == null) {
                throw new ClassNotFoundException("Component class not found: " + className);
            }
            return type;
        }
    }
}
