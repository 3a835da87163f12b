/*
 * Manages data connections between output and input ports. Adding raises DataConnectionAdded,
 * while removing raises DataConnectionRemoved, detaches the connection and drops it from the
 * canvas manager's collection. The undo variants build an operation object, perform the change,
 * then push the operation and clear the redo history. The connection collection lives in the
 * injected DsCollection, so DsCollection, CanvasManager and OperationUndoStack must be set before
 * use, which ValidateProperty reports. The undo variants also read ComponentManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Connection;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Design.Container;
using Brarimex.Utility;
using System.Xml.Linq;
using Brarimex.Design.Component;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Utility;
namespace Brarimex.Editor.Manager
{
	public class DataConnectionManagerImpl : DataConnectionManager
	{
		public event Action Cleared;
		public event Action<DsDataConnection> DataConnectionAdded;
		public event Action<DsDataConnection> DataConnectionRemoved;
		public DsDataConnectionCollection DataConnectionCollection
		{
			get
			{
				return this.DsCollection.DataConnectionCollection;
			}
		}
		public ComponentManager ComponentManager
		{
			get;
			set;
		}
		public OperationUndoStack OperationUndoStack
		{
			get;
			set;
		}
		public ClipboardManager ClipboardManager
		{
			get;
			set;
		}
		public CanvasManager CanvasManager
		{
			get;
			set;
		}
		public DsCollection DsCollection
		{
			private get;
			set;
		}
		/// <summary>
		/// Its only effect here is raising DataConnectionAdded. With no subscribers the call does
		/// nothing.
		/// </summary>
		public void AddDataConnection(DsDataConnection datCon)
		{
			if (this.DataConnectionAdded != null)
			{
				this.DataConnectionAdded(datCon);
			}
		}
		public void AddDataConnectionAndPushUndoStack(DsDataConnection datCon)
		{
			// The operation gets the same component and connection collections the manager uses.
			// It is pushed only after the add has run, so an exception from a subscriber leaves
			// the undo stack unchanged.
			DataConnectionCreateOperation operation = new DataConnectionCreateOperation(this, this.ComponentManager.ComponentCollection, this.DataConnectionCollection, datCon);
			this.AddDataConnection(datCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		/// <summary>
		/// Subscribers are notified before datCon.Remove() runs, so handlers see the connection
		/// before its own removal.
		/// </summary>
		public void RemoveDataConnection(DsDataConnection datCon)
		{
			if (this.DataConnectionRemoved != null)
			{
				this.DataConnectionRemoved(datCon);
			}
			datCon.Remove();
			// The canvas manager's collection is cleaned last. This manager's
			// DataConnectionCollection is not touched here.
			this.CanvasManager.DataConnectionCollection.Remove(datCon);
		}
		public void RemoveDataConnectionAndPushUndoStack(DsDataConnection datCon)
		{
			RemoveDataConnectionOperation operation = new RemoveDataConnectionOperation(this, this.ComponentManager.ComponentCollection, this.DataConnectionCollection, datCon);
			this.RemoveDataConnection(datCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		/// <summary>
		/// The new connection is neither announced nor pushed on the undo stack.
		/// </summary>
		public DsDataConnection Connect(DsOutputPort outputPort, DsInputPort inputPort)
		{
			return DsComponentConnectionUtils.ConnectForData(outputPort, inputPort);
		}
		public bool Contains(DsDataConnection dataCon)
		{
			return this.DataConnectionCollection.Contains(dataCon);
		}
		/// <summary>
		/// The collection is emptied before Cleared fires, so handlers see it empty. No
		/// DataConnectionRemoved events are raised and nothing goes on the undo stack.
		/// </summary>
		public void Clear()
		{
			this.DataConnectionCollection.Clear();
			if (this.Cleared != null)
			{
				this.Cleared();
			}
		}
		public bool ValidateProperty()
		{
			return this.OperationUndoStack != null && this.CanvasManager != null && this.DsCollection != null;
		}
	}
}
