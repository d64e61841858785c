using System;
using System.IO;
using System.Text;
using DNSTools;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Helpers;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// A fresh Dragon engine stand-in folder for each test, with one user profile, fresh singletons of the recognition
    /// libraries, and a Dragon pinger on a threading timer (the background recognizer's default one ticks on a
    /// message loop).
    /// </summary>
    public abstract class DragonStandIn : IDisposable
    {
        /// <summary>
        /// Registered with ObjectFactory in the constructor, then stopped and unregistered in
        /// Dispose.
        /// </summary>
        private readonly DragonPinger _pinger = new DragonPinger(true);

        /// <summary>
        /// Unique per test instance, so speakers and dictations of different tests never share a
        /// folder.
        /// </summary>
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "offline-" + Guid.NewGuid().ToString("N"));

        protected DragonStandIn()
        {
            // The program as a SpeechExec Pro transcriptionist starts it.
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, false, false, false);
            CommonRegistrySettings.initialize(false, WorklistAppType.PRO, enWorklistUserRoleEnum.Transcriptionist, false, ManagerAppType.NONE);
            // Root is published before the singletons are reset and the speaker is created.
            Environment.SetEnvironmentVariable("DRAGON_STANDIN_ROOT", Root);
            // Both singleton sets are reset so nothing opened by an earlier test is carried into
            // this one. The pinger is registered only afterwards.
            SingletonManager.ResetManagers();
            OfflineSingletonManager.Reset();
            ObjectFactory.RegisterInstance(_pinger);
            // Eight hex characters of a GUID make the speaker name unique per test.
            UserName = "carl" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The speaker has topic "General", microphone source and US English, matching what
            // Profile returns.
            DragonStandInState.CreateSpeaker(DragonStandInState.Current.DefaultSpeakerDirectory, UserName, "General",
                                             DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, DgnLanguageConstants.dgnlylEnglishUs);
        }

        protected string UserName { get; private set; }

        /// <summary>
        /// A new instance on every read, with the speaker's user name, topic "General", the
        /// microphone as both dictation sources, and an empty roaming path.
        /// </summary>
        protected DragonProfile Profile
        {
            get { return new DragonProfile(UserName, "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, ""); }
        }

        /// <summary>
        /// Setting UsedDragonProfile alone does not switch users; CheckDragonProfileChanged then
        /// makes it the open profile.
        /// </summary>
        protected DragonWrapper OpenProfile()
        {
            DragonWrapper wrapper = SingletonManager.DragonWrapper;
            wrapper.UsedDragonProfile = Profile;
            wrapper.CheckDragonProfileChanged();
            return wrapper;
        }

        /// <summary>Writes a 16-bit mono PCM WAV of the given length in silence.</summary>
        public static string WriteWave(string path, int milliseconds, int samplesPerSecond = 16000)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            int dataLength = samplesPerSecond * 2 * milliseconds / 1000;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + dataLength);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                writer.Write(samplesPerSecond); writer.Write(samplesPerSecond * 2); writer.Write((short)2); writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data")); writer.Write(dataLength); writer.Write(new byte[dataLength]);
            }
            return path;
        }

        /// <summary>
        /// Offline singletons are reset before the user is closed. Closing may fail when no user
        /// was opened, so its errors are ignored. The pinger is stopped before it is unregistered.
        /// </summary>
        public virtual void Dispose()
        {
            OfflineSingletonManager.Reset();
            try
            {
                SingletonManager.DragonWrapper.CloseUser(false);
            }
            catch
            {
            }
            SingletonManager.ResetManagers();
            _pinger.Stop();
            ObjectFactory.UnregisterInstance(_pinger);
            try
            {
                Directory.Delete(Root, true);
            }
            catch
            {
            }
        }
    }
}
