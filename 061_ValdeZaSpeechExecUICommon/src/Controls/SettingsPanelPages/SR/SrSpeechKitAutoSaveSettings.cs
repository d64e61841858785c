/*
 * Describes the two SpeechKit auto-save interval settings, one used after opening and one
 * periodic, for the settings panel. Each setting ID is bound to a numeric up-down control and its
 * labels in a descriptor list, which callers read through GetSettingControlDescriptionList.
 */
#region Using directives

using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;

#endregion

#region Class SrSpeechKitAutoSaveSettings

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    /// <summary>
    /// Settings page that derives from SrAutoSavePageBase and is built with the owning settings
    /// panel.
    /// </summary>
    internal class SrSpeechKitAutoSaveSettings : SrAutoSavePageBase
    {
        /// <summary>
        /// Consctructor
        /// </summary>
        public SrSpeechKitAutoSaveSettings(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechKitAutoSaveSettings", "SrSpeechKitAutoSaveSettings");
        }

        /// <summary>
        /// Gets settings controls description list
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechKitAutoSaveSettings", "GetSettingControlDescriptionList");
            SettingControlDescriptionList descriptorsList = new SettingControlDescriptionList();
            // Binds the after-open seconds setting to its numeric control, passing true for both
            // flags of AddNew.
            SettingControlDescription descriptor = descriptorsList.AddNew(SettingIDs.SR_SpeechKit_AutoSaveSeconds_AfterOpen, nupdAutoSaveIntervalAfterStart, true, true);
            // The lock icon is placed at the caption label rather than at the numeric control.
            descriptor.LockData.ControlWithLockIconPlacement    = lblAutoSaveIntervalAfterStart;
            // Registers both the caption and the seconds unit label as related to this setting's
            // lock.
            descriptor.LockData.AddLockRelatedControl(lblAutoSaveIntervalAfterStart, true);
            descriptor.LockData.AddLockRelatedControl(lblAutoSaveStartSeconds, true);

            // Reusing the variable is harmless because the list already holds the first
            // descriptor.
            descriptor = descriptorsList.AddNew(SettingIDs.SR_SpeechKit_AutoSaveSeconds_Period, nupdAutoSavePeriod, true, true);
            descriptor.LockData.ControlWithLockIconPlacement    = lblAutoSavePeriod;
            descriptor.LockData.AddLockRelatedControl(lblAutoSavePeriod, true);
            descriptor.LockData.AddLockRelatedControl(lblAutoSavePeriodSeconds, true);

            // The list holds two entries: the after-open interval first, then the periodic
            // interval.
            return descriptorsList;
        }
        /// <summary>
        /// Transfers settings from controls
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechKitAutoSaveSettings", "TransferSettingsFromControls");
        }
        /// <summary>
        /// Transfer settings to controls
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechKitAutoSaveSettings", "TransferSettingsToControls");
        }
        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechKitAutoSaveSettings", "PageSelected");
        }
        public override void CancelAnyRunningTask()
        {
            Trace.LogEnter("SrSpeechKitAutoSaveSettings", "CancelAnyRunningTask");
        }
    }
}
#endregion
