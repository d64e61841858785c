using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using ValdeZa.SpeechExec;

namespace ValdeZa.SpeechExec.Core
{
    /// <summary>
    /// Class for allowing customizable and manipulative display of templated strings
    /// quickly instantiable for use
    /// </summary>
    public class StringFormatHelper
    {
        #region Const

        private const string DEFAULT_PLACEHOLDER_START = "{{";
        private const string DEFAULT_PLACEHOLDER_END = "}}";

        #endregion

        #region Data Members

        private string _startPlaceholderMarker;
        private string _endPlaceholderMarker;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor. Provides default delimiters for format substitution:
        /// start: "{{", end: "}}"
        /// </summary>
        public StringFormatHelper()
        {
            _startPlaceholderMarker = DEFAULT_PLACEHOLDER_START;
            _endPlaceholderMarker = DEFAULT_PLACEHOLDER_END;
        }

        /// <summary>
        /// Constructor that allows setting of custom placeholder delimiters
        /// NOTE: These parameters must not be null, and should not be whitespace
        /// </summary>
        /// <param name="startPlaceholderMarker">Delimiter for the start of a placeholder</param>
        /// <param name="endPlaceholderMarker">Delimiter for the end of a placeholder</param>
        public StringFormatHelper(string startPlaceholderMarker, string endPlaceholderMarker)
        {
            _startPlaceholderMarker = startPlaceholderMarker;
            _endPlaceholderMarker = endPlaceholderMarker;
        }

        #endregion

        #region Publics

        /// <summary>
        /// The core method of the class that performs the string substitution
        /// Parameter strings must be capable of being split by the custom delimiters listed above
        /// In addition, any mentions in the original string that have the specified delimiters
        /// must also have a match in the dictionary.
        /// </summary>
        /// <param name="template">The string that should be edited</param>
        /// <param name="placeholderNameToReplaceValueMapping">The parameters to replace each of the custom placeholders
        /// the dictionary keys should not contain any whitespace at the start or end! The value can.</param>
        /// <returns>The original template with the placeholders replaced</returns>
        /// 
        /// <example>
        /// input: "This is a {{thing}}.  Awesome!"
        /// parameters: { thing : "CAKE" }
        /// output: "This is a CAKE. Awesome!"
        /// </example>
        public string Format(string template, Dictionary<string, string> placeholderNameToReplaceValueMapping)
        {
            try
            {
                // A null or whitespace-only template returns "" rather than the input.
                if (string.IsNullOrWhiteSpace(template))
                {
                    return string.Empty;
                }

                // An empty dictionary, or any entry with an empty key or null value, leaves the
                // whole template unreplaced; a key with surrounding whitespace throws, is caught
                // below and logged, and the template is returned as is.
                if (!ValidateMappingDictionary(placeholderNameToReplaceValueMapping))
                {
                    return template;
                }

                foreach (KeyValuePair<string, string> keyValuePair in placeholderNameToReplaceValueMapping)
                {
                    // Replacements run in dictionary order over the result so far, so a value that
                    // contains another placeholder can be replaced again by a later key.
                    template = ReplacePlaceholderWithText(template, keyValuePair.Key, keyValuePair.Value);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Error occured during custom templated string format!", ex);
            }
            return template;
        }

        // format overload with support for localization
        public string Format(string template, Dictionary<string, EmailPlaceholderItem> placeholderNameToReplaceValueMapping, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(template))
                {
                    return string.Empty;
                }

                // Validation sees only the raw Text, so a resource ID is checked as a key string
                // and not as the text it resolves to.
                if (!ValidateMappingDictionary(placeholderNameToReplaceValueMapping.ToDictionary(v => v.Key, v => v.Value.Text)))
                {
                    return template;
                }

                foreach (var keyValuePair in placeholderNameToReplaceValueMapping)
                {
                    var textFormatted = "";
                    if (keyValuePair.Value.IsResourceID)
                    {
                        // A missing resource gives null, which string.Replace treats as empty, so
                        // the placeholder is removed.
                        textFormatted = resourceManager.GetString(keyValuePair.Value.Text, cultureInfo);
                    }
                    else
                    {
                        textFormatted = keyValuePair.Value.Text;
                    }

                    template = ReplacePlaceholderWithText(template, keyValuePair.Key, textFormatted);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Error occured during custom templated string format!", ex);
            }
            return template;
        }

