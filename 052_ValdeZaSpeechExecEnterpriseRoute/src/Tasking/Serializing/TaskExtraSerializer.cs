/*
 * Turns the extra settings of a task into compact JSON and back with Json.NET.
 * TaskExtraInfoJSONWrapper holds settings as named sections of name/value string pairs;
 * AddSettingValue fills it and GetSettingValue reads it. TaskExtraSerializer converts a whole
 * wrapper, usually through the shared Default instance, which is built lazily on first use. Both
 * directions reject a null argument up front, and any Json.NET failure is logged and then rethrown
 * unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Serializing
{
    /// <summary>
    /// Task extra serializer.
    /// </summary>
    public class TaskExtraSerializer
    {
        /// <summary>
        /// Passed as the class name to the entry traces, e.g. giving
        /// TaskExtraSerializer.SerializeToJSONString().
        /// </summary>
        private readonly string CLASS_NAME = "TaskExtraSerializer";

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the shared instance once, thread safe, on the
        /// first read of Default.
        /// </summary>
        private static Lazy<TaskExtraSerializer> m_DefaultLazy =
           new Lazy<TaskExtraSerializer>(() =>
           {
               return BuildDefault();
           });

           /// <summary>
        /// Convenient access to a pre-initialized Default TaskExtraSerializer.
        /// </summary>
        public static TaskExtraSerializer Default
        {
            get
            {
                return m_DefaultLazy.Value;
            }
        }

        private static TaskExtraSerializer BuildDefault()
        {
            return new TaskExtraSerializer();
        }

        /// <summary>
        /// Serializes TaskInfo type objects into JSON text.
        /// </summary>
        /// <returns>JSON string.</returns>
        /// <param name="jsonWrapper">Task extra info.</param>
        /// <exception cref="System.ArgumentNullException"> <paramref name="jsonWrapper"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.InvalidOperationException">An error occurred during serialization.</exception>
        public string SerializeToJSONString(TaskExtraInfoJSONWrapper jsonWrapper)
        {
            Trace.LogEnterC("", this.CLASS_NAME);

            if (jsonWrapper == null)
            {
                throw new ArgumentNullException("jsonWrapper");
            }
            try
            {
                // No indentation, so the JSON comes out on a single line.
                Newtonsoft.Json.Formatting format = Newtonsoft.Json.Formatting.None;

                var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(jsonWrapper, format);

                return jsonString;
            }
            catch (Exception exc)
            {
                Trace.LogErrorC(exc);

                throw;
            }
        }


        /// <summary>
        /// Deserializes  JSON text into TaskInfo type objects.
        /// </summary>
        /// <returns> TaskExtraInfoJSONWrapper object; an empty one if the JSON yields <see langword="null"/>.</returns>
        /// <param name="jsonString">TaskExtra JSON string.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="jsonString"/> is <see langword="null"/>.</exception>
        /// <exception cref="Newtonsoft.Json.JsonSerializationException">An error occurred during deserialization.</exception>
        /// <exception cref="Newtonsoft.Json.JsonReaderException">The JSON string is not formatted correctly.</exception>
        public TaskExtraInfoJSONWrapper DeserializeFromJSONString(string jsonString)
        {
            Trace.LogEnterC("", this.CLASS_NAME);
            // The whole input is logged before the null check, so a null input shows as an empty
            // value in the log line.
            Trace.LogC("jsonString: " + jsonString);

            if (jsonString == null)
            {
                throw new ArgumentNullException("jsonString");
            }

            try
            {
                var deserializedObject = Newtonsoft.Json.JsonConvert.DeserializeObject<TaskExtraInfoJSONWrapper>(jsonString);
                // The JSON literal null deserializes to null and is replaced by an empty wrapper,
                // so callers always get an object.
                return deserializedObject == null ? new TaskExtraInfoJSONWrapper() : deserializedObject;
            }
            catch (Exception exc)
            {
                Trace.LogErrorC(exc);

                throw;
            }
        }
    }

    public class TaskExtraInfoJSONWrapper
    {
        //.."Sections": { "SectionName": { "SettingName", "SettingValue" } }
        public Dictionary<string, Dictionary<string,string>> AllSettings = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Json.NET uses this parameterless constructor when it creates the wrapper during
        /// deserialization.
        /// </summary>
        public TaskExtraInfoJSONWrapper()
        {
            //.. We need this default constructor
            this.AllSettings = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// Adds the setting name/value to the section specified.
        /// </summary>
        /// <param name="sectionName">Enum message section.</param>
        /// <param name="settingName">Enum message setting name.</param>
        /// <param name="settingValue">Enum message setting value.</param>
        public void AddSettingValue(string sectionName, string settingName, string settingValue)
        {
            Trace.LogEnterC(sectionName + " " + settingName + " " + settingValue);

            Dictionary<string, string> innerSection = null;
            // A missing section is created on first use, so callers never need to add sections
            // themselves.
            if (AllSettings.TryGetValue(sectionName, out innerSection) == false)
            {
                innerSection = new Dictionary<string, string>();
            }

            // An existing setting is overwritten, e.g. adding ("Mail", "Port", "25") and then
            // ("Mail", "Port", "26") leaves 26.
            innerSection[settingName] = settingValue;
            // Needed for a new section; for an existing one it stores the same dictionary again.
            AllSettings[sectionName] = innerSection;
        }

        /// <summary>
        /// Gets the setting value for the section and setting specified.
        /// </summary>
        /// <param name="sectionName">Enum message section.</param>
        /// <param name="settingName">Enum message setting.</param>
        /// <returns>Enum message setting value.</returns>
        /// <exception cref="System.ArgumentException">The section or setting doesn't exist.</exception>
        public string GetSettingValue(string sectionName, string settingName)
        {
            Trace.LogEnterC(sectionName + " " + settingName);

            Dictionary<string, string> innerSection= null;
            // A missing section and a missing setting both end in the same ArgumentException; a
            // stored null value is returned as null.
            if (AllSettings.TryGetValue(sectionName, out innerSection))
            {
                string settingValue = null;
                if (innerSection.TryGetValue(settingName, out settingValue))
                {
                    Trace.LogC("Returning: " + settingValue);
                    return settingValue;
                }
            }

            throw new ArgumentException("Value not found for sectionName: " + sectionName + " settingName:" + settingName);
        }
    }
}
