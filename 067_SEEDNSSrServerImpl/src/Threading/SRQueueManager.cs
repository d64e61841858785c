/*
 * Runs the SR server's recognition one dictation at a time. Add checks the sound file and queues
 * it, and the single background thread from Start drains the queue in ProcessQueue. For each item,
 * ProcessQueue asks RequestingLicense for a license. Recognize then finds the author's Dragon
 * profile, has the file converted when needed and passes it to RecognizeFile, which waits for an
 * OfflineRecognizerModel and attaches the result. The converter runs elsewhere:
 * OfflineConversionStart starts it, and it answers through ConversionFailed and
 * ConversionFinished, which the worker waits for. Every outcome is written back by
 * UpdateSRServiceDictProps, and failures are also raised through DictationRejected and mailed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using SpeechExec.Recognition.Common.Events;
using ValdeZa.SpeechExec.Recognition;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using System.Threading;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition.RecognitionItemInformation;
using ValdeZa.SpeechExec.Shared;
using SEEDNSSrServerImpl.Mail;

namespace SEEDNSSrServerImpl.Threading
{
    /// <summary>
    /// The SR server's recognition queue: dictations found in the input folder are added, and a worker thread takes them
    /// one by one; each recognition first asks for a license (RequestingLicense) and is rejected without one. The
    /// outcome is written to the dictation's SRServerRecognitionResultCode and SRServerRecognitionResultText.
    /// </summary>
    public class SRQueueManager : ISRQueueManagerController, ISRQueueManagerStatus, ISRQueueManagerConversion
    {
        /// <summary>
        /// Each item is the dictation's sound file path and its properties. Add is the only
        /// producer and the worker thread the only consumer, so dictations are recognised in the
        /// order they were added.
        /// </summary>
        private readonly BlockingCollection<Tuple<string, IDictationProperty>> _queue = new BlockingCollection<Tuple<string, IDictationProperty>>();
        private Thread _worker;
        /// <summary>
        /// Changed only with Interlocked by the worker. With one worker it is 1 while an item is in
        /// work and 0 otherwise.
        /// </summary>
        private int _activeCount;
        private readonly DictationPropertyControl _dictationPropertyControl;
        /// <summary>
        /// Set by Recognize once a profile is found and cleared before each item. The rejection
        /// mail therefore names this dictation's profile or none, never the previous dictation's.
        /// </summary>
        private string _currentDragonProfile;
        /// <summary>
        /// Reset before each conversion and set by ConversionFinished; the worker blocks on it
        /// until the converter answers.
        /// </summary>
        private readonly ManualResetEvent _conversionFinished = new ManualResetEvent(false);
        /// <summary>
        /// Set once by Stop and never reset, so from then on it ends every conversion wait at once.
        /// </summary>
        private readonly ManualResetEvent _stopRequested = new ManualResetEvent(false);
        /// <summary>
        /// Written by ConversionFailed and read by the worker after _conversionFinished is set. It
        /// is cleared before each conversion so an earlier failure is not reported for a later
        /// dictation.
        /// </summary>
        private Exception _conversionFailure;

        public SRQueueManager(DictationPropertyControl dictationPropertyControl)
        {
            _dictationPropertyControl = dictationPropertyControl;
        }

        public event EventHandler<RequestingLicenseEventArgs> RequestingLicense;
        public event Action<RecognitionResultBackupEventArgs> FilesReadyForRecognitionResultBackup;
        public event TemplatedVoidThreeParamsDelegate<string, WAVEFORMATEX, TemplatedVoidDelegate<Exception>> OfflineConversionStart;

        /// <summary>Raised for a dictation that was not recognised, with the reason.</summary>
        public event Action<string, Exception> DictationRejected;

        /// <summary>
        /// Mails the administrator about each dictation whose recognition failed. A refused license is mailed by the
        /// LicenseErrorHandler, once for a run of refusals.
        /// </summary>
        public MailManager MailManager { get; set; }

        /// <summary>
        /// The item being recognised has already been taken off the queue, so this is false while
        /// the last dictation is in work; it is true only while more dictations wait.
        /// </summary>
        public bool IsQueueRunning => _worker != null && _worker.IsAlive && _queue.Count > 0;

        public int ActiveCount => _activeCount;

        /// <summary>
        /// A dictation whose sound file is not there (a properties file reported on its own) is not taken: the
        /// RecognitionRejectException tells the caller why.
        /// </summary>
        public QueueItemRecognitionInformation Add(string dictationFilePath, IDictationProperty dictationProperty)
        {
            if (string.IsNullOrEmpty(dictationFilePath) || !System.IO.File.Exists(dictationFilePath))
            {
                throw new RecognitionRejectException("No sound file: " + dictationFilePath, RejectionCode.SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST);
            }

            Trace.LogUsage("Queued for recognition: " + dictationFilePath);
            // Once Stop has called CompleteAdding, BlockingCollection.Add throws
            // InvalidOperationException, so nothing can be queued after a stop.
            _queue.Add(Tuple.Create(dictationFilePath, dictationProperty));
            // The return value is always null.
            return null;
        }

        /// <summary>No file name marks a test e-mail dictation here: every dictation goes through the state checks.</summary>
        public bool IsSrServerTestEmailDictation(string lowerCaseFileName)
        {
            return false;
        }

        public void PingDragon()
        {
            SingletonManager.DragonWrapper.PingDragon(false);
        }

        public void Start()
        {
            // Only the first call starts a worker. Because Stop leaves _worker set, a stopped
            // manager does not start again.
            if (_worker != null)
            {
                return;
            }

            _worker = new Thread(ProcessQueue) { IsBackground = true, Name = "SRServer queue" };
            _worker.Start();
        }

        /// <summary>
        /// Stops taking new dictations and waits for the one in work; one that waits for its conversion (the converter
        /// has stopped with the service) is left as it is.
        /// </summary>
        public void Stop()
        {
            // CompleteAdding lets GetConsumingEnumerable end only after the items already queued
            // have been taken, so those are still worked through. With _stopRequested set, any of
            // them that needs conversion ends at once with OperationCanceledException.
            _queue.CompleteAdding();
            _stopRequested.Set();
            // Blocks the caller until ProcessQueue returns; without a Start, _worker is null and
            // nothing is waited for.
            _worker?.Join();
        }

        public void ConversionFailed(Exception exception)
        {
            Trace.LogError(exception);
            // This does not release the waiting worker. The failure is read only after
            // ConversionFinished sets _conversionFinished, so the converter must call this first
            // and ConversionFinished afterwards.
            _conversionFailure = exception;
        }

        public void ConversionFinished()
        {
            _conversionFinished.Set();
        }

        /// <summary>
        /// Recognises the dictation with its author's Dragon profile; a dictation Dragon can't take as it is is copied to
        /// the SR temp folder and converted to a WAV first. The result document replaces the dictation's main document,
        /// whose earlier version is backed up.
        /// </summary>
        private void Recognize(string dictationFilePath, IDictationProperty dictationProperty)
        {
            var helper = ObjectFactory.GetInstance<QueueManagerHelper>(true);
            // The profiles of this machine's Dragon ("" is its local profile folder).
            var profile = helper.GetDragonProfileForOfflineRecognition(dictationProperty.Author, null, "", dictationProperty.RecordedWith, false)
                ?? throw new RecognitionRejectException("No Dragon profile for " + dictationProperty.Author, RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON);
            // A null profile has already become a rejection with the missing-profile code. The
            // name and topic kept here go into the rejection mail if a later step fails.
            _currentDragonProfile = profile.UserName + " (" + profile.Topic + ")";
            string audioFilePath = dictationFilePath, tempFilePath = null;
            try
            {
                WAVEFORMATEX targetFormat;
                // When conversion is required, the helper also gives the target format for the
                // converter; otherwise the dictation file itself is recognised.
                if (helper.IsConversionRequiredForRecognition(dictationFilePath, _dictationPropertyControl, out targetFormat))
                {
                    // A new GUID folder per dictation keeps copies of same-named files apart and
                    // lets the finally block remove the whole folder.
                    tempFilePath = Path.Combine(OfflineRecognizerModel.SRTempDirectoryPath, Guid.NewGuid().ToString(), Path.GetFileName(dictationFilePath));
                    Directory.CreateDirectory(Path.GetDirectoryName(tempFilePath));
                    File.Copy(dictationFilePath, tempFilePath);
                    // Both are cleared before the conversion starts, so a finish or failure left
                    // over from an earlier dictation is not taken for this one's.
                    _conversionFailure = null;
                    _conversionFinished.Reset();
                    OfflineConversionStart?.Invoke(tempFilePath, targetFormat, null);
                    // WaitAny returns the lowest index among the set handles. If the conversion
                    // has finished and Stop was also called, index 0 wins and recognition goes on;
                    // index 1 means the stop came first.
                    if (WaitHandle.WaitAny(new WaitHandle[] { _conversionFinished, _stopRequested }) == 1)
                    {
                        throw new OperationCanceledException("Stopped during the conversion of " + dictationFilePath);
                    }

                    if (_conversionFailure != null)
                    {
                        throw new RecognitionRejectException("Conversion failed: " + dictationFilePath, RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED, _conversionFailure);
                    }

                    // Recognition reads the WAV beside the copy, for example temp\<guid>\d.abc
                    // gives temp\<guid>\d.wav.
                    audioFilePath = Path.ChangeExtension(tempFilePath, ".wav");
                }

                RecognizeFile(audioFilePath, dictationFilePath, dictationProperty, profile, helper);
            }
            finally
            {
                // Runs on success, rejection and cancellation alike, removing the copy, the WAV
                // and the GUID folder. When no conversion was needed nothing was copied and
                // nothing is deleted.
                if (tempFilePath != null)
                {
                    helper.DeleteAudioTempFiles(tempFilePath, Path.ChangeExtension(tempFilePath, ".wav"));
                    DirectoryHelper.deleteDirectorySafe(Path.GetDirectoryName(tempFilePath), true);
                }
            }
        }

        private void RecognizeFile(string audioFilePath, string dictationFilePath, IDictationProperty dictationProperty, DragonProfile profile, QueueManagerHelper helper)
        {
            // The model reports only through events, so the worker waits here, with no timeout,
            // until one of the three handlers below sets this.
            var finished = new ManualResetEvent(false);
            RecognitionFinishedEventArgs result = null;
            Exception failure = null;
            var model = new OfflineRecognizerModel();
            // Only TranscribeFinish sets result, so after the wait a null result means the
            // recognition failed or was aborted.
            model.TranscribeFinish += e => { result = e; finished.Set(); };
            model.RecognitionFailed += e => { failure = e.RejectException; finished.Set(); };
            model.RecognitionAborted += () => finished.Set();
            // Backup requests from the model are passed on to this manager's own subscribers.
            model.FilesReadyForRecognitionResultBackup += e => FilesReadyForRecognitionResultBackup?.Invoke(e);
            model.RecognizeFile(audioFilePath, profile, new Dictionary<string, string>());
            finished.WaitOne();
            if (result == null)
            {
                // An abort carries no exception and becomes OperationCanceledException.
                // ProcessQueue treats it as shutdown only when Stop was called; otherwise it is a
                // rejection with UnknownError.
                throw failure ?? new OperationCanceledException("Recognition aborted: " + dictationFilePath);
            }

            // The ?? "" only keeps Path.Combine from throwing ArgumentNullException on a null
            // name; the empty case is excluded on the next line.
            string originalDocumentFilePath = Path.Combine(Path.GetDirectoryName(dictationFilePath), dictationProperty.MainDocumentFileName ?? "");
            if (!string.IsNullOrEmpty(dictationProperty.MainDocumentFileName) && helper.DoesOriginalAttachedDocumentExist(originalDocumentFilePath))
            {
                // The existing main document is copied to a unique path in the SR temp backup
                // folder before AttachResultDocumentToDictation replaces it.
                helper.CopyOriginalDocumentToBackup(originalDocumentFilePath, helper.GenerateUniqueBackupDocumentFilePath(originalDocumentFilePath, DirectoryHelper.SRTempBackupDirectoryPath));
            }

            helper.AttachResultDocumentToDictation(dictationFilePath, result.ResultDocumentFilePath, _dictationPropertyControl);
            // The saved document name is the dictation file name plus the result's extension:
            // d.abc with r.rtf gives d.abc.rtf.
            helper.ChangeSavedAttachDocumentFileName(dictationProperty, Path.GetFileName(dictationFilePath) + Path.GetExtension(result.ResultDocumentFilePath));
            // The temp result is deleted only after it has been attached.
            helper.DeleteResultDocumentFromTemp(result.ResultDocumentFilePath);
            Trace.LogUsage("Recognised " + dictationFilePath + " into " + result.ResultDocumentFilePath);
        }

        /// <summary>Writes how the queue ended with the dictation: NotRejected, or why it was rejected.</summary>
        private static void UpdateSRServiceDictProps(UpdateSRServiceDictPropsAfterQueueProcessingFinishedEventArgs e)
        {
            try
            {
                // The enum is stored as its int value; NotRejected is what a successful run
                // writes.
                e.DictationProperty.SRServerRecognitionResultCode = (int)e.RejectionCode;
                e.DictationProperty.SRServerRecognitionResultText = e.RejectionText;
                e.DictationProperty.SaveDictationProperties();
            }
            catch (Exception ex)
            {
                // A failure to save is only logged. It never stops the worker or turns a finished
                // dictation into a rejection.
                Trace.LogError(ex);
            }
        }

        private void ProcessQueue()
        {
            // Blocks while the queue is empty, and ends only after Stop's CompleteAdding once the
            // last queued item is taken.
            foreach (var item in _queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _activeCount);
                _currentDragonProfile = null;
                try
                {
                    var licenseArgs = new RequestingLicenseEventArgs();
                    // Handlers refuse a license by setting LicenseError on the args; an exception
                    // from a handler goes to the general catch below.
                    RequestingLicense?.Invoke(this, licenseArgs);
                    if (licenseArgs.LicenseError != null)
                    {
                        // A refused license is stored as UnknownError with the license message and
                        // queues no mail here. The continue still runs the finally block, so
                        // _activeCount drops.
                        UpdateSRServiceDictProps(new UpdateSRServiceDictPropsAfterQueueProcessingFinishedEventArgs(item.Item2, RejectionCode.UnknownError, licenseArgs.LicenseError.Message));
                        DictationRejected?.Invoke(item.Item1, licenseArgs.LicenseError);
                        continue;
                    }

                    Recognize(item.Item1, item.Item2);
                    UpdateSRServiceDictProps(new UpdateSRServiceDictPropsAfterQueueProcessingFinishedEventArgs(item.Item2, RejectionCode.NotRejected, ""));
                }
                catch (OperationCanceledException ex) when (_stopRequested.WaitOne(0))
                {
                    // The filter counts cancellation as shutdown only once Stop has set
                    // _stopRequested. In that case the dictation's result fields stay as they were
                    // and nothing is raised or mailed.
                    Trace.LogUsage(ex.Message);
                }
                catch (Exception ex)
                {
                    // Any other failure is a rejection. A RecognitionRejectException supplies its
                    // code and localized text; any other exception gives UnknownError and its
                    // message.
                    Trace.LogError(ex);
                    var reject = ex as RecognitionRejectException;
                    UpdateSRServiceDictProps(new UpdateSRServiceDictPropsAfterQueueProcessingFinishedEventArgs(item.Item2, reject?.RejectionCode ?? RejectionCode.UnknownError, reject?.LocalizedMessage ?? ex.Message));
                    DictationRejected?.Invoke(item.Item1, ex);
                    try
                    {
                        // Mail errors are caught so that one failed notification cannot end the
                        // worker thread, and with it the queue.
                        MailManager?.EnqueueMail(new RejectedJobEmailBuilder(item.Item1, ex, _currentDragonProfile));
                    }
                    catch (Exception mailException)
                    {
                        Trace.LogError("Cannot send the rejected job notification.", mailException);
                    }
                }
                finally
                {
                    // Runs on every path, including continue and cancellation.
                    Interlocked.Decrement(ref _activeCount);
                }
            }
        }
    }
}
