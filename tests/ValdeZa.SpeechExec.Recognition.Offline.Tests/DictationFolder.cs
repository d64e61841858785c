/*
 * Builds a throwaway dictation workspace for one test: a unique temp folder, a default English
 * property configuration and an initialized DictationPropertyControl. Tests make silent WAV
 * dictations through Wav or Dictation. Dictation also saves a state and author and returns
 * properties re-read from disk. Dispose deinitializes the controller and deletes the whole folder.
 */
using System;
using System.IO;
using System.Text;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>A temporary folder with a dictation property configuration, the dictation controller and the dictations a test makes.</summary>
    public sealed class DictationFolder : IDisposable
    {
        public DictationFolder()
        {
            // The dictation controller finds the temp folder through TEMP, as on Windows.
            if (Environment.GetEnvironmentVariable("TEMP") == null)
            {
                Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            }
            // A GUID in "N" format (32 hex digits) keeps folders of tests running side by side
            // apart.
            Folder = Path.Combine(Path.GetTempPath(), "dictations-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ConfigFile = Path.Combine(Folder, "config", "DictationPropConfiguration.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            // The configuration file has to exist before Initialize reads it, so it is written
            // first.
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", ConfigFile);
            Control = new DictationPropertyControl();
            Control.Initialize(ConfigFile);
        }

        public string Folder { get; private set; }

        public string ConfigFile { get; private set; }

        public DictationPropertyControl Control { get; private set; }

        /// <summary>
        /// Creates the subfolder if missing and returns its path. Calling it again for the same
        /// name is harmless.
        /// </summary>
        public string SubFolder(string name)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A 16-bit mono PCM WAV dictation of the given length in the folder (or a subfolder).</summary>
        public string Wav(string relativePath, int milliseconds, int samplesPerSec = 16000)
        {
            string path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Payload bytes are samples per second × 2 bytes × milliseconds / 1000. For example,
            // 16000 Hz and 1000 ms give 32000 bytes. Multiplying before dividing keeps fractions
            // of a second.
            int dataLength = samplesPerSec * 2 * milliseconds / 1000;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size is 36 plus the data, covering everything after the size field.
                // Then comes a 16-byte fmt chunk: format 1 (PCM), 1 channel, the sample rate, a
                // byte rate of rate × 2, block align 2, 16 bits. The data chunk is zero-filled,
                // which is silence.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(samplesPerSec); w.Write(samplesPerSec * 2); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength); w.Write(new byte[dataLength]);
            }
            return path;
        }

        /// <summary>A dictation whose properties are saved with the given state (and author).</summary>
        public IDictationProperty Dictation(string relativePath, enDictationState state, string author = "SMITH", int milliseconds = 1000, int samplesPerSec = 16000)
        {
            // Properties are fetched for the new audio, changed, saved, and then fetched again.
            // The returned object therefore reflects the saved file, not the in-memory edits.
            string wav = Wav(relativePath, milliseconds, samplesPerSec);
            IDictationProperty prop = Control.GetDictationProperty(wav);
            prop.State = state;
            prop.Author = author;
            prop.SaveDictationProperties();
            return Control.GetDictationProperty(wav);
        }

        public void Dispose()
        {
            // Each cleanup step swallows its own errors, so a failing deinitialize never keeps the
            // folder from being deleted.
            try
            {
                Control.DeInitialize();
            }
            catch
            {
            }
            try
            {
                Directory.Delete(Folder, true);
            }
            catch
            {
            }
        }
    }
}
