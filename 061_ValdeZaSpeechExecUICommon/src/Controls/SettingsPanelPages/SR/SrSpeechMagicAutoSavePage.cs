/*
 * Provides the same two auto-save settings as its sibling page, with identical controls, labels
 * and lock layout. Only the setting IDs written into the description list differ. The list maps
 * the after-open delay and the repeating period onto input controls inherited from the base page.
 * It also attaches lock data, so the panel knows where to draw the lock icon and which labels go
 * with each setting.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    internal class SrSpeechMagicAutoSavePage : SrAutoSavePageBase
    {
        #region Construction

        /// <summary>
        /// Public contructor
        /// </summary>
        public SrSpeechMagicAutoSavePage(ISettingsPanel settingsPanel)
          : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechMagicAutoSavePage", "SrSpeechMagicAutoSavePage");
        }

        #endregion //Construction

        #region Overrides of SpeechRecognitionSettingPage

        /// <summary>
        /// Each call returns a fresh list, with the after-open entry first and the period entry
        /// second. Each entry is keyed by its own setting ID.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechMagicAutoSavePage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList list = new SettingControlDescriptionList();

            SettingControlDescription settingControlDescription      =
              list.AddNew(SettingIDs.SR_SpeechMagic_AutoSaveSeconds_AfterOpen , nupdAutoSaveIntervalAfterStart    , true , true );
            // Both labels, the caption and the seconds unit, are tied to this setting's lock. The
            // icon is placed beside the caption.
            settingControlDescription.LockData.ControlWithLockIconPlacement = lblAutoSaveIntervalAfterStart;
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSaveIntervalAfterStart       , true );
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSaveStartSeconds              , true );

            // The description variable now refers to the period entry. The lines that follow
            // configure only that entry.
            settingControlDescription              =
              list.AddNew(SettingIDs.SR_SpeechMagic_AutoSaveSeconds_Period        , nupdAutoSavePeriod, true , true );
            settingControlDescription.LockData.ControlWithLockIconPlacement = lblAutoSavePeriod;
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSavePeriod                    , true );
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSavePeriodSeconds             , true );        

            return list;
        }

        #endregion //Overrides of SpeechRecognitionSettingPage
    }
}