        /// <summary>
        /// The core method of the class that performs the string substitution
        /// Parameter strings must be capable of being split by the custom delimiters listed above
        /// In addition, any mentions in the original string that have the specified delimiters
        /// must also have a match in the dictionary.
        /// </summary>
        /// <param name="template">The string that should be edited</param>
        /// <param name="strings">String list of params for the substitution</param>
        /// <returns>The original template with the placeholders replaced</returns>
        /// 
        /// <example>
        /// input: "This is a {{0}}.  {{1}}"
        /// parameters: "CAKE", "it's awesome!"
        /// output: "This is a CAKE. it's awesome!"
        /// </example>
        public string Format(string template, params string[] strings)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(template))
                {
                    return string.Empty;
                }

                if (strings == null || strings.Length == 0)
                {
                    return template;
                }


                for (int i = 0; i < strings.Length; i++)
                {
                    // Placeholders are named by position: {{0}} takes strings[0], {{1}} takes
                    // strings[1]; a null element removes its placeholder.
                    template = ReplacePlaceholderWithText(template, i.ToString(), strings[i]);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Error occured during custom templated string format!", ex);
            }
            return template;
        }

        public StringTemplateValidationResult ValidateStringTemplate(string template)
        {
            if (string.IsNullOrWhiteSpace(template))
            {
                return StringTemplateValidationResult.INVALID_EMPTY;
            }

            if (!TemplateHasEqualNumberOfStartAndEndPlaceholderMarkers(template))
            {

                return StringTemplateValidationResult.INVALID_UNEVEN_NUMBER_OF_PLACEHOLDER_START_AND_END_MARKERS;
            }

            if (!TemplatePlaceholdersHaveNamesWithoutWhiteSpace(template))
            {
                return StringTemplateValidationResult.INVALID_PLACEHOLDER_NAME_HAS_WHITESPACE_AT_START_OR_END;
            }

            return StringTemplateValidationResult.VALID;

        }

        #endregion

        #region Privates
        // yeilds false if there is a discrepancy from the dictionary
        private bool ValidateMappingDictionary(Dictionary<string, string> dict)
        {
            if (dict == null || dict.Count == 0)
            {
                return false;
            }

            foreach (var v in dict)
            {
                if (string.IsNullOrEmpty(v.Key) || v.Value == null)
                {
                    return false;
                }
                if (v.Key.Trim() != v.Key)
                {
                    throw new FormatException("DEVNOTE: Dictionary key cannot contain a starting or trailing whitespace character!");
                }
            }

            return true;
        }

        /// <summary>
        /// The markers are used as regex patterns; they count as literal only if they contain no
        /// regex metacharacters, which holds for the default "{{" and "}}".
        /// </summary>
        private bool TemplateHasEqualNumberOfStartAndEndPlaceholderMarkers(string template)
        {
            if (string.IsNullOrEmpty(template))
            {
                return false;
            }

            // The matches do not overlap, so "{{{" counts as one start marker.
            var startMarkerCount = Regex.Matches(template, _startPlaceholderMarker).Count;
            var endMarkerCount = Regex.Matches(template, _endPlaceholderMarker).Count;

            return startMarkerCount == endMarkerCount;
        }

        // yields false if there is whitespace at the start or end of a placeholder name
        private bool TemplatePlaceholdersHaveNamesWithoutWhiteSpace(string template)
        {
            var placeholderNames = new List<string>();
            // The lazy ".*?" pairs each start with the nearest end on the same line; a placeholder
            // that spans a newline is not matched.
            var markerPattern = new Regex(_startPlaceholderMarker + ".*?" + _endPlaceholderMarker, RegexOptions.None);

            foreach (Match match in markerPattern.Matches(template))
            {
                // Replace drops every marker occurrence in the match, not only the outer pair.
                placeholderNames.Add(match.Value.Replace(_startPlaceholderMarker, "").Replace(_endPlaceholderMarker, ""));
            }

            foreach (var name in placeholderNames)
            {
                // if the trimmed name does not equal the name, then
                // there is whitespace at the start or end
                if (name.Trim() != name)
                {
                    return false;
                }
            }

            return true;
        }

        private string ReplacePlaceholderWithText(string originalText, string placeholderName, string newText)
        {
            // Only exact text matches are replaced, so "{{ thing }}" is never filled by key
            // "thing"; this is why keys and names must not carry edge whitespace.
            return originalText.Replace(_startPlaceholderMarker + placeholderName + _endPlaceholderMarker, newText);
        }
        #endregion
    }

    public class EmailPlaceholderItem
    {
        public string Text { get; private set; }
        public bool IsResourceID { get; private set; }

        public EmailPlaceholderItem(string value, bool isResourceID = false)
        {
            Text = value;
            IsResourceID = isResourceID;
        }
    }
}
