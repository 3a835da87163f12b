/*
 * For one input folder path, returns the paths of the files in that folder. When the flag passed
 * in at construction is set, it also recurses through every subfolder.
 */
using System;
using System.Collections.Generic;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Value;
using System.IO;

namespace Brarimex.Component.FileSystem
{
	class TsGetFiles : TsValueTask_1_1__1_N<string, string>
	{
		private readonly bool includingSubDirectory;

		public TsGetFiles(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid,
						  bool includingSubDirectory)
			: base(definitionPath, inputDataStoreGuid, outputDataStoreGuid)
		{
			this.includingSubDirectory = includingSubDirectory;
		}

		internal List<string> GetFiles(string directoryPath)
		{
			if (Directory.Exists(directoryPath) == false)
			{
				// A missing folder throws at any depth of the walk, so the task produces no
				// partial list.
				throw new Exception("フォルダが存在しません。フォルダパス : " + directoryPath);
			}
			// Cancellation is checked on every call, recursive ones included, so a cancel request
			// stops the walk at the next folder it visits.
			if (this.Executer.Cancel)
			{
				throw new TsCancelException(this.DefinitionPath);
			}
			var ret = new List<string>();
			var fileList = Directory.GetFiles(directoryPath);
			var directoryList = Directory.GetDirectories(directoryPath);
			// Files of this folder come first. Each subfolder's files are then appended
			// depth-first, in the order GetDirectories returns the subfolders.
			ret.AddRange(fileList);
			if (this.includingSubDirectory == true)
			{
				foreach (string item in directoryList)
				{
					ret.AddRange(GetFiles(item));
				}
			}
			return ret;
		}

		protected override List<string> ExecuteInternal(string inputValue)
		{
			return GetFiles(inputValue);
		}
	}
}
