/*
 * Rebuilds a component from its XML and registers it with the manager, or takes one out again,
 * finding it each time by the guid the caller supplies.
 */
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal static class ComponentOperationHelper
{
	/// <summary>
	/// PostInitialize runs before AddComponent, so ComponentAdded handlers receive an initialized
	/// component.
	/// </summary>
	public static void AddComponent(ComponentManager manager, DsComponentCollection comCollection, XElement elem, string className, DsComponentGuid guid)
	{
		manager.CreateComponent(className, elem);
		// CreateComponent returns nothing, so the new component is found afterwards; the guid
		// passed in must be the one elem gives it.
		var com = comCollection.FindByGuid(guid);
		com.PostInitialize();
		manager.AddComponent(com);
	}
	public static void RemoveComponent(ComponentManager manager, DsComponentCollection comCollection, DsComponentGuid guid)
	{
		var com = comCollection.FindByGuid(guid);
		manager.RemoveComponent(com);
	}
}
