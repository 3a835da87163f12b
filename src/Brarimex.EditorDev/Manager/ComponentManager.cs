/*
 * Declares delegate types for component events and the contract for the component collection.
 * Components can be added, removed, renamed and updated, and most of these calls come in a plain
 * form and an AndPushUndoStack form that also records an undo entry. Components can be created by
 * class name, either from XML or from a position, definition name and parent. Children can be
 * queried by parent guid. Events report added jobs, added and removed components, renames as an
 * old and new path, and clearing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Connection;

namespace Brarimex.EditorDev.Manager
{
	public delegate void DsRootSystemEventHandler(DsRootSystem rootSystem);

	public delegate void DsComponentEventHandler(DsComponentImpl component);

	/// <summary>
	/// A rename is expressed as two path strings, the value before and after, rather than as a
	/// component reference.
	/// </summary>
	public delegate void DefinitionPathUpdated(string oldPath, string newPath);

	public interface ComponentManager
	{
		event DsRootSystemEventHandler JobAdded;

		event DsComponentEventHandler ComponentAdded;

		event DsComponentEventHandler ComponentRemoved;

		event DefinitionPathUpdated ComponentNameUpdated;

		event Action Cleared;

		DsComponentCollection ComponentCollection { get; }

		void AddComponent(DsComponentImpl com);

		void AddComponentAndPushUndoStack(DsComponentImpl com);

		void AddComponentAndPushUndoStackRecursively(DsComponentImpl com);

		void RemoveComponent(DsComponentImpl component);

		void RemoveComponentAndPushUndoStack(DsComponentImpl com);

		/// <summary>
		/// An update is passed as two XML snapshots, old and new, instead of a component object.
		/// </summary>
		void UpdateComponentAndPushUndoStack(XElement oldElem, XElement newElem);

		void AddJob(DsRootSystem rootSystemCom);

		void RemoveJob(DsRootSystem rootSystem);

		void UpdateComponentName(string oldPath, string newPath);

		void UpdateComponentNameAndPushUndoStack(string oldPath, string newPath);

		void Clear();

		/// <summary>
		/// This overload builds from an XML element and returns nothing; the other builds from a
		/// position, definition name and parent and returns the new component.
		/// </summary>
		void CreateComponent(string className, XElement e);

		DsComponentImpl CreateComponent(string className, int x, int y, string definitionName, DsComponentImpl parentComponent);

		IEnumerable<DsComponentData> GetChildrenComponent(DsComponentGuid parentGuid);

		IEnumerable<DsDataConnection> GetChildrenConnection(DsComponentGuid parentGuid);

		string GetComponentName(string className);
	}
}
