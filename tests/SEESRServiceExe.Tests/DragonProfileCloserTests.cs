/*
 * Checks DragonProfileCloser against the engine that DragonStandInState provides, with
 * CloseDragonProfilesAfterXMinutes set to 1 in the registry. The constructor creates a speaker
 * profile and opens it. Each test then calls CheckAndCloseProfileIfNeeded, back-dating the
 * closer's private idle timestamp by reflection instead of waiting. The nested Queue supplies
 * IsQueueRunning and ActiveCount. Dispose removes the registry value, resets the singletons and
 * deletes the temporary engine folder.
 */
using System;
using System.IO;
using System.Reflection;
using DNSTools;
using Microsoft.Win32;
using SEEDNSSrServerImpl.Dragon;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// The Dragon profile is closed once the recognition queue has stayed idle for the minutes set in the registry
    /// (CloseDragonProfilesAfterXMinutes), on the Dragon engine stand-in.
    /// </summary>
    [Collection("SR server")]
    public class DragonProfileCloserTests : IDisposable
    {
        /// <summary>
        /// Only the two status properties matter here; the events accept handlers and drop them, so
        /// they are never raised.
        /// </summary>
        private class Queue : ISRQueueManagerStatus
        {
            public bool IsQueueRunning { get; set; }
            public int ActiveCount { get; set; }
            public event EventHandler<RequestingLicenseEventArgs> RequestingLicense { add { } remove { } }
            public event Action<RecognitionResultBackupEventArgs> FilesReadyForRecognitionResultBackup { add { } remove { } }
        }

        private readonly string _root = Path.Combine(Path.GetTempPath(), "dragon-" + Guid.NewGuid().ToString("N"));
        private readonly Queue _queue = new Queue();

        public DragonProfileCloserTests()
        {
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.SetValue("CloseDragonProfilesAfterXMinutes", 1);
            }
            // Each test instance gets its own engine folder under the temp path, and Dispose
            // deletes it.
            Environment.SetEnvironmentVariable("DRAGON_STANDIN_ROOT", _root);
            SingletonManager.ResetManagers();
            DragonStandInState.CreateSpeaker(DragonStandInState.Current.DefaultSpeakerDirectory, "srserver", "General",
                                             DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, DgnLanguageConstants.dgnlylEnglishUs);
            DragonWrapper wrapper = SingletonManager.DragonWrapper;
            // The profile names the speaker created just above; CheckDragonProfileChanged then
            // opens it, which the first test confirms through ActualDragonProfile.
            wrapper.UsedDragonProfile = new DragonProfile("srserver", "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, "");
            wrapper.CheckDragonProfileChanged();
        }

        public void Dispose()
        {
            CommonRegistrySettings.CommonInstance.DeleteRegValue(Registry.LocalMachine, "CloseDragonProfilesAfterXMinutes", false);
            SingletonManager.ResetManagers();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>The queue went idle this long ago.</summary>
        private static void IdleSince(DragonProfileCloser closer, TimeSpan ago)
        {
            // GetField returns null if the field is missing or renamed, and calling SetValue on
            // that null throws NullReferenceException, so the test fails instead of silently
            // skipping the back-dating.
            typeof(DragonProfileCloser).GetField("_lastTimeQueueWasEmpty", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(closer, DateTime.Now - ago);
        }

        [Fact]
        public void TheProfileIsClosedAfterTheIdleTime()
        {
            var closer = new DragonProfileCloser(_queue);
            closer.Initialize();
            Assert.NotNull(SingletonManager.DragonWrapper.ActualDragonProfile);

            // The first check runs before any back-dating; the idle start is then moved 30 seconds
            // back, half the one-minute limit, so the profile stays open.
            closer.CheckAndCloseProfileIfNeeded();
            IdleSince(closer, TimeSpan.FromSeconds(30));
            closer.CheckAndCloseProfileIfNeeded();
            Assert.NotNull(SingletonManager.DragonWrapper.ActualDragonProfile);

            // 61 seconds is just past the one-minute setting, so this check closes the profile.
            IdleSince(closer, TimeSpan.FromSeconds(61));
            closer.CheckAndCloseProfileIfNeeded();
            Assert.Null(SingletonManager.DragonWrapper.ActualDragonProfile);
        }

        [Fact]
        public void ABusyQueueKeepsTheProfileOpen()
        {
            var closer = new DragonProfileCloser(_queue);
            closer.Initialize();
            closer.CheckAndCloseProfileIfNeeded();
            IdleSince(closer, TimeSpan.FromMinutes(5));
            // After five idle minutes, the queue reports one active job for the next check. The
            // profile must survive both that check and the idle one after it, so the busy check
            // must not let the old idle start count.
            _queue.ActiveCount = 1;

            closer.CheckAndCloseProfileIfNeeded();
            _queue.ActiveCount = 0;
            closer.CheckAndCloseProfileIfNeeded();

            Assert.NotNull(SingletonManager.DragonWrapper.ActualDragonProfile);
        }
    }
}
