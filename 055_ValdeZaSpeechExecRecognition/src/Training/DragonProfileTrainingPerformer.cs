/*
 * Carries out the steps of training a Dragon speech profile from one dictation. It downloads the
 * dictation to a temporary file, decrypts it if needed and converts it to PCM WAV. It then saves,
 * opens and backs up the profile, adds unknown words from a culture-specific training text, and
 * runs acoustic adaptation of the WAV against that text. Convert, PerformVocabularyExtension,
 * AcousticAdaptation and CleanUp all use temporary paths derived from TempDs2FilePath, which
 * Download sets, so Download must run first. Progress and status go out through one event whose
 * handlers may cancel. FinishTraining removes the profile backup and CleanUp deletes the temporary
 * files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Properties;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.Training.Exceptions;

namespace ValdeZa.SpeechExec.Recognition.Training
{
    public class DragonProfileTrainingPerformer
    {
        private readonly Form _form;
        private readonly IDpmAccessor _dpmAccessor;
        private readonly string _dictationPath;
        private readonly DragonProfile _dragonProfile;
        private readonly IWorklistFunctionality _worklistFunctionality;
        private readonly string _password;
        /// <summary>
        /// Set only at the end of PrepareProfile, after the backup call returns. If a cancellation
        /// or error happens earlier, it stays false.
        /// </summary>
        private bool _isProfileBackupPerformed;
    
        public event DpmDragonTrainingStepProgressEventHandler DpmDragonTrainingStepProgress;        

        /// <summary>
        /// Subscribing to ConversionProgress here lets converter progress, and cancellation
        /// requests, pass through this class's event during Convert.
        /// </summary>
        public DragonProfileTrainingPerformer(DragonProfileTrainingParameter dragonProfileTrainingParameter)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "DragonProfileTrainingPerformer");
            _form = dragonProfileTrainingParameter.Form;
            _dpmAccessor = dragonProfileTrainingParameter.DpmAccessor;
            _worklistFunctionality = dragonProfileTrainingParameter.WorklistFunctionality;
            _dictationPath = dragonProfileTrainingParameter.DictationPath;
            _dragonProfile = dragonProfileTrainingParameter.DragonProfile;
            _password = dragonProfileTrainingParameter.Password;
            
            if (_worklistFunctionality != null)
            {
                _worklistFunctionality.ConversionProgress += OnConversionProgress;
            }
        }

        /// <summary>
        /// All other temporary paths are derived from this one. For "C:\T\abc.ds2" they are
        /// abc.wav, abc.txt, abc.wav.xml and abc.ds2.xml in the same folder.
        /// </summary>
        public string TempDs2FilePath { get; set; }

        public string TempWavFilePath => Path.ChangeExtension(TempDs2FilePath, ".wav");
        public string TempTxtFilePath => Path.ChangeExtension(TempDs2FilePath, ".txt");
        public string TempWavXmlFilePath => TempWavFilePath + ".xml";
        public string TempDs2XmlFilePath => TempDs2FilePath + ".xml";
        public virtual bool IsProfileBackupPerformed => _isProfileBackupPerformed;

        public virtual void Download()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "Download");
            try
            {
                IOOperation ioOperation = ObjectFactory.GetInstance<IOOperation>();
                if (!ioOperation.DirectoryExists(DirectoryHelper.SRAudioTempDirectoryPath))
                {
                    ioOperation.CreateDirectory(DirectoryHelper.SRAudioTempDirectoryPath);
                }

                var identifierGenerator = ObjectFactory.GetInstance<IdentifierGenerator>();
                // The "N" format gives 32 hex digits without hyphens. The name is unique per run
                // and keeps the dictation's extension in lower case, for example "….dss" for
                // "X.DSS".
                string tempFileName = identifierGenerator.GenerateGuid().ToString("N");
                TempDs2FilePath = Path.Combine(DirectoryHelper.SRAudioTempDirectoryPath, tempFileName + Path.GetExtension(_dictationPath).ToLower());

                _dpmAccessor.DownloadDictationFromDPM(_dictationPath, TempDs2FilePath);
            }
            catch (Exception ex)
            {
                // Any failure, from creating the directory to the DPM download itself, is wrapped
                // with step DpmDownload and a localized message naming the dictation file.
                throw new DragonProfileTrainingException(TrainingStepID.DpmDownload, (ex.Message),
                    (string.Format(RecognitionErrorStrings.ERROR_TRAINING_DOWNLOAD_STEP, Path.GetFileName(_dictationPath))), ex);
            }
        }

        public virtual void Convert()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "Convert");
            // Decryption runs in place on the downloaded file before conversion, and only when a
            // password was supplied.
            if (!string.IsNullOrEmpty(_password))
            {
                _worklistFunctionality.Decrypt(TempDs2FilePath, _password);
            }

            _worklistFunctionality.Convert(TempDs2FilePath, FormatConverter.GetSuitablePCMWavFormatForDragonFromDs2(), false);
        }

        /// <summary>
        /// Copies the converter's cancel flag in and back out, so a subscriber that sets IsCanceled
        /// stops the conversion.
        /// </summary>
        private void OnConversionProgress(object sender, ProgressCancelEventArgs args)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "OnConversionProgress");
            bool isCancel = args.Cancel;
            OnProgressChanged(TrainingStepID.Convert, args.Progress, ref isCancel);
            args.Cancel = isCancel;
        }

        /// <summary>
        /// When there are no subscribers, isCanceled is left as the caller passed it.
        /// </summary>
        private void OnProgressChanged(TrainingStepID stepId, int progressPercentage, ref bool isCanceled)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "OnProgressChanged", "{0}, {1}", progressPercentage, isCanceled);
            if (DpmDragonTrainingStepProgress != null)
            {
                var progressArgs = new DpmDragonTrainingStepProgressEventArgs(stepId, progressPercentage, isCanceled);
                DpmDragonTrainingStepProgress(progressArgs);
                isCanceled = progressArgs.IsCanceled;
            }
        }

        /// <summary>
        /// Each status report is a point where a subscriber can cancel, and cancelling throws
        /// DragonProfileTrainingCanceledException. The backup flag is set only after
        /// BackupCurrentProfile returns, so a cancel leaves it false.
        /// </summary>
        public virtual void PrepareProfile()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "PrepareProfile");
            SingletonManager.DragonWrapper.SaveUser(_form);
            OnStatusChanged(TrainingStepID.PrepareProfile, TrainingStepStatus.InProgress);
            if (SingletonManager.DragonWrapper.IsOpenDragonProfileNeeded(_dragonProfile, _form))
            {
                DragonProfileOpenHelper openHelper = ObjectFactory.GetInstance<DragonProfileOpenHelper>();
                openHelper.OpenDragonProfile(_dragonProfile);
            }
            OnStatusChanged(TrainingStepID.PrepareProfile, TrainingStepStatus.InProgress);
            SingletonManager.DragonProfileManager.BackupCurrentProfile();
            _isProfileBackupPerformed = true;
        }

        /// <summary>
        /// The check runs after every handler has been called. It throws only if the status is
        /// still InProgress and IsCanceled was set.
        /// </summary>
        private void OnStatusChanged(TrainingStepID stepId, TrainingStepStatus newStatus)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "OnStatusChanged");
            if (DpmDragonTrainingStepProgress != null)
            {
                var progressArgs = new DpmDragonTrainingStepProgressEventArgs(stepId, newStatus);
                DpmDragonTrainingStepProgress(progressArgs);

                if (progressArgs.Status == TrainingStepStatus.InProgress && progressArgs.IsCanceled)
                {
                    throw new DragonProfileTrainingCanceledException();
                }
            }
        }

        public virtual void PerformVocabularyExtension()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "PerformVocabularyExtension");
            // The resource key comes from the profile's two-letter language. A German profile, for
            // example, reads "TrainingDocument_de".
            var profileCulture = SingletonManager.DragonWrapper.GetSpeakerCulture(_dragonProfile.UserName);
            string trainingText = Properties.Resources.ResourceManager.GetString("TrainingDocument_" + profileCulture.TwoLetterISOLanguageName);
            // The same text is saved to TempTxtFilePath, and AcousticAdaptation later pairs it
            // with the WAV file as the transcript.
            ObjectFactory.GetInstance<IOOperation>().CreateFile(TempTxtFilePath, trainingText);
            
            OnStatusChanged(TrainingStepID.VocabularyExtension, TrainingStepStatus.InProgress);
            var adaptationService = ObjectFactory.GetInstance<AdaptationExecutor>();
            var words = adaptationService.GetUnknownWordsForCurrentProfile(trainingText);

            OnStatusChanged(TrainingStepID.VocabularyExtension, TrainingStepStatus.InProgress);
            adaptationService.AddUnknownWordsToCurrentProfile(words, OnVocabularyExtensionProgress);
        }

        /// <summary>
        /// Only traces the call. Word-adding progress is not forwarded to subscribers.
        /// </summary>
        private void OnVocabularyExtensionProgress(PercentProgressEventArgsBase args)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "OnVocabularyExtensionProgress");
        }

        /// <summary>
        /// The user is saved before adaptation starts. A DragonPinger using a threading timer
        /// watches Dragon for the duration, and a detected crash triggers cleanup of the adaptation
        /// instance.
        /// </summary>
        public virtual void AcousticAdaptation()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "AcousticAdaptation");
            SingletonManager.DragonWrapper.SaveUser();

            var adaptationService = ObjectFactory.GetInstance<AdaptationExecutor>();
            TemplatedVoidTwoParamsDelegate<short, string> acAdaptationHandler = AcousticAdaptationProgress;
            
            DragonPinger dragonPinger = null;
            // A registered pinger is reused; otherwise a new one is built with true. Either way it
            // must report IsThreadingTimerUsed, or the method throws before adaptation starts.
            if (ObjectFactory.ContainsInstance<DragonPinger>())
            {
                dragonPinger = ObjectFactory.GetInstance<DragonPinger>();
            }
            else
            {
                dragonPinger = new DragonPinger(true);
            }
            
            if (dragonPinger == null || !dragonPinger.IsThreadingTimerUsed)
            {
                throw new Exception("Developer error: Threading Timer has to be used during adaptation!");
            }
            dragonPinger.DragonPingCrashed += DragonPinger_DragonPingCrashed;
            dragonPinger.Start();
            
            try
            {
                adaptationService.PerformAcousticAdaptation(TempWavFilePath, TempTxtFilePath, acAdaptationHandler, _form);
            }
            catch (System.Runtime.InteropServices.COMException cExcep)
            {
                // A COM error carrying the roll-canceled code is swallowed, so a cancelled
                // adaptation returns normally. Every other COM error is rethrown.
                bool isExceptionSilent = cExcep.ErrorCode == AdaptationExecutor.EfenRollCanceledErrorCode;
                if (!isExceptionSilent)
                {
                    throw;
                }
            }
            finally
            {
                // Unsubscribing and stopping each have their own try, so a failure in the first
                // does not skip stopping the pinger.
                try
                {
                    dragonPinger.DragonPingCrashed -= DragonPinger_DragonPingCrashed;
                }
                catch { }
                try
                {
                    dragonPinger.Stop();
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Runs from the pinger's timer callback. It marks the Dragon subsystem as crashed and
        /// cleans up the adaptation instance.
        /// </summary>
        public virtual void DragonPinger_DragonPingCrashed(DragonPingCrashReason crashReason)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "DragonPinger_DragonPingCrashed");
            try
            {
                DragonInitializeMarker.DragonSubSytemCrashed = true;
                var adaptationService = ObjectFactory.GetInstance<AdaptationExecutor>();
                adaptationService.CleanUpEfenRollInstance();
            }
            catch
            { 
                // Just to be sure that ThreadingTimer callback doesn't crash because of any issue
            }
        }

        private void AcousticAdaptationProgress(short progressPercentage, string ditationFilePath)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "AcousticAdaptationProgress", "{0}", ditationFilePath);
            // Cancellation here throws nothing. A subscriber's cancel instead cleans up the
            // adaptation instance.
            bool isCanceled = false;
            OnProgressChanged(TrainingStepID.AcousticAdaptation, progressPercentage, ref isCanceled);
            if (isCanceled)
            {
                var adaptationService = ObjectFactory.GetInstance<AdaptationExecutor>();
                adaptationService.CleanUpEfenRollInstance();
            }
        }
        
        public virtual void FinishTraining()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "FinishTraining");
            // The user is saved before the backup folder is deleted. Failure to delete the backup
            // is ignored, so training still counts as finished.
            SingletonManager.DragonWrapper.SaveUser(_form);
            try
            {
                SingletonManager.DragonProfileManager.DeleteCurrentUserBackupDir();
            }
            catch { }
        }

        /// <summary>
        /// Each file is deleted separately, so a missing or locked file does not stop the others
        /// from being removed.
        /// </summary>
        public virtual void CleanUp()
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "CleanUp");
            TryDeleteFile(TempDs2FilePath);
            TryDeleteFile(TempWavFilePath);
            TryDeleteFile(TempWavXmlFilePath);
            TryDeleteFile(TempDs2XmlFilePath);
            TryDeleteFile(TempTxtFilePath);
        }

        /// <summary>
        /// Errors are logged, not rethrown, so cleanup never fails the caller.
        /// </summary>
        private static void TryDeleteFile(string filePath)
        {
            Trace.LogEnter("DragonProfileTrainingPerformer", "TryDeleteFile", "{0}", filePath);
            IOOperation fileOperation = ObjectFactory.GetInstance<IOOperation>();
            try
            {
                if (fileOperation.FileExists(filePath))
                {
                    fileOperation.DeleteFile(filePath);
                }
            }
            catch (Exception exception)
            {
                Trace.LogError(exception);
            }
        }
    }
}
