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
		private sealed class PluginLoadContext
		{
			public Brarimex.Window.ParentForm.ParentForm_PI ParentForm;
			public string PluginDirectoryPath;
		}
		private sealed class PluginSettingsLauncher
		{
			public Type PluginType;
			public PluginManagerImpl.PluginLoadContext LoadContext;
			public void ShowSettingsModal()
			{
				DsAppContext instance = DsAppContext.GetInstance();
				MethodInfo method = this.PluginType.GetMethod(StringDecoder.tu("|MZ^KZ"));
				object obj = method.Invoke(null, new object[]
				{
					this.LoadContext.ParentForm,
					instance,
					this.LoadContext.PluginDirectoryPath
				});
				BaseForm_PI baseForm_PI = obj as BaseForm_PI;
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
			foreach (XElement current in settingElement.Elements(StringDecoder.tu("yPMR")))
			{
				string elementValue = XmlUtils.GetElementValue(current, StringDecoder.tu("kFOZq^RZ"));
				string elementValue2 = XmlUtils.GetElementValue(current, StringDecoder.tu("~LLZR]SFq^RZ"));
				string elementValue3 = XmlUtils.GetElementValue(current, StringDecoder.tu("q^RZ"));
				string text = Path.Combine(loadContext.PluginDirectoryPath, elementValue2);
				if (!File.Exists(text))
				{
					throw new FileNotFoundException(StringDecoder.tu("Y 頹ҶkLxɫk^RZҶ") + text);
				}
				Assembly assembly = Assembly.LoadFile(text);
				Type type = assembly.GetType(elementValue);
				if (type == null)
				{
					throw new ClassNotFoundException(StringDecoder.tu("Y 義ƿk") + elementValue);
				}
				EditorContext instance = EditorContext.GetDevContext();
				MethodInfo method = type.GetMethod(StringDecoder.tu("|MZ^KZ"));
				object obj = method.Invoke(null, new object[]
				{
					loadContext.ParentForm,
					instance
				});
				Brarimex.Window.ChildForm.ChildForm_PI childForm_PI = obj as Brarimex.Window.ChildForm.ChildForm_PI;
				childForm_PI.PluginDirectoryPath = loadContext.PluginDirectoryPath;
				childForm_PI.Load();
				this.ChildFormList.Add(elementValue3, childForm_PI);
			}
			foreach (XElement xElement in settingElement.Elements(StringDecoder.tu(".\\OyLKU")))
			{
				PluginManagerImpl.PluginSettingsLauncher launcher = new PluginManagerImpl.PluginSettingsLauncher();
				launcher.LoadContext = loadContext;
				string elementValue4 = XmlUtils.GetElementValue(xElement, StringDecoder.tu("kFOZq^RZ"));
				string elementValue5 = XmlUtils.GetElementValue(xElement, StringDecoder.tu("~LLZR]SFq^RZ"));
				string elementValue6 = XmlUtils.GetElementValue(xElement, StringDecoder.tu("q^RZ"));
				string text2 = Path.Combine(loadContext.PluginDirectoryPath, elementValue5);
				if (!File.Exists(text2))
				{
					throw new FileNotFoundException(StringDecoder.tu("Y 頹ҶkLxɫk^RZҶ") + text2);
				}
				Assembly assembly2 = Assembly.LoadFile(text2);
				launcher.PluginType = assembly2.GetType(elementValue4);
				if (launcher.PluginType == null)
				{
					throw new ClassNotFoundException(StringDecoder.tu("Y 頹ƿk") + elementValue4);
				}
				MethodInfo method2 = launcher.PluginType.GetMethod(StringDecoder.tu("vQVKV^SVEZ"));
				method2.Invoke(null, new object[]
				{
					loadContext.PluginDirectoryPath
				});
				Action value = new Action(launcher.ShowSettingsModal);
				this.SettingsFormList.Add(elementValue6, value);
			}
		}
		public void UnloadForm()
		{
			this.ChildFormList.Values.ToList<ChildForm_PI>().ForEach(delegate(Brarimex.Window.ChildForm.ChildForm_PI x)
			{
				x.Unload();
			});
			this.ChildFormList.Clear();
		}
	}
}
