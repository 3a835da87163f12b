/*
 * Holds a copy of the selected canvas components and their connections as XML elements, and
 * rebuilds them as new objects on paste. Copy snapshots the active selection into four element
 * lists: top-level components, their nested body components, and data and sequence connections.
 * Paste turns those lists into new components and connections through the copy utilities and
 * checks each one against its parent. It then adds them through the managers, so each addition is
 * pushed onto the undo stack. The injected managers and collection must be set before either call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Container;
using Brarimex.Design.Utility;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Window.Utility;

namespace Brarimex.Editor.Manager
{
	public class ClipboardManagerImpl : ClipboardManager
	{
		#region Operation events
		/// <summary>
		/// BeforeAdded is raised for every element passed to an Add method, including duplicates
		/// that are then skipped; AfterAdded is raised only for elements actually stored.
		/// </summary>
		public event Action<XElement> BeforeAdded;
		public event Action<XElement> AfterAdded;
		public event Action<XElement> BeforeCleared;
		#endregion

		/// <summary>
		/// Number of components in the active selection at copy time, counted before the CanCopy
		/// filter; it decides the paste offset.
		/// </summary>
		private int selectedComponentCount;

		public string SrcParentGuid { get; set; }
		public string DstParentGuid { get; set; }

		private List<XElement> topComponentList = new List<XElement>();
		private List<XElement> bodyComponentList = new List<XElement>();
		private List<XElement> dataConnectionList = new List<XElement>();
		private List<XElement> seqConnectionList = new List<XElement>();

		/// <summary>
		/// Set by each paste of a non-empty clipboard; stays null until then and keeps its previous
		/// value when the clipboard is empty.
		/// </summary>
		private List<DsComponentImpl> topDstComponentList;

		public CanvasManager CanvasManager { private get; set; }
		public DsCollection DsCollection { private get; set; }
		public ComponentManager ComponentManager { private get; set; }
		public DataConnectionManager DataConnectionManager { private get; set; }
		public SeqConnectionManager SeqConnectionManager { private get; set; }
		public OperationUndoStack OperationUndoStack { private get; set; }

		public IEnumerable<DsComponentImpl> TopDstComponentList
		{
			get { return topDstComponentList; }
		}

		public void Copy()
		{
			Clear();
			SrcParentGuid = CanvasManager.ActiveSystemComponent.Data.ComponentGuid.ToString();
			var rootSrcComponentList = new List<DsComponentImpl>();
			// Only components that allow copying are taken; each one's owned connections are
			// stored before the component, then AddBodyElements walks its nested children.
			foreach (var component in CanvasManager.ActiveComponentCollection.Where(x => x.CanCopy)) {
				foreach (var dataConnection in component.Data.ChildDataConnectionList) {
					AddDataConnectionElement(dataConnection.GetXElement());
				}
				foreach (var seqConnection in component.Data.ChildSeqConnectionList) {
					AddSeqConnectionElement(seqConnection.GetXElement());
				}
				if (!rootSrcComponentList.Contains(component)) {
					rootSrcComponentList.Add(component);
				}
				AddTopComponentElement(component.GetXElement());
				AddBodyElements(component);
			}
			// This loop keeps a selected connection only when both ends are copied top-level
			// components; the null-port filter skips half-attached ones.
			foreach (var dataConnection in CanvasManager.ActiveDataConnectionCollection.Where(
				x => x.InputPort != null && x.OutputPort != null)) {
				var inputComponent = dataConnection.InputPort.ParentComponent.Component;
				var outputComponent = dataConnection.OutputPort.ParentComponent.Component;
				if (rootSrcComponentList.Contains(inputComponent) && rootSrcComponentList.Contains(outputComponent)) {
					AddDataConnectionElement(dataConnection.GetXElement());
				}
			}
			foreach (var seqConnection in CanvasManager.ActiveSeqConnectionCollection.Where(
				x => x.FromPort != null && x.ToPort != null)) {
				var fromComponent = seqConnection.FromPort.ParentComponent.Component;
				var toComponent = seqConnection.ToPort.ParentComponent.Component;
				if (rootSrcComponentList.Contains(fromComponent) && rootSrcComponentList.Contains(toComponent)) {
					AddSeqConnectionElement(seqConnection.GetXElement());
				}
			}
			selectedComponentCount = CanvasManager.ActiveComponentCollection.Count();
		}

		public DsCollection Paste()
		{
			if (CanvasManager.ActiveSystemComponent == null) {
				return null;
			}
			// The active selection is cleared even when the paste later fails validation.
			CanvasManager.ActiveComponentCollection.Clear();
			CanvasManager.ActiveDataConnectionCollection.Clear();
			CanvasManager.ActiveSeqConnectionCollection.Clear();
			DstParentGuid = CanvasManager.ActiveSystemComponent.Data.ComponentGuid.ToString();
			var offset = 0;
			if (selectedComponentCount == 1) {
				offset = 12;
			}
			var collection = Paste(DsCollection, offset);
			foreach (var component in collection.ComponentCollection) {
				// Validation covers the whole rebuilt collection before anything is added, so the
				// first failure shows its message and returns null with no undo entries pushed.
				var errorMessage = component.CanCreate(component.Data.ParentComponent.Component);
				if (errorMessage != null) {
					MessageBoxUtils.ShowOkWarningMessage(errorMessage, StringDecoder.Decode(""));
					return null;
				}
			}
			// Components are registered before data and sequence connections, each addition
			// pushing its own undo entry.
			collection.ComponentDataList.ToList().ForEach(
				x => ComponentManager.AddComponentAndPushUndoStack(x.Component));
			collection.DataConnectionList.ToList().ForEach(
				x => DataConnectionManager.AddDataConnectionAndPushUndoStack(x));
			collection.SeqConnectionList.ToList().ForEach(
				x => SeqConnectionManager.AddSeqConnectionAndPushUndoStack(x));
			return collection;
		}

		public void AddTopComponentElement(XElement e)
		{
			if (BeforeAdded != null)
				BeforeAdded(e);
			// XElement compares by reference, so this skips only the very same element instance
			// being added again.
			if (topComponentList.Contains(e)) {
				return;
			}
			topComponentList.Add(e);
			if (AfterAdded != null)
				AfterAdded(e);
		}

		public void AddBodyComponentElement(XElement e)
		{
			if (BeforeAdded != null)
				BeforeAdded(e);
			if (bodyComponentList.Contains(e)) {
				return;
			}
			bodyComponentList.Add(e);
			if (AfterAdded != null)
				AfterAdded(e);
		}

		public void AddDataConnectionElement(XElement e)
		{
			if (BeforeAdded != null)
				BeforeAdded(e);
			if (dataConnectionList.Contains(e)) {
				return;
			}
			dataConnectionList.Add(e);
			if (AfterAdded != null)
				AfterAdded(e);
		}

		public void AddSeqConnectionElement(XElement e)
		{
			if (BeforeAdded != null)
				BeforeAdded(e);
			if (seqConnectionList.Contains(e)) {
				return;
			}
			seqConnectionList.Add(e);
			if (AfterAdded != null)
				AfterAdded(e);
		}

		/// <summary>
		/// BeforeCleared is raised only for component elements; connection elements are dropped
		/// without an event.
		/// </summary>
		public void Clear()
		{
			if (BeforeCleared != null)
				topComponentList.ForEach(x => BeforeCleared(x));
			if (BeforeCleared != null)
				bodyComponentList.ForEach(x => BeforeCleared(x));
			topComponentList.Clear();
			bodyComponentList.Clear();
			dataConnectionList.Clear();
			seqConnectionList.Clear();
		}

		public bool Any()
		{
			return topComponentList.Any() || bodyComponentList.Any();
		}

		/// <summary>
		/// Recurses depth-first, storing each child's owned connections and then the child as a
		/// body element, so every nesting level ends up flat in bodyComponentList.
		/// </summary>
		void AddBodyElements(DsComponentImpl parentCom)
		{
			foreach (var child in parentCom.Data.ChildComponentDataList) {
				foreach (var dataConnection in child.ChildDataConnectionList) {
					AddDataConnectionElement(dataConnection.GetXElement());
				}
				foreach (var seqConnection in child.ChildSeqConnectionList) {
					AddSeqConnectionElement(seqConnection.GetXElement());
				}
				AddBodyComponentElement(child.Component.GetXElement());
				AddBodyElements(child.Component);
			}
		}

		DsCollection Paste(DsCollection collection, int offset)
		{
			DsCollection retCollection;
			// An empty clipboard yields an empty collection, from which the public Paste adds
			// nothing and which it returns.
			if (topComponentList == null || !topComponentList.Any()) {
				return new DsCollection();
			}

			var newOffset = offset;
			// Example: a single copied component pasted into the same system keeps offset 12;
			// pasted into another system it gets 0. Body components are always copied with 0.
			if (SrcParentGuid != DstParentGuid) {
				newOffset = 0;
			}
			var guidDic = new Dictionary<string, string>();
			// Seeded with the source-to-destination parent GUID pair and passed to every copy and
			// UpdateParent call below.
			guidDic.Add(SrcParentGuid, DstParentGuid);
			var dataConnections = DsDataConnectionCopyUtils.CopyDataConnection(dataConnectionList, guidDic).ToList();
			var seqConnections = DsSeqConnectionCopyUtils.CopySeqConnection(seqConnectionList, guidDic).ToList();
			Func<XElement, DsComponentImpl> toDsComponentImpl =
				x => DsComponentCreationUtils.CreateComponent(collection, x);

			topDstComponentList = DsComponentCopyUtils.CopyComponent(topComponentList, guidDic, toDsComponentImpl, newOffset).ToList();
			var bodyDstComponentList = DsComponentCopyUtils.CopyComponent(bodyComponentList, guidDic, toDsComponentImpl, 0).ToList();

			var copiedDstComponentList = new List<DsComponentImpl>();
			copiedDstComponentList.AddRange(topDstComponentList);
			copiedDstComponentList.AddRange(bodyDstComponentList);

			var dstDataConnectionCollection = new DsDataConnectionCollection(dataConnections);
			// Wiring runs over top-level and body copies alike, so connections between nested
			// components are attached too.
			foreach (var component in copiedDstComponentList) {
				DsConnectionUtils.SetUpDataConnection(component.Data, dstDataConnectionCollection);
			}
			var dstSeqConnectionCollection = new DsSeqConnectionCollection(seqConnections);
			foreach (var component in copiedDstComponentList) {
				DsConnectionUtils.SetUpSeqConnection(component.Data, dstSeqConnectionCollection);
			}

			// Parent links of the copied connections are resolved against the components of the
			// injected DsCollection, the same collection handed to the creation function above.
			DsDataConnectionCopyUtils.UpdateParent(dataConnections, new DsComponentCollection(collection.ComponentList), guidDic);
			DsSeqConnectionCopyUtils.UpdateParent(seqConnections, new DsComponentCollection(collection.ComponentList), guidDic);

			retCollection = new DsCollection();

			// The returned collection holds component data first, then data and sequence
			// connections, the order in which the public Paste registers them.
			copiedDstComponentList.ForEach(x => retCollection.Add(x.Data));
			dataConnections.ForEach(x => retCollection.Add(x));
			seqConnections.ForEach(x => retCollection.Add(x));

			return retCollection;
		}
	}
}
