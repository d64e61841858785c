using System;
using System.Collections;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal sealed class CreateFinishedSubfoldersByDictPropsConfigHelper : DictPropSelectorHelperBase
    {
        private static CreateFinishedSubfoldersByDictPropsConfigHelper m_I;

        public CreateFinishedSubfoldersByDictPropsConfigHelper() => this.determineAllowedProperties();

        internal static CreateFinishedSubfoldersByDictPropsConfigHelper I => m_I;

        internal static void initialize()
        {
            deinitialize();
            m_I = new CreateFinishedSubfoldersByDictPropsConfigHelper();
        }

        internal static void deinitialize() => m_I = null;

        /// <summary>
        /// Unlike the auto-reused selector, this call passes true as the fourth argument; the other
        /// arguments are the title, the event data, -1 and false.
        /// </summary>
        internal void OnSelectDictationProperties(RequestDictationPropertiesEventArgs e) => this.showSelectDictationProperties(WLStrings.FORM_TITLE_CONFIG_AUTO_SUBFOLDER_CREATION_PROPERTIES, e, -1, true, false);

        private void determineAllowedProperties()
        {
            // The built-in identifiers are added unconditionally, with no role or type check, so
            // they stay available even when no custom properties exist.
            this.AllowedDictPropIDs.Add("Priority");
            this.AllowedDictPropIDs.Add("Author");
            this.AllowedDictPropIDs.Add("Keyword");
            this.AllowedDictPropIDs.Add("RevisionAuthor");
            this.AllowedDictPropIDs.Add("Title");
            this.AllowedDictPropIDs.Add("DPMKeywordContent1");
            this.AllowedDictPropIDs.Add("DPMKeywordContent2");
            this.AllowedDictPropIDs.Add("DPMKeywordContent3");
            this.AllowedDictPropIDs.Add("DPMKeywordContent4");
            this.AllowedDictPropIDs.Add("DPMKeywordContent5");
            this.AllowedDictPropIDs.Add("Worktype");
            this.AllowedDictPropIDs.Add("Transcriptionist");
            this.AllowedDictPropIDs.Add("Category");
            this.AllowedDictPropIDs.Add("ListColumn1Content");
            this.AllowedDictPropIDs.Add("ListColumn2Content");
            this.AllowedDictPropIDs.Add("ListColumn3Content");
            this.AllowedDictPropIDs.Add("ListColumn4Content");
            this.AllowedDictPropIDs.Add("ListColumn5Content");
            this.AllowedDictPropIDs.Add("ListColumn6Content");
            this.AllowedDictPropIDs.Add("ListColumn7Content");
            this.AllowedDictPropIDs.Add("ListColumn8Content");
            this.AllowedDictPropIDs.Add("ListColumn9Content");
            this.AllowedDictPropIDs.Add("ListColumn10Content");
            // The table serves only as a set of accepted types. Its values are all null and only
            // ContainsKey is used, with a capacity that matches the four keys.
            Hashtable hashtable = new Hashtable(4)
            {
                {
                    enBasicTypes.DATETIME,
                    null
                },
                {
                    enBasicTypes.INTEGER,
                    null
                },
                {
                    enBasicTypes.STRING,
                    null
                },
                {
                    enBasicTypes.BOOL,
                    null
                }
            };
            string[] propertyIdentifiers = DictContWrapper.CustomPropertyIdentifiers;
            // Returning here skips only the custom properties, because the built-in identifiers
            // are already in the list.
            if (propertyIdentifiers == null || propertyIdentifiers.Length == 0)
                return;
            IDictationPropertyInformation dictationPropertyInfo = null;
            foreach (string id in propertyIdentifiers)
            {
                // The lookup result is reset on each pass, so a failed lookup cannot reuse the
                // previous identifier's information.
                dictationPropertyInfo = null;
                dictationPropertyInfo = DictContWrapper.getDictationPropertyInfoObject(id);
                // An identifier with no property information, or with a type outside the four
                // keys, is skipped. For example, a custom STRING property is added, while one of
                // any other enBasicTypes value is not.
                if (dictationPropertyInfo != null && hashtable.ContainsKey((object)dictationPropertyInfo.Type))
                    this.AllowedDictPropIDs.Add(id);
            }
        }
    }
}
