/*
 * Decides which parts of a mail body to include, as three flags that all default to true.
 * CreateMailBodySettings starts from those defaults and reads stored values only when the server
 * supports selective content and the task has non-empty extra JSON. In that case it deserializes
 * the JSON and reads each flag from one named section. A missing, empty or unrecognized value
 * keeps its default, and exceptions from deserializing or reading are logged, leaving defaults in
 * place. WriteToTaskExtraInfo stores the flags back as the strings true and false under the same
 * section and keys.
 */
using System;
using System.Linq;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Serializing;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings
{
    public class MailBodySelectiveContentConstructionSettings
    {
        /// <summary>
        /// Read and write paths share these names; changing one on only one side means stored flags
        /// are no longer found on the next read.
        /// </summary>
        private const string JSON_SECTION_NAME = "MailBodySelectiveContentConstructionSettings";
        private const string JSON_DictFileNamesInBody = "DictFileNamesInBody";
        private const string JSON_FolderPathsInBody = "FolderPathsInBody";
        private const string JSON_TaskConditionsInBody = "TaskConditionsInBody";

        private static readonly string CLASS_NAME = typeof(MailBodySelectiveContentConstructionSettings).Name;

        public bool DictFileNamesInBody { get; set; }

        public bool FolderPathsInBody { get; set; }

        public bool TaskConditionsInBody { get; set; }

        public static MailBodySelectiveContentConstructionSettings LoadFromTaskExtraInfo(TaskExtraInfoJSONWrapper jsonDeser)
        {
            // Each read gets the current default as its fallback, so the starting object decides
            // what unset keys become.
            var defaults = BuildDefault();

            defaults.DictFileNamesInBody = GetBoolValueFromJson(jsonDeser, JSON_SECTION_NAME, JSON_DictFileNamesInBody, defaults.DictFileNamesInBody);
            defaults.FolderPathsInBody = GetBoolValueFromJson(jsonDeser, JSON_SECTION_NAME, JSON_FolderPathsInBody, defaults.FolderPathsInBody);
            defaults.TaskConditionsInBody = GetBoolValueFromJson(jsonDeser, JSON_SECTION_NAME, JSON_TaskConditionsInBody, defaults.TaskConditionsInBody);

            return defaults;
        }

        public static MailBodySelectiveContentConstructionSettings CreateMailBodySettings(bool isBodyTextSelectiveContentConstructionSupportedByServer, ITask task)
        {
            // A null task is tolerated through the null-conditional operator; its id then formats
            // as an empty string.
            string logPrefix = string.Format("{0}:{1} {2}:{3}", "isBodyTextSelectiveContentConstructionSupportedByServer", isBodyTextSelectiveContentConstructionSupportedByServer, "TaskId", task?.TaskId);
            Trace.LogEnterC(logPrefix, CLASS_NAME, "CreateMailBodySettings");
            Trace.LogC(logPrefix, "CreateMailBodySettings");

            // Returned unchanged when the server lacks support, when the JSON is null or empty, or
            // when deserialization throws.
            var mailBodyContentSettings = BuildDefault();

            if (isBodyTextSelectiveContentConstructionSupportedByServer)
            {
                Trace.LogC("Body text selective content supported by server, trying to create settings from task.TaskExtraAsJSON", "CreateMailBodySettings");

                try
                {
                    string taskExtraAsJSON = task?.TaskExtraAsJSON;

                    bool emptyTaskExtraAsJSON = string.IsNullOrEmpty(taskExtraAsJSON);
                    Trace.LogC($"_taskExtraAsJSON: {taskExtraAsJSON}", "CreateMailBodySettings");

                    if (!emptyTaskExtraAsJSON)
                    {
                        var wrapper = TaskExtraSerializer.Default.DeserializeFromJSONString(taskExtraAsJSON);
                        // The defaults are replaced only after deserialization succeeds; read
                        // failures for single flags are handled inside LoadFromTaskExtraInfo.
                        mailBodyContentSettings = LoadFromTaskExtraInfo(wrapper);
                    }
                }

                catch (Exception ex)
                {
                    Trace.LogErrorC("Failed, using defaults", null, "CreateMailBodySettings");
                    Trace.LogErrorC(ex, "CreateMailBodySettings");
                }
            }

            return mailBodyContentSettings;
        }

        /// <summary>
        /// Writes the three flags under the section and keys that LoadFromTaskExtraInfo reads, so a
        /// write followed by a load gives back the same flags.
        /// </summary>
        public void WriteToTaskExtraInfo(ref TaskExtraInfoJSONWrapper jsonDeser)
        {
            WriteBoolValueToJson(ref jsonDeser, JSON_SECTION_NAME, JSON_DictFileNamesInBody, DictFileNamesInBody);
            WriteBoolValueToJson(ref jsonDeser, JSON_SECTION_NAME, JSON_FolderPathsInBody, FolderPathsInBody);
            WriteBoolValueToJson(ref jsonDeser, JSON_SECTION_NAME, JSON_TaskConditionsInBody, TaskConditionsInBody);
        }

        protected void WriteBoolValueToJson(ref TaskExtraInfoJSONWrapper jsonDeser, string jsonSectionName, string jsonSettingID, bool settingValue)
        {
            // Lowercase literals, which ConvertJsonValueToBool maps back exactly.
            string valueForJSON = settingValue ? "true" : "false";
            jsonDeser.AddSettingValue(jsonSectionName, jsonSettingID, valueForJSON);
        }

        /// <summary>
        /// Guards one setting at a time: an exception while reading is logged, this flag keeps its
        /// default, and the other flags are still read.
        /// </summary>
        private static bool GetBoolValueFromJson(TaskExtraInfoJSONWrapper jsonDeser, string jsonSectionName, string jsonSettingID, bool defaultValue)
        {
            string logPrefix = $"{jsonSectionName} {jsonSettingID} default:{defaultValue}";
            Trace.LogEnterC(logPrefix, string.Empty, "GetBoolValueFromJson");

            bool result = defaultValue;
            try
            {
                Trace.LogC(logPrefix, "GetBoolValueFromJson");
                string valueFromJSON = jsonDeser.GetSettingValue(jsonSectionName, jsonSettingID);

                Trace.LogC($"_valueFromJSON: {valueFromJSON}", "GetBoolValueFromJson");
                result = ConvertJsonValueToBool(valueFromJSON, defaultValue);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return result;
        }

        /// <summary>
        /// Trims and ignores case. For example, " TRUE " and 1 give true, and False and 0 give
        /// false. Values such as yes or 2, and null or empty, fall back to the default.
        /// </summary>
        private static bool ConvertJsonValueToBool(string valueFromJSON, bool defaultValue)
        {
            if (string.IsNullOrEmpty(valueFromJSON))
            {
                return defaultValue;
            }

            switch (valueFromJSON.Trim().ToLowerInvariant())
            {
                case "true":
                case "1":
                    return true;

                case "0":
                case "false":
                    return false;

                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// Every flag starts true, so only stored settings can switch a part off.
        /// </summary>
        public MailBodySelectiveContentConstructionSettings()
        {
            DictFileNamesInBody = true;
            FolderPathsInBody = true;
            TaskConditionsInBody = true;
        }

        public static MailBodySelectiveContentConstructionSettings BuildDefault()
        {
            return new MailBodySelectiveContentConstructionSettings();
        }
    }
}
