using System.Reflection;

namespace ValdeZa.SpeechExec.Core.Attributes
{
    /// <summary>
    /// Localization capable description extension for fields and properties
    /// </summary>
    public static class LocalizableDescriptionExtension
    {
        /// <summary>
        /// Returns localized description for the specified field
        /// </summary>
        /// <param name="value">Field name e.g. "BracketOpen"</param>
        public static string GetLocalizedDescriptionForField(this object value)
        {
            if (value != null)
            {
                // Only enum-like values whose ToString names a field are matched; other objects
                // give an empty string.
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo != null)
                {
                    LocalizableDescriptionAttribute[]
                        attrDescrs =
                            (LocalizableDescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false);

                    // An attribute that is present but has an empty description falls back to the
                    // field name.
                    return (attrDescrs == null || attrDescrs.Length == 0 || string.IsNullOrEmpty(attrDescrs[0].Description))
                               ? value.ToString()
                               : attrDescrs[0].Description;
                }
            }
            return string.Empty;
        }
    }
}
