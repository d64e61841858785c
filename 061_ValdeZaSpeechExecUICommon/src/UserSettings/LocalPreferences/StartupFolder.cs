using System;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferences
{
    /// <summary>
    /// Represents a setting value of <see cref="DSLOCALPREFS.LOCAL_PREFSRow.LP_STARTUP_FOLDER"/>
    /// </summary>
    public class StartupFolder
    {
        /// <summary>
        /// FolderID
        /// </summary>
        public string FolderID { get; private set; }
        /// <summary>
        /// FolderName
        /// </summary>
        public string FolderName { get; private set; }
        /// <summary>
        /// FolderType
        /// </summary>
        public string FolderType { get; private set; }
        /// <summary>
        /// FolderPath
        /// </summary>
        public string FolderPath { get; private set; }

        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="path"></param>
        public StartupFolder(string id, string name, string type, string path)
        {
            this.FolderID = id;
            this.FolderName = name;
            this.FolderType = type;
            this.FolderPath = path;
        }

        /// <summary>
        /// Parses a raw string value of <see cref="DSLOCALPREFS.LOCAL_PREFSRow.LP_STARTUP_FOLDER"/>
        /// </summary>
        /// <param name="folderSetting"></param>
        /// <returns></returns>
        public static StartupFolder Parse(string folderSetting)
        {
            try
            {
                // The format is "id;name;type;path", the same as AsSettingValue writes. Fewer than
                // four parts or a null input falls back to LastUsedFolder; extra parts are
                // ignored, so a path containing ';' gets cut short.
                string[] vals = folderSetting.Split(';');
                return new StartupFolder(vals[0], vals[1], vals[2], vals[3]);
            }
            catch (Exception exc)
            {
                Trace.LogError($"Parsing of StartupFolder setting value failed.\n{exc.Message}");
                return LastUsedFolder;
            }
        }

        /// <summary>
        /// Represents current information
        /// </summary>
        /// <returns></returns>
        public string AsSettingValue()
        {
            // Example: id "7", name "Inbox", type "T", path "C:\\D" gives "7;Inbox;T;C:\\D", which
            // Parse reads back into the same four values.
            return $"{FolderID};{FolderName};{FolderType};{FolderPath}";
        }

        /// <summary>
        /// Check for equality
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Equals(string id, string name, string type, string path)
        {
            // An empty or null id only matches a setting whose own id is empty, such as
            // LastUsedFolder; name, type and path are then not compared.
            if (string.IsNullOrEmpty(id))
                return string.IsNullOrEmpty(FolderID);

            return FolderType == type && FolderPath == path && FolderName == name && FolderID == id;
        }

        /// <summary>
        /// 'last used' default value
        /// </summary>
        public static StartupFolder LastUsedFolder
        {
            // A new instance on each call, so callers may keep it without sharing state.
            get { return new StartupFolder(string.Empty, "LastUsedFolder", "LAST", string.Empty); }
        }
    }
}
