using ValdeZa.SpeechExec.Common;
using static ValdeZa.SpeechExec.Common.Data.DictationFileInfo;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Training;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    /// <summary>
    /// Wizard that trains the Dragon profile from a dictation on the connected device. It has no
    /// Back, its buttons depend on the page and the training state, and progress arrives from the
    /// coordinator's worker thread.
    /// </summary>
    public class DpmDragonTrainingProfileWizardVM : WizardViewModelBase<DpmDragonTrainingProfileWizardPages>
    {
        #region Private Data

        private IDpmAccessor _dpmAccessor;
        private bool _isDictationSelected;
        private DragonProfile _dragonProfile;
        private IWorklistFunctionality _worklistFunctionality;
        private bool _isTrainingStepCancelable;
        private string _errorDuringTraining;
        private bool _isTrainingCompleted;
        private bool _isTrainingCanceling;
        private DragonProfileTrainingCoordinator _trainingCoordinator;
        private DPMFILESDataTable _dpmDictations;

        #endregion

        /// <summary>
        /// Subscribes to device connection changes and to accepted passwords, and loads the
        /// suitable dictations at once. Both remove and delete of the original dictation start out
        /// true.
        /// </summary>
        public DpmDragonTrainingProfileWizardVM(IDpmAccessor dpmAccessor, IWorklistFunctionality worklistFunctionality, DragonProfile dragonProfile)
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "DpmDragonTrainingProfileWizardVM");

            PasswordStorage = new Dictionary<string, string>();
            _dpmAccessor = dpmAccessor;
            // Subscribed before the first load, so a connection change refreshes DpmDictations and
            // drops a stale selection.
            _dpmAccessor.DpmConnectionStatusChanged += DpmConnectionStatusHandler;

            DpmDictations = _dpmAccessor.GetSuitableDictationsForDragonTraining();

            _worklistFunctionality = worklistFunctionality;
            // Every password the player accepts is stored by file name, so a later Next or
            // playback can try it before asking the user.
            worklistFunctionality.PasswordAccepted += dictationPlayback_PasswordAccepted;
            _dragonProfile = dragonProfile;
            _isTrainingStepCancelable = true;
            _isTrainingCompleted = false;
            _isTrainingCanceling = false;

            // One step VM per TrainingStepID value must exist before any progress event, because
            // the progress handler indexes TrainingStepVMs by step id.
            CreateTrainingSteps();

            IsDeletingOriginalDictation = true;
            IsSavingOriginalDictation = true;
        }

        #region Public Properties

        /// <summary>
        /// The event raised when the training fails.
        /// </summary>
        public event TemplatedVoidTwoParamsDelegate<string, bool> DpmDragonTrainingFailed;

        /// <summary>
        /// The instance of the event raised when Training is Canceled.
        /// </summary>
        public event EventHandler DpmDragonTrainingCanceled;

        /// <summary>
        /// True only while PerformAdaptation runs, between its Pending and Completed progress.
        /// </summary>
        public bool IsLongTakingStepInProgress { get; private set; }

        /// <summary>
        /// BACK is never visible for these wizard types
        /// </summary>
        public override bool IsBackVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Bases on if the dictation is selected.
        /// </summary>
        public override bool IsNextEnabled
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingProfileWizardPages.ChooseRecordedSpeech)
                {
                    // On the choose page Next needs a selected dictation as well as the base
                    // condition.
                    return _isDictationSelected && base.IsNextEnabled;
                }
                else
                {
                    return base.IsNextEnabled;
                }
            }
        }

        /// <summary>
        /// Hides the next button during training and when the training failed.
        /// </summary>
        public override bool IsNextVisible
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingProfileWizardPages.TrainProfile)
                {
                    return false;
                }

                // After a failure only Cancel, shown as Close, is left.
                return !IsTrainingFailed && base.IsNextVisible;
            }
        }

        /// <summary>
        /// Disables stop button during canceling to avoid user actions with training in intermediate state.
        /// </summary>
        public override bool IsCancelEnabled
        {
            get
            {
                // A failed training can always be closed, even while canceling or in a step that
                // cannot be canceled.
                return IsTrainingFailed || (!_isTrainingCanceling && _isTrainingStepCancelable && base.IsCancelEnabled);
            }
        }

        /// <summary>
        /// Disable cancel button on successful training completion.
        /// </summary>
        public override bool IsCancelVisible
        {
            get
            {
                // The Finish page offers only Finish.
                if (CurrentPage == DpmDragonTrainingProfileWizardPages.Finish)
                {
                    return false;
                }

                return base.IsCancelVisible;
            }
        }

        /// <summary>
        /// Enable finish button on successful training completion.
        /// </summary>
        public override bool IsFinishEnabled
        {
            get
            {
                // Finish stays disabled until the DragonAdvisorFinish step reports Completed.
                return _isTrainingCompleted && base.IsFinishEnabled;
            }
        }

        /// <summary>
        /// Hides the Finish button during training and when the training failed.
        /// </summary>
        public override bool IsFinishVisible
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingProfileWizardPages.TrainProfile)
                {
                    return false;
                }

                return !IsTrainingFailed && base.IsFinishVisible;
            }
        }

        public override int HelpID
        {
            get
            {
                switch (CurrentPage)
                {
                    case DpmDragonTrainingProfileWizardPages.ChooseRecordedSpeech:
                        return 125;
                    case DpmDragonTrainingProfileWizardPages.TrainProfile:
                        return 126;
                    case DpmDragonTrainingProfileWizardPages.Finish:
                        return 127;
                    default:
                        return base.HelpID;
                }
            }
        }

        /// <summary>
        /// The cancel button has different text in different states
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                // Once training has failed or cancel has been requested, pressing the button
                // closes the wizard.
                if (IsTrainingFailed || _isTrainingCanceling)
                {
                    return UICommonStrings.TEXT_CLOSE;
                }
                else
                {
                    return UICommonStrings.TEXT_CANCEL;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a dictation is selected.
        /// </summary>
        public bool IsDictationSelected
        {
            get
            {
                return _isDictationSelected;
            }
            set
            {
                // Notifies only on a real change, including IsNextEnabled, which depends on this
                // value on the choose page.
                if (_isDictationSelected != value)
                {
                    _isDictationSelected = value;

                    OnPropertyChanged("IsNextEnabled");
                    OnPropertyChanged("IsDictationSelected");
                }
            }
        }

        public string SelectedDictationFilePath { get; set; }

        public bool IsSelectedDictationEncrypted { get; set; }

        /// <summary>
        /// Get the Title of the Page depending on the Current Page
        /// </summary>
        public string Title
        {
            get
            {
                switch (CurrentPage)
                {
                    case DpmDragonTrainingProfileWizardPages.ChooseRecordedSpeech:
                        return UICommonStrings.TITLE_INTERNAL_TRANING_CHOOSE_YOUR_RECORDED_SPEECH;
                    case DpmDragonTrainingProfileWizardPages.TrainProfile:
                        return UICommonStrings.TITLE_INTERNAL_TRAINING_TRAINING_YOUR_PROFILE;
                    case DpmDragonTrainingProfileWizardPages.Finish:
                        return UICommonStrings.TITLE_INTERNAL_TRANING_FINISH;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the dictionary in which passwords are stored, indexed by file name.
        /// </summary>
        public Dictionary<string, string> PasswordStorage { get; set; }

        /// <summary>
        /// Gets or sets the Error message while training the profile
        /// Property notifies the view about appearance of an error
        /// </summary>
        public string ErrorDuringTraining
        {
            get
            {
                return _errorDuringTraining;
            }
            set
            {
                if (_errorDuringTraining != value)
                {
                    _errorDuringTraining = value;

                    // CancelButtonText and IsTrainingFailed are both derived from this value, so
                    // they are notified with it.
                    OnPropertyChanged("CancelButtonText");
                    OnPropertyChanged("ErrorDuringTraining");
                    OnPropertyChanged("IsTrainingFailed");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Wizard form, required for synchronous invocation on the gui thread.
        /// </summary>
        public Form WizardForm { get; set; }

        /// <summary>
        /// Returns selected dictation file password if file is encrypted, otherwise null.
        /// </summary>
        public string SelectedDictationFilePassword
        {
            get
            {
                if (!IsSelectedDictationEncrypted)
                {
                    return null;
                }

                // Throws KeyNotFoundException if the file is encrypted but no password was stored
                // for it. Next stores one before training starts.
                return PasswordStorage[SelectedDictationFilePath];
            }
        }

        /// <summary>
        /// Gets the collection of the Training View Models for each Training Step under
        /// execution. These are essentially used to plot the progress bar at a finer
        /// level as opposed to predefined plot the progress for the training coordinator.
        /// </summary>
        public Dictionary<TrainingStepID, TrainingStepVM> TrainingStepVMs { get; private set; }

        /// <summary>
        /// Returns true is some training step failed.
        /// </summary>
        public bool IsTrainingFailed
        {
            get
            {
                // A null or empty message means no failure.
                return !string.IsNullOrEmpty(ErrorDuringTraining);
            }
        }

        /// <summary>
        /// Gets or sets true is selected dictation should be deleted after profile training is finished.
        /// </summary>
        public bool IsDeletingOriginalDictation { get; set; }

        /// <summary>
        /// Gets or sets true is selected dictation should be backed up after profile training is finished.
        /// </summary>
        public bool IsSavingOriginalDictation { get; set; }

        /// <summary>
        /// Returns the path to be used for backing up the training dictation.
        /// </summary>
        public string TrainingDictationBackupPath { get; set; }

        /// <summary>
        /// Gets or sets the list of The DPM Dictations that are to be used for Training.
        /// </summary>
        public DPMFILESDataTable DpmDictations
        {
            get
            {
                return _dpmDictations;
            }

            private set
            {
                _dpmDictations = value;

                OnPropertyChanged("DpmDictations");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts playing or stops the running player.
        /// </summary>
        public void PlayStop()
        {
            // Toggles: if something is already playing it is stopped, otherwise the selected file
            // is started.
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "PlayStop");

            if (_worklistFunctionality.IsPlaying)
            {
                _worklistFunctionality.StopPlaying();
            }
            else
            {
                // Every known password is passed, the one stored for this file first.
                _worklistFunctionality.StartPlaying(SelectedDictationFilePath, GetPossiblePasswords());
            }
        }

        /// <summary>
        /// Stops the audio's if playing
        /// </summary>
        public void StopPlaying()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "StopPlaying");

            if (_worklistFunctionality.IsPlaying)
            {
                _worklistFunctionality.StopPlaying();
            }
        }

        public void CloseDictationFile()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "CloseDictationFile");

            _worklistFunctionality.CloseDictationFile();
        }

        public override void Next()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "Next");

            // An encrypted file needs a working password before leaving the choose page. A known
            // one is tried first, then the user is asked.
            if (CurrentPage == DpmDragonTrainingProfileWizardPages.ChooseRecordedSpeech && IsSelectedDictationEncrypted)
            {
                var knownPassword = _worklistFunctionality.CheckPassword(SelectedDictationFilePath, GetPossiblePasswords());
                if (String.IsNullOrEmpty(knownPassword))
                {
                    var password = _worklistFunctionality.GetPasswordFromUser(SelectedDictationFilePath);
                    if (password == null)
                    {
                        // The user declined the password prompt, so the wizard stays on this page.
                        return;
                    }

                    PasswordStorage[SelectedDictationFilePath] = password;
                }
                else
                {
                    PasswordStorage[SelectedDictationFilePath] = knownPassword;
                }
            }

            // Only after moving to TrainProfile are the coordinator and the backup path created,
            // so training starts only once the page changes.
            base.Next();
            if (CurrentPage == DpmDragonTrainingProfileWizardPages.TrainProfile)
            {
                var trainingParameters = new DragonProfileTrainingParameter
                    {
                        Form = WizardForm,
                        DpmAccessor = _dpmAccessor,
                        DictationPath = SelectedDictationFilePath,
                        DragonProfile = _dragonProfile,
                        Password = SelectedDictationFilePassword,
                        WorklistFunctionality = _worklistFunctionality,
                    };
                // The password comes from PasswordStorage, which was filled just above for
                // encrypted files and is null otherwise.
                _trainingCoordinator = ObjectFactory.GetInstance<DragonProfileTrainingCoordinator>(false, trainingParameters);
                _trainingCoordinator.DpmDragonTrainingStepProgress += trainingPerformer_DpmDragonTrainingStepProgress;
                // A cancel reported by the coordinator goes through the same cleanup path as a
                // cancel from the user.
                _trainingCoordinator.DpmDragonTrainingCanceled += (sender, args) => OnTrainingCanceled();
                _trainingCoordinator.StartWorker();

                // Few guidelines for saving file name with training data. 
                // 1. The file extension should be same as original dictated file
                // 2. File name should contain info about device, speaker language and fact of speaker
                string speakerLanguage = SingletonManager.DragonWrapper.GetSpeakerCulture(_dragonProfile.UserName).EnglishName;
                // For example, device "Pocket Memo" with an English speaker and a .dss file gives
                // "PocketMemo_training_English_profile.dss".
                string trainingDataFileName = _dpmAccessor.DeviceTypeString.Replace(" ", "") +
                    "_training_" +
                    speakerLanguage +
                    "_profile" +
                    Path.GetExtension(SelectedDictationFilePath);
                TrainingDictationBackupPath = Path.Combine(new UserFolderHelper(false).BACKUP_FOLDER, trainingDataFileName);
            }
        }

        /// <summary>
        /// Before training, or after a failure, this closes right away. During training it only
        /// sets flags, and the worker sees them through args.IsCanceled on its next progress event.
        /// </summary>
        public void CancelTraining()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "CancelTraining");

            // Cancel is requested only once while on TrainProfile, so repeated clicks do nothing.
            if (CurrentPage == DpmDragonTrainingProfileWizardPages.ChooseRecordedSpeech || IsTrainingFailed)
            {
                OnTrainingCanceled();
            }
            else if (!_isTrainingCanceling && CurrentPage == DpmDragonTrainingProfileWizardPages.TrainProfile)
            {
                _isTrainingCanceling = true;
                OnPropertyChanged("IsCancelEnabled");

                foreach (var trainingStepVM in TrainingStepVMs.Values)
                {
                    trainingStepVM.IsCanceling = true;
                }
            }
        }

        /// <summary>
        /// The errors of every step are swallowed, so a failed backup or delete never stops the
        /// coordinator cleanup. The backup runs before the delete, so the recording is copied
        /// before the original goes, and a failed backup keeps the original.
        /// </summary>
        public void FinishTraining()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "FinishTraining");

            bool backupFailed = false;
            if (IsSavingOriginalDictation)
            {
                try
                {
                    _trainingCoordinator.BackupTrainingDocument(TrainingDictationBackupPath);
                }
                catch
                {
                    backupFailed = true;
                }
            }

            if (IsDeletingOriginalDictation && !backupFailed)
            {
                try
                {
                    ObjectFactory.GetInstance<IOOperation>().DeleteFile(SelectedDictationFilePath);
                }
                catch
                {
                }
            }

            try
            {
                _trainingCoordinator.Cleanup();
            }
            catch
            {
            }
        }

        #endregion

        #region Private Methods

        private void CreateTrainingSteps()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "CreateTrainingSteps");

            TrainingStepVMs = new Dictionary<TrainingStepID, TrainingStepVM>();

            foreach (TrainingStepID step in Enum.GetValues(typeof(TrainingStepID)))
            {
                TrainingStepVMs.Add(step, new TrainingStepVM(step));
            }
        }

        /// <summary>
        /// The latest accepted password for a file replaces any older one.
        /// </summary>
        void dictationPlayback_PasswordAccepted(object sender, PasswordEventArgs e)
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "dictationPlayback_PasswordAccepted");

            PasswordStorage[e.FileName] = e.Password;
        }

        /// <summary>
        /// A disconnect clears the selection without raising the setter. Both notifications are
        /// raised by hand afterwards.
        /// </summary>
        private void DpmConnectionStatusHandler(DpmConnectionStatusArgs args)
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "DpmConnectionStatusHandler");

            if (!_dpmAccessor.IsConnected)
            {
                _isDictationSelected = false;
            }

            DpmDictations = _dpmAccessor.GetSuitableDictationsForDragonTraining();

            OnPropertyChanged("IsNextEnabled");
            OnPropertyChanged("IsDictationSelected");
        }

        /// <summary>
        /// Runs on the GUI thread. A call from the worker is re-dispatched synchronously, and the
        /// worker blocks until IsCanceled has been written back.
        /// </summary>
        private void trainingPerformer_DpmDragonTrainingStepProgress(DpmDragonTrainingStepProgressEventArgs args)
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "trainingPerformer_DpmDragonTrainingStepProgress");

            // Gui synchronization called from coordinator worker thread
            if (WizardForm.InvokeRequired)
            {
                WizardForm.Invoke(
                    new TemplatedVoidDelegate<DpmDragonTrainingStepProgressEventArgs>(
                        trainingPerformer_DpmDragonTrainingStepProgress),
                    new object[] { args });
                return;
            }

            if (args.Status == TrainingStepStatus.Succeeded)
            {
                if (args.StepId == TrainingStepID.Finish)
                {
                    _isTrainingCompleted = true;
                    OnPropertyChanged("IsFinishEnabled");

                    // Completing the Finish step moves to the Finish page, and the rest of the
                    // handling is skipped.
                    base.Next();
                    return;
                }
                else if (args.StepId == TrainingStepID.AcousticAdaptation)
                {
                    IsLongTakingStepInProgress = false;
                    OnPropertyChanged("IsLongTakingStepInProgress");
                }
            }

            // InProgress marks a step as starting. DpmDownload and Finish cannot be
            // canceled while they run, the other steps can.
            if (args.Status == TrainingStepStatus.InProgress)
            {
                switch (args.StepId)
                {
                    case TrainingStepID.DpmDownload:
                        _isTrainingStepCancelable = false;
                        break;
                    case TrainingStepID.PrepareProfile:
                        _isTrainingStepCancelable = true;
                        break;
                    case TrainingStepID.Convert:
                        _isTrainingStepCancelable = true;
                        break;
                    case TrainingStepID.VocabularyExtension:
                        _isTrainingStepCancelable = true;
                        break;
                    case TrainingStepID.AcousticAdaptation:
                        _isTrainingStepCancelable = true;
                        IsLongTakingStepInProgress = true;
                        OnPropertyChanged("IsLongTakingStepInProgress");
                        break;
                    case TrainingStepID.Finish:
                        _isTrainingStepCancelable = false;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Any other status makes cancel possible again. A failure sets
                // ErrorDuringTraining, which turns the button into Close.
                _isTrainingStepCancelable = true;

                if (args.Status == TrainingStepStatus.Failed)
                {
                    ErrorDuringTraining = args.ErrorMessage;
                }
            }

            OnPropertyChanged("IsCancelEnabled");

            if (args.StepId == TrainingStepVMs[args.StepId].StepId)
            {
                TrainingStepVMs[args.StepId].SetState(args.Status);
                TrainingStepVMs[args.StepId].ProgressPercentage = args.ProgressPercentage;
            }

            if (DpmDragonTrainingFailed != null && (args.Status == TrainingStepStatus.Failed))
            {
                DpmDragonTrainingFailed(args.ErrorMessage, args.IsRestoreProfileNeeded);
            }

            // The coordinator's worker reads this on return to learn that cancel was requested.
            args.IsCanceled = _isTrainingCanceling;
        }

        /// <summary>
        /// The stored password for the selected file comes first. The others follow in dictionary
        /// order.
        /// </summary>
        private List<string> GetPossiblePasswords()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "GetPossiblePasswords");

            var possiblePasswords = new List<string>();

            foreach (var kvp in PasswordStorage)
            {
                if (kvp.Key == SelectedDictationFilePath)
                {
                    // Give priority to the previously used password for selected dictation.
                    possiblePasswords.Insert(0, kvp.Value);
                }
                else
                {
                    possiblePasswords.Add(kvp.Value);
                }
            }

            return possiblePasswords;
        }

        private void OnTrainingCanceled()
        {
            Trace.LogEnter("DpmDragonTrainingProfileWizardVM", "OnTrainingCanceled");

            if (DpmDragonTrainingCanceled != null)
            {
                DpmDragonTrainingCanceled(this, EventArgs.Empty);
            }

            // Check if the training coordinator has created a backup of the profile.
            if (_trainingCoordinator != null && _trainingCoordinator.IsProfileBackupPerformed)
            {
                 ObjectFactory.GetInstance<ProfileBackupRestoreHelper>().DeleteAdaptationInProgressPlaceholderFile(_dragonProfile.UserName);
            }
        }

        #endregion
    }
}
