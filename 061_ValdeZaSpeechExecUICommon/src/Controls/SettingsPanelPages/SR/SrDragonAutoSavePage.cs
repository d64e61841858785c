/*
 * Declares which auto-save settings this page edits so the settings panel can bind and lock them.
 * GetSettingControlDescriptionList pairs two setting IDs with input controls that the page
 * inherits, since none are declared here. For each pair it also records where the lock icon goes
 * and which labels belong to that setting. The constructor only logs entry and passes the panel to
 * the base class.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    internal class SrDragonAutoSavePage : SrAutoSavePageBase
    {
        #region Construction

        /// <summary>
        /// Public contructor
        /// </summary>
        public SrDragonAutoSavePage(ISettingsPanel settingsPanel)
          : base(settingsPanel)
        {
            Trace.LogEnter("SrDragonAutoSavePage", "SrDragonAutoSavePage");
        }

        #endregion //Construction

        #region Overrides of SpeechRecognitionSettingPage

        /// <summary>
        /// Each call builds and returns a new list: the delay after opening comes first, then the
        /// repeat period.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrDragonAutoSavePage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList list = new SettingControlDescriptionList();

            SettingControlDescription settingControlDescription      =
              list.AddNew(SettingIDs.SR_Dragon_AutoSaveSeconds_AfterOpen , nupdAutoSaveIntervalAfterStart    , true , true );
            // The lock icon is anchored to the label rather than the number control. Both the name
            // label and the seconds label are registered as lock-related controls.
            settingControlDescription.LockData.ControlWithLockIconPlacement = lblAutoSaveIntervalAfterStart;
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSaveIntervalAfterStart       , true );
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSaveStartSeconds              , true );

            // Reusing the variable means the lock settings below apply only to the period entry.
            settingControlDescription              =
              list.AddNew(SettingIDs.SR_Dragon_AutoSaveSeconds_Period        , nupdAutoSavePeriod, true , true );
            settingControlDescription.LockData.ControlWithLockIconPlacement = lblAutoSavePeriod;
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSavePeriod                    , true );
            settingControlDescription.LockData.AddLockRelatedControl( lblAutoSavePeriodSeconds             , true );        

            return list;
        }

        #endregion //Overrides of SpeechRecognitionSettingPage
    }
}
