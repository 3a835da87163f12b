/*
 * Bundles three caller-supplied delegates into one object, so a component's creation, its name and
 * its creation check travel together. Each public method passes its arguments straight to the
 * matching delegate and returns that delegate's result.
 */
using System;
using System.Drawing;
using Brarimex.Design.Component.Base;

namespace Brarimex.EditorDev.Command
{
	public class ComponentCreationCommand
	{
		private Func<Point, string, DsComponentImpl, DsComponentImpl> createComponentFunc;
		private Func<string> getNameFunc;
		/// <summary>
		/// Given the parent and the current component, this returns a string; what the string means
		/// is decided only by the supplied delegate.
		/// </summary>
		private Func<DsComponentImpl, DsComponentImpl, string> canCreateFunc;

		/// <summary>
		/// No delegate is checked for null, so a null one fails with NullReferenceException only
		/// when its method is later called.
		/// </summary>
		public ComponentCreationCommand(Func<Point, string, DsComponentImpl, DsComponentImpl> createComponentFunc, Func<string> getNameFunc, Func<DsComponentImpl, DsComponentImpl, string> canCreateFunc)
		{
			this.createComponentFunc = createComponentFunc;
			this.getNameFunc = getNameFunc;
			this.canCreateFunc = canCreateFunc;
		}

		public DsComponentImpl Create(Point p, string newName, DsComponentImpl parent)
		{
			return createComponentFunc.Invoke(p, newName, parent);
		}

		public string GetName()
		{
			return getNameFunc.Invoke();
		}

		public string CanCreate(DsComponentImpl parent, DsComponentImpl current)
		{
			return canCreateFunc.Invoke(parent, current);
		}
	}
}
