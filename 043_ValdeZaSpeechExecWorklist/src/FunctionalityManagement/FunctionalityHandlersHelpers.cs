/*
 * Fills task-dialog choices (speaker counts, recognition languages) and writes a chosen value into
 * the dictation properties of each given file. Every save or clear method loops over the file
 * paths, gets each file's property object from DictContWrapper, skips files where that object is
 * null, sets fields and saves that file before moving on. The class holds no fields, so calls
 * share no state. The save methods take the chosen value as a parameter rather than reading it
 * from the dialog.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Worklist.Controllers;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Recognition.Common.Data.SpeechKit;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    public class FunctionalityHandlersHelpers
    {
        #region HK # State NumberOfSpeakers
        public void FillNumberOfSpeakers(FrmTaskDialog frmAdvancedMessageBox)
        {
            EnumValueCollection numberOfSpeakersOptions = new EnumValueCollection();
            // Every NumberOfSpeakers value becomes an option, keyed by its underlying int. Its
            // display text comes from the resource key "TSNumberOfSpeakersOption" plus the enum
            // member's name, and a missing resource yields null text.
            foreach (NumberOfSpeakers numberOfSpeakers in Enum.GetValues(typeof(NumberOfSpeakers)))
            {
                numberOfSpeakersOptions.Add(new EnumValue((int)numberOfSpeakers,
                    UICommonStrings.ResourceManager.GetString("TSNumberOfSpeakersOption" + numberOfSpeakers.ToString())));
            }
            frmAdvancedMessageBox.SetNumberOfSpeakers(numberOfSpeakersOptions);
        }

        public void SaveSelectedNumberOfSpeakers(string[] dictFiles, int selectedNumberOfSpeakersOption)
        {
            foreach (string strFile in dictFiles)
            {
                var dictPropObj = DictContWrapper.getDictationPropertyObject(strFile);
                if (dictPropObj != null)
                {
                    // The int is expected to be an enum value as produced by the (int) cast in
                    // FillNumberOfSpeakers.
                    dictPropObj.NumberOfSpeakers = (NumberOfSpeakers)selectedNumberOfSpeakersOption;
                    // Each file is saved inside the loop, so files processed earlier stay saved
                    // whatever happens with later ones.
                    dictPropObj.SaveDictationProperties();
                }
            }
        }
        #endregion

        #region StateClearSELiveLastDictationErrors

        public void ClearSELiveLastDictationErrors(string[] dictFiles)
        {
            foreach (string strFile in dictFiles)
            {
                var dictPropObj = DictContWrapper.getDictationPropertyObject(strFile);
                if (dictPropObj != null)
                {
                    // Code and text are both reset so that neither keeps the previous failure.
                    dictPropObj.SELiveLastDictationErrorCode = 0;
                    dictPropObj.SELiveLastDictationErrorText = "";
                    dictPropObj.SaveDictationProperties();
                }
            }
        }
        #endregion

        public void FillVoiceRecognitionLanguages(FrmTaskDialog frmAdvancedMessageBox)
        {
            var allowedLangCodes = UserSettController.QuickAccess.Ent_SpeechLiveServiceAllowedSRLanguageCodes;
            var voiceRecognitionLangHelper = new SELiveVoiceRecognitionLanguageHelper();
            var knownLanguages = voiceRecognitionLangHelper.KnownLanguages;
            var sortedLanguagesToDisplay = voiceRecognitionLangHelper.CreateSortedLanguageRange(allowedLangCodes, knownLanguages);
            var langItems = new System.Collections.Generic.List<ISeparatorComboBoxItem>();
            foreach (var lang in sortedLanguagesToDisplay)
            {
                // The duplicate check ignores case and scans the items added so far. The first
                // entry for a key wins, so "de-DEU" followed by "DE-deu" keeps only the first.
                if (!langItems.Any(x => StringHelper.compare(x.Key, lang.Key, true)))
                {
                    langItems.Add(new VoiceRecognitionLanguageItem { Key = lang.Key, DisplayedValue = lang.Value });
                }
            }

            // The list is set with -1 rather than an index; the selection is set just below.
            frmAdvancedMessageBox.SetVoiceRecognitionLanguages(langItems, -1);

            // The current thread's culture and the current region give three-letter codes that are
            // joined with a dash. For example, culture en-US and region US give "eng" and "USA",
            // so "eng-USA".
            var currentLanguageCode = System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName;
            var currentCountryCode = System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName;

            frmAdvancedMessageBox.SelectedVoiceRecLanguageOption = currentLanguageCode + "-" + currentCountryCode;
        }

        #region Dictation Property Speech Language
        public void SaveSelectedVoiceRecognitionLanguage(string[] dictFiles, string selectedVoiceRecognitionLanguageCode)
        {
            foreach (string strFile in dictFiles)
            {
                var dictPropObj = DictContWrapper.getDictationPropertyObject(strFile);
                if (dictPropObj != null)
                {
                    // The code is stored exactly as passed in.
                    dictPropObj.SELiveSpeechRecLanguageCode6Char = selectedVoiceRecognitionLanguageCode;
                    dictPropObj.SaveDictationProperties();
                }
            }
        }
        #endregion

        #region HK # State SpeechKitProfile

        public void SaveSelectedSpeechKitProfile(string[] dictFiles, SpeechKitUserProfile selectedProfile)
        {
            Trace.LogEnterC(nameof(FunctionalityHandlersHelpers), nameof(SaveSelectedSpeechKitProfile));
            // An empty profile is replaced with one built from the user's SpeechKit profile-name
            // and language-and-topic settings, so every file still receives a profile from the
            // settings.
            if (selectedProfile.IsEmpty)
            {
                string name = UserSettController.I.getStringItem(SettingIDs.SR_SpeechKit_ProfileName).Value;
                string language = UserSettController.I.getStringItem(SettingIDs.SR_SpeechKit_LanguageAndTopic).Value;
                selectedProfile = SpeechKitProfileHelper.CreateSpeechKitUserProfile(name, language);
            }
            foreach (string strFile in dictFiles)
            {
                var dictPropObj = DictContWrapper.getDictationPropertyObject(strFile);
                if (dictPropObj != null)
                {
                    dictPropObj.SpeechKit_CreationProfileName = selectedProfile.UserName;
                    dictPropObj.SpeechKit_CreationLanguageAndTopic = selectedProfile.LanguageAndTopic;
                    // Keyword4 receives the same language-and-topic value as the creation field.
                    dictPropObj.Keyword4 = selectedProfile.LanguageAndTopic;
                    dictPropObj.SaveDictationProperties();
                }
            }
        }

        #endregion
    }
}
