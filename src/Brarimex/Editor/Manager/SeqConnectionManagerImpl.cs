/*
 * Manages sequence connections between to and from ports. Adding raises SeqConnectionAdded, while
 * removing raises SeqConnectionRemoved, detaches the connection and drops it from the canvas
 * manager's collection. The undo variants build an operation, perform the change, then push it and
 * clear the redo history. The connection collection comes from the injected DsCollection.
 * ValidateProperty reports whether DsCollection, CanvasManager and OperationUndoStack are set. The
 * undo variants also read ComponentManager.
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
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;
namespace Brarimex.Editor.Manager
{
	public class SeqConnectionManagerImpl : SeqConnectionManager
	{
		public event Action<DsSeqConnection> SeqConnectionAdded;
		public event Action<DsSeqConnection> SeqConnectionRemoved;
		public event Action Cleared;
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
		/// <summary>
		/// Its only effect is raising SeqConnectionAdded. With no subscribers the call does
		/// nothing.
		/// </summary>
		public void AddSeqConnection(DsSeqConnection seqCon)
		{
			if (this.SeqConnectionAdded != null)
			{
				this.SeqConnectionAdded(seqCon);
			}
		}
		public void AddSeqConnectionAndPushUndoStack(DsSeqConnection seqCon)
		{
			// The create operation takes the connection as its first argument, while the delete
			// operation below takes it last. The push happens only after the add succeeds.
			SeqConnectionCreateOperation operation = new SeqConnectionCreateOperation(seqCon, this, this.ComponentManager.ComponentCollection, this.SeqConnectionCollection);
			this.AddSeqConnection(seqCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		/// <summary>
		/// Subscribers hear of the removal before seqCon.Remove() runs. The canvas manager's
		/// collection is cleaned last.
		/// </summary>
		public void RemoveSeqConnection(DsSeqConnection seqCon)
		{
			if (this.SeqConnectionRemoved != null)
			{
				this.SeqConnectionRemoved(seqCon);
			}
			seqCon.Remove();
			this.CanvasManager.SeqConnectionCollection.Remove(seqCon);
		}
		public void RemoveSeqConnectionAndPushUndoStack(DsSeqConnection seqCon)
		{
			// If the removal throws, the operation is never pushed and the redo stack stays
			// intact.
			SeqConnectionDeleteOperation operation = new SeqConnectionDeleteOperation(this, this.ComponentManager.ComponentCollection, this.SeqConnectionCollection, seqCon);
			this.RemoveSeqConnection(seqCon);
			this.OperationUndoStack.PushAndClearRedoStack(operation);
		}
		/// <summary>
		/// The port order is to-port then from-port. The result is neither announced nor put on the
		/// undo stack.
		/// </summary>
		public DsSeqConnection Connect(DsToPort toPort, DsFromPort fromPort)
		{
			return DsComponentConnectionUtils.ConnectForSeq(toPort, fromPort);
		}
		public bool Contains(DsSeqConnection seqCon)
		{
			return this.SeqConnectionCollection.Contains(seqCon);
		}
		/// <summary>
		/// The collection is emptied before Cleared fires. No SeqConnectionRemoved events are
		/// raised and nothing is pushed for undo.
		/// </summary>
		public void Clear()
		{
			this.SeqConnectionCollection.Clear();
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
