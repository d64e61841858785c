using System;
using System.Collections.Concurrent;
using System.Threading;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition.RecognitionItemInformation;
using ValdeZa.SpeechExec.Shared;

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

        public event EventHandler<RequestingLicenseEventArgs> RequestingLicense;
        public event Action<RecognitionResultBackupEventArgs> FilesReadyForRecognitionResultBackup;
        public event TemplatedVoidThreeParamsDelegate<string, WAVEFORMATEX, TemplatedVoidDelegate<Exception>> OfflineConversionStart;

        /// <summary>Raised for a dictation that was not recognised, with the reason.</summary>
        public event Action<string, Exception> DictationRejected;

        public bool IsQueueRunning => _worker != null && _worker.IsAlive && _queue.Count > 0;

        public int ActiveCount => _activeCount;

        public QueueItemRecognitionInformation Add(string dictationFilePath, IDictationProperty dictationProperty)
        {
            Trace.LogUsage("Queued for recognition: " + dictationFilePath);
            _queue.Add(Tuple.Create(dictationFilePath, dictationProperty));
            return null;
        }

        public bool IsSrServerTestEmailDictation(string lowerCaseFileName)
        {
            return false;
        }

        public void PingDragon()
        {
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

        private void ProcessQueue()
        {
            foreach (var item in _queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _activeCount);
                try
                {
                    var licenseArgs = new RequestingLicenseEventArgs();
                    RequestingLicense?.Invoke(this, licenseArgs);
                    if (licenseArgs.LicenseError != null)
                    {
                        DictationRejected?.Invoke(item.Item1, licenseArgs.LicenseError);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    DictationRejected?.Invoke(item.Item1, ex);
                }
                finally
                {
                    Interlocked.Decrement(ref _activeCount);
                }
            }
        }
    }
}
