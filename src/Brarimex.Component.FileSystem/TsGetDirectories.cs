/*
 * Task that takes one folder path and returns the paths of the folders directly inside it. When
 * includingSubDirectory is set, it also returns folders at every deeper level. ExecuteInternal
 * passes the input value to GetDirectories, which calls itself for each child folder found.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Event;
using Brarimex.Task.Message;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Func;
using Brarimex.Task.Value;
using Brarimex.Window.Core;
using Brarimex.Window.Dialog;

namespace Brarimex.Component.FileSystem {
    /// <summary>
    /// フォルダ取得コンポーネントのタスクです。
    /// </summary>
    internal class TsGetDirectories : TsValueTask_1_1__1_N<string, string> {
        // プロパティ
        private bool includingSubDirectory;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public TsGetDirectories(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid, bool includingSubDirectory) : base(definitionPath, inputDataStoreGuid, outputDataStoreGuid) {
            this.includingSubDirectory = includingSubDirectory;
        }

        /// <summary>
        /// フォルダを取得するメソッドです。
        /// </summary>
        /// <param name="directoryPath">フォルダパス</param>
        internal List<string> GetDirectories(string directoryPath) {
            // A missing folder throws. Recursion only visits folders that were just listed, so
            // this check is mainly reached for the input path.
            if (!Directory.Exists(directoryPath)) {
                throw new Exception("フォルダが存在しません。フォルダパス : " + directoryPath);
            }
            // Cancellation is checked on every call. In recursive mode that means once per folder
            // visited, so a deep walk can stop between folders.
            if (this.Executer.Cancel) {
                throw new TsCancelException(this.DefinitionPath);
            }
            var result = new List<string>();
            var directories = Directory.GetDirectories(directoryPath);
            result.AddRange(directories);
            // All direct children of a folder come first, then each child's own results are
            // appended in turn. For example, C:\a holding b and c, where b holds d, gives [C:\a\b,
            // C:\a\c, C:\a\b\d].
            if (this.includingSubDirectory) {
                foreach (var directory in directories) {
                    result.AddRange(this.GetDirectories(directory));
                }
            }
            return result;
        }

        protected override List<string> ExecuteInternal(string inputValue) {
            return this.GetDirectories(inputValue);
        }
    }
}
