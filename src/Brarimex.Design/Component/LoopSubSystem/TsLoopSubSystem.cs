/*
 * Runs its child tasks once per element of the data produced by its loop-input children and
 * collects every pass's output values into the output children. At creation, input and output data
 * store GUIDs are stored by position. InitializeExecution registers those stores with DataManager
 * and initializes the children, and FinalizeExecution removes the stores again; each of these may
 * be called only once. Execute sorts the children by kind, then ExecuteInternal runs inputs and
 * loop inputs, slices the loop data one index at a time for the other tasks, buffers what lands in
 * the outputs' lists, and refills those lists before running the outputs. Finalization of the
 * executer is locked for the whole run, and every child is finalized afterwards even if a child
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.Input;
using Brarimex.Design.Component.LoopInput;
using Brarimex.Design.Component.Output;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;
using Brarimex.Task.Function.Execute;
using Brarimex.Task.Function.Finalize;
using Brarimex.Task.Function.Initialize;

namespace Brarimex.Design.Component.LoopSubSystem
{
    /// <summary>
    /// A subsystem task whose other (non input/output) children are re-executed once per loop-input
    /// element, with results gathered across iterations.
    /// </summary>
    public class TsLoopSubSystem : TsTaskImpl
    {
        private static readonly Brarimex.Utility.Log.Logger _logger =
            Brarimex.Utility.Log.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// このサブシステムを解釈するタスクを生成するタスクです。
        /// </summary>
        private Brarimex.Task.Function.Create.TsCreateFunction _createFunction;

        /// <summary>
        /// サブシステムが初期化済みかどうかを表すブール値です。
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// サブシステムが終了済みかどうかを表すブール値です。
        /// </summary>
        private bool _isFinalized;

        /// <summary>
        /// 引数で指定したパスからサブシステムを読み込みます。
        /// </summary>
        /// <param name="definitionPath">サブシステムの定義のパスです。</param> 
        /// <param name="inputDataStoreGuidList">このサブシステムのタスクが入力に用いるデータが格納されているデータ保管庫のGUIDのリストです。</param>
        /// <param name="outputDataStoreGuidList">このサブシステムのタスクが出力に用いるデータが格納されているデータ保管庫のGUIDのリストです。</param>
        /// <param name="createFunc">このサブシステムを解釈するタスクを生成するタスクです。</param>
        public TsLoopSubSystem(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList, TsCreateFunction createFunc)
            : base(definitionPath)
        {
            // このサブシステムが入力に用いるデータのデータ保管庫のGUIDを設定します。
            List<TsDataStoreGuid> inputDataStoreGuids = inputDataStoreGuidList.ToList();
            // The position in the enumerable becomes the slot index, so the order of the GUIDs
            // given decides which input slot each store is bound to.
            for (int i = 0; i < inputDataStoreGuids.Count; i++)
            {
                this.SetInputDataStoreGuid(i, inputDataStoreGuids[i]);
            }

            // このサブシステムが出力に用いるデータのデータ保管庫のGUIDを設定します。
            List<TsDataStoreGuid> outputDataStoreGuids = outputDataStoreGuidList.ToList();
            for (int i = 0; i < outputDataStoreGuids.Count; i++)
            {
                this.SetOutputDataStoreGuid(i, outputDataStoreGuids[i]);
            }

            // このサブシステムを解釈するタスクを生成するタスクを設定します。
            this._createFunction = createFunc;
        }

        /// <summary>
        /// このサブシステムの実行を開始します。
        /// </summary>
        public override void InitializeExecution()
        {
            // The flag is set before any work is done, so a second call throws even if the first
            // call failed partway through.
            if (this._isInitialized) throw new TsAlreadyInitializedException(this.DefinitionPath);

            // サブシステムを初期化済みにします。
            this._isInitialized = true;

            // このサブシステムの入力の処理の実行を開始します。
            this.InitializeExecutionForInput();

            // このサブシステムの子タスクの実行を開始します。
            this.ChildTaskList.ForEach(task => this.InitializeExecutionSafetyly(task));

            // このサブシステムの出力の処理の実行を開始します。
            this.InitializeExecutionForOutput();
        }

        /// <summary>
        /// このサブシステムの実行を終了します。
        /// </summary>
        public override void FinalizeExecution()
        {
            // Same once-only rule as InitializeExecution; input stores are removed before output
            // stores, the same order in which they were added.
            if (this._isFinalized) throw new TsAlreadyFinalizedException(this.DefinitionPath);

            // サブシステムを終了済みにします。
            this._isFinalized = true;

            // このサブシステムの入力の処理を終了します。
            this.FinalizeExecutionForInput();

            // このサブシステムの出力の処理を終了します。
            this.FinalizeExecutionForOutput();
        }

        /// <summary>
        /// このサブシステムを実行します。
        /// </summary>
        public override void Execute()
        {
            // Children are split by kind because ExecuteInternal treats each group differently:
            // inputs run once, loop inputs feed the loop, others run per element, and outputs run
            // once at the end.
            List<TsInput> inputList = new List<TsInput>();
            List<TsLoopInput> loopInputList = new List<TsLoopInput>();
            List<TsOutput> outputList = new List<TsOutput>();
            List<TsTask> otherList = new List<TsTask>();

            // Finalization stays locked while children execute and is unlocked in the finally
            // block below, whether ExecuteInternal returns or throws.
            this.Executer.LockFinalization();

            // 子タスクをタスクの種類で分類し、入力、ループ入力、出力、その他でリストを作る。
            foreach (var task in this.ChildTaskList)
            {
                // 入力クラスのタスクと判定された場合、入力クラスのリストに追加する。
                if (task is TsInput)
                {
                    // The checks run in this order, so a child that matches more than one of these
                    // types goes into the first list it matches.
                    inputList.Add(task as TsInput);
                }
                // ループ入力クラスのタスクと判定された場合、ループ入力クラスのリストに追加する。
                else if (task is TsLoopInput)
                {
                    loopInputList.Add(task as TsLoopInput);
                }
                // 出力クラスのタスクと判定された場合、出力クラスのリストに追加する。
                else if (task is TsOutput)
                {
                    outputList.Add(task as TsOutput);
                }
                // それ以外のクラスのタスクであった場合、その他クラスのリストに追加する。
                else
                {
                    otherList.Add(task);
                }
            }

            // The finally block makes sure the lock is released and every group of children is
            // finalized, even when a child task throws during execution.
            try
            {
                this.ExecuteInternal(inputList, loopInputList, outputList, otherList);
            }
            finally
            {
                this.Executer.UnlockFinalization();
                inputList.ForEach(task => this.FinalizeExecutionSafetyly(task));
                loopInputList.ForEach(task => this.FinalizeExecutionSafetyly(task));
                // Other tasks are finalized depth-first, including all their descendants, while
                // the other groups finalize only the task itself.
                otherList.ForEach(task => FinalizeExecutionInInternalSafetyly(task));
                outputList.ForEach(task => this.FinalizeExecutionSafetyly(task));
            }
        }

        /// <summary>
        /// このサブシステムの入力の処理を初期化する。
        /// </summary>
        protected virtual void InitializeExecutionForInput()
        {
            // Each input data store is registered under this subsystem's definition path;
            // FinalizeExecutionForInput later removes it by the same GUID and path.
            for (int i = 0; i < this.InputLength; i++)
            {
                var dataStore = this.GetInputDataStore(i);
                this.DataManager.AddDataStore(dataStore, this.DefinitionPath);
            }
        }

        /// <summary>
        /// このサブシステムの出力の処理を初期化する。
        /// </summary>
        protected virtual void InitializeExecutionForOutput()
        {
            for (int i = 0; i < this.OutputLength; i++)
            {
                var dataStore = this.GetOutputDataStore(i);
                this.DataManager.AddDataStore(dataStore, this.DefinitionPath);
            }
        }

        /// <summary>
        /// このサブシステムの入力の処理を終了する。
        /// </summary>
        protected virtual void FinalizeExecutionForInput()
        {
            for (int i = 0; i < this.InputLength; i++)
            {
                var dataStoreGuid = this.GetInputDataStoreGuid(i);
                this.DataManager.RemoveDataStore(dataStoreGuid, this.DefinitionPath);
            }
        }

        /// <summary>
        /// このサブシステムの出力の処理を終了する。
        /// </summary>
        protected virtual void FinalizeExecutionForOutput()
        {
            for (int i = 0; i < this.OutputLength; i++)
            {
                var dataStoreGuid = this.GetOutputDataStoreGuid(i);
                this.DataManager.RemoveDataStore(dataStoreGuid, this.DefinitionPath);
            }
        }

        /// <summary>
        /// データ格納庫の数だけ空のバッファを作成
        /// </summary>
        /// <param name="inDataStoreList">データ格納庫のリストです。</param>
        private static List<List<object>> CreateDataBufferList(List<TsDataList> inDataStoreList)
        {
            // Buffer i pairs with data list i, so the buffer list must be built from the same list
            // it is later copied to and from.
            var buf = new List<List<object>>();
            for (int i = 0; i < inDataStoreList.Count; i++)
                buf.Add(new List<object>());
            return buf;
        }

        /// <summary>
        /// 出力のデータ格納庫のリストを作成
        /// </summary>
        /// <param name="outList">出力のリストです。</param>
        private static List<TsDataList> CreateDataCopyList(List<TsOutput> outList)
        {
            // These are the output tasks' own InputDataList objects, not copies, so clearing or
            // adding to them changes what the outputs will read.
            var buf = new List<TsDataList>();

            foreach (var output in outList)
                buf.Add(output.InputDataList);

            return buf;
        }

        /// <summary>
        /// ループ入力のデータ数を取得
        /// </summary>
        /// <param name="loopInputList">ループ入力のリストです。</param>
        private static int GetNum(List<TsLoopInput> loopInputList)
        {
            // Returns the count of the last loop input's list, or 0 when there are no loop inputs.
            // CreateDataCopyList has already made sure every list has the same count, so the last
            // one stands for all of them.
            int count = 0;

            foreach (var loopInput in loopInputList)
                count = loopInput.OutputDataList.Count;

            return count;
        }

        /// <summary>
        /// データ格納庫の内容を出力バッファにコピー
        /// </summary>
        /// <param name="inDataStoreList">コピー元のデータ格納庫のリストです。</param>
        /// <param name="outBufferList">コピー先のバッファのリストです。</param>
        private static void CopyToBuffer(List<TsDataList> inDataStoreList, List<List<object>> outBufferList)
        {
            for (int i = 0; i < inDataStoreList.Count; i++)
            {
                for (int j = 0; j < inDataStoreList[i].Count; j++)
                {
                    // Values are appended, so calling this once per iteration piles up every
                    // iteration's results in order in the same buffer.
                    outBufferList[i].Add(inDataStoreList[i].GetObjectValue(j));
                }
            }
        }

        /// <summary>
        /// バッファの内容をデータ格納庫にコピー
        /// </summary>
        /// <param name="inBufferList">コピー元のバッファのリストです。</param>
        /// <param name="outDataStoreList">コピー先のデータ格納庫のリストです。</param>
        private static void CopyToDataList(List<List<object>> inBufferList, List<TsDataList> outDataStoreList)
        {
            for (int i = 0; i < inBufferList.Count; i++)
            {
                for (int j = 0; j < inBufferList[i].Count; j++)
                {
                    // Appends without clearing; ExecuteInternal clears the target lists first so
                    // they end up holding exactly the buffered values.
                    outDataStoreList[i].AddObjectValue(inBufferList[i][j]);
                }
            }
        }

        /// <summary>
        /// バッファの内容をデータ格納庫にコピー
        /// </summary>
        /// <param name="inBufferList">コピー元のバッファのリストです。</param>
        /// <param name="outDataStoreList">コピー先のデータ格納庫のリストです。</param>
        private static void CopyToDataList(List<List<object>> inBufferList, List<TsDataList> outDataStoreList, int index)
        {
            for (int i = 0; i < inBufferList.Count; i++)
            {
                // Each loop-input list is reduced to a single element: with buffers [a,b,c] and
                // [x,y,z] and index 1, the two lists become [b] and [y]. This overwrites the loop
                // inputs' own data, which is why CopyToBuffer saved the full contents beforehand.
                outDataStoreList[i].ClearValueList();
                outDataStoreList[i].AddObjectValue(inBufferList[i][index]);
            }
        }

        /// <summary>
        /// ループ入力のデータ格納庫のリストを作成し、データ数が揃っているか確認
        /// </summary>
        /// <param name="inLoopInputList">ループ入力のリストです。</param>
        private List<TsDataList> CreateDataCopyList(List<TsLoopInput> inLoopInputList)
        {
            // The lists collected are the loop inputs' own OutputDataList objects, which the loop
            // later overwrites element by element.
            var buf = new List<TsDataList>();

            foreach (var loopInput in inLoopInputList)
                buf.Add(loopInput.OutputDataList);

            // -1 marks that no list has been seen yet; the first list sets the expected count, and
            // any later list of a different length throws. With no loop inputs, nothing is checked
            // and an empty list is returned.
            int count = -1;
            foreach (var dataBufList in buf)
            {
                if (count != -1 && dataBufList.Count != count)
                {
                    throw new TsInputDataInvalidLengthException(this.DefinitionPath, "__FUNCTION__");
                }
                count = dataBufList.Count;
            }

            return buf;
        }

        /// <summary>
        /// このサブシステムに含まれるタスクを終了する。
        /// </summary>
        /// <param name="task">終了するタスクです。</param>
        private void FinalizeExecutionInInternalSafetyly(TsTask task)
        {
            // Children are finalized before their parent (post-order), so a task's descendants are
            // finalized first.
            foreach (var childTask in task.ChildTaskList)
            {
                this.FinalizeExecutionInInternalSafetyly(childTask);
            }

            // タスクを終了する。
            this.Executer.FinalizeExecution(task);
        }

        /// <summary>
        /// このサブシステムを実行します。
        /// </summary>
        private void ExecuteInternal(List<TsInput> inputList, List<TsLoopInput> loopInputList, List<TsOutput> outputList, List<TsTask> otherList)
        {
            // すべての入力を実行する。
            inputList.ForEach(task => this.ExecuteSafetyly(task));

            // すべてのループ入力を実行する。
            loopInputList.ForEach(task => this.ExecuteSafetyly(task));

            // 入力側のデータ格納庫のリスト
            var inDataStoreList = this.CreateDataCopyList(loopInputList);
            // 出力側のデータ格納庫のリスト
            var outDataStoreList = CreateDataCopyList(outputList);
            // 入力側のバッファリスト
            var inBufferList = CreateDataBufferList(inDataStoreList);
            // 出力側のバッファリスト
            var outBufferList = CreateDataBufferList(outDataStoreList);

            // ループ入力のデータ格納庫を入力側のバッファにコピー
            CopyToBuffer(inDataStoreList, inBufferList);

            // ループ入力のデータ数
            int dataLength = GetNum(loopInputList);
            // When there is no loop data (no loop inputs, or empty ones), the other tasks run just
            // once and whatever they put into the output lists is buffered. Otherwise they run
            // once per index; for example, 3 elements with an output that gets one value per pass
            // leave that output's buffer with 3 values. In both cases the output lists are then
            // cleared and refilled from the buffers before the outputs execute.
            if (dataLength == 0)
            {
                // その他のタスクをすべて実行する。
                otherList.ForEach(task => this.ExecuteSafetyly(task));

                // 出力側のデータ格納庫を出力側のバッファにコピー
                CopyToBuffer(outDataStoreList, outBufferList);
            }
            else
            {
                // ループ入力のデータ数だけ
                for (int i = 0; i < dataLength; i++)
                {
                    // Each pass clears the output lists first, so the buffer receives only this
                    // pass's results and not values left over from earlier passes.
                    Console.WriteLine("");

                    // 出力側のデータ格納庫をクリア
                    outDataStoreList.ForEach(list => list.ClearValueList());

                    // 入力側のバッファから指定したインデックスのデータを入力側のデータ格納庫にコピー
                    CopyToDataList(inBufferList, inDataStoreList, i);

                    // その他のタスクを更新する。
                    otherList.ForEach(task => this.ExecuteSafetyly(task));

                    // 出力側のデータ格納庫を出力側のバッファにコピー
                    CopyToBuffer(outDataStoreList, outBufferList);

                    Console.WriteLine("");
                }
            }

            // 出力側のデータ格納庫をクリアする。
            outDataStoreList.ForEach(list => list.ClearValueList());

            // 出力側のバッファを出力側のデータ格納庫にコピー
            CopyToDataList(outBufferList, outDataStoreList);

            // すべての出力を更新する。
            outputList.ForEach(task => this.ExecuteSafetyly(task));
        }

        /// <summary>
        /// 子タスクの実行を初期化する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void InitializeExecutionSafetyly(TsTask task)
        {
            // Initialization of each child goes through Executer rather than being called on the
            // task directly.
            this.Executer.InitializeExecution(task);
        }

        /// <summary>
        /// 子タスクの実行を終了する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void FinalizeExecutionSafetyly(TsInput task)
        {
            // The overloads for each task kind all forward to Executer.FinalizeExecution; the
            // overload used is chosen by the static type of the list the call comes from.
            this.Executer.FinalizeExecution(task);
        }

        /// <summary>
        /// 子タスクの実行を終了する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void FinalizeExecutionSafetyly(TsLoopInput task)
        {
            this.Executer.FinalizeExecution(task);
        }

        /// <summary>
        /// 子タスクの実行を終了する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void FinalizeExecutionSafetyly(TsOutput task)
        {
            this.Executer.FinalizeExecution(task);
        }

        /// <summary>
        /// 子タスクを実行する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void ExecuteSafetyly(TsInput task)
        {
            // As with finalization, the execute overloads differ only in parameter type and all
            // forward to Executer.Execute.
            this.Executer.Execute(task);
        }

        /// <summary>
        /// 子タスクを実行する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void ExecuteSafetyly(TsLoopInput task)
        {
            this.Executer.Execute(task);
        }

        /// <summary>
        /// 子タスクを実行する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void ExecuteSafetyly(TsTask task)
        {
            this.Executer.Execute(task);
        }

        /// <summary>
        /// 子タスクを実行する。
        /// </summary>
        /// <param name="task">子タスクです。</param>
        private void ExecuteSafetyly(TsOutput task)
        {
            this.Executer.Execute(task);
        }
    }
}
