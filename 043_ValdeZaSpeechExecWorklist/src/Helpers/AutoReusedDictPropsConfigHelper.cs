using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal sealed class AutoReusedDictPropsConfigHelper : DictPropSelectorHelperBase
    {
        private static AutoReusedDictPropsConfigHelper m_I;

        public AutoReusedDictPropsConfigHelper() => this.determineAllowedProperties();

        internal static AutoReusedDictPropsConfigHelper I => m_I;

        internal static void initialize()
        {
            deinitialize();
            // The allowed list is filled only in the constructor, so it reflects the role flags at
            // the time initialize runs.
            m_I = new AutoReusedDictPropsConfigHelper();
        }

        internal static void deinitialize() => m_I = null;

        internal void OnSelectDictationProperties(RequestDictationPropertiesEventArgs e) => this.showSelectDictationProperties(WLStrings.FORM_TITLE_CONFIG_AUTO_REUSED_PROPERTIES, e, -1, false, false);

        private void determineAllowedProperties()
        {
            ValdeZa.SpeechExec.DictController.IDictationPropertyInformation[] propertyInformationArray = DictContWrapper.AllDictPropInfos;
            // With no property information the allowed list stays empty.
            if (propertyInformationArray == null || propertyInformationArray.Length == 0)
                return;
            foreach (ValdeZa.SpeechExec.DictController.IDictationPropertyInformation propertyInformation in propertyInformationArray)
            {
                if (propertyInformation.Type == enBasicTypes.DATETIME || propertyInformation.Type == enBasicTypes.BOOL)
                {
                    // && binds tighter than ||, so a property passes if it is author-editable and
                    // the user is an author, or transcriptionist-editable and the user is a
                    // transcriptionist.
                    if (propertyInformation.EditableByAuthor && RoleInfo.IsAuthor || propertyInformation.EditableByTranscriptionist && RoleInfo.IsTranscriptionist)
                        this.AllowedDictPropIDs.Add(propertyInformation.PropertyIdentifier);
                }
            }
        }
    }
}
