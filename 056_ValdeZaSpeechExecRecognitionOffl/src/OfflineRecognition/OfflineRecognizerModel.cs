/*
 * Runs offline speech recognition of one dictation file through the shared DragonWrapper singleton
 * and turns Dragon's output into a saved result document. RecognizeFile checks the audio length,
 * copies non-local files into a local temp directory and sets the Dragon profile. It then either
 * starts transcription at once or first opens the profile asynchronously, with a DragonPinger
 * reporting crashes and the profile-open result. Dragon events drive the rest: MakeChangesOffline
 * becomes percent progress with optional cancellation, TranscriptionStopped leads to aborted or
 * finished handling, and BeforeDeinitialize tears the run down. The per-run state sits in
 * _offlineRecognizedDictInfo, and the handlers treat null there as "no run in progress".
 */
namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.EventHandling;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Recognition.Dragon;
    using ValdeZa.SpeechExec.Recognition.Helpers;
    using ValdeZa.SpeechExec.Recognition.Models;
    using ValdeZa.SpeechExec.Recognition.Offline.Backup;
    using ValdeZa.SpeechExec.Recognition.Offline.Helpers;
    using ValdeZa.SpeechExec.Recognition.WordProcessing;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using global::SpeechExec.Recognition.Common.Enums;
    using global::SpeechExec.Recognition.Common.Events;

    public class OfflineRecognizerModel
    {
        /// <summary>
        /// Both this field and the next read the same DirectoryHelper value.
        /// </summary>
        public static readonly string SRTempDirectoryPath = DirectoryHelper.SRAudioTempDirectoryPath;

        /// <summary>
        /// Folder where OnTranscribeFinish writes the GUID-named .wav and .idx files extracted from
        /// Dragon for each finished run.
        /// </summary>
        public static readonly string SRAudioTempDirectoryPath = DirectoryHelper.SRAudioTempDirectoryPath;

        /// <summary>
        /// Static, so every instance shares it. StartRecognizing compares only its Day component
        /// with today's Day to decide whether a daily Dragon reset is due.
        /// </summary>
        private static DateTime? LastRecognitionStartedTime;

        /// <summary>
        /// Overwritten in RecognizeFile from IsUsedDragonProfileChanged. True selects the
        /// asynchronous profile-open path before transcription starts.
        /// </summary>
        private bool _isWarmUpNeeded = true;

        /// <summary>
        /// True only after a non-local dictation was copied into the SR temp directory, so
        /// DeleteSrTempFiles removes only such copies and leaves local originals alone.
        /// </summary>
        private bool _usingTempFile;

        /// <summary>
        /// Per-run state, set in RecognizeFile. DragonWrapper_TranscriptionStopped, FailureCleanUp
        /// and a failed copy set it back to null, and every Dragon event handler checks it before
        /// acting.
        /// </summary>
        private OfflineRecognizedDictationInfo _offlineRecognizedDictInfo;

        /// <summary>
        /// Lets DeinitializeEvents unsubscribe only after a matching InitializeEvents.
        /// </summary>
        private bool _initialized;

        private OfflineRecognizerHelper _offlineHelper;

        private IOOperation _ioOperation;

        private string _templatePath;

        /// <summary>
        /// Created for each run in InitializeDragonPinger and released by DeInitializeDragonPinger.
        /// The finish, fail, abort and crash paths each release it.
        /// </summary>
        private DragonPinger _dragonPinger;

        /// <summary>
        /// Set when a progress listener cancels. DragonWrapper_TranscriptionStopped reads it to
        /// raise RecognitionAborted instead of finishing, then clears it.
        /// </summary>
        private bool _isAborted;

        /// <summary>
        /// Last accepted percentage. It is reused when Dragon reports a position past the audio
        /// end, and StartRecognizing resets it to 0.
        /// </summary>
        private int _previousProgress;

        /// <summary>
        /// Dragon's playback disk reservation in KB from before it was raised to 512000. A value of
        /// 0 means there is nothing to restore.
        /// </summary>
        private int _originaltDiskSpaceReservedForPlayback;

        /// <summary>
        /// Resolves the helper and IO services, then subscribes to DragonWrapper, which also
        /// initializes the Dragon engine.
        /// </summary>
        public OfflineRecognizerModel()
        {
            Trace.LogEnter();
            this._offlineHelper = ObjectFactory.GetInstance<OfflineRecognizerHelper>();
            this._ioOperation = ObjectFactory.GetInstance<IOOperation>();
            this.InitializeEvents();
        }

        public event EventHandler DragonWrapperBeforeDeinitialize;

        public event RecognitionFinishedHandler TranscribeFinish;

        public virtual event RecognitionProgressHandler RecognitionProgressChanged;

        public event RecognitionFailedHandler RecognitionFailed;

        public event VoidDelegate RecognitionAborted;

        public event TemplatedVoidTwoParamsDelegate<string, DragonPingCrashReason> DragonSubSytemCrashed;

        public event TemplatedVoidDelegate<ProfileRestoreException> ProfileRestoreFailed;

        public event Func<AutoResetDragonOption> GetDragonAutoResetSetting;

        public event Action<RecognitionResultBackupEventArgs> FilesReadyForRecognitionResultBackup;

        public event Action<CancelOfflineRecognitionAfterProfileLoadingEventArgs> CancelOfflineRecognitionAfterProfileLoading;

        /// <summary>
        /// Removes this instance's handlers from the singleton DragonWrapper when the object is
        /// collected.
        /// </summary>
        ~OfflineRecognizerModel()
        {
            this.DeinitializeEvents();
        }

        /// <summary>
        /// When set to an existing file, OnTranscribeFinish loads this document and places the
        /// recognized text inside it instead of keeping Dragon's plain result document.
        /// </summary>
        public virtual string TemplatePath
        {
            get
            {
                return _templatePath;
            }
            set { _templatePath = value; }
        }

        /// <summary>
        /// Unsubscribes first, so repeated calls such as the one from ResetDragon do not attach the
        /// same handlers twice. It then initializes the engine and attaches the three DragonWrapper
        /// handlers.
        /// </summary>
        public void InitializeEvents()
        {
            Trace.LogEnter();
            this.DeinitializeEvents();
            SingletonManager.DragonWrapper.InitializeEngine();
            SingletonManager.DragonWrapper.BeforeDeinitialize += new EventHandler(this.DragonWrapper_BeforeDeinitialize);
            SingletonManager.DragonWrapper.MakeChangesOffline += new MakeChangesOfflineHandler(this.DragonWrapper_MakeChangesOffline);
            SingletonManager.DragonWrapper.TranscriptionStopped += new VoidDelegate(this.DragonWrapper_TranscriptionStopped);
            _initialized = true;
        }

        /// <summary>
        /// Each removal sits in its own try block, so one failing removal does not stop the others,
        /// and the flag is cleared afterwards in every case.
        /// </summary>
        public void DeinitializeEvents()
        {
            Trace.LogEnter();
            if (_initialized)
            {
                try
                {
                    // A new delegate instance still removes the earlier subscription, because
                    // delegate equality compares target and method.
                    SingletonManager.DragonWrapper.TranscriptionStopped -= new VoidDelegate(this.DragonWrapper_TranscriptionStopped);
                }
                catch { }
                try
                {
                    SingletonManager.DragonWrapper.BeforeDeinitialize -= new EventHandler(this.DragonWrapper_BeforeDeinitialize);
                }
                catch { }
                try
                {
                    SingletonManager.DragonWrapper.MakeChangesOffline -= new MakeChangesOfflineHandler(this.DragonWrapper_MakeChangesOffline);
                }
                catch { }
                this._initialized = false;
            }
        }

        /// <summary>
        /// Callback given to StartProfileOpening. EndInvoke yields the profile-open exception, or
        /// null on success, and the outcome is stored on the pinger. A ProfileRestoreException
        /// counts as success unless IsFatalError is set: a non-fatal restore error gives Succeeded
        /// true with the exception kept. If the pinger was already released, the outcome is
        /// dropped.
        /// </summary>
        private void HandleSyncDragonProfileOpenCompleted(IAsyncResult asyncResult)
        {
            Trace.LogEnter();
            // Results of any other IAsyncResult type are ignored.
            if (asyncResult is Core.Threading.AsyncResult<Exception>)
            {
                Exception dragonProfileoOpenException = ((Core.Threading.AsyncResult<Exception>)asyncResult).EndInvoke();
                if (_dragonPinger != null)
                {
                    if (dragonProfileoOpenException is ProfileRestoreException)
                    {
                        _dragonPinger.LastDragonProfileOpenResult = new DragonProfileOpenResult(!((ProfileRestoreException)dragonProfileoOpenException).IsFatalError, dragonProfileoOpenException);
                    }
                    else
                    {
                        _dragonPinger.LastDragonProfileOpenResult = new DragonProfileOpenResult(dragonProfileoOpenException == null, dragonProfileoOpenException);
                    }
                }
            }
        }

        /// <summary>
        /// handler function for BeforeDeinitialize event of DragonWrapper
        /// </summary>
        /// <param name="sender">DragonWrapper</param>
        /// <param name="e">empty Eventargs</param>
        private void DragonWrapper_BeforeDeinitialize(object sender, EventArgs e)
        {
            // Unsubscribes first so no further Dragon events reach this instance during teardown.
            // It then unprepares offline recognition, notifies listeners and releases the pinger,
            // deletes any temp copy, and raises RecognitionAborted, which fires only if a run was
            // in progress.
            Trace.LogEnter();
            DeinitializeEvents();
            SingletonManager.DragonWrapper.UnprepareOfflineRecognition();

            OnDragonWrapperBeforeDeinitialize();

            if (_offlineRecognizedDictInfo != null)
            {
                try
                {
                    DeleteSrTempFiles();
                }
                catch { }
            }
            OnRecognitionAborted(_offlineRecognizedDictInfo);
        }

        private void OnDragonWrapperBeforeDeinitialize()
        {
            Trace.LogEnter();
            // The pinger is released before listeners hear of the deinitialization, so it cannot
            // report a crash of the Dragon being shut down.
            this.DeInitializeDragonPinger();
            if (DragonWrapperBeforeDeinitialize != null)
            {
                this.DragonWrapperBeforeDeinitialize(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises Dragon's playback reservation to at least 512000 KB and records the old value
        /// only when it changed. Example: 100000 is raised to 512000 and 100000 is stored; 600000
        /// stays as it is and the stored value remains 0. Failures are swallowed so transcription
        /// still proceeds.
        /// </summary>
        private void IncreaseDiskSpaceReservedForPlayback()
        {
            Trace.LogEnter();
            try
            {
                int originaltDiskSpaceReservedForPlayback = SingletonManager.DragonWrapper.DiskSpaceReservedForPlaybackKb;
                if (originaltDiskSpaceReservedForPlayback < 512000)
                {
                    SingletonManager.DragonWrapper.DiskSpaceReservedForPlaybackKb = 512000;
                    _originaltDiskSpaceReservedForPlayback = originaltDiskSpaceReservedForPlayback;
                }
            }
            catch { }
        }

        /// <summary>
        /// Called from the finish, fail and abort paths and before a warm-up. Setting the stored
        /// value back to 0 makes repeated calls do nothing.
        /// </summary>
        public void RestoreDiskSpaceReservedForPlaybackSetting()
        {
            Trace.LogEnter();
            if (_originaltDiskSpaceReservedForPlayback != 0)
            {
                try
                {
                    SingletonManager.DragonWrapper.DiskSpaceReservedForPlaybackKb =
                        _originaltDiskSpaceReservedForPlayback;
                    _originaltDiskSpaceReservedForPlayback = 0;
                }
                catch { }
            }
        }

        /// <summary>
        /// DragonWrapper TranscriptionStopped event handler method
        /// </summary>
        private void DragonWrapper_TranscriptionStopped()
        {
            // Reached when Dragon stops transcribing. The temp copy is deleted while the field is
            // still set, because DeleteSrTempFiles needs it. The info is then copied and the field
            // cleared before any event is raised, so the events carry this run's data and later
            // Dragon events see no run in progress.
            Trace.LogEnter();
            if (_offlineRecognizedDictInfo != null)
            {
                try
                {
                    DeleteSrTempFiles();
                }
                catch { }
                OfflineRecognizedDictationInfo offlineDictInfo =
                    new OfflineRecognizedDictationInfo(_offlineRecognizedDictInfo);
                _offlineRecognizedDictInfo = null;
                // A listener cancelled through progress, so RecognitionAborted is raised instead
                // of extracting and post-processing the result.
                if (_isAborted)
                {
                    OnRecognitionAborted(offlineDictInfo);
                    _isAborted = false;
                }
                else
                {
                    OnTranscribeFinish(offlineDictInfo);
                }
            }
        }

        /// <summary>
        /// DragonWrapper MakeChangesOffline event handler method
        /// </summary>
        /// <param name="args">OfflineRecognitionMakeChangesEventArgs</param>
        private void DragonWrapper_MakeChangesOffline(OfflineRecognitionMakeChangesEventArgs args)
        {
            // Converts Dragon's audio position into a percentage and reports it. If a listener
            // sets Cancel, the run is marked aborted and Dragon is told to stop.
            Trace.LogEnter();
            if ((_offlineRecognizedDictInfo != null) && (args != null))
            {
                int percentProgress = this.CalculateRecognitionPercentProgressFromDragonProgress(args.CurrentAudioPositionMillisec);
                // Example: AudioLength 60000 and position 61000 give 101, which is replaced with
                // the previous percentage so the reported progress never exceeds 100.
                if (percentProgress > 100)
                {
                    // Dragon sometimes raises a progress beyond the total audio length
                    Trace.Log(String.Format("Dragon raised progress with actual millisecs larger than the total audio length! FilePath: {0}, AudioPosition: {1}",
                        _offlineRecognizedDictInfo.OfflineRecognitionFilePath, args.CurrentAudioPositionMillisec));
                    percentProgress = _previousProgress; // suppressing this progress invalid progress for this cyclus
                }
                _previousProgress = percentProgress;
                RecognitionProgressEventArgs progressArgs = new RecognitionProgressEventArgs(
                    _offlineRecognizedDictInfo.OriginalRecognitionFilePath, percentProgress);
                this.OnRecognitionProgressChanged(progressArgs);
                if (progressArgs.Cancel)
                {
                    _isAborted = true;
                    SingletonManager.DragonWrapper.TranscribeStop(true);
                }
            }
        }

        /// <summary>
        /// Calculates the percent progress of dragon recognition from it's actual and the total audio length
        /// </summary>
        /// <param name="currentAudioPositionMillisec">Actual audio position in Dragon in millisecs</param>
        /// <returns>0, if no percent calculated, otherwise calculated progress</returns>
        // ReSharper disable FunctionComplexityOverflow
        private int CalculateRecognitionPercentProgressFromDragonProgress(int currentAudioPositionMillisec)
        // ReSharper restore FunctionComplexityOverflow
        {
            // Integer arithmetic truncates the result. Example: 30000 of 60000 gives 50 and 59999
            // gives 99. A length of 0 or less yields 0 instead of dividing by zero.
            Trace.LogEnter("{0}", currentAudioPositionMillisec);
            int result = 0;
            result = (_offlineRecognizedDictInfo.AudioLength <= 0) ? 0 : (currentAudioPositionMillisec * 100 / _offlineRecognizedDictInfo.AudioLength);
            // Exactly 100 becomes 99, so listeners never see completion before the finished event.
            // Values above 100 are handled by the caller.
            if (result == 100) // To prevent% 100 progress before the acutal recognition end is finished
            {
                result = 99;
            }
            return result;
        }

        /// <summary>
        /// Deletes the dictation-related temporary files and directories created by SpeechRecognizer
        /// </summary>
        // ReSharper disable FunctionComplexityOverflow
        private void DeleteSrTempFiles()
        // ReSharper restore FunctionComplexityOverflow
        {
            // Deletes only a temp copy made by RecognizeFile. The field must still be set, so
            // callers run this before clearing it.
            Trace.LogEnter();
            if (_usingTempFile && (_offlineRecognizedDictInfo != null))
            {
                this._offlineHelper.DeleteSrTempFiles(_offlineRecognizedDictInfo.OfflineRecognitionFilePath);
            }
        }

        /// <summary>
        /// Invokes RecognitionFailed event
        /// </summary>
        /// <param name="dictationFilePath">path of recognized dictation</param>
        // ReSharper disable FunctionComplexityOverflow
        private void OnRecognitionFailed(string dictationFilePath, RecognitionRejectException rejectException)
        // ReSharper restore FunctionComplexityOverflow
        {
            // Releases the pinger and restores the disk reservation before listeners are told of
            // the failure.
            Trace.LogEnter("{0}", dictationFilePath);
            this.DeInitializeDragonPinger();
            this.RestoreDiskSpaceReservedForPlaybackSetting();
            if (this.RecognitionFailed != null)
            {
                this.RecognitionFailed(
                    new RecognitionFailedEventArgs(dictationFilePath, rejectException));
            }
        }

        /// <summary>
        /// Cleanup happens in every case, but the event is raised only when dictation info is
        /// passed. Teardown with no active run therefore only cleans up.
        /// </summary>
        private void OnRecognitionAborted(OfflineRecognizedDictationInfo offlineDictInfo)
        {
            Trace.LogEnter();
            this.DeInitializeDragonPinger();
            this.RestoreDiskSpaceReservedForPlaybackSetting();
            if ((this.RecognitionAborted != null) && (offlineDictInfo != null))
            {
                this.RecognitionAborted();
            }
        }

        /// <summary>
        /// Invokes RecognitionFinished event with the last dictation's data
        /// </summary>
        // ReSharper disable FunctionComplexityOverflow
        private void OnTranscribeFinish(OfflineRecognizedDictationInfo offlineDictInfo)
        // ReSharper restore FunctionComplexityOverflow
        {
            // Works in three stages. First Dragon extracts audio, idx and the result document, and
            // a backup event follows whether or not extraction succeeded; a failed extraction
            // reports RecognitionFailed and stops. Second, the document is merged into the
            // template if one exists, bookmarked from the idx and saved, with errors only logged.
            // Third, a second backup event is raised, the temp files are deleted and
            // TranscribeFinish fires.
            Trace.LogEnter();
            Trace.Log("Recognition finished for: " + offlineDictInfo.OfflineRecognitionFilePath);
            var backupInfo = new RecognitionResultBackupEventArgs();

            this.DeInitializeDragonPinger();
            this.RestoreDiskSpaceReservedForPlaybackSetting();
            // A GUID name keeps each run's extracted audio apart, and the idx file shares its base
            // name.
            string resultAudioPath = Path.Combine(SRAudioTempDirectoryPath, Guid.NewGuid()
                .ToString() + ".wav");
            string resultIdxPath = Path.ChangeExtension(resultAudioPath, ".idx");
            BookmarkFillResult bookmarkFillResult;
            try
            {
                try
                {
                    SingletonManager.DragonWrapper.ExtractDictation(resultAudioPath, resultIdxPath, offlineDictInfo.ResultDocumentFilePath, false);
                }
                finally
                {
                    // Runs even when extraction threw, so backup listeners may receive paths of
                    // files that were never written. The audio is marked to move, while idx and
                    // document are copied because later stages still need them.
                    backupInfo.RecognitionPostProcessingStage = RecognitionPostProcessingStage.AfterRecognition;
                    backupInfo.AudioFile = new ResultFilePathWithOperation()
                    {
                        Path = resultAudioPath,
                        Operation = ResultFileOperationType.Move
                    };
                    backupInfo.IdxFile = new ResultFilePathWithOperation()
                    {
                        Path = resultIdxPath,
                        Operation = ResultFileOperationType.Copy
                    };
                    backupInfo.ResultDocumentFile = new ResultFilePathWithOperation()
                    {
                        Path = offlineDictInfo.ResultDocumentFilePath,
                        Operation = ResultFileOperationType.Copy
                    };
                    this.RaiseFilesReadyForRecognitionResultBackup(backupInfo);
                }
            }
            catch (Exception extractionException)
            {
                // Extraction failed, so the run is reported as unable to save the recognized
                // document and TranscribeFinish is not raised.
                Trace.LogError(extractionException);

                string dictationFilePath = offlineDictInfo.OriginalRecognitionFilePath;
                string rtfDocPath = offlineDictInfo.ResultDocumentFilePath;
                this.OnRecognitionFailed(dictationFilePath,
                    new RecognitionRejectException(String.Format("Couldn't save the document containing the recognized text to file '{0}'.", rtfDocPath), RejectionCode.COULD_NOT_SAVE_RECOGNITION_RTF_DOCUMENT, null, rtfDocPath));
                return;
            }

            // Stays at its default when post-processing fails before bookmarks are filled, and
            // that is the value whose NOSPEECH flag is reported later.
            bookmarkFillResult = default(BookmarkFillResult);
            try
            {
                // Without a template, the recognized text starts at column 0 for bookmark
                // placement.
                int templateCursorPosition = 0;
                TernManager.I.LoadFile(offlineDictInfo.ResultDocumentFilePath);
                // The result's plain text is taken, the template is loaded in its place, and
                // template variables are replaced from FormattedDictProperties. The text then goes
                // either at the marker or at the position set by SetRecognitionStartPosition.
                if (!string.IsNullOrEmpty(this.TemplatePath) && this._ioOperation.FileExists(this.TemplatePath))
                {
                    string resultText = TernManager.I.GetPlainText();
                    TernManager.I.ClearText();
                    TernManager.I.LoadFile(this.TemplatePath);
                    // replace if there is any template variables
                    TernManager.I.MassReplace(offlineDictInfo.FormattedDictProperties);
                    TernManager.I.SetRecognitionStartPosition();
                    if (TernManager.I.Search("[RECOGNITION_STARTS_HERE]") >= 0)
                    {
                        // Subtracting the marker length turns the cursor position left by Search
                        // into the marker's start. Example: the 25-character marker with the
                        // cursor at 145 gives 120.
                        templateCursorPosition = TernManager.I.GetAbsoluteCursorPosition() - "[RECOGNITION_STARTS_HERE]".Length;
                        TernManager.I.ReplaceFirstCursorSafe("[RECOGNITION_STARTS_HERE]", resultText);
                    }
                    else
                    {
                        templateCursorPosition = TernManager.I.GetAbsoluteCursorPosition();
                        TernManager.I.InsertText(resultText);
                    }
                }
                // The helper works on the current Tern document, and CurrentColumn shifts the idx
                // bookmarks to where the recognized text begins.
                BookmarkHelper bookmarkHelper = ObjectFactory.GetInstance<BookmarkHelper>(new object[]{
                    TernManager.I.Tern });
                bookmarkHelper.CurrentColumn = templateCursorPosition;
                bookmarkFillResult = bookmarkHelper.FillActualDocumentWithBookmarks(resultIdxPath);

                // Removes any marker text still left before the document overwrites the result
                // document file.
                TernManager.I.Replace("[RECOGNITION_STARTS_HERE]", "");
                TernManager.I.SaveFile(offlineDictInfo.ResultDocumentFilePath);
            }
            catch (BookmarkInsertionException bmie)
            {
                Trace.LogError(bmie);
            }
            catch (Exception postProcessingException)
            {
                Trace.LogError(postProcessingException);
            }
            finally
            {
                try
                {
                    // The same args object is reused for the second stage: audio needs no further
                    // operation and the idx is now moved. Both temp files are then deleted, and
                    // any failure here is swallowed.
                    backupInfo.RecognitionPostProcessingStage = RecognitionPostProcessingStage.AfterRTFProcessing;
                    backupInfo.AudioFile = new ResultFilePathWithOperation()
                    {
                        Operation = ResultFileOperationType.None
                    };
                    backupInfo.IdxFile.Operation = ResultFileOperationType.Move;
                    this.RaiseFilesReadyForRecognitionResultBackup(backupInfo);
                    _ioOperation.DeleteFile(resultIdxPath, false);
                    _ioOperation.DeleteFile(resultAudioPath, false);
                }
                catch { } // might fail if the file move/copy was unsuccessful
            }

            if ((this.TranscribeFinish != null) && (offlineDictInfo != null))
            {
                // Listeners receive the original dictation path, not the temp copy, together with
                // the result document path.
                RecognitionFinishedEventArgs finishedArgs = new RecognitionFinishedEventArgs(
                    offlineDictInfo.OriginalRecognitionFilePath, offlineDictInfo.ResultDocumentFilePath);
                finishedArgs.IsNOSPEECHPresentInIDX = bookmarkFillResult.IsNOSPEECHPresentInIDX;
                this.TranscribeFinish(finishedArgs);
            }
        }

        /// <summary>
        /// Exceptions thrown by backup listeners are logged and swallowed, so backup problems never
        /// interrupt recognition or its cleanup.
        /// </summary>
        private void RaiseFilesReadyForRecognitionResultBackup(
          RecognitionResultBackupEventArgs recognitionResultBackup)
        {
            Trace.LogEnter("{0}", recognitionResultBackup != null ? recognitionResultBackup.CreateLogInfo() : null);
            try
            {
                this.FilesReadyForRecognitionResultBackup?.Invoke(recognitionResultBackup);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Any failure reading the length is rethrown as AUDIO_LENGTH_CANNOT_BE_READ, passing on
        /// the inner exception of the original error.
        /// </summary>
        private int GetDictationAudioLength(string filePath)
        {
            Trace.LogEnter("{0}", filePath);
            int result = 0;
            try
            {
                result = this._offlineHelper.GetDictationAudioLength(filePath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw new RecognitionRejectException(ex.Message, RejectionCode.AUDIO_LENGTH_CANNOT_BE_READ, ex.InnerException);
            }
            return result;
        }

        // ReSharper disable FunctionComplexityOverflow
        public void RecognizeFile(string filePath, DragonProfile dragonProfile, IDictionary<string, string> formattedDictProperties)
        // ReSharper restore FunctionComplexityOverflow
        {
            Trace.LogEnter("{0}", filePath);
            // Clears per-run flags left by a previous run before anything can fail.
            this._usingTempFile = false;
            this._isAborted = false;
            int audioLen = this.GetDictationAudioLength(filePath);
            // A zero or negative length is rejected before any Dragon state is touched, which also
            // keeps progress calculation from dividing by zero.
            if (audioLen <= 0)
            {
                throw new RecognitionRejectException("Getting audio length of dictation resulted 0!", RejectionCode.AUDIO_LENGTH_SHOULD_BE_ABOVE_ZERO);
            }
            // Local files are transcribed in place. The SR temp directory is still created when
            // missing, and the result document path is derived from the offline path.
            if (DirectoryHelper.IsOnLocalDrive(filePath))
            {
                if (!_offlineHelper.DoesSrTempDirectoryExist())
                {
                    _offlineHelper.CreateSrTempDirectory();
                }
                this._offlineRecognizedDictInfo = new OfflineRecognizedDictationInfo(filePath, filePath, audioLen, formattedDictProperties);
            }
            else
            {
                // A non-local file is copied locally while the original path is kept for events.
                // _usingTempFile is set only after the copy succeeds, so cleanup never deletes an
                // original.
                try
                {
                    this._offlineRecognizedDictInfo = new OfflineRecognizedDictationInfo(filePath,
                        this._offlineHelper.CopyDictationIntoSrTemp(filePath), audioLen, formattedDictProperties);
                    this._usingTempFile = true;
                }
                catch (Exception exception)
                {
                    this._offlineRecognizedDictInfo = null;
                    Trace.LogError(exception);
                    string rejectReason = string.Format("Couldn't copy dictation '{0}' to a local temporary directory for offline recognition. Please check whether the dictation is still reachable and you have sufficient disc space!", filePath);
                    throw new RecognitionRejectException(rejectReason, RejectionCode.COULD_NOT_COPY_DICT_TO_LOCAL_TEMP, exception, new object[]{
                        filePath});
                }
            }
            // The profile must be assigned before IsUsedDragonProfileChanged is read.
            SingletonManager.DragonWrapper.UsedDragonProfile = dragonProfile;
            try
            {
                _isWarmUpNeeded = SingletonManager.DragonWrapper.IsUsedDragonProfileChanged;
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
                throw new RecognitionRejectException("An error occured during accessing Dragon NaturallySpeaking. Please restart SpeechExec to use speech recognition.", RejectionCode.DRAGON_CALL_RESTART_SE, exception);
            }
            // The pinger starts before either path, so a crash during profile opening or
            // transcription reaches FailureCleanUp.
            this.InitializeDragonPinger();
            // Warm-up restores the reservation and prunes old profile backups. It resets Dragon if
            // a profile is open and the setting asks for a reset after every recognition, then
            // clears any stale open result and opens the profile asynchronously. Recognition then
            // starts from DragonPinger_DragonProfileOpenCompleted.
            if (this._isWarmUpNeeded)
            {
                this.RestoreDiskSpaceReservedForPlaybackSetting();
                SingletonManager.DragonProfileManager.DeleteOutdatedBackups();
                // With no handler attached the setting query yields null, which never matches, so
                // no reset happens.
                if (SingletonManager.DragonWrapper.IsProfileOpen
                    && this.GetDragonAutoResetSetting?.Invoke() == AutoResetDragonOption.ResetAfterEveryRecognition)
                {
                    this.ResetDragon(SingletonManager.DragonWrapper.UsedDragonProfile);
                }
                _dragonPinger.LastDragonProfileOpenResult = null;
                AsyncCallback callBack = new AsyncCallback(this.HandleSyncDragonProfileOpenCompleted);
                this._offlineHelper.StartProfileOpening(callBack);
            }
            else
            {
                StartRecognizing();
            }
        }

        /// <summary>
        /// Tears down in order: close the user, deinitialize the profile manager, unsubscribe the
        /// offline and online models, deinitialize the wrapper and kill the Dragon process. It then
        /// initializes again in reverse order, reassigns the profile and starts a new pinger.
        /// </summary>
        private void ResetDragon(DragonProfile usedDragonProfile)
        {
            SingletonManager.DragonWrapper.CloseUser(true);
            SingletonManager.DragonProfileManager.DeInitialize();
            OfflineSingletonManager.OfflineRecognizerModel.DeinitializeEvents();
            OnlineRecognizerModel.I.Deinitialize();
            SingletonManager.DragonWrapper.DeInitialize();
            DragonWrapper.KillDragon(-1, true);
            SingletonManager.DragonEnvironment.RecognitionType = Recognition.RecognitionType.Offline;
            SingletonManager.DragonProfileManager.Initialize();
            OfflineSingletonManager.OfflineRecognizerModel.InitializeEvents();
            OnlineRecognizerModel.I.Initialize();
            SingletonManager.DragonWrapper.UsedDragonProfile = usedDragonProfile;
            this.InitializeDragonPinger();
        }

        /// <summary>
        /// Resets Dragon daily if configured, prepares offline recognition, raises the disk
        /// reservation and starts transcribing the local file. A DragonCallException is handled as
        /// a Dragon crash; other exceptions reach the caller.
        /// </summary>
        private void StartRecognizing()
        {
            Trace.LogEnter();
            try
            {
                if (LastRecognitionStartedTime.HasValue)
                {
                    // Example: last start at 23:50 on the 5th and now 00:10 on the 6th means the
                    // days differ, so a reset happens if ResetDaily is set. The timestamp changes
                    // only on the first run or when the day differs.
                    if (LastRecognitionStartedTime.Value.Day != DateTime.Now.Day)
                    {
                        if (this.GetDragonAutoResetSetting?.Invoke() == AutoResetDragonOption.ResetDaily)
                        {
                            this.ResetDragon(SingletonManager.DragonWrapper.UsedDragonProfile);
                        }
                        LastRecognitionStartedTime = DateTime.Now;
                    }
                }
                else
                {
                    LastRecognitionStartedTime = DateTime.Now;
                }
                this._previousProgress = 0;
                SingletonManager.DragonWrapper.PrepareOfflineRecognition();
                this.IncreaseDiskSpaceReservedForPlayback();
                SingletonManager.DragonWrapper.TranscribeFile(_offlineRecognizedDictInfo.OfflineRecognitionFilePath);
            }
            catch (DragonCallException)
            {
                FailureCleanUp(DragonPingCrashReason.DragonCrashed);
            }
        }

        /// <summary>
        /// Starts recognition and reports reject exceptions as RecognitionFailed for the original
        /// dictation; other offline recognition exceptions are only logged.
        /// </summary>
        private void DragonWrapper_UserChanged(object sender, EventArgs e)
        {
            Trace.LogEnter();
            try
            {
                StartRecognizing();
            }
            catch (RecognitionRejectException rre)
            {
                this.OnRecognitionFailed(this._offlineRecognizedDictInfo.OriginalRecognitionFilePath, rre);
            }
            catch (OfflineRecognitionBaseException exp)
            {
                Trace.LogError(exp);
            }
        }

        /// <summary>
        /// Replaces any existing pinger, so only one watches the current run, and returns the
        /// result of Start.
        /// </summary>
        private bool InitializeDragonPinger()
        {
            Trace.LogEnter();
            this.DeInitializeDragonPinger();
            this._dragonPinger = ObjectFactory.GetInstance<DragonPinger>();
            this._dragonPinger.DragonPingCrashed += new Action<DragonPingCrashReason>(this.DragonPinger_DragonPingCrashed);
            this._dragonPinger.DragonProfileOpenCompleted += new Action<DragonProfileOpenResult>(this.DragonPinger_DragonProfileOpenCompleted);
            return this._dragonPinger.Start();
        }

        /// <summary>
        /// Unsubscribes itself first so one profile-open result is handled once. On success,
        /// non-fatal restore problems are reported, listeners may cancel, and recognition starts.
        /// On failure the run is cleaned up as a user-open crash, and only fatal restore problems
        /// are reported.
        /// </summary>
        private void DragonPinger_DragonProfileOpenCompleted(DragonProfileOpenResult result)
        {
            Trace.LogEnter();
            try
            {
                _dragonPinger.DragonProfileOpenCompleted -= DragonPinger_DragonProfileOpenCompleted;
            }
            catch
            { }
            if (result != null)
            {
                ProfileRestoreException restoreException = result.ProfileOpenException as ProfileRestoreException;
                if (result.Succeeded)
                {
                    if ((restoreException != null) && (!restoreException.IsFatalError) && (ProfileRestoreFailed != null))
                    {
                        ProfileRestoreFailed(restoreException);
                    }

                    try
                    {
                        // The args object is created here, and a listener setting Cancel aborts
                        // the run before transcription. Exceptions from listeners are logged and
                        // recognition continues.
                        var eventArgs = new CancelOfflineRecognitionAfterProfileLoadingEventArgs();
                        CancelOfflineRecognitionAfterProfileLoading?.Invoke(eventArgs);
                        if (eventArgs != null && eventArgs.Cancel)
                        {
                            OnRecognitionAborted(_offlineRecognizedDictInfo);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }

                    try
                    {
                        StartRecognizing();
                    }
                    catch (RecognitionRejectException rre)
                    {
                        this.OnRecognitionFailed(this._offlineRecognizedDictInfo.OriginalRecognitionFilePath, rre);
                    }
                    catch (OfflineRecognitionBaseException exp)
                    {
                        Trace.LogError(exp);
                    }
                }
                else
                {
                    this.FailureCleanUp(DragonPingCrashReason.DragonUserOpenCrashed);
                    if ((restoreException != null) && (restoreException.IsFatalError) && (this.ProfileRestoreFailed != null))
                    {
                        this.ProfileRestoreFailed(restoreException);
                    }
                }
            }
        }

        /// <summary>
        /// Each step is guarded separately, and nulling the field makes later calls return early.
        /// </summary>
        private void DeInitializeDragonPinger()
        {
            Trace.LogEnter();
            if (_dragonPinger == null)
            {
                return;
            }
            try
            {
                _dragonPinger.Stop();
            }
            catch { }
            try
            {
                _dragonPinger.DragonPingCrashed -= DragonPinger_DragonPingCrashed;
            }
            catch { }
            try
            {
                _dragonPinger.DragonProfileOpenCompleted -= DragonPinger_DragonProfileOpenCompleted;
            }
            catch { }
            _dragonPinger = null;
        }

        private void DragonPinger_DragonPingCrashed(DragonPingCrashReason crashReason)
        {
            Trace.LogEnter();
            FailureCleanUp(crashReason);
        }

        /// <summary>
        /// Releases the pinger, deletes the temp copy while the field is still set, and raises
        /// DragonSubSytemCrashed with the original path if a run was active. The per-run state is
        /// then cleared, and no failed or aborted event is raised here.
        /// </summary>
        private void FailureCleanUp(DragonPingCrashReason crashReason)
        {
            Trace.LogEnter();
            DeInitializeDragonPinger();
            try
            {
                DeleteSrTempFiles();
            }
            catch { }
            if (_offlineRecognizedDictInfo != null)
            {
                OnDragonSubSystemCrashed(_offlineRecognizedDictInfo.OriginalRecognitionFilePath, crashReason);
            }
            _offlineRecognizedDictInfo = null;
        }

        private void OnRecognitionProgressChanged(RecognitionProgressEventArgs args)
        {
            Trace.LogEnter();
            if (RecognitionProgressChanged != null)
            {
                RecognitionProgressChanged(args);
            }
        }

        private void OnDragonSubSystemCrashed(
            string path, DragonPingCrashReason crashReason)
        {
            Trace.LogEnter("{0}", path);
            if (DragonSubSytemCrashed != null)
            {
                this.DragonSubSytemCrashed(path, crashReason);
            }
        }


        /// <summary>
        /// Stores information about a recognized dictation during the transcription process
        /// </summary>
        private class OfflineRecognizedDictationInfo
        {
            private string _offlineRecognitionFilePath;

            private string _originalRecognitionFilePath;

            private int _audioLength;

            private string _resultDocumentFilePath;

            private OfflineRecognizedDictationInfo(
                string originalRecognitionFilePath, string offlineRecognitionFilePath, int audioLength, string rtfDocumentFilePath, IDictionary<string, string> formattedDictProperties)
            {
                Trace.LogEnter("{0}, {1}, {2}, {3}", (object)originalRecognitionFilePath, (object)offlineRecognitionFilePath, (object)audioLength, (object)rtfDocumentFilePath);
                this._offlineRecognitionFilePath = offlineRecognitionFilePath;
                this._originalRecognitionFilePath = originalRecognitionFilePath;
                this._audioLength = audioLength;
                this._resultDocumentFilePath = rtfDocumentFilePath;
                this.FormattedDictProperties = formattedDictProperties;
            }

            /// <summary>
            /// Derives the result document path from the offline path through the helper.
            /// </summary>
            internal OfflineRecognizedDictationInfo(string originalRecognitionFilePath, string offlineRecognitionFilePath, int audioLength
            , IDictionary<string, string> formattedDictProperties) : this(originalRecognitionFilePath, offlineRecognitionFilePath, audioLength, ObjectFactory.GetInstance<OfflineRecognizerHelper>().GenerateRecognizedDocumentPath(offlineRecognitionFilePath), formattedDictProperties)
            {
                Trace.LogEnter("{0}, {1}, {2}", (object)originalRecognitionFilePath, (object)offlineRecognitionFilePath, (object)audioLength);
            }

            /// <summary>
            /// Copies the field values into a new object; the FormattedDictProperties dictionary is
            /// the same instance, not a clone.
            /// </summary>
            internal OfflineRecognizedDictationInfo(
                OfflineRecognizedDictationInfo dictInfo)
                : this(dictInfo.OriginalRecognitionFilePath, dictInfo.OfflineRecognitionFilePath,
                dictInfo.AudioLength, dictInfo.ResultDocumentFilePath, dictInfo.FormattedDictProperties)
            {
                Trace.LogEnter();
            }


            internal string OfflineRecognitionFilePath
            {
                get
                {
                    return this._offlineRecognitionFilePath;
                }
            }

            internal string OriginalRecognitionFilePath
            {
                get
                {
                    return this._originalRecognitionFilePath;
                }
            }

            internal string ResultDocumentFilePath
            {
                get
                {
                    return this._resultDocumentFilePath;
                }
            }

            internal int AudioLength
            {
                get
                {
                    return this._audioLength;
                }
            }

            /// <summary>
            /// Passed to MassReplace to fill template variables.
            /// </summary>
            public IDictionary<string, string> FormattedDictProperties { get; private set; }
        }
    }
}
