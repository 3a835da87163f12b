/*
 * Redo-side operation stack whose Push writes a debug line with the operation's name and string
 * form before adding it to the pending set in OperationStackBase.
 */
using System.Reflection;
using Brarimex.EditorDev.Operation;
using Brarimex.Utility.Log;

namespace Brarimex.Editor.Operation
{
    /// <summary>
    ///     変更リストのうち、1つ戻した変更リストの状態で編集した時に、redoが有効な状態になる事を制御するクラス
    /// </summary>
    internal class OperationRedoStackImpl : OperationStackBase, OperationRedoStack, OperationStack
    {
        private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///     指定した操作を、redoの状態の操作リストに追加する
        /// </summary>
        /// <param name="op">変更を表す操作</param>
        public override void Push(BaseOperation op)
        {
            // The log line is the fixed prefix, then GetName, then the operation's ToString; the
            // operation is still only pending after this call and needs a Flush to become one
            // undoable entry.
            Logger.Debug(StringDecoder.tu("pOZ\\AKF") + op.GetName() + op);
            base.Push(op);
        }
    }
}
