/*
 * Declares a clipboard built from XML elements. Top components, body components and data
 * connections are added by separate calls, and Paste returns a DsCollection. Events carry the
 * element involved before and after an add and before a clear.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Container;

namespace Brarimex.EditorDev.Manager
{
	public interface ClipboardManager
	{
		event Action<XElement> BeforeAdded;

		event Action<XElement> AfterAdded;

		event Action<XElement> BeforeCleared;

		IEnumerable<DsComponentImpl> TopDstComponentList { get; }

		void AddTopComponentElement(XElement e);

		void AddBodyComponentElement(XElement e);

		void AddDataConnectionElement(XElement e);

		bool Any();

		void Clear();

		void Copy();

		DsCollection Paste();
	}
}
