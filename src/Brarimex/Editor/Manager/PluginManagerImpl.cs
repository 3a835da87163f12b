/*
 * Loads editor plugins described by XML setting files. Component plugins go straight to
 * DsCollection.LoadSettingFile. For form plugins, each element names an assembly file in the
 * plugin directory and a type inside it. The assembly is loaded and a static factory found by name
 * is invoked by reflection. Child forms are loaded and stored by name in ChildFormList. Settings
 * forms are stored as Actions in SettingsFormList that build and show the form on demand.
 * UnloadForm unloads the registered child forms and empties that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Xml.Linq;
using Brarimex.Design;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Design.Container;
using Brarimex.Design.Utility;
using Brarimex.Core.ExceptionEx;
using Brarimex.Utility.Xml;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;
using Brarimex.Window.ParentForm;
namespace Brarimex.Editor.Manager
{
	public class PluginManagerImpl : PluginManager
	{
		/// <summary>
		/// One instance is shared by every form and launcher created in a single LoadForm call.
		/// </summary>
		private sealed class PluginLoadContext
		{
			public Brarimex.Window.ParentForm.ParentForm_PI ParentForm;
			public string PluginDirectoryPath;
		}
		/// <summary>
		/// Keeps the plugin type so that each invocation of the stored Action creates and shows a
		/// new settings form, instead of creating it once at load time.
		/// </summary>
		private sealed class PluginSettingsLauncher
		{
			public Type PluginType;
			public PluginManagerImpl.PluginLoadContext LoadContext;
			public void ShowSettingsModal()
			{
				DsAppContext instance = DsAppContext.GetInstance();
				// Same factory name as for child forms, but here the directory path is passed as a
				// third argument.
				MethodInfo method = this.PluginType.GetMethod(StringDecoder.tu("|MZ^KZ"));
				// Invoke is given a null target, so the factory must be static. The as cast yields
				// null for any other return type.
				BaseForm_PI baseForm_PI = method.Invoke(null, new object[]
				{
					this.LoadContext.ParentForm,
					instance,
					this.LoadContext.PluginDirectoryPath
				}) as BaseForm_PI;
				baseForm_PI.ShowModal();
			}
		}
		public Dictionary<string, DsComponentInfo> ComponentInfoList
		{
			get
			{
				return this.DsCollection.ComponentInfoList;
			}
		}
		public Dictionary<string, ChildForm_PI> ChildFormList
		{
			get;
			set;
		}
		public Dictionary<string, Action> SettingsFormList
		{
			get;
			set;
		}
		public DsCollection DsCollection
		{
			private get;
			set;
		}
		public PluginManagerImpl()
		{
			this.ChildFormList = new Dictionary<string, ChildForm_PI>();
			this.SettingsFormList = new Dictionary<string, Action>();
		}
		/// <summary>
		/// This overload combines directory and file name and also passes the directory on. The
		/// single-path overload passes only the file path.
		/// </summary>
		public void LoadComponent(string pluginDirectoryPath, string pluginFileName)
		{
			string settingFilePath = Path.Combine(pluginDirectoryPath, pluginFileName);
			this.DsCollection.LoadSettingFile(settingFilePath, pluginDirectoryPath);
		}
		public void LoadComponent(string pluginFilePath)
		{
			this.DsCollection.LoadSettingFile(pluginFilePath);
		}
		public void LoadForm(string pluginDirectoryPath, string pluginFileName, ParentForm_PI parentForm_PI)
		{
			PluginManagerImpl.PluginLoadContext loadContext = new PluginManagerImpl.PluginLoadContext();
			loadContext.PluginDirectoryPath = pluginDirectoryPath;
			loadContext.ParentForm = parentForm_PI;
			string settingFilePath = Path.Combine(loadContext.PluginDirectoryPath, pluginFileName);
			XElement settingElement = XElement.Load(settingFilePath);
			// Elements are handled in document order. An exception on one element ends the whole
			// load, leaving earlier forms already loaded and registered.
			foreach (XElement formElement in settingElement.Elements(StringDecoder.tu("yPMR")))
			{
				string typeName = XmlUtils.GetElementValue(formElement, StringDecoder.tu("kFOZq^RZ"));
				string assemblyFileName = XmlUtils.GetElementValue(formElement, StringDecoder.tu("~LLZR]SFq^RZ"));
				string formName = XmlUtils.GetElementValue(formElement, StringDecoder.tu("q^RZ"));
				string assemblyPath = Path.Combine(loadContext.PluginDirectoryPath, assemblyFileName);
				// A missing assembly raises FileNotFoundException and an unknown type name raises
				// ClassNotFoundException. Either one stops the method.
				if (!File.Exists(assemblyPath))
				{
					throw new FileNotFoundException(StringDecoder.tu("Y 頹ҶkLxɫk^RZҶ") + assemblyPath);
				}
				Assembly assembly = Assembly.LoadFile(assemblyPath);
				Type type = assembly.GetType(typeName);
				if (type == null)
				{
					throw new ClassNotFoundException(StringDecoder.tu("Y 義ƿk") + typeName);
				}
				EditorContext instance = EditorContext.GetDevContext();
				MethodInfo method = type.GetMethod(StringDecoder.tu("|MZ^KZ"));
				Brarimex.Window.ChildForm.ChildForm_PI childForm_PI = method.Invoke(null, new object[]
				{
					loadContext.ParentForm,
					instance
				}) as Brarimex.Window.ChildForm.ChildForm_PI;
				// The directory is assigned before Load so the form can use it while loading.
				childForm_PI.PluginDirectoryPath = loadContext.PluginDirectoryPath;
				childForm_PI.Load();
				// Dictionary.Add throws ArgumentException on a repeated name, including one
				// registered by an earlier LoadForm call before UnloadForm.
				this.ChildFormList.Add(formName, childForm_PI);
			}
			foreach (XElement settingsFormElement in settingElement.Elements(StringDecoder.tu(".\\OyLKU")))
			{
				PluginManagerImpl.PluginSettingsLauncher launcher = new PluginManagerImpl.PluginSettingsLauncher();
				launcher.LoadContext = loadContext;
				string typeName = XmlUtils.GetElementValue(settingsFormElement, StringDecoder.tu("kFOZq^RZ"));
				string assemblyFileName = XmlUtils.GetElementValue(settingsFormElement, StringDecoder.tu("~LLZR]SFq^RZ"));
				string settingsFormName = XmlUtils.GetElementValue(settingsFormElement, StringDecoder.tu("q^RZ"));
				string assemblyPath = Path.Combine(loadContext.PluginDirectoryPath, assemblyFileName);
				if (!File.Exists(assemblyPath))
				{
					throw new FileNotFoundException(StringDecoder.tu("Y 頹ҶkLxɫk^RZҶ") + assemblyPath);
				}
				Assembly assembly = Assembly.LoadFile(assemblyPath);
				launcher.PluginType = assembly.GetType(typeName);
				if (launcher.PluginType == null)
				{
					throw new ClassNotFoundException(StringDecoder.tu("Y 頹ƿk") + typeName);
				}
				// A second static method is called once at load time with the plugin directory,
				// before the launcher is registered.
				MethodInfo method = launcher.PluginType.GetMethod(StringDecoder.tu("vQVKV^SVEZ"));
				method.Invoke(null, new object[]
				{
					loadContext.PluginDirectoryPath
				});
				// The stored delegate is bound to this launcher, so it carries its own type and
				// the shared load context.
				this.SettingsFormList.Add(settingsFormName, launcher.ShowSettingsModal);
			}
		}
		public void UnloadForm()
		{
			// Values are copied to a list first, so an Unload handler that changes ChildFormList
			// does not break the iteration.
			this.ChildFormList.Values.ToList<ChildForm_PI>().ForEach(delegate(Brarimex.Window.ChildForm.ChildForm_PI x)
			{
				x.Unload();
			});
			this.ChildFormList.Clear();
		}
	}
}
