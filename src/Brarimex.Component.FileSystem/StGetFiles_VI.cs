/*
 * View contract used by StGetFiles_P. Besides the shared edit-form members, it exposes the
 * subfolder flag, which the presenter writes on Load and reads on Save.
 */
using System;
using System.Windows.Forms;
using Brarimex.Design.DefinitionInfo;
using Brarimex.Design.EditForm;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Value;
using Brarimex.Utility.Log;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Component.FileSystem
{
	interface StGetFiles_VI : DsEditForm_VI, BaseForm_VI, IDisposable
	{
		bool IncludingSubDirectory { get; set; }
	}
}
