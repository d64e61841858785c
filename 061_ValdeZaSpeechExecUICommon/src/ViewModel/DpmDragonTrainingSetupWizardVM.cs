using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.Globalization;
using System.IO;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    /// <summary>
    /// Represents training wizard VM for DPM.
    /// </summary>
    public class DpmDragonTrainingSetupWizardVM : WizardViewModelBase<DpmDragonTrainingSetupWizardPages>
    {
        #region private fields

        private string _dragonUserName;
        private string _documentPath;
        private IDpmAccessor _dpmConnectionStatus;
        private bool _isDocumentViewed;
        /// <summary>
        /// The training text is written under this name in a new folder named by a GUID.
        /// </summary>
        public static readonly string DocumentFileName = "Record_this_text.txt";

        #endregion

        /// <summary>
        /// Initializes a new instance of the DpmDragonTrainingWizardViewModel.
        /// </summary>
        /// <param name="dpmStatus">dpm accessor ref</param>
        public DpmDragonTrainingSetupWizardVM(IDpmAccessor dpmStatus, String dragonUserName)
        {
            Trace.LogEnter("DpmDragonTrainingSetupWizardVM", "DpmDragonTrainingSetupWizardVM", "{0}", dragonUserName);
            dpmStatus.DpmConnectionStatusChanged += DpmConnectionStatusHandler;

            _dragonUserName = dragonUserName;
            _dpmConnectionStatus = dpmStatus;
            _isDocumentViewed = false;
        }

        public override bool IsNextEnabled
        {
            get
            {
                switch (CurrentPage)
                {
                    case DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP:
                        return IsDpmConnected && base.IsNextEnabled;
                    case DpmDragonTrainingSetupWizardPages.DpmPrerequisites:
                        // The prerequisites page moves on only while the device is disconnected.
                        return !_dpmConnectionStatus.IsConnected && base.IsNextEnabled;
                    case DpmDragonTrainingSetupWizardPages.ViewDocument:
                    default:
                        return base.IsNextEnabled;
                }
            }
        }

        public override bool IsFinishEnabled
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingSetupWizardPages.ViewDocument)
                {
                    // Finish needs the document to have been opened at least once.
                    return _isDocumentViewed && base.IsFinishEnabled;
                }
                else
                {
                    return base.IsFinishEnabled;
                }
            }
        }

        public override bool IsBackVisible
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP)
                {
                    // While the device is disconnected on the format page, only the Cancel button,
                    // labelled Close, is shown.
                    return IsDpmConnected && base.IsBackVisible;
                }
                else
                {
                    return base.IsBackVisible;
                }
            }
        }

        public override bool IsNextVisible
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP)
                {
                    return IsDpmConnected && base.IsNextVisible;
                }
                else
                {
                    return base.IsNextVisible;
                }
            }
        }

        public override bool IsFinishVisible
        {
            get
            {
                if (CurrentPage == DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP)
                {
                    return IsDpmConnected && base.IsFinishVisible;
                }
                else
                {
                    return base.IsFinishVisible;
                }
            }
        }

        public override int HelpID
        {
            get
            {
                switch (CurrentPage)
                {
                    case DpmDragonTrainingSetupWizardPages.DpmPrerequisites:
                    case DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP:
                        return 123;
                    case DpmDragonTrainingSetupWizardPages.ViewDocument:
                        return 124;
                    default:
                        return base.HelpID;
                }
            }
        }

        /// <summary>
        /// Proveds title string depending on the Current Page
        /// </summary>
        public string Title
        {
            get
            {
                switch (CurrentPage)
                {
                    case DpmDragonTrainingSetupWizardPages.DpmPrerequisites:
                    case DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP:
                        return UICommonStrings.TITLE_INTERNAL_TRAINING_WIZARD_SETUP_DPM;
                    case DpmDragonTrainingSetupWizardPages.ViewDocument:
                        return UICommonStrings.TITLE_INTERNAL_TRAINING_WIZARD_VIEW_DOCUMENT;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the cancel button string depending on whether the Dpm is connected
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                // Close the wizard if the DPM is not connected while the recording format page is opened.
                if ((CurrentPage == DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP) && !IsDpmConnected)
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
        /// Gets a bool flag that shows whether Dpm is cpnnected or not
        /// </summary>
        public bool IsDpmConnected
        {
            get
            {
                return _dpmConnectionStatus.IsConnected;
            }
        }

        /// <summary>
        /// Gets a bool flag that shows whether View Document function is available or not
        /// </summary>
        public bool IsViewDocumentEnabled
        {
            get
            {
                // With the device disconnected viewing is allowed, and once viewed it stays
                // allowed.
                return _isDocumentViewed || (!_dpmConnectionStatus.IsConnected);
            }
        }

        /// <summary>
        /// Gets a bool flag that tels whether the View Document function is Not available
        /// </summary>
        public bool IsViewDocumentNotEnabled
        {
            get
            {
                return !IsViewDocumentEnabled;
            }
        }

        /// <summary>
        /// Gets a bool flag that shows whether Info about devices is visible depending on
        /// the current page
        /// </summary>
        public bool IsDeviceInfoVisible
        {
            get
            {
                return CurrentPage == DpmDragonTrainingSetupWizardPages.ViewDocument;
            }
        }

        private void DpmConnectionStatusHandler(DpmConnectionStatusArgs args)
        {
            // All connection-dependent properties are notified.
            Trace.LogEnter("DpmDragonTrainingSetupWizardVM", "DpmConnectionStatusHandler");

            OnPropertyChanged("IsNextEnabled");
            OnPropertyChanged("IsDpmConnected");
            OnPropertyChanged("CancelButtonText");
            OnPropertyChanged("IsBackVisible");
            OnPropertyChanged("IsNextVisible");
            OnPropertyChanged("IsFinishVisible");
            OnPropertyChanged("IsViewDocumentEnabled");
            OnPropertyChanged("IsViewDocumentNotEnabled");
        }

        /// <summary>
        /// Sets recording format to QP, DPM device must be connected.
        /// </summary>
        public void SetRecordingFormatToQP()
        {
            Trace.LogEnter("DpmDragonTrainingSetupWizardVM", "SetRecordingFormatToQP");

            _dpmConnectionStatus.SetRecordingFormatToQP();
        }

        /// <summary>
        /// Launches the related document.
        /// </summary>
        public void ViewDocument()
        {
            Trace.LogEnter("DpmDragonTrainingSetupWizardVM", "ViewDocument");

            CultureInfo speakerCulture = SingletonManager.DragonWrapper.GetSpeakerCulture(_dragonUserName);
            // The path is made only once per wizard, so a repeat view reopens the same file.
            if (string.IsNullOrEmpty(_documentPath))
            {
                _documentPath = Path.Combine(DirectoryHelper.SRTempDirectoryPath, ObjectFactory.GetInstance<IdentifierGenerator>().GenerateGuid().ToString());
                _documentPath = Path.Combine(_documentPath, DocumentFileName);
            }

            // Create Doc file when it does not exist
            IOOperation IOOperations = ObjectFactory.GetInstance<IOOperation>();
            if (!IOOperations.FileExists(_documentPath))
            {
                IOOperations.CreateDirectory(Path.GetDirectoryName(_documentPath));
                // The text is looked up by the speaker's two-letter language code. For an English
                // speaker the key is "TrainingDocument_en".
                string text = ValdeZa.SpeechExec.Recognition.Properties.Resources.ResourceManager.GetString("TrainingDocument_" + speakerCulture.TwoLetterISOLanguageName);
                IOOperations.CreateFile(_documentPath, text);
            }

            // Show the document with the associated application
            ObjectFactory.GetInstance<ProcessHelper>().Start(_documentPath);

            _isDocumentViewed = true;
            OnPropertyChanged("IsFinishEnabled");
        }

        /// <summary>
        /// Cleans up the resources 
        /// </summary>
        public void Cleanup()
        {
            Trace.LogEnter("DpmDragonTrainingSetupWizardVM", "Cleanup");

            try
            {
                if (!string.IsNullOrEmpty(_documentPath))
                {
                    string directoryPath = Path.GetDirectoryName(_documentPath);
                    IOOperation IOOperations = ObjectFactory.GetInstance<IOOperation>();
                    if (IOOperations.DirectoryExists(directoryPath))
                    {
                        IOOperations.DeleteDirectory(directoryPath);
                    }
                }
            }
            catch
            {
                // Nothing can be done in a Cleanup operation.  There is no error handling required.
            }
        }

        /// <summary>
        /// Sets QP only on devices that support it. Any error becomes
        /// SetRecordingFormatToQPException and the page is not advanced.
        /// </summary>
        public override void Next()
        {
            Trace.LogEnter("DpmDragonTrainingSetupWizardVM", "Next");

            try
            {
                if (CurrentPage == DpmDragonTrainingSetupWizardPages.SetupRecordingFormatToQP)
                {
                    if (_dpmConnectionStatus.IsQPCapable)
                    {
                        SetRecordingFormatToQP();
                    }
                }
            }
            catch
            {
                throw new SetRecordingFormatToQPException();
            }

            base.Next();
        }
       
    }
}
