/*
 * Keeps one instance, built by initialize. Its constructor fills AllowedDictPropIDs with seven
 * fixed text properties, DPMKeywordContent1 to 5, and every custom property of string type.
 * OnSelectDictationProperties then shows the base class's selection dialog over that list.
 */
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The properties a scanned bar code may be written to (BARCODE_SCAN_TO_PROPERTY_IDS): the text properties the
    /// user may edit, offered in the settings' property list dialog.
    /// </summary>
    internal sealed class ScanBarcodeToDictPropsHelper : DictPropSelectorHelperBase
    {
        /// <summary>
        /// Null until initialize runs and again after deinitialize.
        /// </summary>
        private static ScanBarcodeToDictPropsHelper m_I;

        private ScanBarcodeToDictPropsHelper()
        {
            determineAllowedProperties();
        }

        internal static ScanBarcodeToDictPropsHelper I => m_I;

        internal static void initialize()
        {
            deinitialize();
            m_I = new ScanBarcodeToDictPropsHelper();
        }

        internal static void deinitialize() => m_I = null;

        internal void OnSelectDictationProperties(RequestDictationPropertiesEventArgs e)
        {
            showSelectDictationProperties(WLStrings.FORM_TITLE_CONFIG_BARCODE_TARGET_PROPERTIES, e, -1, true, false);
        }

        private void determineAllowedProperties()
        {
            AllowedDictPropIDs.AddRange(new[] { "Author", "Worktype", "Category", "Keyword", "Title", "Comment", "Transcriptionist" });
            for (int i = 1; i <= 5; i++)
            {
                AllowedDictPropIDs.Add("DPMKeywordContent" + i);
            }
            // The custom properties are read once, at construction; a null list counts as none.
            foreach (string id in DictContWrapper.CustomPropertyIdentifiers ?? new string[0])
            {
                IDictationPropertyInformation info = DictContWrapper.getDictationPropertyInfoObject(id);
                // Only string properties qualify, unlike the rename helper, which also accepts
                // integer and date properties.
                if (info != null && info.Type == enBasicTypes.STRING)
                {
                    AllowedDictPropIDs.Add(id);
                }
            }
        }
    }
}
