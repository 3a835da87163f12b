/*
 * View contract for an edit dialog that shows and edits one flag, whether subfolders are included,
 * in addition to the shared edit-form and base-form view members.
 */
using System;
using Brarimex.Design.DefinitionInfo;
using Brarimex.Design.EditForm;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Value;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Component.FileSystem
{
	interface StGetDirectories_VI : DsEditForm_VI, BaseForm_VI, IDisposable
	{
		bool IncludingSubDirectory { get; set; }
	}
}
