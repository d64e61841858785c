/*
 * Specializes the offline recognition folder manager for the server. Initialize passes the
 * dictation property control to the base class, then copies the polling settings from the user
 * settings onto that control's directory controller. Any failure is traced and rethrown unchanged.
 * The global user settings controller must already be initialized, because the polling values are
 * read from it.
 */
using SEEDNSSrServerImpl.Settings;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using System;

namespace SEEDNSSrServerImpl.FolderWatcher
{
    /// <summary>
    /// Implementation of IDictationSource ... SR Server specific
    /// </summary>
    public class SRServerFolderManager : OfflineRecognitionFolderManager
    {
        public void Initialize(DictationPropertyControl dictPropController)
        {
            Trace.Log("OfflineRecognitionFolderManager.Initialize");

            try
            {
                InitializeDictationPropertyControl(dictPropController);
                setPollingConfiguration(dictPropController);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }

        /// <summary>
        /// The watched folder's watcher polls by the profile's polling settings, as the worklist's folders do
        /// (the interval is set in seconds).
        /// </summary>
        private static void setPollingConfiguration(DictationPropertyControl dictPropController)
        {
            IDirectoryController dirController = null;
            // The directory controller is returned through the ref argument.
            dictPropController.GetDirectoryController(ref dirController);
            dirController.PollingEnabled = UserSettingsController.I.GetBoolItem(SettingIDs.List_PollingEnabled).BoolValue;
            dirController.PollingWindowsNetworkFoldersEnabled = UserSettingsController.I.GetBoolItem(SettingIDs.List_PollingWindowsNetworkFoldersEnabled).BoolValue;
            // The setting is in seconds but the directory controller takes milliseconds, so a
            // setting of 5 becomes 5000.
            dirController.PollingIntervall = UserSettingsController.I.GetIntItem(SettingIDs.List_PollingInterval).IntValue * 1000;
        }
    }
}
