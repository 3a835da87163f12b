/*
 * Declares plugin loading. Components load from a full path or from a directory plus a file name,
 * and forms load against a ParentForm_PI. Loaded component info, child forms and settings entries
 * are exposed as dictionaries keyed by string.
 */
using System;
using System.Collections.Generic;
using Brarimex.Design.Container;
using Brarimex.Window.ChildForm;
using Brarimex.Window.ParentForm;

namespace Brarimex.EditorDev.Manager
{
	public interface PluginManager
	{
		Dictionary<string, DsComponentInfo> ComponentInfoList { get; }

		Dictionary<string, ChildForm_PI> ChildFormList { get; set; }

		/// <summary>
		/// The values here are Action callbacks, not form objects.
		/// </summary>
		Dictionary<string, Action> SettingsFormList { get; set; }

		void LoadComponent(string pluginFilePath);

		void LoadComponent(string pluginDirectoryPath, string pluginFileName);

		void LoadForm(string pluginDirectoryPath, string pluginFileName, ParentForm_PI parentForm_PI);

		void UnloadForm();
	}
}
