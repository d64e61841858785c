/*
 * Exercises IDictationFileManager on native dictations: a WAV file plus the property XML that
 * saving properties creates. The file manager is obtained from DictationPropertyControl through a
 * ref argument. Copying keeps the source and brings the properties to the new name. Moving and
 * deleting carry the property XML and an attached document along with the sound file. The
 * read-only flag is set and cleared.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.DictController;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class FileOperationTests
    {
        /// <summary>A native dictation: sound file and its property XML.</summary>
        private static string NativeDictation(DictationFiles files, DictationPropertyControl control, string name)
        {
            // A 1000 ms WAV; the author saved on it is what the copy and move tests look for at
            // the new name.
            string wav = files.Wav(name, 1000);
            IDictationProperty prop = control.GetDictationProperty(wav);
            prop.Author = "SMITH";
            // Saving creates the property XML beside the sound file, making this a dictation of
            // two files.
            prop.SaveDictationProperties();
            return wav;
        }

        [Fact]
        public void Copy_and_rename_takes_the_property_file_along()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                string wav = NativeDictation(files, control, "a.wav");
                IDictationFileManager fileManager = null;
                control.GetDictationFileManager(ref fileManager);
                string target = files.Path_("b.wav");

                fileManager.CopyAndRename(wav, target);

                Assert.True(File.Exists(wav));
                // Either naming of the copied property file is accepted: the full name with .xml
                // appended, or the extension replaced.
                Assert.True(File.Exists(target + ".xml") || File.Exists(Path.ChangeExtension(target, ".xml")));
                // The author read at the target shows that the properties came along, not only the
                // sound file.
                Assert.Equal("SMITH", control.GetDictationProperty(target).Author);
            }
        }

        [Fact]
        public void Move_and_delete_handle_all_files_of_the_dictation()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                string wav = NativeDictation(files, control, "a.wav");
                // Taken before the move, since afterwards the properties are read at the new path.
                string xml = control.GetDictationProperty(wav).XMLFileName;
                IDictationFileManager fileManager = null;
                control.GetDictationFileManager(ref fileManager);
                string document = files.Path_("report.txt");
                File.WriteAllText(document, "typed letter");
                // The text file is attached as MainDocumentFileName; the assertions below expect
                // it at the dictation's path with .txt appended.
                fileManager.AttachDocument(wav, "MainDocumentFileName", document);
                string target = files.Path_("moved.wav");

                fileManager.Move(wav, target);
                IDictationProperty moved = control.GetDictationProperty(target);
                Assert.False(File.Exists(wav));
                // After the move, the old sound file, the old property XML and the old attachment
                // are all gone.
                Assert.False(File.Exists(xml));
                Assert.False(File.Exists(wav + ".txt"));
                Assert.Equal("typed letter", File.ReadAllText(target + ".txt"));
                Assert.Equal("SMITH", moved.Author);

                fileManager.Delete(target);
                Assert.False(File.Exists(target));
                // The property file name is read from the moved properties, since it follows the
                // target's name.
                Assert.False(File.Exists(moved.XMLFileName));
                Assert.False(File.Exists(target + ".txt"));
            }
        }

        [Fact]
        public void Read_only_dictation_is_reported_and_cleared()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                string wav = NativeDictation(files, control, "a.wav");
                IDictationFileManager fileManager = null;
                control.GetDictationFileManager(ref fileManager);

                // true sets the flag and false clears it, and IsDictationReadOnly is checked after
                // each.
                fileManager.HandleReadOnlyFlag(wav, true);
                Assert.True(fileManager.IsDictationReadOnly(wav));
                fileManager.HandleReadOnlyFlag(wav, false);
                Assert.False(fileManager.IsDictationReadOnly(wav));
            }
        }
    }
}
