/*
 * Checks that a folder added to the directory controller turns file changes into the controller's
 * new, edited and deleted events. Each handler pushes a short text into a concurrent queue, since
 * the events can arrive on other threads. WaitFor polls that queue until the expected text
 * appears. At the end the folder is removed and the controller is deinitialized.
 */
using System.Linq;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.DictController;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class WatchFolderTests
    {
        private static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            // Polls ten times a second, so the default of 20 seconds gives 200 checks before it
            // gives up and returns false.
            for (int i = 0; i < seconds * 10; i++)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void New_changed_and_deleted_dictations_raise_the_controller_events()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                var events = new ConcurrentQueue<string>();
                control.NewDictationEvent += (id, p) => events.Enqueue("new " + Path.GetFileName(p.DictationFileName));
                control.EditedDictationEvent += (id, p) => events.Enqueue("edited " + Path.GetFileName(p.DictationFileName));
                control.DeletedDictationEvent += (id, f) => events.Enqueue("deleted " + Path.GetFileName(f));
                IDirectoryController directories = null;
                control.GetDirectoryController(ref directories);
                int handle = 0;
                directories.AddDirectory(ref handle, files.Folder, false, new SimpleFileInfo[0], 500);

                string wav = files.Wav("new.wav", 1000);
                // The queue's contents go into the failure message, to show which events did
                // arrive instead.
                Assert.True(WaitFor(() => events.Contains<string>("new new.wav")), string.Join(", ", events));

                // The first save gives the dictation its property file; the second one changes it.
                IDictationProperty prop = control.GetDictationProperty(wav);
                prop.Author = "SMITH";
                prop.SaveDictationProperties();
                Thread.Sleep(1500);
                prop = control.GetDictationProperty(wav);
                prop.Comment = "changed";
                prop.SaveDictationProperties();
                Assert.True(WaitFor(() => events.Contains<string>("edited new.wav")), string.Join(", ", events));

                // The property file and the sound file are both deleted. The deleted event is then
                // expected with the dictation's own file name.
                File.Delete(prop.XMLFileName);
                File.Delete(wav);
                Assert.True(WaitFor(() => events.Contains<string>("deleted new.wav")), string.Join(", ", events));

                directories.RemoveDirectory(handle);
                control.DeInitialize();
            }
        }
    }
}
