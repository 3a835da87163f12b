/*
 * Undo-side operation stack that holds every applied change for undo and redo. It adds
 * PushAndClearRedoStack, which empties the linked redo stack before pushing, so a new edit made
 * after an undo discards the redo history. The plain Push keeps the redo stack, for cases where
 * operations are moved back without starting a new edit.
 */
using System.Reflection;
using Brarimex.EditorDev.Operation;
using Brarimex.Utility.Log;

namespace Brarimex.Editor.Operation
{
    /// <summary>
    ///     加えた変更をすべて保持し、undoとredoを可能にするためのクラス
    /// </summary>
    internal class OperationUndoStackImpl : OperationStackBase, OperationUndoStack, OperationStack
    {
        private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///     redo用の操作スタック
        ///     redoリストをクリアするのに利用する
        /// </summary>
        public OperationStack OperationRedoStack { private get; set; }

        /// <summary>
        ///     指定した操作をStack上に追加する.
        ///     Stack上にあった一番上のredoをした時に利用できる操作は削除する
        /// </summary>
        /// <param name="op">変更を表す操作</param>
        public void PushAndClearRedoStack(BaseOperation op)
        {
            Logger.Debug(StringDecoder.tu("pOZ\\IVUZKF") + op.GetName() + op);
            // OperationRedoStack must be set before this method runs. Clearing it raises that
            // stack's Cleared event, and this happens before the new operation is pushed.
            OperationRedoStack.Clear();
            base.Push(op);
        }

        /// <summary>
        ///     指定した操作をStack上に追加する.
        /// </summary>
        /// <param name="op">変更を表す操作</param>
        public override void Push(BaseOperation op)
        {
            // Unlike PushAndClearRedoStack, this leaves the redo stack untouched.
            Logger.Debug(StringDecoder.tu("pOZ\\IVUZKF") + op.GetName() + op);
            base.Push(op);
        }
    }
}
