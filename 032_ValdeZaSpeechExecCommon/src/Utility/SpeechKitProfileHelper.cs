/*
 * Builds the fixed, localized tables of SpeechKit languages and topics offered in profile
 * management, and turns the stored settings string into rows and selectable items. The stored
 * settings are Base64-encoded XML. LoadSpeechKitLanguageAndTopics reads them into a
 * DSSKLanguageAndTopics data set, and GetSpeechKitLanguageAndTopicsAsCombinedList flattens its
 * allowed rows into items whose ID joins the language code and topic ID with an underscore.
 * CreateSpeechKitUserProfile splits such an ID back into its two parts, and
 * GetShortKeywordForSpeechKitProfile finds an item by the same ID. The static arrays are filled
 * during type initialization, so their localized texts come from the resources in effect at that
 * moment.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    using ValdeZa.SpeechExec.Common.Data;
    using ValdeZa.SpeechExec.Common.Resources;
    using global::SpeechExec.Recognition.Common.Data.SpeechKit;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class SpeechKitProfileHelper
    {
        /// <summary>
        /// Its ID contains no underscore, so passing it to CreateSpeechKitUserProfile gives an
        /// empty language code and an empty topic ID.
        /// </summary>
        public static readonly SpeechKitLanguageAndTopicCombinedItem LanguageAndTopicPseudoItem = new SpeechKitLanguageAndTopicCombinedItem { ID = "SpeechKitLanguageAndTopicPseudoItem", Name = CommonStrings.SpeechKitLanguageAndTopicPseudoItemText };

        // This list of avail. languages is the fix predefined list in the not profile specific app.xml file, so it must match the file!
        // Language strings are displayed in profile management, as options in the Default language gym dialog, so they must be localized!
        public static readonly SpeechKitLanguage[] SupportedSpeechKitLanguages = new SpeechKitLanguage[]
        {
            GenerateSpeechKitLanguageItem("ca-ES", CommonStrings.SpeechKitSRLanguage_Catalan),
            GenerateSpeechKitLanguageItem("da-DK", CommonStrings.SpeechKitSRLanguage_Danish),
            GenerateSpeechKitLanguageItem("nl-NL", CommonStrings.SpeechKitSRLanguage_Dutch),
            GenerateSpeechKitLanguageItem("en-GB", CommonStrings.SpeechKitSRLanguage_EnglishUK),
            GenerateSpeechKitLanguageItem("en-US", CommonStrings.SpeechKitSRLanguage_EnglishUS),
            GenerateSpeechKitLanguageItem("en-AU", CommonStrings.SpeechKitSRLanguage_EnglishAU),
            GenerateSpeechKitLanguageItem("en-CA", CommonStrings.SpeechKitSRLanguage_EnglishCA),
            GenerateSpeechKitLanguageItem("fi-FI", CommonStrings.SpeechKitSRLanguage_Finnish),
            GenerateSpeechKitLanguageItem("fr-FR", CommonStrings.SpeechKitSRLanguage_French),
            GenerateSpeechKitLanguageItem("fr-CA", CommonStrings.SpeechKitSRLanguage_FrenchCA),
            GenerateSpeechKitLanguageItem("de-DE", CommonStrings.SpeechKitSRLanguage_GermanDE),
            GenerateSpeechKitLanguageItem("de-CH", CommonStrings.SpeechKitSRLanguage_GermanCH),
            GenerateSpeechKitLanguageItem("de-AT", CommonStrings.SpeechKitSRLanguage_GermanAT),
            GenerateSpeechKitLanguageItem("hu-HU", CommonStrings.SpeechKitSRLanguage_Hungarian),
            GenerateSpeechKitLanguageItem("it-IT", CommonStrings.SpeechKitSRLanguage_Italian),
            GenerateSpeechKitLanguageItem("no-NO", CommonStrings.SpeechKitSRLanguage_Norwegian),
            GenerateSpeechKitLanguageItem("nb-NO", CommonStrings.SpeechKitSRLanguage_NorwegianNB),
            GenerateSpeechKitLanguageItem("nn-NO", CommonStrings.SpeechKitSRLanguage_NorwegianNN),
            GenerateSpeechKitLanguageItem("pt-PT", CommonStrings.SpeechKitSRLanguage_Portuguese),
            GenerateSpeechKitLanguageItem("sl-SI", CommonStrings.SpeechKitSRLanguage_Slovenian),
            GenerateSpeechKitLanguageItem("es-ES", CommonStrings.SpeechKitSRLanguage_Spanish),
            GenerateSpeechKitLanguageItem("sv-SE", CommonStrings.SpeechKitSRLanguage_Swedish),
        };

        // This list of avail. topics is the fix predefined list in the not profile specific app.xml file, so it must match the file!
        // Topic names are displayed in profile management, as options in the Default topic gym dialog, so they must be localized!
        public static readonly SpeechKitTopic[] SupportedSpeechKitTopics = new SpeechKitTopic[]
        {
            // NOTE: for sorting, use GROUP_ANDTOPIC_SORT column values
            GenerateHealthCareGroupTopicItem("GeneralMedicine", "General Medicine"),
            GenerateHealthCareGroupTopicItem("InternalMedicine", "Internal Medicine"),
            GenerateHealthCareGroupTopicItem("Surgery", "Surgery"),
            GenerateHealthCareGroupTopicItem("MentalHealth", "Mental Health"),
            GenerateHealthCareGroupTopicItem("Neurology", "Neurology"),
            GenerateHealthCareGroupTopicItem("Cardiology", "Cardiology"),
            GenerateHealthCareGroupTopicItem("ClinicalAdministration", "Clinical Administration"),
            GenerateHealthCareGroupTopicItem("Emergency", "Emergency"),
            GenerateHealthCareGroupTopicItem("Orthopaedics", "Orthopaedics"),
            GenerateHealthCareGroupTopicItem("ObstetricsAndGynecology", "Obstetrics and Gynecology"),
            GenerateHealthCareGroupTopicItem("Oncology", "Oncology"),
            GenerateHealthCareGroupTopicItem("Pathology", "Pathology"),
            GenerateHealthCareGroupTopicItem("Pediatrics", "Pediatrics"),
            GenerateHealthCareGroupTopicItem("Radiology", "Radiology"),
            GenerateOtherGroupTopicItem("GeneralDictation", "General dictation"),
            GenerateOtherGroupTopicItem("Legal", "Legal"),
            GenerateDeprecatedGroupTopicItem("GeneralDictationPro", "General dictation pro" + " (" + CommonStrings.SpeechKitTopicName_Deprecated_Postfix + ")"),
            GenerateDeprecatedGroupTopicItem("LegalPro", "Legal pro" + " (" + CommonStrings.SpeechKitTopicName_Deprecated_Postfix + ")"),
        };

        /// <summary>
        /// Deserializes the internal serialization format of SpeechKit related settings from the user or profile settings object
        /// </summary>
        /// <param name="serializedSettings">Must contain a list of available languages AND topics in a data set serialized as XML and converted to Base64 string!</param>
        public static DSSKLanguageAndTopics LoadSpeechKitLanguageAndTopics(string serializedSettings)
        {
            // Null or empty input gives null, but any other input gives a data set, even when
            // decoding fails.
            if (!string.IsNullOrEmpty(serializedSettings))
            {
                DSSKLanguageAndTopics dsSKLanguageAndTopics = new DSSKLanguageAndTopics();
                // Invalid Base64 and unreadable XML both end in the catch, where the error is only
                // logged. The set built so far is still returned and may be empty or partly
                // filled.
                try
                {
                    using (MemoryStream memStream = new MemoryStream(Convert.FromBase64String(serializedSettings)))
                    {
                        dsSKLanguageAndTopics.ReadXml(memStream);
                        // Marks the loaded rows as unchanged, so change tracking on the returned
                        // set starts from the loaded state.
                        dsSKLanguageAndTopics.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError("Couldn't deserialize SpeechKit language and topics list!", ex);
                }
                return dsSKLanguageAndTopics;
            }
            return null;
        }

        public static SpeechKitLanguageAndTopicCombinedItem[] GetSpeechKitLanguageAndTopicsAsCombinedList(DSSKLanguageAndTopics ds)
        {
            List<SpeechKitLanguageAndTopicCombinedItem> combinedList = new List<SpeechKitLanguageAndTopicCombinedItem>();
            foreach (var o in ds.SKLanguageAndTopics.Rows)
            {
                var it = o as DSSKLanguageAndTopics.SKLanguageAndTopicsRow;
                // Only rows flagged IsAllowed become items, and the output keeps the table's row
                // order.
                if (it.IsAllowed)
                {
                    // For language code "en-US" and topic ID "Radiology" the ID is
                    // "en-US_Radiology". Name joins the displayed language and topic names with ",
                    // ".
                    SpeechKitLanguageAndTopicCombinedItem combinedItem = new SpeechKitLanguageAndTopicCombinedItem
                    {
                        ID = it.LanguageCodeIETF + "_" + it.TopicID,
                        Name = it.LanguageDisplayedName + ", " + it.TopicName,
                        LanguageDisplayedName = it.LanguageDisplayedName,
                        TopicName = it.TopicName,
                        ShortKeyword = it.ShortKeywordForRecorders,
                        IsDefaultForSRServer = it.IsDefaultForSRServer,
                    };
                    combinedList.Add(combinedItem);
                }
            }
            return combinedList.ToArray();
        }

        public static SpeechKitUserProfile CreateSpeechKitUserProfile(string user, string languageAndTopic)
        {
            // Splitting into at most two parts cuts at the first underscore only, so
            // "en-US_Radiology" gives "en-US" and "Radiology", and any further underscores stay in
            // the topic ID. Input without an underscore leaves both parts empty.
            string[] x = languageAndTopic.Split(new[] { '_' }, 2);
            string languageCode = "";
            string topicId = "";
            if (x.Length == 2)
            {
                languageCode = x[0];
                topicId = x[1];
            }
            return new SpeechKitUserProfile(user, languageCode, topicId);
        }

        public static string GetShortKeywordForSpeechKitProfile(SpeechKitUserProfile speechKitProfile,
                                                                  List<SpeechKitLanguageAndTopicCombinedItem> languageAndTopicsList)
        {
            string shortKeyword = "";
            // SingleOrDefault gives null when no item has this ID, and the short keyword then
            // stays empty. It throws InvalidOperationException when two or more items share the
            // ID.
            SpeechKitLanguageAndTopicCombinedItem item = languageAndTopicsList.SingleOrDefault(x => x.ID == speechKitProfile.LanguageAndTopic);
            if (item != null)
            {
                shortKeyword = item.ShortKeyword;
            }
            return shortKeyword;
        }

        /// <summary>
        /// The name is the localized text followed by the code in parentheses; for example, code
        /// "de-CH" gives a name ending in " (de-CH)".
        /// </summary>
        private static SpeechKitLanguage GenerateSpeechKitLanguageItem(string code, string displayedName)
        {
            SpeechKitLanguage item = new SpeechKitLanguage
            {
                Code = code,
                Name = $"{displayedName} ({code})"
            };
            return item;
        }

        /// <summary>
        /// Name is the displayed name followed by the ID in parentheses, for example "Legal
        /// (Legal)". GROUP_ANDTOPIC_SORT stores the sort key of the topic's group.
        /// </summary>
        private static SpeechKitTopic GenerateSpeechKitTopicItem(string groupName, string id, string displayedName, string groupAndTopicSortingValue)
        {
            SpeechKitTopic item = new SpeechKitTopic
            {
                Group = groupName,
                ID = id,
                Name = $"{displayedName} ({id})",
                GROUP_ANDTOPIC_SORT = groupAndTopicSortingValue
            };
            return item;
        }

        /// <summary>
        /// Health-care topics get the sort key "11", other topics "55" and deprecated topics "99",
        /// so an ordinal sort on GROUP_ANDTOPIC_SORT lists the groups in that order.
        /// </summary>
        private static SpeechKitTopic GenerateHealthCareGroupTopicItem(string id, string displayedName)
        {
            return GenerateSpeechKitTopicItem(CommonStrings.SpeechKitSRTopicGroup_Healthcare, id, displayedName, "11");
        }

        private static SpeechKitTopic GenerateOtherGroupTopicItem(string id, string displayedName)
        {
            return GenerateSpeechKitTopicItem(CommonStrings.SpeechKitSRTopicGroup_Other, id, displayedName, "55");
        }

        private static SpeechKitTopic GenerateDeprecatedGroupTopicItem(string id, string displayedName)
        {
            return GenerateSpeechKitTopicItem(CommonStrings.SpeechKitSRTopicGroup_Deprecated, id, displayedName, "99");
        }
    }

    /// <summary>
    /// Entry of SupportedSpeechKitLanguages: Code is the language tag, such as "en-US", and Name is
    /// the text shown to users.
    /// </summary>
    public class SpeechKitLanguage
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Group holds a localized group name. GROUP_ANDTOPIC_SORT is the key set by the group-specific
    /// factory methods.
    /// </summary>
    public class SpeechKitTopic
    {
        public string Group { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public string GROUP_ANDTOPIC_SORT { get; set; }
    }

    public class SpeechKitLanguageAndTopicItem
    {
        public SpeechKitLanguage Language { get; set; }
        public SpeechKitTopic Topic { get; set; }
        public string ShortKeyword { get; set; }
        public bool IsDefaultForSRServer { get; set; }
    }

    /// <summary>
    /// Flat form of a data set row, ready for display. ID has the "language_topic" format that
    /// CreateSpeechKitUserProfile splits and GetShortKeywordForSpeechKitProfile matches on.
    /// </summary>
    public class SpeechKitLanguageAndTopicCombinedItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string LanguageDisplayedName { get; set; }
        public string TopicName { get; set; }
        public string ShortKeyword { get; set; }
        public bool IsDefaultForSRServer { get; set; }
    }
}
