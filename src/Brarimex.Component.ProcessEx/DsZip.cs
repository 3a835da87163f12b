using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brarimex.Core;
using Brarimex.Core.ExceptionEx;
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
    /// Zip圧縮するプロセスを表すクラスです。
    /// </summary>
    public class DsZip : DsSimpleComponent_2_1
    {
        /// <summary>
        /// 入力端子名1
        /// </summary>
        private const string TargetPathName = "圧縮対象パス";

        /// <summary>
        /// 入力端子名2。
        /// </summary>
        private const string ZipFilePathName = "圧縮後ファイルパス";

        /// <summary>
        /// Zip圧縮ファイルを実行するプロセスを表すクラスを初期化します。
        /// </summary>
        public DsZip()
        {
        }

        /// <summary>
        /// 部品の規定幅を取得します
        /// </summary>
        public override int DefaultWidth
        {
            get { return 144; }
        }

        /// <summary>
        /// 部品説明のタイトルを取得します
        /// </summary>
        internal string Title
        {
            get { return "ZIP圧縮"; }
        }

        /// <summary>
        /// 部品説明文を取得します
        /// </summary>
        internal string Description
        {
            get { return "ファイルまたはフォルダをZIP圧縮します。\r\n圧縮対象パスには、圧縮するファイルまたはフォルダの"
                       + "\r\nパスを指定してください。\r\n圧縮後ファイルパスには、出力するZIPファイルの\r\nパスを"
                       + "指定してください。\r\n"; }
        }

        /// <summary>
        /// 入力端子0の名称を取得します
        /// </summary>
        protected override string InputName0
        {
            get { return TargetPathName; }
        }

        /// <summary>
        /// 入力端子1の名称を取得します
        /// </summary>
        protected override string InputName1
        {
            get { return ZipFilePathName; }
        }

        /// <summary>
        /// ダブルクリック時の処理
        /// </summary>
        /// <returns>Null</returns>
        public override Core.Message.BaseMessage DoubleClick()
        {
            this.ShowDialog();
            return null;
        }

        protected override void Initialize_2_1()
        {
        }

        /// <summary>
        /// ダイアログを表示します。
        /// </summary>
        protected virtual void ShowDialog()
        {
            using (var form = new DsSimpleEditForm_P(this))
            {
                form.Show(FormSize.Small, this.Title, this.Description);
            }
        }

        /// <summary>
        /// タスクを取得します
        /// </summary>
        /// <param name="inputDataStoreGuid0">圧縮するファイル/フォルダのパス</param>
        /// <param name="inputDataStoreGuid1">圧縮後のファイル名</param>
        /// <param name="outputDataStoreGuid">出力退避場</param>
        /// <returns>タスク</returns>
        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid)
        {
            // The zip program path is read once, when the task is built, so a later change in the
            // settings form only affects tasks built after it.
            string zipFilePath;
            this.ComponentParameter.TryGetValue(DsProcessExParameter.ZipExeFilePath, out zipFilePath);
            // An unset or empty path fails at build time with a ConfigurationException, not while
            // the flow is running.
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ConfigurationException("zip.exeのパスが設定されていません。");
            }

        // The lambda captures zipFilePath, so every run of this task uses the path that was set
        // when it was built.
        Func<string, string, int> zipFunc =
        (string target, string zip) =>
        {
            using Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = zipFilePath;
            // The paths are wrapped in quotes, and the backslashes that end one are doubled so that
            // they do not escape its closing quote; for target C:\a\ and zip C:\o.zip the arguments
            // are: -r "C:\o.zip" "C:\a\\". The zip file comes first, and -r asks for folders to be
            // added recursively.
            process.StartInfo.Arguments = "-r \"" + Regex.Replace(zip, @"\\+$", "$0$0") + "\" \"" + Regex.Replace(target, @"\\+$", "$0$0") + "\"";
            process.Start();
            process.WaitForExit();
            return process.ExitCode;
        };

            // Input 0 is the path to compress, input 1 the zip file to create, and the output is
            // the zip program's exit code.
            return new TsFuncTask_2_1<string, string, int>(base.DefinitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, zipFunc);
        }
    }
}
