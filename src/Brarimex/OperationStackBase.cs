/*
 * Gathers operations into groups so that each group is undone and redone as a single step. Push
 * adds an operation to a pending OperationSet. Flush moves that pending set onto a stack as one
 * entry and starts a new empty set. Pop takes the newest entry off the stack, and Clear discards
 * both the stack and the pending set. Each of these raises its matching event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.EditorDev.Operation;

/// <summary>
/// 操作を積み重ねて、一気にundo, redoするのに利用するクラス
/// 複数の操作を出来る限り1つの操作として見せる必要がある場合に利用する
/// </summary>
public abstract class OperationStackBase : OperationStack
{
    /// <summary>
    /// undo_stackをクリアした時に呼ばれるイベント
    /// </summary>
    public event Action Cleared;

    /// <summary>
    /// 操作をundo_stackにpushした時に呼ばれるイベント
    /// </summary>
    public event Action Pushed;

    /// <summary>
    /// undo_redo_stackをpopした時に呼ばれるイベント
    /// </summary>
    public event Action Poped;

    /// <summary>
    /// undo_stackを累積させた操作リストをpushした時に呼ばれるイベント
    /// (このイベントが呼び出された時は1つ以上操作が積み重なった時)
    /// </summary>
    public event Action Flushed;

    /// <summary>
    /// Completed groups sit in undo_redo_stack, newest on top; operations pushed since the last
    /// Flush are held in undo_stack.
    /// </summary>
    private Stack<OperationSet> undo_redo_stack = new Stack<OperationSet>();
    private OperationSet undo_stack = new OperationSet();

    #region 操作リスト
    /// <summary>
    /// undo redoできる操作リストを取得する
    /// </summary>
    public IEnumerable<BaseOperation> OperationList { get { return undo_redo_stack; } }
    #endregion

    #region クリア
    /// <summary>
    /// undo redoの操作リストをクリアする.
    /// </summary>
    public void Clear()
    {
        undo_redo_stack.Clear();
        undo_stack = new OperationSet();
        if (Cleared != null)
        {
            Cleared();
        }
    }
    #endregion

    #region push操作
    /// <summary>
    /// 操作をundo stackに追加する
    /// flushメソッドを呼んでundo redo stackにpushすることはない
    /// </summary>
    public virtual void Push(BaseOperation op)
    {
        undo_stack.Push(op);
        if (Pushed != null)
        {
            Pushed();
        }
    }

    /// <summary>
    /// undoリストをスタックにpushする
    /// </summary>
    public virtual void Flush()
    {
        // An empty pending set is not pushed and Flushed is not raised. For example, after
        // Push(a), Push(b), Flush(), the stack gains one entry holding a and b, and a second
        // Flush() does nothing.
        if (undo_stack.OperationList.Count() > 0)
        {
            undo_redo_stack.Push(undo_stack);
            undo_stack = new OperationSet();
            if (Flushed != null)
            {
                Flushed();
            }
        }
    }

    /// <summary>
    /// 任意の変更リストをundoリストに追加して、1つの変更として変更リストに登録する
    /// </summary>
    public void Flush(OperationSet set)
    {
        // Each operation goes through the virtual Push, so subclass logging runs and Pushed fires
        // once per operation; anything already pending before this call ends up in the same entry
        // as the operations from set.
        foreach (var op in set.OperationList)
        {
            Push(op);
        }
        Flush();
    }
    #endregion

    #region pop操作 / undo
    /// <summary>
    /// 操作をundo redo stackから取出す
    /// </summary>
    public OperationSet Pop()
    {
        // Stack.Pop throws InvalidOperationException when no entry has been flushed; the pending
        // set is not affected by Pop.
        var op = undo_redo_stack.Pop();
        if (Poped != null)
        {
            Poped();
        }
        return op;
    }
    #endregion
}
