/*
 * Groups several operations into one BaseOperation so they are undone or redone as a unit.
 * Operations are pushed onto a stack, and Undo and Redo each pop until the stack is empty. As a
 * result the most recently pushed operation runs first, and the set is empty afterwards.
 */
using System.Collections.Generic;
using System.Reflection;
using Brarimex.Utility.Log;

namespace Brarimex.EditorDev.Operation
{
	public class OperationSet : BaseOperation
	{
		private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Enumerating a Stack yields the top first, so this lists the most recently pushed
		/// operation first.
		/// </summary>
		public IEnumerable<BaseOperation> OperationList
		{
			get { return operationList; }
		}

		private Stack<BaseOperation> operationList = new Stack<BaseOperation>();

		/// <summary>
		/// Pop order reverses push order. After Push(A) then Push(B), Undo calls B.Undo and then
		/// A.Undo.
		/// </summary>
		public virtual void Undo()
		{
			while (operationList.Count != 0)
			{
				var op = operationList.Pop();
				op.Undo();
			}
		}

		public virtual void Redo()
		{
			while (operationList.Count != 0)
			{
				var op = operationList.Pop();
				op.Redo();
			}
		}

		public virtual string GetName()
		{
			return "OperationSet";
		}

		public virtual string GetDetail()
		{
			return "";
		}

		public void Push(BaseOperation op)
		{
			operationList.Push(op);
		}
	}
}
