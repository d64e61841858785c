/*
 * Holds fixed lists of property IDs that sort dictation properties into four groups: always
 * hidden, locked for non-administrator rights, not mappable to DPM, and disabled in the database.
 * The static constructor fills these lists once. The class reads the UI language code from a
 * local-machine registry key and falls back to the two-letter prefix of the current thread's
 * culture name. It also decides which basic types take a value range. It converts ranges between
 * text and a pair of doubles: GetValueRangeText builds the text from a resource format, and
 * GetValueRangeFromText splits it again on RANGE_SEPARATOR.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Properties;
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Helper
{
    /// <summary>
    /// Helper class
    /// </summary>
    public class DictPropHelper
    {
        //
        // Used to separate min and max values in text form
        //
        internal const string RANGE_SEPARATOR = " - ";

        /// <summary>
        /// Property will be hidden always
        /// </summary>
        internal static List<string> AlwaysHiddenPropertyIDs = new List<string>();

        /// <summary>
        /// Rights: Author, Transcriptionist, Processing - NOT Administrator
        /// </summary>
        internal static List<string> AlwaysLockedRightsPropertyIDs = new List<string>();

        /// <summary>
        /// SpeechExec properties that cannot be mapped to DPM properties
        /// </summary>
        internal static List<string> NonMappableSEPropertyIDs = new List<string>();

        /// <summary>
        /// Properties that is always disabled in the database
        /// </summary>
        internal static List<string> DisabledDPMPropertyIDs = new List<string>();

        //
        // The root registry key for the dictation property tool
        //
        public static string REGKEY_DICTPROPTOOL_ROOT_KEY = @"SOFTWARE\Zentevik Speech\SpeechExec\EnterpriseManager";

        //
        // The value name for the 'selected ui language' value in the registry
        //
        private const string REGVALUE_DICTPROPTOOL_UI_LANGUAGE = "Language";


        /// <summary>
        /// The static constructor runs once before the class is first used, so the lists are filled
        /// before any caller reads them; an ID may appear in more than one list, e.g. Delivery is
        /// hidden, locked and non-mappable.
        /// </summary>
        static DictPropHelper()
        {
            AlwaysHiddenPropertyIDs.Add("Delivery");
            AlwaysHiddenPropertyIDs.Add("DictationPosition");
            AlwaysHiddenPropertyIDs.Add("TranscriptionPosition");
            AlwaysHiddenPropertyIDs.Add("DPMKeywordContent1");
            AlwaysHiddenPropertyIDs.Add("DPMKeywordContent2");
            AlwaysHiddenPropertyIDs.Add("DPMKeywordContent3");
            AlwaysHiddenPropertyIDs.Add("DPMKeywordContent4");
            AlwaysHiddenPropertyIDs.Add("DPMKeywordContent5");
            AlwaysHiddenPropertyIDs.Add("DictationHistory");

            AlwaysLockedRightsPropertyIDs.Add("Encrypted");
            AlwaysLockedRightsPropertyIDs.Add("DictationId");
            AlwaysLockedRightsPropertyIDs.Add("DictationLength");
            AlwaysLockedRightsPropertyIDs.Add("SpecialInstructionsLength");
            AlwaysLockedRightsPropertyIDs.Add("CreationDateTime");
            AlwaysLockedRightsPropertyIDs.Add("DPMDownloadDate");
            AlwaysLockedRightsPropertyIDs.Add("LastModified");
            AlwaysLockedRightsPropertyIDs.Add("LastUserName");
            AlwaysLockedRightsPropertyIDs.Add("DictationPosition");
            AlwaysLockedRightsPropertyIDs.Add("TranscriptionPosition");
            AlwaysLockedRightsPropertyIDs.Add("DictationHistory");
            
            AlwaysLockedRightsPropertyIDs.Add("EOL");
            AlwaysLockedRightsPropertyIDs.Add("Delivery");
            AlwaysLockedRightsPropertyIDs.Add("SRInformation");
            AlwaysLockedRightsPropertyIDs.Add("QueuedForRecognition");
            AlwaysLockedRightsPropertyIDs.Add("AuthorDocumentFilePosition");
            AlwaysLockedRightsPropertyIDs.Add("TransDocumentFilePosition");
            AlwaysLockedRightsPropertyIDs.Add("QueuedForRecognitionBy");
            AlwaysLockedRightsPropertyIDs.Add("IsSrDictation");
            AlwaysLockedRightsPropertyIDs.Add("SRDictation");
            AlwaysLockedRightsPropertyIDs.Add("IsQueuedForRecognition");
            AlwaysLockedRightsPropertyIDs.Add("RecognitionPosition");
            AlwaysLockedRightsPropertyIDs.Add("CorrectionPosition");
            AlwaysLockedRightsPropertyIDs.Add("RecordedWith");
            AlwaysLockedRightsPropertyIDs.Add("WordAnalyzingDone");
            AlwaysLockedRightsPropertyIDs.Add("DictationPluginID");
            AlwaysLockedRightsPropertyIDs.Add("DictationType");
            AlwaysLockedRightsPropertyIDs.Add("EncryptedFields");
            AlwaysLockedRightsPropertyIDs.Add("ReadOnlySimpleEditStrings");

            NonMappableSEPropertyIDs.Add("LastUserName");
            NonMappableSEPropertyIDs.Add("DPMKeywordContent1");
            NonMappableSEPropertyIDs.Add("DPMKeywordContent2");
            NonMappableSEPropertyIDs.Add("DPMKeywordContent3");
            NonMappableSEPropertyIDs.Add("DPMKeywordContent4");
            NonMappableSEPropertyIDs.Add("DPMKeywordContent5");
            NonMappableSEPropertyIDs.Add("DPMLabel1");
            NonMappableSEPropertyIDs.Add("DPMLabel2");
            NonMappableSEPropertyIDs.Add("Delivery");
            NonMappableSEPropertyIDs.Add("DPMBarcode");
            NonMappableSEPropertyIDs.Add("DictationId");
            NonMappableSEPropertyIDs.Add("DictationHistory");
            NonMappableSEPropertyIDs.Add("QueuedForRecognitionBy");
            NonMappableSEPropertyIDs.Add("SRInformation");

            // Only two IDs are disabled in the database, and both EOL and DPMDownloadDate are also
            // in the locked-rights list.
            DisabledDPMPropertyIDs.Add("EOL");
            DisabledDPMPropertyIDs.Add("DPMDownloadDate");
		}

        /// <summary>
        /// Read the language for the UI from the registry.
        ///
        /// If not found, return the current thread's UI language.
        /// </summary>
        internal static string GetLanguageCodeFromRegistry()
        {
            Trace.LogEnter("DictPropHelper", "GetLanguageCodeFromRegistry");

            string languageCode = null;

            try
            {
                //
                // try to read the language value from the registry
                //
                RegistryKey registryKey = null;
                try
                {
                    // OpenSubKey returns null when the key is missing, which the null check
                    // handles; the finally block closes the key even if GetValue throws.
                    registryKey = Registry.LocalMachine.OpenSubKey(REGKEY_DICTPROPTOOL_ROOT_KEY);
                    if (null != registryKey)
                    {
                        // GetValue returns the "" default when the value is absent, and the
                        // as-cast yields null when the value is stored as a non-string type such
                        // as a DWORD; the next check turns that null into the empty string too.
                        languageCode = registryKey.GetValue(REGVALUE_DICTPROPTOOL_UI_LANGUAGE, "") as string;
                    }

                    if (null == languageCode)
                    {
                        languageCode = "";
                    }
                }
                finally
                {
                    if (null != registryKey)
                    {
                        registryKey.Close();
                    }
                }
            }
            catch
            {
                // ignore exceptions and use application's default language
                languageCode = "";
            }

            // An empty code from any path triggers the culture fallback: a missing key, a missing
            // or non-string value, or an exception swallowed by the outer catch.
            if ((null == languageCode) || ("" == languageCode))
            {
                // no language specified in registry, so try to use the thread culture as language
                try
                {
                    // Takes the first two characters of the culture name, e.g. "de-DE" gives "de";
                    // a name shorter than two characters, such as the invariant culture's empty
                    // name, makes Substring throw, the exception is swallowed and the empty string
                    // is returned.
                    languageCode = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2);
                }
                catch
                {
                }
            }

            return languageCode;
        }

        internal static bool IsValueRangeEnabled(enBasicTypes _enType)
        {
            Trace.LogEnter("DictPropHelper", "IsRangeEnabled");

            bool isEnable = false;

            // Only INTEGER and FLOAT accept a min/max range; every other basic type returns false.
            if (_enType == enBasicTypes.INTEGER ||
                _enType == enBasicTypes.FLOAT)
            {
                isEnable = true;
            }

            return isEnable;
        }

        internal static void GetValueRangeFromText(string valueRange, out double min, out double max)
        {
            Trace.LogEnter("DictPropHelper", "GetValueRangeFromText");

            // A null valueRange throws here, because this call sits outside any try. Searching for
            // " - " with its spaces keeps a leading minus sign intact: "-5 - 10" splits at index 2
            // into "-5" and "10".
            int sepPos = valueRange.IndexOf(RANGE_SEPARATOR);
            if (sepPos != -1)
            {
                string sminValue = valueRange.Substring(0, sepPos);
                string smaxValue = valueRange.Substring(sepPos + RANGE_SEPARATOR.Length);

                try
                {
                    min = Convert.ToDouble(sminValue);
                }
                catch
                {
                    min = double.NaN;
                }

                try
                {
                    max = Convert.ToDouble(smaxValue);
                }
                catch
                {
                    max = double.NaN;
                }
            }
            else
            {
                // Text without the separator gives min 0 and max NaN without being parsed at all,
                // e.g. "42" yields (0, NaN).
                min = 0;
                max = double.NaN;
            }
        }

        internal static string GetValueRangeText(string min, string max)
        {
            Trace.LogEnter("DictPropHelper", "GetValueRangeText");
            // The separator is passed as the second format argument, so the resource format
            // decides where it appears; GetValueRangeFromText can only split the result back into
            // min and max if that format puts RANGE_SEPARATOR between them.
            return string.Format(Resources.Strings.FMT_VALUE_RANGE, min, RANGE_SEPARATOR, max);
        }
    }
}
