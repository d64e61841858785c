using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using GALNENIA.SpeechExec.DictController.Tests;
using SpeechExec.Recognition.Common.Data.SpeechKit;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Workflow;
using Xunit;

using FileOpDialogResult = ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs.enFileOpDialogResult;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The worklist's dictation jobs: moving a dictation that is being transcribed, a second new
    /// dictation while one is made, and a task's unobserved error.
    /// </summary>
    [Collection("Worklist")]
    public class DictationJobTests : IDisposable
    {
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly DictationFiles _files = new DictationFiles();

        public void Dispose()
        {
            _worklist.Dispose();
            _files.Dispose();
        }

        private string Recorded(string name, string author, enDictationState state)
        {
            string wav = _files.Wav(name, 1000);
            IDictationProperty prop = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(wav);
            prop.Author = author;
            prop.State = state;
            prop.SaveDictationProperties();
            return wav;
        }

        /// <summary>
        /// Moving a dictation that is being transcribed over one of the same name: the copy is refused, and both the
        /// dictation and the one it would have replaced stay.
        /// </summary>
        [Fact]
        public void MovingADictationThatIsBeingTranscribedKeepsItAndTheOneItWouldReplace()
        {
            string letter = Recorded("letter.wav", "SMITH", enDictationState.TRANSCRIPTION_INPROGRESS);
            string typing = Path.Combine(_files.Folder, "typing");
            Directory.CreateDirectory(typing);
            string existing = Path.Combine(typing, "letter.wav");
            File.Copy(_files.Wav("old.wav", 500), existing);
            IDictationProperty old = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(existing);
            old.Author = "MILLER";
            old.SaveDictationProperties();
            UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.WL_AutoResolveFilenameConflicts, false);

            FileOperationResult result = WorkflowManager.copyFile(letter, typing, false, true, FileOpDialogResult.YES_ALL, false);

            Assert.False(result.OperationHappened);
            Assert.True(File.Exists(letter), "the dictation being transcribed stays");
            Assert.True(File.Exists(existing), "the dictation it would have replaced stays");
            DictContWrapper.DictPropController.DeleteFileFromCache(existing);
            Assert.Equal("MILLER", DictContWrapper.getDictationPropertyObjectWithExceptionThrown(existing).Author);
        }

        /// <summary>
        /// The local work folder's synchronization (at the start, before a lost recording is recovered) leaves a
        /// dictation that is being recorded where it is.
        /// </summary>
        [Fact]
        public void SynchronizingTheLocalWorkFolderKeepsADictationBeingRecorded()
        {
            string localWork = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
            Directory.CreateDirectory(localWork);
            DictContWrapper.copyDictation(Recorded("letter.wav", "SMITH", enDictationState.DICTATION_INPROGRESS), localWork);
            string letter = Path.Combine(localWork, "letter.wav");
            try
            {
                Assert.True(LocalWorkSyncHelper.Synchronize(SynchronizationType.Normal));
                Assert.True(File.Exists(letter), "the recording stays in the local work folder");
            }
            finally
            {
                if (File.Exists(letter)) DictContWrapper.deleteDictation(letter);
            }
        }

        /// <summary>Saving the SpeechKit profile chosen for a dictation stores the profile and keeps its transcriptionist.</summary>
        [Fact]
        public void SavingASpeechKitProfileKeepsTheTranscriptionist()
        {
            string letter = Recorded("letter.wav", "SMITH", enDictationState.TRANSCRIPTION_PENDING);
            IDictationProperty prop = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(letter);
            prop.Transcriptionist = "JONES";
            prop.SaveDictationProperties();

            new FunctionalityHandlersHelpers().SaveSelectedSpeechKitProfile(new[] { letter }, new SpeechKitUserProfile("SMITH", "en-US", "Radiology"));

            DictContWrapper.DictPropController.DeleteFileFromCache(letter);
            prop = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(letter);
            Assert.Equal("en-US_Radiology", prop.SpeechKit_CreationLanguageAndTopic);
            Assert.Equal("JONES", prop.Transcriptionist);
        }

        /// <summary>A new dictation asked for while one is being made is refused, and the next one is refused too.</summary>
        [Fact]
        public void ARefusedNewDictationLeavesTheRunningOneGuarded()
        {
            WorkflowManager.IsDictationRunning = true;
            try
            {
                Assert.Equal(enDictationState.UNKNOWN, WorkflowManager.createNewDictation(false, null));
                Assert.True(WorkflowManager.IsDictationRunning);
            }
            finally
            {
                WorkflowManager.IsDictationRunning = false;
            }
        }

        /// <summary>A task's error that nobody observed is logged; it doesn't leave the handler (the finalizer's thread).</summary>
        [Fact]
        public void AnUnobservedTaskErrorStaysInItsHandler()
        {
            MethodInfo handler = typeof(WorklistMainClass).GetMethod("TaskScheduler_UnobservedTaskException", BindingFlags.NonPublic | BindingFlags.Static);
            var args = new UnobservedTaskExceptionEventArgs(new AggregateException(new InvalidOperationException("lost")));

            handler.Invoke(null, new object[] { null, args });
        }
    }
}
