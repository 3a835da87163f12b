/*
 * Keeps the editor's component collection in step with add, remove, rename and clear requests,
 * raising the matching event after each change. The AndPushUndoStack variants also record an
 * operation on the shared undo stack. Components are reached through DsCollection and connections
 * through the two connection managers, so all three must be set before use. Removing an input or
 * output first drops the connection on the parent's matching port and renumbers the following
 * siblings, pushing each step with Push. The delete is then pushed with PushAndClearRedoStack, so
 * it sits on top. Clear and the recursive removal record nothing for undo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.Input;
using Brarimex.Design.Component.Output;
using Brarimex.Design.Component.Relay;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Component.Variable;
using Brarimex.Design.Connection;
using Brarimex.Design.Container;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;
using Brarimex.EditorDev.Code;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Utility.Sexp;

namespace Brarimex.Editor.Manager
{
    public class ComponentManagerImpl : ComponentManager
    {
		public event DsRootSystemEventHandler JobAdded;
		public event DsRootSystemEventHandler JobRemoved;
		public event DsComponentEventHandler ComponentAdded;
		public event DsComponentEventHandler ComponentRemoved;
		public event DefinitionPathUpdated ComponentNameUpdated;
		public event System.Action Cleared;

        /// <summary>
        /// Read through DsCollection on every access, so assigning another DsCollection switches
        /// the collection this manager works on.
        /// </summary>
        public DsComponentCollection ComponentCollection { get { return DsCollection.ComponentCollection; } }
        public DataConnectionManager DataConnectionManager { get; set; }
        public SeqConnectionManager SeqConnectionManager { get; set; }
        public OperationUndoStack OperationUndoStack { get; set; }
		public DsCollection DsCollection { private get; set; }

		/// <summary>
		/// Only raises JobAdded; nothing is added to the component collection here.
		/// </summary>
		public void AddJob(DsRootSystem rootSystem)
        {
			if (JobAdded != null) { JobAdded(rootSystem); }
        }
		public void RemoveJob(DsRootSystem rootSystem)
        {
            if (JobRemoved != null) { JobRemoved(rootSystem); }
            // Disposed after the event, so handlers still get a live root system.
            rootSystem.Dispose();
        }
        public void AddComponent(DsComponentImpl component)
        {
            ComponentCollection.Add(component);
			// Raised after the add, so handlers already find the component in the collection.
			if (ComponentAdded != null) { ComponentAdded(component); }
        }
        public void AddComponentAndPushUndoStack(DsComponentImpl com)
        {
            // The operation is built from com.Data before the add and pushed after it; pushing
            // also empties the redo stack.
            var op = new ComponentCreateOperation(this, ComponentCollection, com.Data);
            this.AddComponent(com);
			OperationUndoStack.PushAndClearRedoStack(op);
		}
        /// <summary>
        /// Each component is added and pushed before its children, and a level's data connections
        /// are added only after all its child components. So undoing pops connections first, then
        /// children, then the parent.
        /// </summary>
        public void AddComponentAndPushUndoStackRecursively(DsComponentImpl com)
        {
            var op = new ComponentCreateOperation(this, ComponentCollection, com.Data);
            this.AddComponent(com);
            OperationUndoStack.PushAndClearRedoStack(op);
            foreach (var data in com.Data.ChildComponentDataList) {
                this.AddComponentAndPushUndoStackRecursively(data.Component);
            }
			foreach (var conn in com.Data.ChildDataConnectionList) {
				this.DataConnectionManager.AddDataConnectionAndPushUndoStack(conn);
			}
        }
        /// <summary>
        /// Only records the change; the caller applies it, and the two elements are the states
        /// before and after.
        /// </summary>
        public void UpdateComponentAndPushUndoStack(XElement oldElem, XElement newElem){
            var op = new UpdateComponentOperation(oldElem, newElem, ComponentCollection,
                DataConnectionManager.DataConnectionCollection, SeqConnectionManager.SeqConnectionCollection);
            OperationUndoStack.PushAndClearRedoStack(op);
		}
        public void RemoveComponent(DsComponentImpl component)
        {
            ComponentCollection.Remove(component);
            if (ComponentRemoved != null) { ComponentRemoved(component); }
            // Disposed last, so ComponentRemoved handlers still see an undisposed component.
            component.Dispose();
        }
        public void RemoveComponentAndPushUndoStack(DsComponentImpl com)
        {
            // Built before anything is removed, so it captures the component's data while the
            // parent's ports and connections are intact.
            var op = new ComponentDeleteOperation(this, ComponentCollection, com.Data);
            if (com is DsInput) {
                RemoveDsInput(com as DsInput);
                UpdateDsInput(com as DsInput);
            } else if (com is DsOutput) {
                RemoveDsOutput(com as DsOutput);
                UpdateDsOutput(com as DsOutput);
            }
            this.RemoveComponent(com);
            OperationUndoStack.PushAndClearRedoStack(op);
		}
        public void Clear()
        {
			// ToList takes a snapshot so the collection is not enumerated while
			// RemoveComponentAsRecursive takes components out of it.
			ComponentCollection.Where(x => x.IsRootSystem).ToList().ForEach(x => RemoveComponentAsRecursive(x));
            // Drops whatever the recursive removal left, such as components outside any root
            // system.
            ComponentCollection.Clear();
            if (Cleared != null) { Cleared(); }
        }
        public void UpdateComponentName(string oldPath, string newPath)
        {
            // The new path needs at least as many segments as the old one. For "A/B/C" to "A/X/C",
            // diffIndex is 1, oldComponentPath is "A/B", and the component there is renamed to "X".
            // If no segment differs, diffIndex stays 0.
            var oldSegments = oldPath.Split('/'); var newSegments = newPath.Split('/');
            var diffIndex = 0;
            for (var i = 0; i < oldSegments.Length; i++) {
                if (oldSegments[i] != newSegments[i]) { diffIndex = i; break; }
            }
            var oldComponentPath = "";
            var newComponentPath = "";
            // Builds both paths up to and including the differing segment, each segment followed
            // by '/'.
            for (var i = 0; i < diffIndex; i++) { oldComponentPath += oldSegments[i]; oldComponentPath += '/'; newComponentPath += newSegments[i]; newComponentPath += '/'; }
            oldComponentPath += oldSegments[diffIndex];
            newComponentPath += newSegments[diffIndex];
            var com = DsCollection.ComponentCollection.FindByDefinitionPath(oldComponentPath);
            // If no component has the old path, nothing is renamed, but ComponentNameUpdated is
            // still raised with the full paths.
            if (com != null) {
                com.Data.DefinitionName = newSegments[diffIndex];
            }
            if (ComponentNameUpdated != null) { ComponentNameUpdated(oldPath, newPath); }
        }
        public void UpdateComponentNameAndPushUndoStack(string oldPath, string newPath)
        {
            // The rename is applied first; the operation only records the two full paths.
            this.UpdateComponentName(oldPath, newPath);
            var op = new ComponentRenameOperation(this, oldPath, newPath);
            OperationUndoStack.PushAndClearRedoStack(op);
        }
        public void CreateComponent(string className, XElement e)
        {
            DsComponentCreationUtils.CreateComponent(DsCollection, className, e);
        }
        public IEnumerable<DsComponentData> GetChildrenComponent(DsComponentGuid parentGuid)
        {
            return this.ComponentCollection.GetChildrenComponent(parentGuid);
        }
        public IEnumerable<DsDataConnection> GetChildrenConnection(DsComponentGuid parentGuid)
        {
            return this.DsCollection.GetChildrenConnection(parentGuid);
        }
        public DsComponentImpl CreateComponent(string className, int x, int y, string definitionName, DsComponentImpl parentComponent)
        {
            return DsComponentCreationUtils.CreateComponent(DsCollection, className, x, y, definitionName, parentComponent);
        }
        public string GetComponentName(string className)
        {
            return DsComponentCreationUtils.GetName(DsCollection, className);
        }

        internal void UpdateDsInput(DsInput input)
        {
            var com = input.Data.ParentComponent;
            var inputs = com.ChildComponentDataList.Where(x => x.Component is DsInput).Select(x => x.Component as DsInput);
            // The >= test includes the removed input itself. With inputs 1, 2, 3 and input 2
            // removed, 3 becomes 2 and the removed one becomes 1. ToList fixes the set before any
            // PortNumber changes.
            var followingInputs = inputs.Where(x => x.PortNumber >= input.PortNumber).ToList();
            foreach (var sibling in followingInputs) {
                // The element is captured before and after the renumbering so each operation can
                // restore either state.
                var oldElem = sibling.GetXElement();
                sibling.PortNumber -= 1;
                sibling.UpdateTypeImage();
                var newElem = sibling.GetXElement();
                var op = new UpdateComponentOperation(oldElem, newElem, ComponentCollection,
                    DataConnectionManager.DataConnectionCollection, SeqConnectionManager.SeqConnectionCollection);
				// Push keeps the redo stack; the enclosing delete clears it when pushed
				// afterwards.
				OperationUndoStack.Push(op);
            }
		}
        internal void UpdateDsOutput(DsOutput output)
        {
            var com = output.Data.ParentComponent;
            var outputs = com.ChildComponentDataList.Where(x => x.Component is DsOutput).Select(x => x.Component as DsOutput);
            var followingOutputs = outputs.Where(x => x.PortNumber >= output.PortNumber).ToList();
            foreach (var sibling in followingOutputs) {
                var oldElem = sibling.GetXElement();
                sibling.PortNumber -= 1;
                sibling.UpdateTypeImage();
                var newElem = sibling.GetXElement();
                var op = new UpdateComponentOperation(oldElem, newElem, ComponentCollection,
                    DataConnectionManager.DataConnectionCollection, SeqConnectionManager.SeqConnectionCollection);
				OperationUndoStack.Push(op);
            }
		}
        /// <summary>
        /// Removes the data connection on the parent's port that goes away with this input and pushes
        /// its removal. That port is found by name, as the parent's RemoveChildLink finds it: after an
        /// undone delete the ports no longer stand in the order of their numbers. If that port has no
        /// connection, nothing is pushed.
        /// </summary>
        private void RemoveDsInput(DsInput input)
        {
            var port = input.Data.ParentComponent.InputPortCollection.FindByDefinitionName(input.Data.DefinitionName);
            if (port != null && port.DataConnection != null) {
                var op = new RemoveDataConnectionOperation(DataConnectionManager,
                    ComponentCollection, DataConnectionManager.DataConnectionCollection, port.DataConnection);
                DataConnectionManager.RemoveDataConnection(port.DataConnection);
                OperationUndoStack.Push(op);
            }
        }
        /// <summary>
        /// Works like RemoveDsInput, but finds the parent's output port by this output's definition
        /// name.
        /// </summary>
        private void RemoveDsOutput(DsOutput output)
        {
            var port = output.Data.ParentComponent.OutputPortCollection.FindByDefinitionName(output.Data.DefinitionName);
            if (port != null && port.DataConnection != null) {
                var op = new RemoveDataConnectionOperation(DataConnectionManager,
                    ComponentCollection, DataConnectionManager.DataConnectionCollection, port.DataConnection);
                DataConnectionManager.RemoveDataConnection(port.DataConnection);
                OperationUndoStack.Push(op);
            }
        }
        private void RemoveComponentAsRecursive(DsComponentImpl com)
        {
            RemoveDataConnection(com);
            RemoveSeqConnection(com);
            // Children are visited from the last index down, so removals cannot shift entries not
            // yet visited; each child is cleared before its parent.
            for (var i = com.Data.ChildComponentDataList.Count() - 1; i >= 0; i--) {
                var data = com.Data.ChildComponentDataList.ElementAt(i);
                RemoveComponentAsRecursive(data.Component);
            }
            // The component itself is removed last, after its connections and all its descendants.
            RemoveComponent(com);
        }
        private void RemoveDataConnection(DsComponentImpl com)
        {
            // Skips empty ports and connections the manager no longer holds, so each port's
            // connection is removed at most once.
            Predicate<DsDataConnection> pred = x => x != null && this.DataConnectionManager.Contains(x);
            foreach (var conn in com.Data.InputPortCollection.Where(port => pred(port.DataConnection)).Select(port => port.DataConnection)) {
                DataConnectionManager.RemoveDataConnection(conn);
            }
            foreach (var conn in com.Data.OutputPortCollection.Where(port => pred(port.DataConnection)).Select(port => port.DataConnection)) {
                DataConnectionManager.RemoveDataConnection(conn);
            }
        }
        private void RemoveSeqConnection(DsComponentImpl com)
        {
            // Same rule for sequence connections, covering both from ports and to ports.
            Predicate<DsSeqConnection> pred = x => x != null && this.SeqConnectionManager.Contains(x);
            foreach (var conn in com.Data.FromPortCollection.Where(port => pred(port.SeqConnection)).Select(port => port.SeqConnection)) {
                SeqConnectionManager.RemoveSeqConnection(conn);
            }
            foreach (var conn in com.Data.ToPortCollection.Where(x => pred(x.SeqConnection)).Select(x => x.SeqConnection)) {
                SeqConnectionManager.RemoveSeqConnection(conn);
            }
        }
    }
}
