/*
 * Runs a Dragon profile training as six steps in a fixed order on a worker started by StartWorker,
 * and reports each step as InProgress and then Succeeded through DpmDragonTrainingStepProgress.
 * Any failure is wrapped in a DragonProfileTrainingException that carries the step id and a
 * localized message. After cleanup, that failure is reported as a Failed event. Cancellation comes
 * back through the same event: a handler that sets IsCanceled makes OnStatusChanged throw the
 * canceled exception. Each step rethrows that exception unchanged, so PerformTraining can clean up
 * and raise DpmDragonTrainingCanceled instead of an error. One performer, created in the
 * constructor, is shared by every step, cleanup, backup and the backup flag.
 */
using System;
using System.IO;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Training.Exceptions;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Training
{
    public class DragonProfileTrainingCoordinator
    {
        #region Events

        /// <summary>
        /// Carries three things: step status changes, progress forwarded from the performer, and
        /// the final Failed report. Handlers run on the thread that executes PerformTraining.
        /// </summary>
        public virtual event DpmDragonTrainingStepProgressEventHandler DpmDragonTrainingStepProgress;

        public virtual event EventHandler DpmDragonTrainingCanceled;

        #endregion

        #region Private fields

        private DragonProfileTrainingPerformer _performer;
        private DragonProfileTrainingParameter _parameter;

        #endregion

        #region Ctors

        /// <summary>
        /// Subscribes to the performer at once, so performer progress is forwarded from
        /// construction on, not only after StartWorker.
        /// </summary>
        public DragonProfileTrainingCoordinator(DragonProfileTrainingParameter parameter)
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(DragonProfileTrainingCoordinator));

            _parameter = parameter;
            _performer = ObjectFactory.GetInstance<DragonProfileTrainingPerformer>(false, parameter);
            _performer.DpmDragonTrainingStepProgress += _performer_DpmDragonTrainingStepProgress;
        }

        #endregion

        #region Public methods

        public virtual void StartWorker()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(StartWorker));

            // Returns without waiting; results reach the caller only through the two events.
            ObjectFactory.GetInstance<ProcessHelper>(true).StartCallbackInNewThread(PerformTraining, "TrainingBackgroundWorker");
        }

        private void PerformTraining()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(PerformTraining));

            // The first step that throws stops the chain, so later steps never run after a failure
            // or a cancel.
            try
            {
                Download();
                Convert();
                PrepareProfile();
                PerformVocabularyExtension();
                PerformAcousticAdaptation();
                FinishTraining();
            }
            catch (DragonProfileTrainingCanceledException)
            {
                // On cancel, cleanup runs and only the canceled event is raised; no Failed step
                // event is sent.
                Cleanup();
                if (DpmDragonTrainingCanceled != null)
                {
                    DpmDragonTrainingCanceled(this, EventArgs.Empty);
                }
            }
            catch (DragonProfileTrainingException ex)
            {
                Trace.LogError(ex);
                // Cleanup runs before the error event, so subscribers hear of the failure only
                // after the performer has cleaned up.
                Cleanup();
                OnErrorOccured(ex.StepId, ex.LocalizedMessage, ex.IsProfileRestoreNeeded);
            }
        }

        public virtual void BackupTrainingDocument(String backupFilePath)
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(BackupTrainingDocument), "{0}", backupFilePath);

            // Works on the performer's temporary DS2 file path for this run; the target path is
            // used as given.
            ObjectFactory.GetInstance<IOOperation>(true).MoveFile(_performer.TempDs2FilePath, backupFilePath);
        }

        /// <summary>
        /// Public so callers can invoke it as well. PerformTraining calls it only on cancel or
        /// error, never after a successful FinishTraining.
        /// </summary>
        public virtual void Cleanup()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(Cleanup));

            _performer.CleanUp();
        }

        #endregion

        #region Public training steps

        public virtual void Download()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(Download));

            // Each step uses the same pattern: InProgress event, performer call, Succeeded event.
            // Both events check for cancel, so setting IsCanceled on a Succeeded event stops the
            // run before the next step starts.
            try
            {
                OnStatusChanged(TrainingStepID.DpmDownload, TrainingStepStatus.InProgress);
                _performer.Download();
                OnStatusChanged(TrainingStepID.DpmDownload, TrainingStepStatus.Succeeded);
            }
            catch (DragonProfileTrainingCanceledException)
            {
                // Rethrown as is, so the catch below does not turn a cancel into a step failure.
                throw;
            }
            catch (Exception e)
            {
                // Only the file name of DictationPath appears in the message; for example, a path
                // ending in "dict\a.ds2" gives "a.ds2".
                throw new DragonProfileTrainingException(TrainingStepID.DpmDownload, e.Message, String.Format(RecognitionErrorStrings.ERROR_TRAINING_DOWNLOAD_STEP, Path.GetFileName(_parameter.DictationPath)), e);
            }
        }

        public virtual void Convert()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(Convert));

            try
            {
                OnStatusChanged(TrainingStepID.Convert, TrainingStepStatus.InProgress);
                _performer.Convert();
                OnStatusChanged(TrainingStepID.Convert, TrainingStepStatus.Succeeded);
            }
            catch (DragonProfileTrainingCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                // A null or empty message falls back to the generic conversion text; otherwise the
                // raw message is used as the localized text too.
                String loc = String.IsNullOrEmpty(e.Message) ? CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED : e.Message;
                throw new DragonProfileTrainingException(TrainingStepID.Convert, e.Message, loc, e);
            }
        }

        public virtual void PrepareProfile()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(PrepareProfile));

            try
            {
                OnStatusChanged(TrainingStepID.PrepareProfile, TrainingStepStatus.InProgress);
                _performer.PrepareProfile();
                OnStatusChanged(TrainingStepID.PrepareProfile, TrainingStepStatus.Succeeded);
            }
            catch (DragonProfileTrainingCanceledException)
            {
                throw;
            }
            catch (ProfileBackupException ex)
            {
                // A backup failure keeps its own localized message instead of the generic
                // prepare-profile text.
                throw new DragonProfileTrainingException(TrainingStepID.PrepareProfile, ex.Message, ex.LocalizedMessage, ex);
            }
            catch (Exception e)
            {
                throw new DragonProfileTrainingException(TrainingStepID.PrepareProfile, e.Message, String.Format(RecognitionErrorStrings.ERROR_TRAINING_PREPARE_PROFILE_STEP, Path.GetFileName(_parameter.DictationPath)), e);
            }
        }

        public virtual void PerformVocabularyExtension()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(PerformVocabularyExtension));

            try
            {
                OnStatusChanged(TrainingStepID.VocabularyExtension, TrainingStepStatus.InProgress);
                _performer.PerformVocabularyExtension();
                OnStatusChanged(TrainingStepID.VocabularyExtension, TrainingStepStatus.Succeeded);
            }
            catch (DragonProfileTrainingCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Here and in acoustic adaptation the exception is built with an extra true
                // argument; the earlier steps and Finish do not pass it.
                throw new DragonProfileTrainingException(TrainingStepID.VocabularyExtension, e.Message, RecognitionErrorStrings.ERROR_TRAINING_VOCABULARY_EXTENSION_STEP, true, e);
            }
        }

        public virtual void PerformAcousticAdaptation()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(PerformAcousticAdaptation));

            try
            {
                OnStatusChanged(TrainingStepID.AcousticAdaptation, TrainingStepStatus.InProgress);
                _performer.AcousticAdaptation();
                OnStatusChanged(TrainingStepID.AcousticAdaptation, TrainingStepStatus.Succeeded);
            }
            catch (DragonProfileTrainingCanceledException)
            {
                throw;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // The code compares the COM error code with this named constant.
                const int E_FAIL = -2147467259;

                // E_FAIL gets the "no result" message; any other COM error code and any non-COM
                // exception get the general acoustic adaptation message.
                if (e.ErrorCode == E_FAIL)
                {
                    throw new DragonProfileTrainingException(TrainingStepID.AcousticAdaptation, e.Message, RecognitionErrorStrings.ERROR_TRAINING_ACOUSTIC_ADAPTATION_NO_RESULT_STEP, true, e);
                }
                else
                {
                    throw new DragonProfileTrainingException(TrainingStepID.AcousticAdaptation, e.Message, RecognitionErrorStrings.ERROR_TRAINING_ACOUSTIC_ADAPTATION_STEP, true, e);
                }
            }
            catch (Exception e)
            {
                throw new DragonProfileTrainingException(TrainingStepID.AcousticAdaptation, e.Message, RecognitionErrorStrings.ERROR_TRAINING_ACOUSTIC_ADAPTATION_STEP, true, e);
            }
        }

        public void FinishTraining()
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(FinishTraining));

            try
            {
                OnStatusChanged(TrainingStepID.Finish, TrainingStepStatus.InProgress);
                _performer.FinishTraining();
                OnStatusChanged(TrainingStepID.Finish, TrainingStepStatus.Succeeded);
            }
            catch (DragonProfileTrainingCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                // A failure while finishing is reported to the user as the profile not being
                // saved.
                throw new DragonProfileTrainingException(TrainingStepID.Finish, e.Message, RecognitionErrorStrings.MESSAGE_ERROR_USER_COULD_NOT_BE_SAVED, e);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Passes on the very args object the performer raised, so any IsCanceled a handler sets is
        /// visible on that object to the performer.
        /// </summary>
        private void _performer_DpmDragonTrainingStepProgress(DpmDragonTrainingStepProgressEventArgs args)
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(_performer_DpmDragonTrainingStepProgress));

            if (DpmDragonTrainingStepProgress != null)
            {
                DpmDragonTrainingStepProgress(args);
            }
        }

        private void OnErrorOccured(TrainingStepID stepId, String errorMessage, bool isRestoreProfileNeeded)
        {
            // With no subscriber, the failure is only traced here and otherwise goes unreported.
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(OnErrorOccured), "{0}, {1}", errorMessage, isRestoreProfileNeeded);

            if (DpmDragonTrainingStepProgress != null)
            {
                DpmDragonTrainingStepProgress(new DpmDragonTrainingStepProgressEventArgs(stepId, errorMessage, isRestoreProfileNeeded));
            }
        }

        private void OnStatusChanged(TrainingStepID stepId, TrainingStepStatus newStatus)
        {
            Trace.LogEnter(nameof(DragonProfileTrainingCoordinator), nameof(OnStatusChanged));

            // When nobody is subscribed, no args are built, so no cancel can be asked for and the
            // steps run to the end.
            if (DpmDragonTrainingStepProgress != null)
            {
                var args = new DpmDragonTrainingStepProgressEventArgs(stepId, newStatus);
                DpmDragonTrainingStepProgress(args);
                // Read after every handler has returned; any single handler can set it.
                if (args.IsCanceled)
                {
                    throw new DragonProfileTrainingCanceledException();
                }
            }
        }

        #endregion

        #region Public properties

        public virtual bool IsProfileBackupPerformed
        {
            get
            {
                // Read from the performer on each access, so the value reflects the run as far as
                // it has gone.
                return _performer.IsProfileBackupPerformed;
            }
        }

        #endregion

    }
}
