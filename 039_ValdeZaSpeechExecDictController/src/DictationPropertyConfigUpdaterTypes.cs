/*
 * Carries data between the stages of the dictation property update and decides whether a string
 * property must be chosen from a read-only list. The updater's load step fills all five members of
 * the batch; its merge step returns a new batch holding only the three configurations, wrapped
 * together with the IDs it added.
 */
using System;
using System.Collections.Specialized;


namespace ValdeZa.SpeechExec.DictController
{
    public class DictPropConfigBatchForUpdate
    {
        #region Public properties

        internal IDictationPropertyConfiguration BaseConfiguration { get; set; }
        internal IDictationPropertyConfiguration Configuration { get; set; }
        internal IDictationPropertyConfiguration NewConfiguration { get; set; }
        /// <summary>
        /// Left null in the batch returned by the merge step; only the loaded batch sets this and
        /// Properties.
        /// </summary>
        internal IDictationPropertyInformation[] BaseProperties { get; set; }
        internal IDictationPropertyInformation[] Properties { get; set; }

        #endregion 
    }

    public class DictPropConfigBatchForUpdateWithAddedFields
    {
        #region Public properties

        internal DictPropConfigBatchForUpdate DictationPropertyConfigurationBatch { get; set; }
        /// <summary>
        /// Base property IDs that the current configuration lacked.
        /// </summary>
        internal StringCollection AddedPropertyIDs { get; set; }
        /// <summary>
        /// Enum identifiers that were newly created in the new configuration from base properties.
        /// </summary>
        internal StringCollection AddedEnumIDs { get; set; }

        #endregion 
    }


    /// <summary>
    /// Access Common.SystemSettings.AppType to check if running as Author or Transcriptionist
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Detect if the provided property is a mandatory string with a readonly list
        /// </summary>
        public static bool StringPropertyIsMandatoryAndHasReadonlyList(this IDictationPropertyInformation dictPropInfo)
        {
            // Because && binds tighter than ||, this matches the bracketed test below: for
            // example, a property required only by the author yields false when the app runs as
            // transcriptionist.
            return dictPropInfo.Type == Shared.enBasicTypes.STRING
                            &&
                    dictPropInfo.StringSimpleEdit == Shared.enStringEditTypes.ReadOnlyList
                            &&
                    (dictPropInfo.RequiredByAuthor && Common.SystemSettings.AppType.I.IsAuthor ||
                        dictPropInfo.RequiredByTranscriptionist && !Common.SystemSettings.AppType.I.IsAuthor);
        }

        /// <summary>
        /// Detect if the provided property is a mandatory string with a readonly list
        /// </summary>
        public static bool StringPropertyIsMandatoryAndHasReadonlyList(this CommonDeclarations.PropertyConfigInfo propConfigInfo)
        {
            return propConfigInfo.nType == Shared.enBasicTypes.STRING
                            &&
                    propConfigInfo.nStringSimpleEdit == Shared.enStringEditTypes.ReadOnlyList
                            &&
                    ((propConfigInfo.bAuthorInputRequired && Common.SystemSettings.AppType.I.IsAuthor) ||
                        (propConfigInfo.bTranscriptionistInputRequired && !Common.SystemSettings.AppType.I.IsAuthor));
        }
    }
}
