using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.RootSystem;

namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// A set of components in the order they were added; a component is held once.
    /// </summary>
    public class DsComponentCollection : IEnumerable<DsComponentImpl>
    {
        private readonly List<DsComponentImpl> mComponents = new List<DsComponentImpl>();

        public DsComponentCollection()
        {
        }

        public DsComponentCollection(IEnumerable<DsComponentImpl> components)
        {
            foreach (var component in components) {
                this.Add(component);
            }
        }

        /// <summary>
        /// Adding a component that is already held does nothing.
        /// </summary>
        public void Add(DsComponentImpl component)
        {
            if (!this.mComponents.Contains(component)) {
                this.mComponents.Add(component);
            }
        }

        public void Remove(DsComponentImpl component)
        {
            this.mComponents.Remove(component);
        }

        public void Clear()
        {
            this.mComponents.Clear();
        }

        /// <summary>
        /// Null for a null or unknown GUID.
        /// </summary>
        public DsComponentImpl FindByGuid(DsComponentGuid guid)
        {
            if (guid == null) {
                return null;
            }
            return this.mComponents.Find(x => x.ComponentGuid == guid);
        }

        /// <summary>
        /// The component at a definition path such as "Job/Sub/Name"; null when none.
        /// </summary>
        public DsComponentImpl FindByDefinitionPath(string path)
        {
            return this.mComponents.Find(x => x.DefinitionPath == path);
        }

        /// <summary>
        /// The components whose parent has <paramref name="parentGuid"/>.
        /// </summary>
        public IEnumerable<DsComponentData> GetChildrenComponent(DsComponentGuid parentGuid)
        {
            return this.mComponents
                .Where(x => x.Data.ParentComponent != null && x.Data.ParentComponent.ComponentGuid == parentGuid)
                .Select(x => x.Data);
        }

        public IEnumerable<DsRootSystem> FindRootSystemList()
        {
            return this.mComponents.OfType<DsRootSystem>();
        }

        public IEnumerator<DsComponentImpl> GetEnumerator()
        {
            return this.mComponents.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.mComponents.GetEnumerator();
        }
    }
}
