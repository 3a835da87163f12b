/*
 * Keeps the zip.exe path in Config.xml inside the component's own folder under the plugin
 * directory and publishes it in the application-wide ComponentParameter under
 * DsProcessExParameter.ZipExeFilePath, where DsZip reads it. Initialize loads and publishes the
 * path with no view, Load fills the view from the file, and Save takes the view's value, publishes
 * it and then writes the file. InitializeConfig must run before LoadConfig or SaveConfig, because
 * it is what sets configFilePath.
 */
using System.IO;
using Brarimex.Design;
using Brarimex.Design.SettingsForm;
using Brarimex.Utility.Xml;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ParentForm;
using System;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Brarimex.Component.ProcessEx
{
    public class ProcessExForm_P : DsSettingsForm_P<ProcessExForm_VI>
    {
        private const string DirectoryName = "Brarimex.Component.ProcessEx";
        private const string ConfigFileName = "Config.xml";
        private string zipExeFilePath;
        private string configFilePath;

        /// <summary>
        /// プラグインディレクトリのパスを取得または設定します
        /// </summary>
        private string PluginDirectoryPath { get; set; }

        public static BaseForm_PI Create(ParentForm_PI parentForm_PI, DsAppContext context, string pluginDirectoryPath)
        {
            ProcessExForm_P p = new ProcessExForm_P();
            ProcessExForm_V v = new ProcessExForm_V();
            // The view is set here only; Initialize builds a presenter without one and never
            // touches View.
            p.View = v;
            p.PluginDirectoryPath = pluginDirectoryPath;
            return p;
        }

        public static void Initialize(string pluginDirectoryPath)
        {
            ProcessExForm_P p = new ProcessExForm_P();
            p.PluginDirectoryPath = pluginDirectoryPath;
            p.InitializeConfig();
            p.LoadConfig();
            // Publishes the stored path without opening any form.
            p.ResetParameter();
        }

        public override void Load()
        {
            InitializeConfig();
            LoadConfig();
            View.ZipExeFilePath = zipExeFilePath;
            View.Initialize();
        }

        public void ResetParameter()
        {
            string key = DsProcessExParameter.ZipExeFilePath;
            string value = zipExeFilePath;

            // Overwrites an existing entry and adds one only for a new key, so repeated calls keep
            // a single entry for the key.
            if (DsAppContext.GetInstance().ComponentParameter.ContainsKey(key))
            {
                DsAppContext.GetInstance().ComponentParameter[key] = value;
            }
            else
            {
                DsAppContext.GetInstance().ComponentParameter.Add(key, value);
            }
        }

        public override void Save()
        {
            // The view's value is published before it is written to the file.
            this.zipExeFilePath = View.ZipExeFilePath;
            ResetParameter();
            SaveConfig();
        }

        private struct Property
        {
            public const string Root = "Root";
            public const string ZipExeFilePath = "ZipExeFilePath";
        }

        /// <summary>
        /// Sets configFilePath as a side effect; for a base of "C:\p" the file is
        /// "C:\p\Brarimex.Component.ProcessEx\Config.xml".
        /// </summary>
        protected virtual void InitializeConfig()
        {
            // Creates the folder if it is missing so a later SaveConfig has somewhere to write.
            string pluginDirectoryPath = Path.Combine(PluginDirectoryPath, DirectoryName);
            this.configFilePath = Path.Combine(pluginDirectoryPath, ConfigFileName);
            if (!Directory.Exists(pluginDirectoryPath))
            {
                Directory.CreateDirectory(pluginDirectoryPath);
            }
        }

        protected virtual void LoadConfig()
        {
            // ファイルが存在しなければ設定を行わない
            if (!File.Exists(this.configFilePath))
            {
                // A missing file yields an empty path, which makes DsZip.GetTask throw a
                // ConfigurationException.
                this.zipExeFilePath = "";
                return;
            }
            XElement root = XElement.Load(this.configFilePath);
            this.zipExeFilePath    = XmlUtils.GetElementValue(root, Property.ZipExeFilePath);
        }

        protected virtual void SaveConfig()
        {
            // Skips writing when InitializeConfig has not yet set the file path.
            if (!String.IsNullOrEmpty(this.configFilePath))
            {
                // Writes a Root element holding a single ZipExeFilePath child, the same name that
                // LoadConfig reads back.
                XElement root = new XElement(Property.Root,
                    new XElement(Property.ZipExeFilePath, this.zipExeFilePath)
                );
                XmlUtils.Save(this.configFilePath, root);
            }
        }
    }
}
