using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Brarimex.Core.ExceptionEx;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Utility.Xml;

namespace Brarimex.Design.Container
{
    /// <summary>
    /// The document model of one open project: its components, their connections, and the
    /// catalogue of component types the plugins provide.
    /// </summary>
    public class DsCollection
    {
        /// <summary>
        /// Element names of a component settings file.
        /// </summary>
        private struct SettingNames
        {
            internal const string Component = "Component";
            internal const string Name = "Name";
            internal const string ClassName = "ClassName";
            internal const string AssemblyName = "AssemblyName";
        }

        private readonly DsComponentCollection mComponentCollection = new DsComponentCollection();
        private readonly DsDataConnectionCollection mDataConnectionCollection = new DsDataConnectionCollection();
        private readonly DsSeqConnectionCollection mSeqConnectionCollection = new DsSeqConnectionCollection();
        private readonly Dictionary<string, DsComponentInfo> mComponentInfoList = new Dictionary<string, DsComponentInfo>();

        #region Properties
        public DsComponentCollection ComponentCollection
        {
            get { return this.mComponentCollection; }
        }

        public DsDataConnectionCollection DataConnectionCollection
        {
            get { return this.mDataConnectionCollection; }
        }

        public DsSeqConnectionCollection SeqConnectionCollection
        {
            get { return this.mSeqConnectionCollection; }
        }

        public IEnumerable<DsComponentImpl> ComponentList
        {
            get { return this.mComponentCollection; }
        }

        public IEnumerable<DsComponentData> ComponentDataList
        {
            get { return this.mComponentCollection.Select(x => x.Data); }
        }

        public IEnumerable<DsDataConnection> DataConnectionList
        {
            get { return this.mDataConnectionCollection; }
        }

        public IEnumerable<DsSeqConnection> SeqConnectionList
        {
            get { return this.mSeqConnectionCollection; }
        }

        /// <summary>
        /// The component types loaded from settings files, by class name.
        /// </summary>
        public Dictionary<string, DsComponentInfo> ComponentInfoList
        {
            get { return this.mComponentInfoList; }
        }
        #endregion Properties

        #region Functions
        public void Add(DsComponentData data)
        {
            this.mComponentCollection.Add(data.Component);
        }

        public void Add(DsDataConnection connection)
        {
            this.mDataConnectionCollection.Add(connection);
        }

        public void Add(DsSeqConnection connection)
        {
            this.mSeqConnectionCollection.Add(connection);
        }

        public void Remove(DsComponentData data)
        {
            this.mComponentCollection.Remove(data.Component);
        }

        /// <summary>
        /// The data connections drawn inside the component with <paramref name="parentGuid"/>.
        /// </summary>
        public IEnumerable<DsDataConnection> GetChildrenConnection(DsComponentGuid parentGuid)
        {
            return this.mDataConnectionCollection.Where(x => x.ParentGuid == parentGuid);
        }

        /// <summary>
        /// Numbers the children of each system 0, 1, 2 … in the order they run: a component comes
        /// after every sibling wired to one of its data inputs and after the sibling whose To port is
        /// wired to its From port, directly or through others. Components that no wire orders, and
        /// those on a cycle of wires among themselves, keep their placement order.
        /// </summary>
        public void UpdateSequenceNumbers()
        {
            var before = this.mComponentCollection.ToDictionary(x => x.Data, x => new HashSet<DsComponentData>());
            var wires = this.mDataConnectionCollection.Select(x => new { First = x.OutputPort?.ParentComponent, Next = x.InputPort?.ParentComponent })
                .Concat(this.mSeqConnectionCollection.Select(x => new { First = x.ToPort?.ParentComponent, Next = x.FromPort?.ParentComponent }));
            foreach (var wire in wires.Where(x => x.First != null && x.Next != null && x.First.ParentComponent == x.Next.ParentComponent)) {
                before[wire.Next].Add(wire.First);
            }
            // Warshall: before[x] grows to every component that runs ahead of x through a chain of wires.
            foreach (var k in before.Keys) {
                foreach (var x in before.Keys.Where(x => before[x].Contains(k))) {
                    before[x].UnionWith(before[k]);
                }
            }
            foreach (DsComponentImpl system in this.mComponentCollection) {
                var rest = system.Data.ChildComponentDataList.ToList();
                for (int n = 0; rest.Count > 0; n++) {
                    // The first one placed whose remaining predecessors all lie on a cycle with it.
                    var next = rest.First(x => before[x].All(y => !rest.Contains(y) || before[y].Contains(x)));
                    next.SequenceNumber = new DsSequenceNumberData(n);
                    rest.Remove(next);
                }
            }
        }

        /// <summary>
        /// Adds the component types a settings file lists to ComponentInfoList. The file is plain XML,
        /// one Component element per type, under any root element:
        /// <code>
        /// &lt;Components&gt;
        ///   &lt;Component&gt;
        ///     &lt;Name&gt;Math/Add&lt;/Name&gt;                                  (category/name in the library)
        ///     &lt;ClassName&gt;Brarimex.Component.Math.DsAdd&lt;/ClassName&gt;    (full name of the class)
        ///     &lt;AssemblyName&gt;Brarimex.Component.Math.dll&lt;/AssemblyName&gt; (file, relative to the plugin folder)
        ///   &lt;/Component&gt;
        /// &lt;/Components&gt;
        /// </code>
        /// A missing assembly file throws FileNotFoundException, a class it does not hold
        /// ClassNotFoundException.
        /// </summary>
        public void LoadSettingFile(string settingFilePath, string pluginDirectoryPath)
        {
            XElement settingElement = XElement.Load(settingFilePath);
            foreach (XElement e in settingElement.Elements(SettingNames.Component))
            {
                string name = XmlUtils.GetElementValue(e, SettingNames.Name);
                string className = XmlUtils.GetElementValue(e, SettingNames.ClassName);
                string assemblyName = XmlUtils.GetElementValue(e, SettingNames.AssemblyName);
                string assemblyPath = Path.GetFullPath(Path.Combine(pluginDirectoryPath, assemblyName));
                if (!File.Exists(assemblyPath))
                {
                    throw new FileNotFoundException("Component assembly not found: " + assemblyPath);
                }
                Assembly assembly = Assembly.LoadFrom(assemblyPath);
                var type = assembly.GetType(className);
                if (type == null)
                {
                    throw new ClassNotFoundException("Component class not found: " + className);
                }
                this.mComponentInfoList[className] = new DsComponentInfo(name, className, type);
            }
        }

        /// <summary>
        /// As above, with the assemblies beside the settings file.
        /// </summary>
        public void LoadSettingFile(string pluginFilePath)
        {
            this.LoadSettingFile(pluginFilePath, Path.GetDirectoryName(Path.GetFullPath(pluginFilePath)));
        }
        #endregion Functions
    }
}
