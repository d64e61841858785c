/*
 * Drives the final page of the licensing wizard by turning the outcome of a licensing operation
 * into the title, texts, header image, brushes and button setup that the view binds to. A caller
 * runs SetupSuccessUI or one of the two error setup methods. These fill the observable text
 * properties and record the outcome in a private flag. The OK command reads that flag and passes
 * the window to either the Close or the Retry callback. Cancel always goes to Close, and Forgot
 * Password goes to its own callback. Service result codes become localized error text through a
 * resource key built from the code's name, with the name itself as fallback.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Input;
using System.Windows.Media;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    #region Class ResultPageVM

    /// <summary>
    /// LicensingWizard result page view model.
    /// </summary>
    public class ResultPageVM : ObservableObject
    {
        #region Constructor

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        public ResultPageVM()
        {
            // Only the disabled and failed title brushes get values here; the other teaser brushes
            // and the header image stay null until a setup method assigns them.
            Trace.LogEnter(CLASS_NAME, nameof(ResultPageVM));
            TeaserButtonDisabledBrush = new SolidColorBrush(Colors.DarkGray);
            FailedTitleTextBrush = ZentevikBrushes.FailedTitleTextBrush;
            // The cancel text is fixed once here; the setup methods only switch the button's
            // visibility.
            CancelButtonText = UICommonStrings.TextCreateAccountWizardSkipAccountCreation;

            // The command parameter is the hosting window, which is handed to whichever callback
            // Accept picks.
            AcceptCommand = new RelayCommand<WndBase>((w) =>
            {
                Accept(w);
            });
            // Cancel closes in both outcomes, but only the error setup makes the button visible.
            CancelCommand = new RelayCommand<WndBase>((w) =>
            {
                Close?.Invoke(w);
            });

            // The window argument is dropped because the ForgotPassword callback takes no
            // parameters; with no handler assigned the click does nothing.
            ForgotPasswordCommand = new RelayCommand<WndBase>((w) =>
            {
                ForgotPassword?.Invoke();
            });
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Try again action.
        /// </summary>
        public Action<WndBase> Retry;

        /// <summary>
        /// Close active wizard action.
        /// </summary>
        public Action<WndBase> Close;

        /// <summary>
        /// Forgot password action.
        /// </summary>
        public Action ForgotPassword;

        #endregion

        #region Controlling properties

        /// <summary>
        /// Gets or sets the header image source.
        /// </summary>
        public string HeaderImageSource { get; set; }

        /// <summary>
        /// The button text brush depending on its state.
        /// </summary>
        public Brush TeaserButtonBrush { get; set; }

        /// <summary>
        /// The hover brush.
        /// </summary>
        public Brush TeaserButtonHoverBrush { get; set; }

        /// <summary>
        /// The pressed brush.
        /// </summary>
        public Brush TeaserButtonPressedBrush { get; set; }

        /// <summary>
        /// The disabled brush.
        /// </summary>
        public Brush TeaserButtonDisabledBrush { get; set; }

        /// <summary>
        /// The failed title text brush.
        /// </summary>
        public Brush FailedTitleTextBrush { get; set; }

        /// <summary>
        /// Each notifying property caches its PropertyChangedEventArgs in a static field, built
        /// once from the property expression and reused for every change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs _titleChangedArgs = CreateArgs<ResultPageVM>(o => o.Title);
        private string _title;

        /// <summary>
        /// Gets or sets the title of the result page.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // String inequality compares by value, so assigning the same text again, for
                // example on a repeated setup call, raises no PropertyChanged.
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged(_titleChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _resultDetailsTextChangedArgs = CreateArgs<ResultPageVM>(o => o.ResultDetailsText);
        private string _resultDetailsText;

        /// <summary>
        /// Gets or sets the result details texts.
        /// </summary>
        public string ResultDetailsText
        {
            get
            {
                return _resultDetailsText;
            }
            set
            {
                if (_resultDetailsText != value)
                {
                    _resultDetailsText = value;
                    RaisePropertyChanged(_resultDetailsTextChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _isResultDetailsTextVisibleChangedArgs = CreateArgs<ResultPageVM>(o => o.IsResultDetailsTextVisible);
        private bool _isResultDetailsTextVisible;

        /// <summary>
        /// Indicates whether an the result details text is visible or not.
        /// </summary>
        public bool IsResultDetailsTextVisible
        {
            get
            {
                return _isResultDetailsTextVisible;
            }
            set
            {
                if (_isResultDetailsTextVisible != value)
                {
                    _isResultDetailsTextVisible = value;
                    RaisePropertyChanged(_isResultDetailsTextVisibleChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _resultTextChangedArgs = CreateArgs<ResultPageVM>(o => o.ResultText);
        private string _resultText;

        /// <summary>
        /// Gets or sets the result text.
        /// </summary>
        public string ResultText
        {
            get
            {
                return _resultText;
            }
            set
            {
                if (_resultText != value)
                {
                    _resultText = value;
                    RaisePropertyChanged(_resultTextChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _additionalTextChangedArgs = CreateArgs<ResultPageVM>(o => o.AdditionalText);
        private string _additionalText;

        /// <summary>
        /// Gets or sets the additional text.
        /// </summary>
        public string AdditionalText
        {
            get
            {
                return _additionalText;
            }
            set
            {
                if (_additionalText != value)
                {
                    _additionalText = value;
                    RaisePropertyChanged(_additionalTextChangedArgs);
                }
            }
        }

        /// <summary>
        /// Defaults to false, so an Accept before any setup call is routed to Retry. It has no
        /// change notification and only Accept reads it.
        /// </summary>
        private bool _succeeded;
        private bool _isInvalidPasswordError;
        private static readonly PropertyChangedEventArgs _isInvalidPasswordErrorChangedArgs = CreateArgs<ResultPageVM>(o => o.IsInvalidPasswordError);

        /// <summary>
        /// Indicates whether the result page indicates an error because of invalid password.
        /// </summary>
        public bool IsInvalidPasswordError
        {
            get
            {
                return _isInvalidPasswordError;
            }
            set
            {
                if (_isInvalidPasswordError != value)
                {
                    _isInvalidPasswordError = value;
                    RaisePropertyChanged(_isInvalidPasswordErrorChangedArgs);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ok button text.
        /// </summary>
        public string AcceptButtonText { get; set; }

        /// <summary>
        /// Gets or sets the cancel button text.
        /// </summary>
        public string CancelButtonText { get; set; }

        /// <summary>
        /// Indicates whether the cancel button is visible.
        /// </summary>
        public bool CancelButtonVisible { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to invoke when the left action has been clicked.
        /// </summary>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets the command to invoke when the right action has been clicked.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets the command to invoke when the forgot password command has been clicked.
        /// </summary>
        public ICommand ForgotPasswordCommand { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets up the UI according to success.
        /// </summary>
        /// <param name="operationType">The indication of the licensing operation type.</param>
        /// <param name="message">Custom text to be shown.</param>
        public void SetupSuccessUI(Enums.LicensingOperationType operationType, string message = null)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SetupSuccessUI), "operationType: {0}", operationType);
            _succeeded = true;

            // A WPF pack URI that loads the success background image from an embedded component
            // resource; HeaderImageSource raises no change notification, so a view reads whatever
            // value is present when it binds.
            HeaderImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;" + "component/LicensingWizard/Resources/SuccessResultPageBackground.png";

            TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;

            // These reset the state an earlier error setup may have left behind. AdditionalText
            // must start empty because the text further down is appended to it rather than
            // assigned.
            IsResultDetailsTextVisible = false;
            AdditionalText = "";
            IsInvalidPasswordError = false;

            // Operation types without a case here, such as the login types, leave Title and
            // ResultText unchanged from any earlier setup.
            switch (operationType)
            {
                case Enums.LicensingOperationType.RegisterAndActivate:
                case Enums.LicensingOperationType.RegisterTrial:
                    Title = UICommonStrings.TitleLicensingWizardProgressPageActivation;
                    // The optional message replaces the default success text only for activation
                    // and trial registration; a null message falls back to the resource string.
                    ResultText = message ?? UICommonStrings.TextLicensingWizardResultPageActivationSuccessResult;
                    break;
                case Enums.LicensingOperationType.ResetPassword:
                    Title = UICommonStrings.TitleLicensingWizardResetPasswordProgressPage;
                    // The details text is filled but kept hidden. In the other cases
                    // ResultDetailsText keeps whatever value it held before.
                    ResultDetailsText = UICommonStrings.TextLicensingWizardResultPageResetPasswordSuccessResult;
                    IsResultDetailsTextVisible = false;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageResetPasswordDetails;
                    // The hint and a blank line come first, and the instruction appended below
                    // follows them. In every other case AdditionalText ends up as just the
                    // click-OK instruction.
                    AdditionalText = UICommonStrings.TextLicensingWizardProgressPageActivationHint + Environment.NewLine + Environment.NewLine;
                    break;
                case Enums.LicensingOperationType.TransferLicense:
                    Title = UICommonStrings.TitleLicensingWizardTransferLicensePage;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageTransferLicenseSuccessResult;
                    break;
            }
            AdditionalText += UICommonStrings.TextLicensingWizardResultPageClickOKToContinue;
            AcceptButtonText = UICommonStrings.TextCreateAccountWizardOKText;
            // A success page offers only OK, which closes the wizard because _succeeded is now
            // true.
            CancelButtonVisible = false;
        }

        /// <summary>
        /// Sets up the UI according to error.
        /// </summary>
        /// <param name="operationType">The indication of the licensing operation type.</param>
        /// <param name="resultCode">The SpeechProfile service result type.</param>
        /// <param name="result">
        /// The service result containing error specified data.
        /// May contain IncidentNumber as well.
        /// </param>
        public void SetupErrorUIBySpeechProfileServiceResult(Enums.LicensingOperationType operationType, Enums.SpeechProfileServiceResultCodes resultCode, CommonServiceResult result)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SetupErrorUIBySpeechProfileServiceResult), "operationType: {0}, resultCode: {1}", operationType, resultCode);
            // The resource key is the fixed prefix plus the enum member name. For example,
            // InvalidPasswordForExistingSpeechProfile looks up
            // TextLicensingWizardResultPageError_InvalidPasswordForExistingSpeechProfile.
            var resourceManager = UICommonStrings.ResourceManager;
            string resultCodeString = resultCode.ToString();
            string errorReason = resourceManager.GetString("TextLicensingWizardResultPageError_" + resultCodeString);

            // For this code the looked-up text is used as a composite format string, and the
            // incident number from the service result fills placeholder {0}.
            if (resultCode == Enums.SpeechProfileServiceResultCodes.GenericActivationError)
            {
                errorReason = string.Format(errorReason, result.IncidentNumber);
            }

            // ResourceManager.GetString yields null for an unknown key, so the raw code name is
            // shown instead. The service's ErrorInformation always follows on a new line, and
            // because result is dereferenced here it must not be null.
            string errorReasonDetails = (errorReason ?? resultCodeString) + Environment.NewLine + result.ErrorInformation;

            // Only this one result code switches the page into the invalid password variant; every
            // other code clears it.
            bool isInvalidPasswordError = (resultCode == Enums.SpeechProfileServiceResultCodes.InvalidPasswordForExistingSpeechProfile);

            SetupErrorUIWithErrorReason(operationType, errorReasonDetails, isInvalidPasswordError);
        }

        /// <summary>
        /// Sets up the UI according to error.
        /// </summary>
        /// <param name="operationType">The indication of the licensing operation type.</param>
        /// <param name="errorReason">Error reason to be shown.</param>
        /// <param name="isInvalidPasswordError">Indicates whether the error is invalid password error.</param>
        public void SetupErrorUIWithErrorReason(Enums.LicensingOperationType operationType, string errorReason, bool isInvalidPasswordError = false)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SetupErrorUIWithErrorReason), "operationType: {0}", operationType);
            // Marks the outcome as failed so that OK triggers Retry instead of Close.
            _succeeded = false;
            HeaderImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;" + "component/LicensingWizard/Resources/FailureResultPageBackground.png";

            // Normal, hover and pressed states all share the failure brush, so the button keeps
            // one color while it is used. Only the disabled state keeps the wizard's disabled
            // brush.
            TeaserButtonBrush = ZentevikBrushes.FailedTitleTextBrush;
            TeaserButtonHoverBrush = ZentevikBrushes.FailedTitleTextBrush;
            TeaserButtonPressedBrush = ZentevikBrushes.FailedTitleTextBrush;
            TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;

            IsResultDetailsTextVisible = false;

            // This has to run before AdditionalText is composed below, because that expression
            // reads the property instead of the parameter.
            IsInvalidPasswordError = isInvalidPasswordError;

            // This switch covers more operation types than the success switch. Types without a
            // case still keep the Title and ResultText from an earlier setup.
            switch (operationType)
            {
                case Enums.LicensingOperationType.RegisterAndActivate:
                case Enums.LicensingOperationType.RegisterTrial:
                    Title = UICommonStrings.TitleLicensingWizardProgressPageActivation;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageActivationErrorResult;
                    break;
                case Enums.LicensingOperationType.LoginToSpeechLive:
                    Title = UICommonStrings.TitleLicensingWizardLoginPageSpeechLive;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageLoginToSpeechLiveErrorResult;
                    break;
                case Enums.LicensingOperationType.LoginToSpeechProfile:
                case Enums.LicensingOperationType.QueryRegistration:
                    Title = UICommonStrings.TitleLicensingWizardLoginPageSpeechProfile;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageLoginToSpeechProfileErrorResult;
                    break;
                case Enums.LicensingOperationType.ResetPassword:
                    Title = UICommonStrings.TitleLicensingWizardResetPasswordPage;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageResetPasswordErrorResult;
                    break;
                case Enums.LicensingOperationType.TransferLicense:
                    Title = UICommonStrings.TitleLicensingWizardTransferLicensePage;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageTransferLicenseErrorResult;
                    break;
                case Enums.LicensingOperationType.UpdateRegistration:
                    Title = UICommonStrings.TitleLicensingWizardProgressPageUpdateRegistration;
                    ResultText = UICommonStrings.TextLicensingWizardResultPageUpdateRegistrationErrorResult;
                    break;
            }

            // Unlike the success path this assigns the text rather than appending. For example, an
            // invalid password error gives the reason and service details, a line break, then the
            // instruction that points to Forgot Password or OK.
            AdditionalText = errorReason + Environment.NewLine +
                            (IsInvalidPasswordError ?
                             UICommonStrings.TextLicensingWizardResultPageClickForgotPasswordOrOKToContinue :
                             UICommonStrings.TextLicensingWizardResultPageClickOKToContinue);

            AcceptButtonText = UICommonStrings.TextCreateAccountWizardOKText;
            // Error pages show Cancel so the user can close the wizard instead of retrying through
            // OK.
            CancelButtonVisible = true;
        }

        #endregion

        #region Private helper methods

        private void Accept(WndBase window)
        {
            Trace.LogEnter(CLASS_NAME, nameof(Accept));
            // The setup method that ran last decides the route: after SetupSuccessUI, OK closes
            // the window, and after an error setup it retries. With no handler for the chosen
            // route, OK does nothing.
            if (_succeeded)
            {
                Close?.Invoke(window);
            }
            else
            {
                Retry?.Invoke(window);
            }
        }

        #endregion

        #region Constants

        private const string CLASS_NAME = "ResultPageVM";

        #endregion
    }

    #endregion
}
