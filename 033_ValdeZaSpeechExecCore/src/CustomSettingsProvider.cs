using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace ValdeZa.SpeechExec.Core
{
    /// <summary>
    /// Settings provider that keeps the values of a settings class in one XML file,
    /// GetAppSettingsPath()\GetAppSettingsFilename(), one element per setting under the node that
    /// RootNodeQuery selects.
    /// </summary>
    public abstract class CustomSettingsProvider : SettingsProvider
    {
        /// <summary>
        /// Name of the document element of the settings file.
        /// </summary>
        protected const string NodeSettingsRoot = "Settings";

        /// <summary>
        /// The settings file as last loaded.
        /// </summary>
        protected XmlDocument _settingsXml;

        public override string Name
        {
            get { return "CustomSettingsProvider"; }
        }

        /// <summary>
        /// Folder of the settings file; by default the application's folder.
        /// </summary>
        public virtual string GetAppSettingsPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// File name of the settings file; by default the application name with ".settings".
        /// </summary>
        public virtual string GetAppSettingsFilename()
        {
            return ApplicationName + ".settings";
        }

        /// <summary>
        /// XPath of the node that holds one element per setting.
        /// </summary>
        protected virtual string RootNodeQuery
        {
            get { return NodeSettingsRoot; }
        }

        /// <summary>
        /// Adds the nodes that RootNodeQuery needs to the loaded document.
        /// </summary>
        protected virtual void AddRequiredNodesToXml()
        {
            if (_settingsXml.SelectSingleNode(NodeSettingsRoot) == null)
            {
                _settingsXml.AppendChild(_settingsXml.CreateElement(NodeSettingsRoot));
            }
        }

        private string SettingsFilePath
        {
            get { return Path.Combine(GetAppSettingsPath(), GetAppSettingsFilename()); }
        }

        private void LoadSettingsXml()
        {
            _settingsXml = new XmlDocument();
            if (File.Exists(SettingsFilePath))
            {
                _settingsXml.Load(SettingsFilePath);
            }
            else
            {
                _settingsXml.AppendChild(_settingsXml.CreateXmlDeclaration("1.0", "utf-8", null));
            }
            AddRequiredNodesToXml();
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            Trace.LogEnter("CustomSettingsProvider", "GetPropertyValues", "{0}", SettingsFilePath);

            LoadSettingsXml();
            XmlNode rootNode = _settingsXml.SelectSingleNode(RootNodeQuery);

            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                XmlNode settingNode = rootNode == null ? null : rootNode.SelectSingleNode(property.Name);
                // A setting without an element keeps its default value.
                if (settingNode != null)
                {
                    if (property.SerializeAs == SettingsSerializeAs.Binary)
                        value.SerializedValue = Convert.FromBase64String(settingNode.InnerText);
                    else
                        value.SerializedValue = settingNode.InnerText;
                }
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            Trace.LogEnter("CustomSettingsProvider", "SetPropertyValues", "{0}", SettingsFilePath);

            LoadSettingsXml();
            XmlNode rootNode = _settingsXml.SelectSingleNode(RootNodeQuery);

            foreach (SettingsPropertyValue value in collection)
            {
                XmlNode settingNode = rootNode.SelectSingleNode(value.Name);
                if (settingNode == null)
                {
                    settingNode = rootNode.AppendChild(_settingsXml.CreateElement(value.Name));
                }
                object serialized = value.SerializedValue;
                settingNode.InnerText = serialized is byte[] ? Convert.ToBase64String((byte[])serialized) : Convert.ToString(serialized);
                value.IsDirty = false;
            }

            Directory.CreateDirectory(GetAppSettingsPath());
            _settingsXml.Save(SettingsFilePath);
        }
    }
}
