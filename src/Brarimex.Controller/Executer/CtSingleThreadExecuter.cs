/*
 * Runs a tree of DsComponent objects, each paired with the TsTask it returns from GetTask, on the
 * calling thread. The constructor walks the tree depth-first with siblings in Sequence order. It
 * records every component's task in one dictionary and gives each parent task its ordered
 * ChildTaskList. Execute starts at the root. A root or subsystem component version-checks and
 * initializes its children, runs its own task, then finalizes those children. The public TsTask
 * overloads find the owning component by reference and run one phase for it, honoring the Cancel
 * flag and, for finalization, the lock count. Any failure marks the component IsError, is logged
 * once, and travels upward as DsThroughException until the top-level Execute logs it and stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Brarimex.Core;
using Brarimex.Utility;
using Brarimex.Utility.Log;
using Brarimex.Task.Base;
using Brarimex.Task.Executer;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Design.Component.Base;
using Brarimex.Design.ExceptionEx;

namespace Brarimex.Controller.Executer
{
	/// <summary>
	/// DsApplicationを実行するクラス
	/// </summary>
	public class CtSingleThreadExecuter : TsExecuter
	{
		#region フィールド

        /// <summary>
        /// Class-wide logger taken from the declaring type; every error and cancel path writes here
        /// as well as to the optional eventLogWrite callback.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Number of outstanding LockFinalization calls; while it is above zero,
		/// FinalizeExecution(TsTask) returns without doing anything.
		/// </summary>
		private int lockCount;
		private DsComponent rootComponent;
		/// <summary>
		/// Snapshot of the root's direct children sorted by Sequence, taken once in the
		/// constructor.
		/// </summary>
		private List<DsComponent> childComponentList;
		private TsDataManager dataManager;
		/// <summary>
		/// Maps every component in the tree, root included, to its task; a child whose GetTask
		/// returned null is still stored, with a null value.
		/// </summary>
		private Dictionary<DsComponent, TsTask> taskList = new Dictionary<DsComponent, TsTask>();
		/// <summary>
		/// Handed to each child task as its ExecutionLogWrite; may be null when the two-argument
		/// constructor is used.
		/// </summary>
		private Action<LogLevel, string> executionLogWrite;
		/// <summary>
		/// Receives component path, level, event id and message; every writer checks it for null
		/// first.
		/// </summary>
		private Action<string, LogLevel, EventId, string> eventLogWrite;
		/// <summary>
		/// Actions queued through AddMainThreadActionList; nothing in this class invokes them.
		/// </summary>
		private List<Action> mainThreadActionList = new List<Action>();

		#endregion
		
        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CtSingleThreadExecuter(DsComponent rootComponent, TsDataManager dataManager,
                                      Action<LogLevel, string> executionLogWrite,
                                      Action<string, LogLevel, EventId, string> eventLogWrite)
        {
            // Both must be non-null; the two log callbacks are allowed to be null.
            ArgumentCheckUtils.Check(rootComponent, "rootComponent");
            ArgumentCheckUtils.Check(dataManager, "dataManager");

            //メンバを初期化する
            this.rootComponent = rootComponent;
            this.dataManager = dataManager;
            this.childComponentList = rootComponent.ChildComponentList.ToList();
            this.executionLogWrite = executionLogWrite;
            this.eventLogWrite = eventLogWrite;
            this.Sort(this.childComponentList);
            //コマンドリストを生成する
            this.taskList.Add(rootComponent, rootComponent.GetTask());
            // A component appearing twice in the tree makes Dictionary.Add throw, so construction
            // fails.
            this.CreateChildCommandListAsRecursive(rootComponent);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CtSingleThreadExecuter(DsComponent rootComponent, TsDataManager dataManager)
            : this(rootComponent, dataManager, null, null)
        {
        }

        #endregion
        
		#region プロパティ

        /// <summary>
        /// 実行を中止するかどうかのフラグを取得または設定する
        /// </summary>
		public bool Cancel { get; set; }

        /// <summary>
        /// 実行を中止した時のログ出力を一度でも行ったかどうかのフラグを取得または設定する
        /// </summary>
        public bool CancelLogOutput { get; set; }

        /// <summary>
        /// メインスレッドで実行するアクションのリストを取得する
        /// </summary>
        public IEnumerable<Action> MainThreadActionList
        {
            // Returns the live list, so callers see actions added later.
            get { return this.mainThreadActionList; }
        }

		#endregion
		#region パブリック・メソッド
		/// <summary>
		/// アプリケーションを実行する
		/// </summary>
		public void Execute()
		{
		    try
		    {
                //ルートコンポーネントを実行する
                var task = this.taskList[this.rootComponent];
                // Failures below arrive as DsThroughException after being logged where they arose;
                // the catch swallows them, so this overload never throws to its caller.
                this.Execute_Internal(this.rootComponent, task);
		    }
		    catch (Exception ex)
		    {
                //ルート以外のコンポーネントの実行が完了していればここに来るはずがないので
                //ここでは例外をログ出力するに留める。
		        Logger.Error(ex.Message, ex);
		    }
		}

		/// <summary>
		/// TsTaskの初期処理を実行する
		/// </summary>
		/// <param name="task"></param>
		public void InitializeExecution(TsTask task)
		{
			ArgumentCheckUtils.Check(task, "task");

			// Linear search by reference; only the first matching entry is initialized, and a task
			// not in the map is silently ignored.
			foreach (var pair in this.taskList) {
				if (pair.Value != task) {
					continue;
				}
                this.InitializeExecution(pair.Key, pair.Value);
				break;
			}
		}

		/// <summary>
		/// TsTaskの終了処理を実行する
		/// </summary>
		/// <param name="task"></param>
		public void FinalizeExecution(TsTask task)
		{
			ArgumentCheckUtils.Check(task, "task");
			// While locked, finalization is skipped outright, not deferred; UnlockFinalization
			// does not replay it.
			if (this.lockCount != 0) {
				return;
			}

			foreach (var pair in this.taskList) {
				if (pair.Value != task) {
					continue;
				}
                this.FinalizeExecution(pair.Key, pair.Value);
				break;
			}
		}

		/// <summary>
		/// TsTaskの実行処理を実行する
		/// </summary>
		/// <param name="task"></param>
		public void Execute(TsTask task)
		{
			ArgumentCheckUtils.Check(task, "task");

			// Same reference lookup as InitializeExecution; an unknown task does nothing.
			foreach (var pair in this.taskList) {
				if (pair.Value != task) {
					continue;
				}
                this.Execute_Internal(pair.Key, pair.Value);
				break;
			}
		}

        /// <summary>
        /// 終了処理をロックする
        /// </summary>
        public void LockFinalization()
        {
            this.lockCount++;
        }

        /// <summary>
        /// 終了処理のロックを解除する
        /// </summary>
        public void UnlockFinalization()
        {
            // Extra unlocks are ignored. Lock, unlock, unlock leaves the count at 0 rather than
            // -1.
            if (this.lockCount <= 0) {
                return;
            }
            this.lockCount--;
        }

        /// <summary>
        /// メインスレッドで実行するアクションを追加する
        /// </summary>
        /// <param name="action"></param>
        public void AddMainThreadActionList(Action action)
        {
            // Null actions are dropped; the same action may be added more than once.
            if (action == null) {
                return;
            }
            this.mainThreadActionList.Add(action);
        }

		#endregion

        #region プライベート・メソッド

		/// <summary>
		/// 子Component以外を指定して呼び出される初期処理
		/// </summary>
		private void InitializeExecution(
			DsComponent com, TsTask task)
		{
			// Silently does nothing for a missing component or task.
			if (com == null || task == null) {
				return;
			}

            // Initialization is the only phase that clears IsError, so a flag left by an earlier
            // run is reset here.
            com.IsError = false;

			try {
				// Checked before the start log, so a cancelled component never logs that it began.
				if (this.Cancel) {
					throw new TsCancelException(com.DefinitionPath);
				}
				
                this.WriteInitializeLog(com.DefinitionPath);
				// The data manager must be attached before task.InitializeExecution so the task
				// can use it.
				task.DataManager = this.dataManager;
				task.InitializeExecution();

                //初期化処理とスレッド処理の間に始動するスレッドがあるので
                //(DsTimerComponent.DsTimerComponentTrigger_Tick()など)、
                //出力型ピンの型の更新を行う。
                com.OutputDataConnectionList.ToList()
                    .ForEach(x => x.DataType = this.dataManager.GetDataType(x.DataStoreGuid));
			}
			catch (DsThroughException) {
                // Already logged at a deeper level; it is rethrown unchanged so each enclosing
                // component is marked IsError without writing the error again.
                com.IsError = true;
				throw;
			}
			catch (TsCancelException ex) {
                // Cancel logging happens at most once per executer through CancelLogOutput, then
                // the cancel continues upward wrapped like any other error.
                com.IsError = true;
				this.WriteInitializeCancelLog(com.DefinitionPath, ex);

				throw new DsThroughException(ex.Message, ex);
			}
			catch (TsException ex) {
                com.IsError = true;
                this.WriteInitializeErrorLog(com.DefinitionPath, ex);
				
				throw new DsThroughException(ex.Message, ex);
			}
			catch (DsException ex) {
                com.IsError = true;
                this.WriteInitializeErrorLog(com.DefinitionPath, ex);
                
                throw new DsThroughException(ex.Message, ex);
			}
			catch (Exception ex) {
                com.IsError = true;
				this.WriteInitializeErrorLog(com.DefinitionPath, ex);
				throw new DsThroughException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 子Component以外を指定して呼び出される終了処理
		/// </summary>
		private void FinalizeExecution
			(DsComponent com, TsTask task)
		{
			// Unlike initialization, this path does not reset IsError first.
			if (com == null || task == null) {
				return;
			}

			try {
				// A cancel raised here is logged under the Finalize event id.
				if (this.Cancel) {
					throw new TsCancelException(com.DefinitionPath);
				}
				
				this.WriteFinalizeLog(com.DefinitionPath);
				task.FinalizeExecution();
			}
			catch (DsThroughException) {
                com.IsError = true;
				throw;
			}
			catch (TsCancelException ex) {
                com.IsError = true;
                this.WriteFinalizeCancelLog(com.DefinitionPath, ex);
                throw new DsThroughException(ex.Message, ex);
			}
			catch (TsException ex) {
                com.IsError = true;
                this.WriteFinalizeErrorLog(com.DefinitionPath, ex);
				throw new DsThroughException(ex.Message, ex);
			}
			catch (DsException ex) {
                com.IsError = true;
                this.WriteFinalizeErrorLog(com.DefinitionPath, ex);
                throw new DsThroughException(ex.Message, ex);
			}
			catch (Exception ex) {
                com.IsError = true;
				this.WriteFinalizeErrorLog(com.DefinitionPath, ex);
				throw new DsThroughException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 子Component以外を指定して呼び出される実行処理
		/// </summary>
		private void Execute_Internal(DsComponent com, TsTask task)
		{
			try {
				if (this.Cancel) {
					throw new TsCancelException(com.DefinitionPath);
				}

                // Root and subsystem components drive their own children's lifecycle; any other
                // component just runs its task.
                if (com.IsRootSystem || com.IsSubSystem) {
                    this.Execute_Internal_RootSystemSubSystem(com, task);
                }
                else {
                    this.Execute_Internal_NormalComponent(com, task);
                }

                //実行処理での出力データ型の変更があった場合は接続情報を更新する
                foreach (var connectionInfo in com.ChildDataConnectionList) {
                    // The task may have changed output data types while running, so each child
                    // connection's type is reread from the data manager by its store GUID.
                    connectionInfo.DataType = this.dataManager.GetDataType(connectionInfo.DataStoreGuid);
                }
			}
			catch (DsThroughException) {
                com.IsError = true;
				throw;
			}
			catch (TsCancelException ex) {
                com.IsError = true;
                this.WriteExecuteCancelLog(com.DefinitionPath, ex);
                throw new DsThroughException(ex.Message, ex);
			}
			catch (TsException ex) {
                com.IsError = true;
                this.WriteExecuteErrorLog(com.DefinitionPath, ex);
                throw new DsThroughException(ex.Message, ex);
			}
			catch (DsException ex) {
                com.IsError = true;
                this.WriteExecuteErrorLog(com.DefinitionPath, ex);
                throw new DsThroughException(ex.Message, ex);
			}
			catch (Exception ex) {
                com.IsError = true;
				this.WriteExecuteErrorLog(com.DefinitionPath, ex);
                throw new DsThroughException(ex.Message, ex);
			}
		}

        /// <summary>
        /// RootSystemまたはSubSystemが引数com、およびtaskに指定された場合の実行処理
        /// </summary>
        private void Execute_Internal_RootSystemSubSystem(DsComponent com, TsTask task)
        {
            // Set here because the constructor gives Executer only to child tasks, never to the
            // root task.
            task.Executer = this;
            //Systemの子コンポーネントの初期処理を先に済ませる
            foreach (var childTask in task.ChildTaskList) {
                // Matches each child task to its component by reference, so children are
                // initialized in ChildTaskList order, which is the Sequence order fixed at
                // construction.
                foreach (var pair in this.taskList) {
                    if (childTask != pair.Value) {
                        continue;
                    }
                    
                    //バージョンに互換性がない場合
                    if (!pair.Key.CheckVersion()) {
                        // An incompatible child stops the whole system before anything runs. The
                        // DsThroughException is caught by Execute_Internal's pass-through handler,
                        // so the version error is logged only here.
                        pair.Key.IsError = true;
                        this.WriteVersionErrorLog(pair.Key.DefinitionPath);
                        throw new DsThroughException(new Exception());
                    }
                    
                    // This is the component's own InitializeExecution, not the private overload of
                    // the same name in this class.
                    pair.Key.InitializeExecution();
                }
            }

            this.WriteExecuteLog(com.DefinitionPath);

            // The measured milliseconds cover only task.Execute, not the child initialization
            // before it or the finalization after it.
            var elapsedTime = OneShotTimer.ElapsedMilliseconds(() =>{
                task.Execute();
            });
            
            if (com.IsSubSystem) {
                com.ElapsedTimeMs = elapsedTime.ToString();
            }
            else {
                com.ElapsedTimeMs = elapsedTime.ToString();
            }

            //Systemの子コンポーネントの終了処理を実行する
            foreach (var childTask in task.ChildTaskList) {
                // Runs only when task.Execute returned normally; an exception from the task skips
                // finalizing the children.
                foreach (var pair in this.taskList) {
                    if (childTask != pair.Value) {
                        continue;
                    }
                    pair.Key.FinalizeExecution();
                }
            }
        }

        /// <summary>
        /// RootSystem,SubSystemでない場合の実行処理
        /// </summary>
        private void Execute_Internal_NormalComponent(DsComponent com, TsTask task)
        {
            // Null input is ignored without logging or timing.
            if (com == null || task == null) {
                return;
            }
            
            this.WriteExecuteLog(com.DefinitionPath);
            var elapsedTime = OneShotTimer.ElapsedMilliseconds(() => {
                task.Execute();
            });
            // Stored as a string; for example, 15 ms becomes "15".
            com.ElapsedTimeMs = elapsedTime.ToString();
        }

		/// <summary>
		/// コンポーネントに所属する子コンポーネントのストアを作成する
		/// </summary>
		private void CreateChildCommandListAsRecursive(DsComponent com)
		{
			// Pre-order depth-first walk in which each child is registered before its own
			// children. A child with a null task is kept in taskList but left out of its parent's
			// ChildTaskList.
			var childTaskList = new List<TsTask>();

            var comList = com.ChildComponentList.ToList();
			this.Sort(comList);
			comList.ForEach(x => {
				var task = x.GetTask();
                if (task != null) {
                    // Log writer and executer are attached before recursing, so every non-null
                    // descendant task has them once the constructor finishes.
                    task.ExecutionLogWrite = this.executionLogWrite;
                    task.Executer = this;
                	childTaskList.Add(task);
                }
                this.taskList.Add(x, task);
                this.CreateChildCommandListAsRecursive(x);
			});
			// When the parent itself has no task, the collected child list is discarded.
			if (this.taskList[com] != null) {
				this.taskList[com].ChildTaskList = childTaskList;
			}
		}

        /// <summary>
        /// 子コンポーネントから再帰的にタスクリストを生成する
        /// </summary>
        /// <param name="com"></param>
        private void SetUpChildTaskListAsRecursive(DsComponent com)
        {
            // Builds the child list from tasks already registered, in ChildComponentList order
            // without sorting.
            var childTaskList = new List<TsTask>();

            com.ChildComponentList.ToList().ForEach(x =>
            {
                // The indexer throws KeyNotFoundException for a component that was never
                // registered.
                var task = this.taskList[x];
                if (task != null) {
                    childTaskList.Add(task);
                }
                this.CreateChildCommandListAsRecursive(x);
            });
            if (this.taskList[com] != null) {
                this.taskList[com].ChildTaskList = childTaskList;
            }
        }

		/// <summary>
		/// 子コンポーネントのストアリストを作成する
		/// </summary>
		private List<TsTask> CreateChildCommandList(DsComponent com)
		{
            // Sorted like the constructor's lists. Components missing from taskList are skipped,
            // but a registered component with a null task contributes a null entry.
            var resultList = new List<TsTask>();

            var comList = com.ChildComponentList.ToList();
            this.Sort(comList);

            comList.ForEach(x => {
                if (this.taskList.ContainsKey(x)) {
                    var task = taskList[x];
                    resultList.Add(task);
                }
            });
			return resultList;
		}

        /// <summary>
        /// 初期処理開始ログを出力する
        /// </summary>
        private void WriteInitializeLog(String path)
        {
            // Informational start events go only to the callback, never to Logger.
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.InformationOrHigher, EventId.Initialize,
                    "初期処理を開始します。");
            }
        }

        /// <summary>
        /// 終了処理開始ログを出力する
        /// </summary>
        private void WriteFinalizeLog(String path)
        {
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.InformationOrHigher, EventId.Finalize,
                    "終了処理を開始します。");
            }
        }

        /// <summary>
        /// 実行処理開始ログを出力する
        /// </summary>
        private void WriteExecuteLog(String path)
        {
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.InformationOrHigher, EventId.Execute,
                    "実行処理を開始します。");
            }
        }

        /// <summary>
        /// バージョン互換性エラー時のログを出力する
        /// </summary>
        private void WriteVersionErrorLog(String path)
        {
            // The same message goes to both Logger and the event callback.
            var message = "バージョンに互換性がありません。";

            Logger.Error(message);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.VersionError,
                    message);
            }
        }

        /// <summary>
        /// 初期処理エラー時のログを出力する
        /// </summary>
        private void WriteInitializeErrorLog(String path, Exception ex)
        {
            // The full exception goes to Logger, while the callback gets only a prefixed message
            // text.
            Logger.Error(ex.Message, ex);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.Initialize,
                    "初期処理でエラーが発生しました。" + ex.Message);
            }
        }

        /// <summary>
        /// 終了処理エラー時のログを出力する
        /// </summary>
        private void WriteFinalizeErrorLog(String path, Exception ex)
        {
            Logger.Error(ex.Message, ex);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.Finalize,
                    "終了処理でエラーが発生しました。" + ex.Message);
            }
        }

        /// <summary>
        /// 実行処理エラー時のログを出力する
        /// </summary>
        private void WriteExecuteErrorLog(String path, Exception ex)
        {
            Logger.Error(ex.Message, ex);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.Execute,
                    "実行処理でエラーが発生しました。" + ex.Message);
            }
        }

        /// <summary>
        /// 初期処理キャンセル時のログを出力する
        /// </summary>
        private void WriteInitializeCancelLog(String path, Exception ex)
        {
            //既に出力しているなら無視
            if (this.CancelLogOutput) {
                // Only the first cancel from any phase is logged; later cancels are wrapped and
                // rethrown silently.
                return;
            }
            // Set before writing. This class only ever sets it to true, so logging cancels again
            // depends on a caller resetting the public property.
            this.CancelLogOutput = true;

            Logger.Error(ex.Message, ex);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.Initialize, ex.Message);
            }
        }

        /// <summary>
        /// 終了処理キャンセル時のログを出力する
        /// </summary>
        private void WriteFinalizeCancelLog(String path, Exception ex)
        {
            //既に出力しているなら無視
            if (this.CancelLogOutput) {
                return;
            }
            this.CancelLogOutput = true;

            Logger.Error(ex.Message, ex);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.Finalize, ex.Message);
            }
        }

        /// <summary>
        /// 実行処理キャンセル時のログを出力する
        /// </summary>
        private void WriteExecuteCancelLog(String path, Exception ex)
        {
            //既に出力しているなら無視
            if (this.CancelLogOutput) {
                return;
            }
            this.CancelLogOutput = true;

            Logger.Error(ex.Message, ex);
            
            if(this.eventLogWrite != null) {
                this.eventLogWrite(path, LogLevel.Error, EventId.Execute, ex.Message);
            }
        }

		/// <summary>
		/// DsComponentを処理順番にソートする
		/// </summary>
		private void Sort(List<DsComponent> comList)
		{
			// Ascending by Sequence; for example, 3, 1, 2 becomes 1, 2, 3. List.Sort is not
			// stable, so components with equal Sequence may come out in any order.
			comList.Sort((a, b) => {
				return a.Sequence < b.Sequence ? -1
					: a.Sequence == b.Sequence ? 0
					: 1;
			});
		}

		#endregion
	}
}
