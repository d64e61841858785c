using System;
using Microsoft.Win32;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;

namespace SEEDNSSrServerImpl.Dragon
{
    /// <summary>
    /// This class checks if the Dragon profile should be closed based on how long the queue has been idle.
    /// By default it will close the profile after 30 minutes of inactivity.
    /// To change the default time, add the following registry value to the common registry settings under LocalMachine: CloseDragonProfilesAfterXMinutes = 10 (as an example)
    /// Setting this to 0 will disable this behavior.
    /// </summary>
    public class DragonProfileCloser
    {
        private const int DEFAULT_CLOSE_DRAGON_PROFILES_AFTER_X_MINUTES = 30;
        private const string REGKEY_NAME_CLOSE_DRAGON_PROFILES_AFTER_X_MINUTES = "CloseDragonProfilesAfterXMinutes";

        /// <summary>
        /// Closes the Dragon profile after the queue has stayed idle for the configured number of
        /// minutes.
        /// </summary>
        ISRQueueManagerStatus _queueManagerStatus;
        private int _closeDragonProfilesAfterXMinutes;
        private DateTime _lastTimeQueueWasEmpty;
        private bool _isProfileClosePending;

        public DragonProfileCloser(ISRQueueManagerStatus queueManagerStatus)
        {
            _queueManagerStatus = queueManagerStatus;
            _closeDragonProfilesAfterXMinutes = DEFAULT_CLOSE_DRAGON_PROFILES_AFTER_X_MINUTES;
            _lastTimeQueueWasEmpty = DateTime.Now;
            _isProfileClosePending = false;
        }

        public void Initialize()
        {
            Trace.LogEnter(typeof(DragonProfileCloser).ToString(), "Initialize");

            try
            {
                var registryObject = CommonRegistrySettings.CommonInstance.GetRegValue(Registry.LocalMachine, REGKEY_NAME_CLOSE_DRAGON_PROFILES_AFTER_X_MINUTES);
                // Only an int registry value, such as a DWORD, is used; a missing value, a value
                // of another type, or a read error leaves the 30-minute default in place.
                if (registryObject != null && registryObject is int)
                {
                    _closeDragonProfilesAfterXMinutes = (int)registryObject;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Meant to be called repeatedly. The first idle call starts the timer; a later call closes
        /// the profile once the time has passed. Example: with 30 minutes set, if the queue goes
        /// empty at 10:00, a call after 10:30 closes the profile.
        /// </summary>
        public void CheckAndCloseProfileIfNeeded()
        {
            Trace.LogDebug(typeof(DragonProfileCloser).ToString(), nameof(CheckAndCloseProfileIfNeeded));

            try
            {
                // If the time setting is 0, or the queue became active we should not close the profile, and try again next time.
                if (_closeDragonProfilesAfterXMinutes == 0 || _queueManagerStatus.IsQueueRunning || _queueManagerStatus.ActiveCount > 0)
                {
                    _isProfileClosePending = false;
                    return;
                }

                // Close the profile if we have waited enough.
                if (_isProfileClosePending && DateTime.Now > _lastTimeQueueWasEmpty + TimeSpan.FromMinutes(_closeDragonProfilesAfterXMinutes))
                {
                    // Custom state is deinitialised before the user is closed. The pending flag is
                    // cleared even when no profile is open, so the timer starts again.
                    if (SingletonManager.DragonWrapper.ActualDragonProfile != null)
                    {
                        SingletonManager.DragonWrapper.DeinitializeCustom();
                        SingletonManager.DragonWrapper.CloseUser(true);
                    }
                    _isProfileClosePending = false;
                    return;
                }

                // If the queue is empty, then start preparing to close the profile.
                if (!_isProfileClosePending && _queueManagerStatus.ActiveCount == 0 && !_queueManagerStatus.IsQueueRunning)
                {
                    _lastTimeQueueWasEmpty = DateTime.Now;
                    _isProfileClosePending = true;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
    }
}
