/*
 * Saves a volume and a window position to the dictation settings file, overwrites them in memory,
 * and reopens the file to see the saved values come back. The file's earlier content is kept and
 * restored afterwards, or the file is deleted if there was none before.
 */
using System.Drawing;
using System.IO;
using ValdeZa.SpeechExec.Settings;
using Xunit;

namespace GALNENIA.SpeechExec.Dictation.Tests
{
    /// <summary>The dictation object's own settings file (ExecDictation.config in the user's SpeechExec folder).</summary>
    public class DictationConfigStorageTests
    {
        [Fact]
        public void SavedVolumeAndWindowPositionAreReadBackFromTheFile()
        {
            var storage = new DictationConfigStorage();
            string kept = File.Exists(storage.File) ? File.ReadAllText(storage.File) : null;
            try
            {
                storage.Volume = 42;
                storage.WindowPosition = new Point(120, 340);
                storage.Save();

                // The values are changed after saving, so the assertions only pass if Open reads
                // them back from the file.
                storage.Volume = 7;
                storage.WindowPosition = new Point(1, 1);
                storage.Open();

                Assert.Equal(42, storage.Volume);
                Assert.Equal(new Point(120, 340), storage.WindowPosition);
            }
            finally
            {
                if (kept == null)
                {
                    File.Delete(storage.File);
                }
                else
                {
                    File.WriteAllText(storage.File, kept);
                }
            }
        }
    }
}
