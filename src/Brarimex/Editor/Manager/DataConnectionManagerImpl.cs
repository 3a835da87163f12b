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
		private Action cleared;
		private Action<DsDataConnection> dataConnectionAdded;
		private Action<DsDataConnection> dataConnectionRemoved;
		public event Action Cleared
		{
			add
			{
				Action action = this.cleared;
				Action action2;
				do
				{
					action2 = action;
					Action value2 = (Action)System.Delegate.Combine(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action>(ref this.cleared, value2, action2);
				}
				while (action != action2);
			}
			remove
			{
				Action action = this.cleared;
				Action action2;
				do
				{
					action2 = action;
					Action value2 = (Action)System.Delegate.Remove(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action>(ref this.cleared, value2, action2);
				}
				while (action != action2);
			}
		}
		public event Action<DsDataConnection> DataConnectionAdded
		{
			add
			{
				Action<DsDataConnection> action = this.dataConnectionAdded;
				Action<DsDataConnection> action2;
				do
				{
					action2 = action;
					Action<DsDataConnection> value2 = (Action<DsDataConnection>)System.Delegate.Combine(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsDataConnection>>(ref this.dataConnectionAdded, value2, action2);
				}
				while (action != action2);
			}
			remove
			{
				Action<DsDataConnection> action = this.dataConnectionAdded;
				Action<DsDataConnection> action2;
				do
				{
					action2 = action;
					Action<DsDataConnection> value2 = (Action<DsDataConnection>)System.Delegate.Remove(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsDataConnection>>(ref this.dataConnectionAdded, value2, action2);
				}
				while (action != action2);
			}
		}
		public event Action<DsDataConnection> DataConnectionRemoved
		{
			add
			{
				Action<DsDataConnection> action = this.dataConnectionRemoved;
				Action<DsDataConnection> action2;
				do
				{
					action2 = action;
					Action<DsDataConnection> value2 = (Action<DsDataConnection>)System.Delegate.Combine(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsDataConnection>>(ref this.dataConnectionRemoved, value2, action2);
				}
				while (action != action2);
			}
			remove
			{
				Action<DsDataConnection> action = this.dataConnectionRemoved;
				Action<DsDataConnection> action2;
				do
				{
					action2 = action;
					Action<DsDataConnection> value2 = (Action<DsDataConnection>)System.Delegate.Remove(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsDataConnection>>(ref this.dataConnectionRemoved, value2, action2);
				}
				while (action != action2);
			}
		}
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
		public void AddDataConnection(DsDataConnection datCon)
		{
			if (this.dataConnectionAdded != null)
			{
				this.dataConnectionAdded(datCon);
			}
		}
		public void AddDataConnectionAndPushUndoStack(DsDataConnection datCon)
		{
			DataConnectionCreateOperation operation = new DataConnectionCreateOperation(this, this.ComponentManager.ComponentCollection, this.DataConnectionCollection, datCon);
			this.AddDataConnection(datCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		public void RemoveDataConnection(DsDataConnection datCon)
		{
			if (this.dataConnectionRemoved != null)
			{
				this.dataConnectionRemoved(datCon);
			}
			datCon.Remove();
			this.CanvasManager.DataConnectionCollection.Remove(datCon);
		}
		public void RemoveDataConnectionAndPushUndoStack(DsDataConnection datCon)
		{
			RemoveDataConnectionOperation operation = new RemoveDataConnectionOperation(this, this.ComponentManager.ComponentCollection, this.DataConnectionCollection, datCon);
			this.RemoveDataConnection(datCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		public DsDataConnection Connect(DsOutputPort outputPort, DsInputPort inputPort)
		{
			return DsComponentConnectionUtils.ConnectForData(outputPort, inputPort);
		}
		public bool Contains(DsDataConnection dataCon)
		{
			return this.DataConnectionCollection.Contains(dataCon);
		}
		public void Clear()
		{
			this.DataConnectionCollection.Clear();
			if (this.cleared != null)
			{
				this.cleared();
			}
		}
		public bool ValidateProperty()
		{
			return this.OperationUndoStack != null && this.CanvasManager != null && this.DsCollection != null;
		}
	}
}
