using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SpeechExec.Recognition.Common.Events;
using ValdeZa.SpeechExec.Recognition;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using System.Threading;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.EventHandling;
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
    /// one by one; each recognition first asks for a license (RequestingLicense) and is rejected without one.
    /// </summary>
    public class SRQueueManager : ISRQueueManagerController, ISRQueueManagerStatus, ISRQueueManagerConversion
    {
        private readonly BlockingCollection<Tuple<string, IDictationProperty>> _queue = new BlockingCollection<Tuple<string, IDictationProperty>>();
        private Thread _worker;
        private int _activeCount;
        private readonly IDictationFileManager _dictationFileManager;
        private string _currentDragonProfile;

        public SRQueueManager(IDictationFileManager dictationFileManager)
        {
            _dictationFileManager = dictationFileManager;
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
            _queue.Add(Tuple.Create(dictationFilePath, dictationProperty));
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
            if (_worker != null)
            {
                return;
            }

            _worker = new Thread(ProcessQueue) { IsBackground = true, Name = "SRServer queue" };
            _worker.Start();
        }

        /// <summary>Stops taking new dictations and waits for the one in work.</summary>
        public void Stop()
        {
            _queue.CompleteAdding();
            _worker?.Join();
        }

        public void ConversionFailed(Exception exception)
        {
            Trace.LogError(exception);
        }

        public void ConversionFinished()
        {
        }

        /// <summary>
        /// Recognises the dictation with its author's Dragon profile (first topic and dictation source) and attaches the
        /// result document to the dictation as its main document.
        /// </summary>
        private void Recognize(string dictationFilePath, IDictationProperty dictationProperty)
        {
            var finished = new ManualResetEvent(false);
            RecognitionFinishedEventArgs result = null;
            Exception failure = null;
            var model = new OfflineRecognizerModel();
            model.TranscribeFinish += e => { result = e; finished.Set(); };
            model.RecognitionFailed += e => { failure = e.RejectException; finished.Set(); };
            model.RecognitionAborted += () => finished.Set();
            model.FilesReadyForRecognitionResultBackup += e => FilesReadyForRecognitionResultBackup?.Invoke(e);
            var wrapper = SingletonManager.DragonWrapper;
            string author = dictationProperty.Author;
            int source = wrapper.GetSourcesByUser("", author).First().DictationSourceId;
            var profile = new DragonProfile(author, wrapper.GetTopicsByUser("", author).First(), source, source, "");
            _currentDragonProfile = profile.UserName + " (" + profile.Topic + ")";
            model.RecognizeFile(dictationFilePath, profile, new Dictionary<string, string>());
            finished.WaitOne();
            if (result == null)
            {
                throw failure ?? new OperationCanceledException("Recognition aborted: " + dictationFilePath);
            }

            _dictationFileManager.AttachDocument(dictationFilePath, "MainDocumentFileName", result.ResultDocumentFilePath);
            Trace.LogUsage("Recognised " + dictationFilePath + " into " + result.ResultDocumentFilePath);
        }

        private void ProcessQueue()
        {
            foreach (var item in _queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _activeCount);
                _currentDragonProfile = null;
                try
                {
                    var licenseArgs = new RequestingLicenseEventArgs();
                    RequestingLicense?.Invoke(this, licenseArgs);
                    if (licenseArgs.LicenseError != null)
                    {
                        DictationRejected?.Invoke(item.Item1, licenseArgs.LicenseError);
                        continue;
                    }

                    Recognize(item.Item1, item.Item2);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    DictationRejected?.Invoke(item.Item1, ex);
                    try
                    {
                        MailManager?.EnqueueMail(new RejectedJobEmailBuilder(item.Item1, ex, _currentDragonProfile));
                    }
                    catch (Exception mailException)
                    {
                        Trace.LogError("Cannot send the rejected job notification.", mailException);
                    }
                }
                finally
                {
                    Interlocked.Decrement(ref _activeCount);
                }
            }
        }
    }
}
