using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition.RecognitionItemInformation;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// The SR server's way in: a watched folder reports the dictations arriving in it, the list source passes on
    /// those inside the watched folder levels, and the coordinator adds the ones pending transcription to the
    /// recognition queue.
    /// </summary>
    public class ExternalRecognitionListTests : IDisposable
    {
        private readonly DictationFolder _dictations = new DictationFolder();

        /// <summary>
        /// Records only the file names it is given. A concurrent queue is used because the
        /// watched-folder test adds from the watcher's thread while the test thread polls.
        /// </summary>
        private class Queue : ISRQueueManagerController
        {
            public readonly ConcurrentQueue<string> Added = new ConcurrentQueue<string>();

            public QueueItemRecognitionInformation Add(string dictationFilePath, IDictationProperty dictationProperty)
            {
                Added.Enqueue(Path.GetFileName(dictationFilePath));
                return null;
            }

            /// <summary>
            /// Names starting with "srtest" count as test mails; the first test shows these are
            /// queued whatever their state.
            /// </summary>
            public bool IsSrServerTestEmailDictation(string lowerCaseFileName)
            {
                return lowerCaseFileName.StartsWith("srtest");
            }

            public void PingDragon()
            {
            }

            public void Start()
            {
            }
        }

        /// <summary>A dictation source the test drives by hand.</summary>
        private class Source : IDictationSource
        {
            public event Action<IDictationProperty> NewDictationArrived;
            public readonly List<string> Watched = new List<string>();
            private int _watches;

            public void StartWatch(string path, out string id, bool watchSubDirectories = false)
            {
                id = "watch" + _watches++;
                Watched.Add(path + (watchSubDirectories ? " +sub" : ""));
            }

            public void StopWatch(string id)
            {
                Watched.Add("stop " + id);
            }

            public void Arrive(IDictationProperty prop)
            {
                NewDictationArrived(prop);
            }
        }

        /// <summary>
        /// Polls ten times a second, so the default 30 seconds means up to 300 checks. Returns
        /// false if the condition never held.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void OnlyDictationsPendingTranscriptionInTheWatchedFolderAreQueued()
        {
            var source = new Source();
            var queue = new Queue();
            var listSource = new ExternalRecognitionListSource(source);
            int addedEvents = 0;
            // The coordinator links the list source to the queue, and the counter records each
            // DictationAddedToQueue.
            new ExternalRecognitionListCoordinator(listSource, queue, null).DictationAddedToQueue += () => addedEvents++;
            // Top level plus first-level children needs only one watch with subfolders, as the
            // first assertion shows.
            listSource.SetDictationSourcePath(_dictations.Folder, FileSystemWatcherSubfolderHierarchyLevelsEnum.TopLevelAndFirstLevelChildren);

            // Expected outcome: pending at the top is queued and dictating is skipped by state.
            // "sub" is one level down and queued, "sub/deeper" is too deep, and the srtest mail is
            // queued despite being in progress.
            source.Arrive(_dictations.Dictation("pending.wav", enDictationState.TRANSCRIPTION_PENDING));
            source.Arrive(_dictations.Dictation("dictating.wav", enDictationState.DICTATION_INPROGRESS));
            source.Arrive(_dictations.Dictation("sub/one level.wav", enDictationState.TRANSCRIPTION_PENDING));
            source.Arrive(_dictations.Dictation("sub/deeper/two levels.wav", enDictationState.TRANSCRIPTION_PENDING));
            source.Arrive(_dictations.Dictation("srtest mail.wav", enDictationState.DICTATION_INPROGRESS));

            Assert.Equal(new[] { _dictations.Folder + " +sub" }, source.Watched);
            Assert.Equal(new[] { "pending.wav", "one level.wav", "srtest mail.wav" }, queue.Added.ToArray());
            // One event per queued dictation: three.
            Assert.Equal(3, addedEvents);
        }

        [Fact]
        public void ChangingThePathStopsTheOldWatchAndAnEmptyPathStopsWatching()
        {
            var source = new Source();
            var listSource = new ExternalRecognitionListSource(source);
            string other = _dictations.SubFolder("other");

            // Trace: this starts watch0. The upper-case path changes nothing. "other" stops watch0
            // and starts watch1. The empty path stops watch1 and starts nothing.
            listSource.SetDictationSourcePath(_dictations.Folder, FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
            // The same path, compared without case, keeps the watch.
            listSource.SetDictationSourcePath(_dictations.Folder.ToUpperInvariant(), FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
            listSource.SetDictationSourcePath(other, FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
            listSource.SetDictationSourcePath("", FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);

            Assert.Equal(new[] { _dictations.Folder, "stop watch0", other, "stop watch1" }, source.Watched);
            // The empty path is kept as the source path once watching has stopped.
            Assert.Equal("", listSource.SourcePath);
        }

        [Fact]
        public void TheWatchedFolderReportsANewDictationToTheQueue()
        {
            var queue = new Queue();
            // A real folder manager, initialized with the test configuration, serves as the
            // dictation source.
            var folderManager = new OfflineRecognitionFolderManager();
            folderManager.Initialize(_dictations.ConfigFile);
            string inbox = _dictations.SubFolder("inbox");
            var listSource = new ExternalRecognitionListSource(folderManager);
            new ExternalRecognitionListCoordinator(listSource, queue, null);
            try
            {
                listSource.SetDictationSourcePath(inbox, FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
                // A dictation made elsewhere and moved in with its properties, as a recorder download would.
                IDictationProperty prop = _dictations.Dictation("staging/new letter.wav", enDictationState.TRANSCRIPTION_PENDING);
                foreach (string file in new[] { prop.XMLFileName, prop.DictationFileName })
                {
                    File.Move(file, Path.Combine(inbox, Path.GetFileName(file)));
                }

                // On failure, the message lists the names that did reach the queue.
                Assert.True(WaitFor(() => queue.Added.Contains("new letter.wav")), string.Join(", ", queue.Added));
            }
            finally
            {
                // The watch is stopped with an empty path before the folder manager is
                // deinitialized, so no watcher outlives the test.
                listSource.SetDictationSourcePath("", FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
                folderManager.Deinitialize();
            }
        }

        public void Dispose()
        {
            _dictations.Dispose();
        }
    }
}
