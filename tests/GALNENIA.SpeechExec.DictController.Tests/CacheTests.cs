/*
 * Checks the dictation property cache of DictationPropertyControl. An entry stored with
 * SaveFileToCache is returned by TryToGetDictationPropertyFromCache until the property file's
 * write time changes. A cache built for a whole folder by one controller is read by another that
 * initializes the cache from the same configuration path.
 */
using System.IO;
using ValdeZa.SpeechExec.DictController;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class CacheTests
    {
        [Fact]
        public void Cached_dictation_is_served_until_its_files_change()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                // The cache is initialized before anything is saved to it or read from it.
                control.InitalizeCache(files.Path_("CacheConfig.xml"));
                string wav = files.Wav("a.wav", 1000);
                IDictationProperty prop = control.GetDictationProperty(wav);
                prop.Author = "SMITH";
                prop.SaveDictationProperties();
                // The property is fetched again after saving, so the cached copy carries the saved
                // author.
                control.SaveFileToCache(control.GetDictationProperty(wav));

                IDictationProperty cached;
                Assert.True(control.TryToGetDictationPropertyFromCache(wav, out cached));
                Assert.Equal("SMITH", cached.Author);

                // Moving the property XML's write time one minute later is enough for the entry to
                // count as outdated.
                File.SetLastWriteTimeUtc(prop.XMLFileName, File.GetLastWriteTimeUtc(prop.XMLFileName).AddMinutes(1));
                Assert.False(control.TryToGetDictationPropertyFromCache(wav, out cached));
            }
        }

        [Fact]
        public void Folder_cache_file_is_written_and_read_by_a_new_controller()
        {
            using (var files = new DictationFiles())
            {
                string wav = files.Wav("a.wav", 1500);
                // This controller is discarded, so only what it wrote to the folder can reach the
                // next one.
                Assert.True(files.NewControl().CreateDictationCacheForDirectory(files.Folder));

                var control = files.NewControl();
                control.InitalizeCache(files.Path_("CacheConfig.xml"));
                IDictationProperty cached;

                Assert.True(control.TryToGetDictationPropertyFromCache(wav, out cached));
                Assert.Equal(1500, cached.DictationLength);
            }
        }
    }
}
