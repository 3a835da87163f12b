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
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;
namespace Brarimex.Editor.Manager
{
	public class SeqConnectionManagerImpl : SeqConnectionManager
	{
		private Action<DsSeqConnection> seqConnectionAdded;
		private Action<DsSeqConnection> seqConnectionRemoved;
		private Action cleared;
		public event Action<DsSeqConnection> SeqConnectionAdded
		{
			add
			{
				Action<DsSeqConnection> action = this.seqConnectionAdded;
				Action<DsSeqConnection> action2;
				do
				{
					action2 = action;
					Action<DsSeqConnection> value2 = (Action<DsSeqConnection>)System.Delegate.Combine(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsSeqConnection>>(ref this.seqConnectionAdded, value2, action2);
				}
				while (action != action2);
			}
			remove
			{
				Action<DsSeqConnection> action = this.seqConnectionAdded;
				Action<DsSeqConnection> action2;
				do
				{
					action2 = action;
					Action<DsSeqConnection> value2 = (Action<DsSeqConnection>)System.Delegate.Remove(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsSeqConnection>>(ref this.seqConnectionAdded, value2, action2);
				}
				while (action != action2);
			}
		}
		public event Action<DsSeqConnection> SeqConnectionRemoved
		{
			add
			{
				Action<DsSeqConnection> action = this.seqConnectionRemoved;
				Action<DsSeqConnection> action2;
				do
				{
					action2 = action;
					Action<DsSeqConnection> value2 = (Action<DsSeqConnection>)System.Delegate.Combine(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsSeqConnection>>(ref this.seqConnectionRemoved, value2, action2);
				}
				while (action != action2);
			}
			remove
			{
				Action<DsSeqConnection> action = this.seqConnectionRemoved;
				Action<DsSeqConnection> action2;
				do
				{
					action2 = action;
					Action<DsSeqConnection> value2 = (Action<DsSeqConnection>)System.Delegate.Remove(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<DsSeqConnection>>(ref this.seqConnectionRemoved, value2, action2);
				}
				while (action != action2);
			}
		}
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
		public DsSeqConnectionCollection SeqConnectionCollection
		{
			get
			{
				return this.DsCollection.SeqConnectionCollection;
			}
		}
		public ComponentManager ComponentManager
		{
			get;
			set;
		}
		public CanvasManager CanvasManager
		{
			private get;
			set;
		}
		public OperationUndoStack OperationUndoStack
		{
			private get;
			set;
		}
		public DsCollection DsCollection
		{
			private get;
			set;
		}
		public void AddSeqConnection(DsSeqConnection seqCon)
		{
			if (this.seqConnectionAdded != null)
			{
				this.seqConnectionAdded(seqCon);
			}
		}
		public void AddSeqConnectionAndPushUndoStack(DsSeqConnection seqCon)
		{
			SeqConnectionCreateOperation operation = new SeqConnectionCreateOperation(seqCon, this, this.ComponentManager.ComponentCollection, this.SeqConnectionCollection);
			this.AddSeqConnection(seqCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		public void RemoveSeqConnection(DsSeqConnection seqCon)
		{
			if (this.seqConnectionRemoved != null)
			{
				this.seqConnectionRemoved(seqCon);
			}
			seqCon.Remove();
			this.CanvasManager.SeqConnectionCollection.Remove(seqCon);
		}
		public void RemoveSeqConnectionAndPushUndoStack(DsSeqConnection seqCon)
		{
			SeqConnectionDeleteOperation operation = new SeqConnectionDeleteOperation(this, this.ComponentManager.ComponentCollection, this.SeqConnectionCollection, seqCon);
			this.RemoveSeqConnection(seqCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		public DsSeqConnection Connect(DsToPort toPort, DsFromPort fromPort)
		{
			return DsComponentConnectionUtils.ConnectForSeq(toPort, fromPort);
		}
		public bool Contains(DsSeqConnection seqCon)
		{
			return this.SeqConnectionCollection.Contains(seqCon);
		}
		public void Clear()
		{
			this.SeqConnectionCollection.Clear();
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
