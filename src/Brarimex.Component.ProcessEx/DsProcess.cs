/*
 * Runs an external program whose path and argument string arrive on the component's two input
 * terminals, waits for it to finish and outputs its exit code as an int. GetTask packs the one
 * static runProcess delegate, shared by every instance, into a TsFuncTask_2_1 together with the
 * definition path and the three data store GUIDs. Double-clicking the component only opens a small
 * dialog showing Title and Description.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows.Forms;
using Brarimex.Core;
using Brarimex.Design;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Func;

namespace Brarimex.Component.ProcessEx
{
    /// <summary>
    /// 外部プルグラムを実行するプロセスを表すクラスです。
    /// </summary>
    public class DsProcess : DsSimpleComponent_2_1
    {
        /// <summary>
        /// 入力端子名1
        /// </summary>
        private const string FilePathName = "ファイルパス";

        /// <summary>
        /// 入力端子名2
        /// </summary>
        private const string ParameterName = "パラメーター";

        /// <summary>
        /// 外部プログラム実行のデリゲート
        /// </summary>
        private static Func<string, string, int> runProcess = (string exe, string args) =>
        {
            using Process process = new Process();
            // With shell execution off, FileName must name an executable file itself rather than a
            // document opened through a file association, and no console window is created for it.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = exe;
            // The argument string is passed exactly as received, so any path with spaces inside it
            // must already be quoted by whatever fills the parameter terminal.
            process.StartInfo.Arguments = args;
            process.Start();
            // Blocks the task until the program ends, because ExitCode can only be read after
            // exit; a program that never ends keeps the task waiting.
            process.WaitForExit();
            return process.ExitCode;
        };

        /// <summary>
        /// 外部プルグラムを実行するプロセスを表すクラスを初期化します
        /// </summary>
        public DsProcess()
        {
        }

        public override int DefaultWidth
        {
            get { return 144; }
        }

        /// <summary>
        /// 部品説明のタイトルを取得します
        /// </summary>
        internal string Title
        {
            get { return "外部プロセス実行"; }
        }

        /// <summary>
        /// 部品説明文を取得します
        /// </summary>
        internal string Description
        {
            get { return "外部プロセスを実行します。\r\nファイルパスには実行ファイルの\r\nパスを指定してください。\r\n"
                       + "パラメータには実行ファイルの\r\nパラメータを指定してください。\r\n"; }
        }

        /// <summary>
        /// 入力端子0の名称を取得します
        /// </summary>
        protected override string InputName0
        {
            // Terminal 0 feeds the delegate's first argument (exe), so this name must stay paired
            // with the file path.
            get { return FilePathName; }
        }

        /// <summary>
        /// 入力端子1の名称を取得します
        /// </summary>
        protected override string InputName1
        {
            // Terminal 1 feeds the delegate's second argument (args).
            get { return ParameterName; }
        }

        /// <summary>
        /// ダブルクリック時の処理
        /// </summary>
        /// <returns>Null</returns>
        public override Core.Message.BaseMessage DoubleClick()
        {
            this.ShowDialog();
            // Returns null after the dialog has closed.
            return null;
        }

        protected override void Initialize_2_1()
        {
        }

        /// <summary>
        /// ダイアログを表示します
        /// </summary>
        protected virtual void ShowDialog()
        {
            // The using block disposes the form once Show returns.
            using (var form = new DsSimpleEditForm_P(this))
            {
                form.Show(FormSize.Small, this.Title, this.Description);
            }
        }

        /// <summary>
        /// タスクを取得します
        /// </summary>
        /// <param name="inputDataStoreGuid0">実行ファイルのパスのGUID</param>
        /// <param name="inputDataStoreGuid1">実行パラメータ</param>
        /// <param name="outputDataStoreGuid">終了コード出力</param>
        /// <returns>タスク</returns>
        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid)
        {
            // Binds input 0 to exe, input 1 to args and the int exit code to the output store.
            return new TsFuncTask_2_1<string, string, int>(base.DefinitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, runProcess);
        }
    }
}
