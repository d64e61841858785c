using System;
using System.IO;
using System.Text;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// A fresh Dragon engine stand-in folder for each test, with one user profile, and fresh singletons of the
    /// recognition library.
    /// </summary>
    public abstract class DragonStandIn : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps every test's engine files apart.
        /// </summary>
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "dragon-" + Guid.NewGuid().ToString("N"));

        protected DragonStandIn()
        {
            // The variable belongs to the whole process, so tests using different roots must not
            // run at the same time.
            Environment.SetEnvironmentVariable("DRAGON_STANDIN_ROOT", Root);
            SingletonManager.ResetManagers();
            // The random suffix keeps speaker names unique across tests in the same root.
            UserName = "anna" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The speaker has the General topic, the microphone dictation source and US English,
            // which is what Profile selects.
            DragonStandInState.CreateSpeaker(DragonStandInState.Current.DefaultSpeakerDirectory, UserName, "General",
                                             DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, DgnLanguageConstants.dgnlylEnglishUs);
        }

        protected string UserName { get; private set; }

        protected string UserPath { get { return Path.Combine(DragonStandInState.Current.DefaultSpeakerDirectory, UserName); } }

        protected DragonProfile Profile
        {
            // A new DragonProfile is built on every read, so changes to a returned instance do not
            // carry over.
            get { return new DragonProfile(UserName, "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, ""); }
        }

        /// <summary>Opens the test's profile through the wrapper, as the program does before recognizing.</summary>
        protected DragonWrapper OpenProfile()
        {
            DragonWrapper wrapper = SingletonManager.DragonWrapper;
            wrapper.UsedDragonProfile = Profile;
            // Selecting a profile does not open it. The check is what opens the selected profile.
            wrapper.CheckDragonProfileChanged();
            return wrapper;
        }

        /// <summary>Writes a 16-bit mono PCM WAV of the given length in silence.</summary>
        public static string WriteWave(string path, int milliseconds, int samplesPerSecond = 16000)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The multiplication happens before the division, e.g. 16000 × 2 × 4000 / 1000 =
            // 128000 bytes for 4 s. At 16000 Hz the product stays within int up to 67108 ms.
            int dataLength = samplesPerSecond * 2 * milliseconds / 1000;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size counts everything after its own 8-byte header: 4 bytes for "WAVE",
                // 24 for the fmt chunk and 8 for the data header, hence 36 plus the data.
                writer.Write(Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + dataLength);
                // The fmt chunk is 16 bytes, with format tag 1 (PCM) and one channel.
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                // The byte rate is rate × 2 and the block align is 2, because each mono 16-bit
                // sample takes two bytes.
                writer.Write(samplesPerSecond); writer.Write(samplesPerSecond * 2); writer.Write((short)2); writer.Write((short)16);
                // The data is all zero bytes, so the audio is silence of exactly the requested
                // length.
                writer.Write(Encoding.ASCII.GetBytes("data")); writer.Write(dataLength); writer.Write(new byte[dataLength]);
            }
            return path;
        }

        public virtual void Dispose()
        {
            try
            {
                // Any exception from closing is swallowed so that the singletons are still reset
                // and the folder is still deleted.
                SingletonManager.DragonWrapper.CloseUser(false);
            }
            catch
            {
            }
            SingletonManager.ResetManagers();
            Directory.Delete(Root, true);
        }
    }
}
