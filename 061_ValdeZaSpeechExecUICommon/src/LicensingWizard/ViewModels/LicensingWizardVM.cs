/*
 * Runs a licensing wizard dialog as one view model that owns a child view model for each page and
 * switches between them through the write-only CurrentPage property, which also sets the shared
 * button, background and proxy-settings state. The constructor builds the page view models, wires
 * their callbacks back into this class, and only then selects the start page. The Next, Previous
 * and close commands branch on which page view model is current. Network work goes through
 * DoOperation, which shows the progress page and turns any exception into the result page. The
 * host supplies behaviour through public delegate fields such as ActivateTrialLicense, AfterLogin
 * and ShowProxySettings, and the wizard ends by setting the window's DialogResult.
 */
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Extensions;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Interfaces;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Windows;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Broker;
using SpExec.WebDrive.Client.Controllers;
using Flurl.Http;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    /// <summary>
    /// The shared _operationType decides what the progress and result pages show and how the result
    /// page's Close continues. For that reason each flow sets it before starting a network call,
    /// and some flows change it partway through.
    /// </summary>
    public class LicensingWizardVM : ObservableObject, ILicensingWizardVM
    {
        #region Fields

        /// <summary>
        /// Each property's event args are created once and reused by its setter, rather than being
        /// built again on every change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _CurrentPageVMChangedArgs = CreateArgs<LicensingWizardVM>(o => o.CurrentPageVM);
        private static readonly PropertyChangedEventArgs _NextButtonTextChangedArgs = CreateArgs<LicensingWizardVM>(o => o.NextButtonText);
        private static readonly PropertyChangedEventArgs _NextButtonEnabledChangedArgs = CreateArgs<LicensingWizardVM>(o => o.NextButtonEnabled);
        private static readonly PropertyChangedEventArgs _NextButtonVisibleChangedArgs = CreateArgs<LicensingWizardVM>(o => o.NextButtonVisible);
        private static readonly PropertyChangedEventArgs _PreviousButtonTextChangedArgs = CreateArgs<LicensingWizardVM>(o => o.PreviousButtonText);
        private static readonly PropertyChangedEventArgs _PreviousButtonVisibleChangedArgs = CreateArgs<LicensingWizardVM>(o => o.PreviousButtonVisible);
        private static readonly PropertyChangedEventArgs _CloseButtonEnabledChangedArgs = CreateArgs<LicensingWizardVM>(o => o.CloseButtonEnabled);
        private static readonly PropertyChangedEventArgs _IsProgressOrResultPageChangedArgs = CreateArgs<LicensingWizardVM>(o => o.IsProgressOrResultPage);
        private static readonly PropertyChangedEventArgs _BackgroundImageSourceChangedArgs = CreateArgs<LicensingWizardVM>(o => o.BackgroundImageSource);
        private static readonly PropertyChangedEventArgs _ProxySettingsVisibleChangedArgs = CreateArgs<LicensingWizardVM>(o => o.ProxySettingsVisible);

        /// <summary>
        /// Holds the page view model that is shown. Next, Previous and CloseWithX compare it by
        /// reference against the page properties to decide what to do.
        /// </summary>
        private INotifyPropertyChanged _currentPageVM;
        private string _nextButtonText;
        private bool _nextButtonEnabled;
        private bool _nextButtonVisible;
        private string _previousButtonText;
        private bool _previousButtonVisible;
        private bool _closeButtonEnabled;
        private bool _isProgressOrResultPage;
        private string _backgroundImageSource;

        /// <summary>
        /// Names the flow in progress. It can change during a flow: the result page's Close turns
        /// RegisterAndActivate or TransferLicense into LoginToSpeechProfile before logging in.
        /// </summary>
        private LicensingOperationType _operationType;

        /// <summary>
        /// Loaded from the user demographics file by InitializeRegistrationDataIfNeeded.
        /// UpdateRegistrationData extends it with "11.8" when that entry is missing and writes it
        /// back.
        /// </summary>
        private string[] _acceptedEULAVersions;

        /// <summary>
        /// Set after the first load, so later visits to the register page skip the reload unless
        /// demographics from the last login are available.
        /// </summary>
        private bool _isRegistrationDataInitialized;

        private ProductType _productType;
        private ProductName _productName;
        private string _productVersion;
        private string _productKey;
        /// <summary>
        /// Set only by Next on the change-key page when a different key is entered. It makes
        /// HandleExpirationWarnings clear the stored warning state.
        /// </summary>
        private bool _productKeyChanged;
        /// <summary>
        /// The trial expiry passed in at startup. The trial paths of Next and CloseWithX pass it to
        /// the expiration warning displayer.
        /// </summary>
        private DateTime _trialExpirationDateUtc;
        /// <summary>
        /// The license type the wizard was opened with. It is compared with the selected type to
        /// decide whether warning state is cleared and whether Previous shows on the login page.
        /// </summary>
        private SpeechExecLicenseType _startingLicenseType;
        private string _productTitle;
        /// <summary>
        /// Besides picking the first page, this decides whether DoAutoLoginIfNeeded does anything
        /// and whether a finished password reset closes the window.
        /// </summary>
        private LicensingWizardPage _startPage;
        public string _lastSpeechLiveLogonDate;
        public string _lastSpeechProfileLogonDate;

        /// <summary>
        /// A new source is created for each registration answered with Created. The progress page's
        /// BackToStart cancels it so that the email-confirmation polling stops.
        /// </summary>
        private CancellationTokenSource _emailConfirmationCancellation;

        private bool _proxySettingsVisible;

        /// <summary>
        /// Its IsProxyServerUsed flag is set here and again by
        /// InitializeServiceHelpersWithProxySettings whenever the proxy settings change.
        /// </summary>
        private TORDALORDealerServiceHelper _dealerServiceHelper;
        /// <summary>
        /// Reads and writes the demographics file used by the registration pages.
        /// </summary>
        private UserDemographicsHelper _userDemographicsHelper;
        /// <summary>
        /// Shows expiry warnings. Its SpeechProfileQueryCompleted callback is set only while an
        /// expired-key warning is handled.
        /// </summary>
        private ExpirationWarningDisplayer _expirationWarningDisplayer;

        #endregion

        #region Constructor

        /// <summary>
        /// Copies the startup data and builds the helpers and page view models. It then wires each
        /// page's callbacks and shows the start page. This order is needed because the Setup
        /// methods and the CurrentPage setter dereference the page view models.
        /// </summary>
        public LicensingWizardVM(LicensingWizardStartupData startupData)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(LicensingWizardVM));

            // Initial background, which CurrentPage replaces for every page except the progress
            // page.
            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/SelectLicenseTypePageBackground.png";

            TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;

            PreviousButtonBrush = ZentevikBrushes.LicensingWizardButton;
            PreviousButtonHoverBrush = ZentevikBrushes.LicensingWizardButton;
            PreviousButtonPressedBrush = ZentevikBrushes.LicensingWizardButton;

            CloseButtonBrush = ZentevikBrushes.LicensingWizardButton;

            // Startup values are copied into fields. Later code reads only the fields, and
            // _productKey can be changed by the change-key page.
            _productType = startupData.ProductType;
            _productName = startupData.ProductName;
            _productVersion = startupData.ProductVersion;
            _productKey = startupData.ProductKey;

            _productTitle = startupData.ProductTitle;
            _trialExpirationDateUtc = startupData.TrialExpirationDateUtc;
            _startingLicenseType = startupData.LicenseType;
            _startPage = startupData.StartPage;
            _lastSpeechLiveLogonDate = startupData.LastSpeechLiveLogonDate;
            _lastSpeechProfileLogonDate = startupData.LastSpeechProfileLogonDate;

            // The dealer helper is created with the proxy flag already set.
            // InitializeServiceHelpersWithProxySettings below sets it again together with the
            // other helpers.
            _dealerServiceHelper = new TORDALORDealerServiceHelper(_productName) { IsProxyServerUsed = startupData.ProxySettings.IsProxyServerUsed() };
            _userDemographicsHelper = new UserDemographicsHelper();
            _expirationWarningDisplayer = new ExpirationWarningDisplayer(_productType, _productTitle);

            // The SpeechProfileServiceHelper is registered before
            // InitializeServiceHelpersWithProxySettings runs, because that method fetches it from
            // ObjectFactory.
            ObjectFactory.RegisterInstance(new SpeechProfileServiceHelper());
            InitializeServiceHelpersWithProxySettings(startupData.ProxySettings);

            // The trial flag and expiry go to the license-type page, so it can show whether a
            // trial is already running.
            SelectLicenseTypePageVM = new SelectLicenseTypePageVM(startupData.IsTrialLicenseActivated, _trialExpirationDateUtc);
            RegisterLicensePageVM = new RegisterLicensePageVM();
            // The login page gets the stored credentials, key and auto-login flag.
            // DoAutoLoginIfNeeded later checks these values before logging in without user input.
            LoginPageVM = new LoginPageVM(_startingLicenseType, startupData.LoginEmail, startupData.LoginPassword, startupData.ProductKey, startupData.IsAutoLoginEnabled);
            WhyRegisterPageVM = new WhyRegisterPageVM();
            ChangeProductKeyPageVM = new ChangeProductKeyPageVM(_productName);
            EULAAndPrivacyTermsPageVM = new EULAAndPrivacyTermsPageVM();
            ExistingSpeechProfilePageVM = new ExistingSpeechProfilePageVM();
            TransferLicensePageVM = new TransferLicensePageVM(startupData.ProductKey);
            ResetPasswordPageVM = new ResetPasswordPageVM(startupData.LoginEmail);
            SelectSpeechLiveAccountPageVM = new SelectSpeechLiveAccountPageVM();
            ProgressPageVM = new ProgressPageVM();
            ResultPageVM = new ResultPageVM();

            // Default button state. The CurrentPage assignment below overwrites most of it for the
            // chosen start page.
            NextButtonText = UICommonStrings.NEXT;
            NextButtonVisible = true;
            NextButtonEnabled = false;
            PreviousButtonText = UICommonStrings.TextLicensingWizardBack;
            PreviousButtonVisible = false;
            CloseButtonEnabled = true;
            IsProgressOrResultPage = false;
            ProxySettingsVisible = false;

            // Each command receives the window from the view, so the handlers can show child
            // dialogs over it and close it with a result.
            NextCommand = new RelayCommand<WndBase>((WndBase w) => Next(w));
            PreviousCommand = new RelayCommand<WndBase>((WndBase w) => Previous(w));
            CloseCommand = new RelayCommand<WndBase>((WndBase w) => CloseWithX(w));
            ShowProxySettingsCommand = new RelayCommand<WndBase>(async (w) => await ShowAndApplyProxySettings(w));

            // Callbacks must be wired before CurrentPage is set, because some page setups, such as
            // the license type page's Initialize, may raise them.
            SetupSelectLicenseTypePageVM();
            SetupRegisterLicensePageVM();
            SetupLoginPageVM();
            SetupChangeProductKeyPageVM();
            SetupTransferLicensePageVM();
            SetupResetPasswordPageVM();
            SetupEULAAndPrivacyTermsPageVM();
            SetupSelectSpeechLiveAccountPageVM();
            SetupProgressPageVM();
            SetupResultPageVM();

            // Shows the start page. For Login with TimeLimitedLicense selected and no product key,
            // the setter redirects to the change-key page instead.
            CurrentPage = _startPage;

            // The static password is cleared on each construction, so a value from an earlier
            // wizard does not remain.
            UserPassword = "";
            // When the wizard opens directly on the change-key page, Next is replaced so that it
            // closes with a true result. Without this it would run the normal change-key step and
            // continue to Login.
            if (_startPage == LicensingWizardPage.ChangeProductKey)
            {
                _operationType = LicensingOperationType.ChangeProductKey;
                NextCommand = new RelayCommand<WndBase>((WndBase w) => CloseWindow(w, true));
                NextButtonText = UICommonStrings.OK;
                PreviousButtonVisible = false;
            }
            else if (_startPage == LicensingWizardPage.ResetPassword)
            {
                NextButtonText = UICommonStrings.CLOSE;
            }
        }

        /// <summary>
        /// Applies the proxy choice to the profile helper, the dealer helper and the shared web
        /// client. It must run again whenever the settings change, so later calls use the new
        /// proxy.
        /// </summary>
        private void InitializeServiceHelpersWithProxySettings(ProxySettings proxySettings)
        {
            ObjectFactory.GetInstance<SpeechProfileServiceHelper>().IsProxyServerUsed = proxySettings.IsProxyServerUsed();
            _dealerServiceHelper.IsProxyServerUsed = proxySettings.IsProxyServerUsed();
            WebApiHelper.I.ReinitializeFlurlClient(proxySettings);
        }

        /// <summary>
        /// A selection change enables Next, passes the chosen type to the login page and copies the
        /// label the selection page computes for the Next button.
        /// </summary>
        private void SetupSelectLicenseTypePageVM()
        {
            SelectLicenseTypePageVM.LicenseTypeSelectionChanged = (SpeechExecLicenseType licType) =>
            {
                NextButtonEnabled = true;
                LoginPageVM.SelectedLicenseType = licType;
                NextButtonText = SelectLicenseTypePageVM.NextButtonText;
            };

            // Switches to the login page first, so an email returned by the account creation
            // callback lands in the login page that is now shown.
            SelectLicenseTypePageVM.RegisterSpeechLiveTrial = () =>
            {
                CurrentPage = LicensingWizardPage.Login;
                RegisterSpeechLiveAccount();
            };

            // Initialize runs after both callbacks are assigned, so it can raise them safely.
            SelectLicenseTypePageVM.Initialize(_startingLicenseType, _lastSpeechProfileLogonDate);
        }

        private void SetupRegisterLicensePageVM()
        {
            RegisterLicensePageVM.WhyRegisterClicked = () => CurrentPage = LicensingWizardPage.WhyRegister;
            // Dealer lookups from the register page are forwarded to the dealer helper, which
            // holds the proxy flag.
            RegisterLicensePageVM.DealerQueryRequired = async (SpeechProfileDealerRequestData dealerQueryData) => await _dealerServiceHelper.QueryDealerItems(dealerQueryData);
        }

        /// <summary>
        /// Asks the host to create an account. When a non-empty email comes back it is put into the
        /// login email field. A missing callback or an empty result leaves the field as it was.
        /// </summary>
        private void RegisterSpeechLiveAccount()
        {
            var profileEmail = CreateSpeechLiveAccount?.Invoke();
            if (!string.IsNullOrEmpty(profileEmail))
            {
                LoginPageVM.EmailAddress.Value = profileEmail;
            }
        }

        private void SetupLoginPageVM()
        {
            // Register behaves differently by license type: SpeechLiveLicense creates an account
            // through the host, TimeLimitedLicense starts a fresh registration with cleared
            // passwords, and TrialLicense does nothing.
            LoginPageVM.RegisterClicked = () =>
            {
                switch (LoginPageVM.SelectedLicenseType)
                {
                    case SpeechExecLicenseType.SpeechLiveLicense: RegisterSpeechLiveAccount(); break;
                    case SpeechExecLicenseType.TimeLimitedLicense: _operationType = LicensingOperationType.RegisterAndActivate; CurrentPage = LicensingWizardPage.RegisterLicense; UserPassword = ""; RegisterLicensePageVM.Password.Value = null; break;
                    case SpeechExecLicenseType.TrialLicense: break;
                }
            };
            // The operation type is set before DoDoLoginOperation runs, because the progress and
            // result pages read it. For TrialLicense the previous type is kept.
            LoginPageVM.LoginClicked = async (WndBase w) =>
            {
                switch (LoginPageVM.SelectedLicenseType)
                {
                    case SpeechExecLicenseType.SpeechLiveLicense: _operationType = LicensingOperationType.LoginToSpeechLive; break;
                    case SpeechExecLicenseType.TimeLimitedLicense: _operationType = LicensingOperationType.LoginToSpeechProfile; break;
                    case SpeechExecLicenseType.TrialLicense: break;
                }

                await DoLoginOperation(w);
            };
            LoginPageVM.ForgotPasswordClicked = () => CurrentPage = LicensingWizardPage.ResetPassword;
            // Opening the change-key page pre-fills it with the key currently shown on the login
            // page.
            LoginPageVM.ChangeProductKeyClicked = () => { CurrentPage = LicensingWizardPage.ChangeProductKey; ChangeProductKeyPageVM.NewProductKey = LoginPageVM.ProductKey; };
        }

        private void SetupChangeProductKeyPageVM()
        {
            ChangeProductKeyPageVM.ProductKeyChanged = (bool isValid) => NextButtonEnabled = isValid;
            // When the host gave no validator, every key counts as invalid, so Next on the
            // change-key page stays disabled.
            ChangeProductKeyPageVM.ValidateProductKey = (string prodKey, ProductName prodName) =>  ValidateProductKey == null ? ProductKeyValidationResult.InvalidKey : ValidateProductKey(prodKey, prodName);
        }

        private void SetupTransferLicensePageVM()
        {
            // Sets the operation type first, so a successful transfer shows its own success page
            // instead of continuing into a login.
            TransferLicensePageVM.TransferLicenseClicked = async (WndBase w) =>
            {
                _operationType = LicensingOperationType.TransferLicense;
                await DoTransferLicenseOperation();
            };
            // Carries the transfer page's email over to the reset page, so the user does not type
            // it again.
            TransferLicensePageVM.ForgotPassword = () =>
            {
                ResetPasswordPageVM.EmailAddress.Value = TransferLicensePageVM.EmailAddress;
                CurrentPage = LicensingWizardPage.ResetPassword;
            };
        }

        private void SetupResetPasswordPageVM()
        {
            ResetPasswordPageVM.ResetPasswordClicked = async () =>
            {
                _operationType = LicensingOperationType.ResetPassword;
                await DoResetPasswordOperation();
            };
        }

        private void SetupEULAAndPrivacyTermsPageVM()
        {
            // The event uses += and not =, so any other handlers already attached to it are kept.
            EULAAndPrivacyTermsPageVM.AcceptConditionsChanged += () =>
            {
                // If the event is raised while another page is current, that page's Next state is
                // left alone. Next needs both mandatory conditions; advertisements are optional.
                if (CurrentPageVM == EULAAndPrivacyTermsPageVM)
                {
                    NextButtonEnabled = EULAAndPrivacyTermsPageVM.AcceptActivationStorage && EULAAndPrivacyTermsPageVM.AcceptSupportPurposes;
                }
            };
        }

        private void SetupSelectSpeechLiveAccountPageVM()
        {
            // Next is enabled exactly when an account is selected.
            SelectSpeechLiveAccountPageVM.SelectionChanged = () => NextButtonEnabled = SelectSpeechLiveAccountPageVM.SelectedAccount != null;
        }

        private void SetupProgressPageVM()
        {
            // Returns to the start page and cancels the email-confirmation wait, which returns at
            // its next check, within about five seconds.
            ProgressPageVM.BackToStart = (WndBase w) => { SelectStartPageAccordingToLicenseType(); _emailConfirmationCancellation.Cancel(); };
        }

        private void SetupResultPageVM()
        {
            // A failed transfer retries on the transfer page, where the user can correct the
            // password. Every other failure goes back to the login or license-type page.
            ResultPageVM.Retry = (WndBase w) =>
            {
                if (_operationType == LicensingOperationType.TransferLicense)
                {
                    CurrentPage = LicensingWizardPage.TransferLicense;
                }
                else
                {
                    SelectStartPageAccordingToLicenseType();
                }
            };
            // Close continues the flow. A finished registration or transfer logs in with the
            // credentials just used. A trial registration closes with true. A password reset
            // either closes, when the wizard was opened for it, or returns to login with
            // auto-login off and the password cleared, then notifies the host.
            ResultPageVM.Close = async (WndBase w) =>
            {
                switch (_operationType)
                {
                    case LicensingOperationType.RegisterAndActivate:
                        _operationType = LicensingOperationType.LoginToSpeechProfile;
                        LoginPageVM.EmailAddress.Value = RegisterLicensePageVM.EmailAddress.Value;
                        LoginPageVM.Password.Value = RegisterLicensePageVM.Password.Value;
                        await DoLoginOperation(w);
                        break;

                    case LicensingOperationType.RegisterTrial:
                        CloseWindow(w, true);
                        break;

                    case LicensingOperationType.TransferLicense:
                        _operationType = LicensingOperationType.LoginToSpeechProfile;
                        LoginPageVM.EmailAddress.Value = TransferLicensePageVM.EmailAddress;
                        LoginPageVM.Password.Value = TransferLicensePageVM.Password.Value;
                        await DoLoginOperation(w);
                        break;

                    case LicensingOperationType.ResetPassword:
                        if (_startPage == LicensingWizardPage.ResetPassword)
                        {
                            CloseWindow(w, true);
                        }
                        else
                        {
                            SelectStartPageAccordingToLicenseType();
                            LoginPageVM.AutoLogin = false;
                            LoginPageVM.Password.Value = null;
                            ResetPassword?.Invoke();
                        }
                        break;
                }
            };
            ResultPageVM.ForgotPassword = () => CurrentPage = LicensingWizardPage.ResetPassword;
        }

        /// <summary>
        /// Trial users go back to license selection and the other known types to login. An Unset
        /// type matches no case and leaves the page unchanged.
        /// </summary>
        private void SelectStartPageAccordingToLicenseType()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(SelectStartPageAccordingToLicenseType));

            switch(LoginPageVM.SelectedLicenseType)
            {
                case SpeechExecLicenseType.SpeechLiveLicense:
                case SpeechExecLicenseType.TimeLimitedLicense:
                    CurrentPage = LicensingWizardPage.Login;
                    break;
                case SpeechExecLicenseType.TrialLicense:
                    CurrentPage = LicensingWizardPage.SelectLicenseType;
                    break;
            }
        }
        #endregion

        #region Private methods

        #region Page navigations
        /// <summary>
        /// Dispatches on the current page by reference. Async void is needed for the command
        /// lambda, so exceptions that escape here are not turned into the error page; only code
        /// inside DoOperation gets that.
        /// </summary>
        private async void Next(WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(Next));

            if (CurrentPageVM == SelectLicenseTypePageVM)
            {
                switch (SelectLicenseTypePageVM.SelectedLicenseType)
                {
                    case SpeechExecLicenseType.SpeechLiveLicense:
                    case SpeechExecLicenseType.TimeLimitedLicense:
                        CurrentPage = LicensingWizardPage.Login;
                        break;
                    case SpeechExecLicenseType.TrialLicense:
                        // An already running trial needs no registration. Warnings are shown with
                        // Next and close disabled, and the finally block re-enables them before
                        // the window closes with true.
                        if (SelectLicenseTypePageVM.IsTrialLicenseActivated)
                        {
                            NextButtonEnabled = CloseButtonEnabled = false;
                            try
                            {
                                await _expirationWarningDisplayer.ShowIfNeeded(SelectLicenseTypePageVM.SelectedLicenseType, _trialExpirationDateUtc, window);
                            }
                            finally
                            {
                                NextButtonEnabled = CloseButtonEnabled = true;
                            }

                            CloseWindow(window, true);
                        }
                        else
                        {
                            // A trial that is not yet running goes through registration, and the
                            // flow is recorded as RegisterTrial so later steps activate it.
                            _operationType = LicensingOperationType.RegisterTrial;
                            CurrentPage = LicensingWizardPage.RegisterLicense;
                        }
                        break;
                }
            }
            else if (CurrentPageVM == ChangeProductKeyPageVM)
            {
                // The key is replaced only when compare reports a difference. The change flag then
                // forces expiry warnings to be shown again after the next login.
                if (!StringHelper.compare(_productKey, ChangeProductKeyPageVM.NewProductKey, false))
                {
                    _productKey = ChangeProductKeyPageVM.NewProductKey;
                    LoginPageVM.ProductKey = _productKey;
                    _productKeyChanged = true;
                }

                CurrentPage = LicensingWizardPage.Login;
            }
            else if (CurrentPageVM == RegisterLicensePageVM)
            {
                // Stays on the page when validation fails, so the page can show its field errors.
                if (RegisterLicensePageVM.ValidateFields())
                {
                    CurrentPage = LicensingWizardPage.EULAAndPrivacyTerms;
                }
            }
            else if (CurrentPageVM == WhyRegisterPageVM)
            {
                CurrentPage = LicensingWizardPage.RegisterLicense;
            }
            else if (CurrentPageVM == EULAAndPrivacyTermsPageVM)
            {
                // The user's inputs are saved before the request, so they survive a failure.
                UpdateRegistrationData();

                // isUpdate must be read before _operationType is overwritten on the next line. It
                // is true only when the user came from a login and chose to keep the existing
                // profile.
                var isUpdate = _operationType == LicensingOperationType.LoginToSpeechProfile && !ExistingSpeechProfilePageVM.CreateNewSpeechProfile;
                // Any type other than TimeLimitedLicense is registered as a trial.
                _operationType = SelectLicenseTypePageVM.SelectedLicenseType == SpeechExecLicenseType.TimeLimitedLicense ? LicensingOperationType.RegisterAndActivate : LicensingOperationType.RegisterTrial;
                await DoRegistrationOperation(window, isUpdate);
            }
            else if (CurrentPageVM == ExistingSpeechProfilePageVM)
            {
                if (ExistingSpeechProfilePageVM.CreateNewSpeechProfile)
                {
                    // A new profile starts from an empty form. Passwords, email, personal details
                    // and accepted conditions are all cleared, and focus goes to the email field.
                    CurrentPage = LicensingWizardPage.RegisterLicense;

                    UserPassword = "";
                    RegisterLicensePageVM.Password.Value = null;
                    RegisterLicensePageVM.RetypePassword.Value = null;
                    RegisterLicensePageVM.EmailAddress.Value = null;
                    RegisterLicensePageVM.EmailAddress.IsFocused = true;

                    RegisterLicensePageVM.ClearPersonalInfos();
                    EULAAndPrivacyTermsPageVM.ClearAcceptConditions();
                }
                else
                {
                    // When the last login supplied demographic data, the register page is shown so
                    // it can be reviewed, with the login email copied in and the login password
                    // kept in UserPassword. Otherwise the key is attached to the existing profile
                    // at once as an update.
                    if (_operationType == LicensingOperationType.LoginToSpeechProfile &&
                        ExistingSpeechProfilePageVM.IsUserDemographicInfoAvailableFromLastLogin)
                    {
                        CurrentPage = LicensingWizardPage.RegisterLicense;
                        UserPassword = LoginPageVM.Password.Value;
                        RegisterLicensePageVM.EmailAddress.Value = LoginPageVM.EmailAddress.Value;
                    }
                    else
                    {
                        await DoRegistrationOperation(window, true);
                    }
                }
            }
            else if (CurrentPageVM == TransferLicensePageVM || CurrentPageVM == ResetPasswordPageVM)
            {
                // These pages show a Close label on Next. For a wizard started on a running trial,
                // the expiry warning is shown before returning to login.
                if (_startingLicenseType == SpeechExecLicenseType.TrialLicense && SelectLicenseTypePageVM.IsTrialLicenseActivated)
                {
                    NextButtonEnabled = CloseButtonEnabled = false;
                    try
                    {
                        await _expirationWarningDisplayer.ShowIfNeeded(SelectLicenseTypePageVM.SelectedLicenseType, _trialExpirationDateUtc, window);
                    }
                    finally
                    {
                        NextButtonEnabled = CloseButtonEnabled = true;
                    }
                }

                CurrentPage = LicensingWizardPage.Login;
            }
            else if (CurrentPageVM == SelectSpeechLiveAccountPageVM)
            {
                // The login delegate ignores the machine ID and window it is given and uses the
                // account chosen on the selection page.
                await LoginAndValidateLicense(async (string email, string machineID, WndBase w) => await LoginToSpeechLiveAndValidateDesktopLicense(email, SelectSpeechLiveAccountPageVM.SelectedAccount), window);
            }
        }

        private void Previous(WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(Previous));

            // The registration inputs are saved before leaving, so returning later restores them.
            // Next is enabled because a license type was already chosen to reach these pages.
            if (CurrentPageVM == RegisterLicensePageVM || CurrentPageVM == EULAAndPrivacyTermsPageVM)
            {
                UpdateRegistrationData();

                CurrentPage = LicensingWizardPage.SelectLicenseType;
                NextButtonEnabled = true;
            }
            else if (CurrentPageVM == LoginPageVM)
            {
                CurrentPage = LicensingWizardPage.SelectLicenseType;
                NextButtonEnabled = true;
            }
            else if (CurrentPageVM == SelectSpeechLiveAccountPageVM)
            {
                CurrentPage = LicensingWizardPage.Login;
            }
            else if (CurrentPageVM == ChangeProductKeyPageVM)
            {
                // Without a key, going to Login under TimeLimitedLicense would redirect straight
                // back to this page, so the user goes to license selection instead.
                if (string.IsNullOrEmpty(_productKey))
                {
                    CurrentPage = LicensingWizardPage.SelectLicenseType;
                }
                else
                {
                    CurrentPage = LicensingWizardPage.Login;
                }
            }
        }

        /// <summary>
        /// On the transfer and reset pages the close button only returns to login. Elsewhere a
        /// running trial first shows its warnings, and the window then closes with false.
        /// </summary>
        private async void CloseWithX(WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(CloseWithX));

            if (CurrentPageVM == TransferLicensePageVM || CurrentPageVM == ResetPasswordPageVM)
            {
                CurrentPage = LicensingWizardPage.Login;
                return;
            }

            if (_startingLicenseType == SpeechExecLicenseType.TrialLicense && SelectLicenseTypePageVM.IsTrialLicenseActivated)
            {
                NextButtonEnabled = CloseButtonEnabled = false;
                try
                {
                    await _expirationWarningDisplayer.ShowIfNeeded(SelectLicenseTypePageVM.SelectedLicenseType, _trialExpirationDateUtc, window);
                }
                finally
                {
                    NextButtonEnabled = CloseButtonEnabled = true;
                }
            }

            CloseWindow(window, false);
        }

        /// <summary>
        /// Sets the result first, so the dialog's caller sees true for a completed flow and false
        /// for a cancel.
        /// </summary>
        private void CloseWindow(WndBase window, bool result)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(CloseWindow));

            window.DialogResult = result;
            window.Close();
        }

        #endregion

        #region Show proxy settings window

        /// <summary>
        /// Asks the host for new proxy settings and applies them to the service helpers. It then
        /// runs the Azure controller reinitialization on a pool thread, and completes only after
        /// that has finished.
        /// </summary>
        private async Task ShowAndApplyProxySettings(WndBase window, bool selectFirstEnabledText = false)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(ShowAndApplyProxySettings));

            ProxySettings newProxySettings = ShowProxySettings?.Invoke(window, selectFirstEnabledText);
            InitializeServiceHelpersWithProxySettings(newProxySettings);

            await Task.Run(() => ReinitializeAzureController?.Invoke());
        }
        #endregion

        #region Registration

        /// <summary>
        /// Creates a profile or adds a key to one, inside DoOperation. The response status selects
        /// the next step: wait for email confirmation, activate and finish, show the
        /// existing-profile page, or show an error.
        /// </summary>
        private async Task DoRegistrationOperation(WndBase window, bool isUpdate)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(DoRegistrationOperation));

            await DoOperation(async () =>
            {
                Trace.LogEnter(nameof(LicensingWizardVM), "RegisterSpeechProfile_lambda");

                // A fresh GUID serves as the encryption key for the password, and the same GUID is
                // sent as CRI in the request.
                var cri = Guid.NewGuid();
                string passwordBase64 = ValdeZa.SpeechExec.Common.Utility.Encryption.I.EncryptString(RegisterLicensePageVM.Password.Value, cri.ToString());
                var userDemographicInfo = RegisterLicensePageVM.UserDemographicInfo;
                userDemographicInfo.ConsentReceiveMarketingInformation = EULAAndPrivacyTermsPageVM.AcceptAdvertisements;

                // Only TimeLimitedLicense registrations send a product key; trials send an empty
                // one.
                var productKey = SelectLicenseTypePageVM.SelectedLicenseType == SpeechExecLicenseType.TimeLimitedLicense ? _productKey : "";

                // The host builds the activation request from the key on the login page, on a pool
                // thread. The result is UTF-8 encoded and then Base64 encoded for the request.
                string activationRequest = await Task.Run(() => CreateActivationRequest?.Invoke(LoginPageVM.ProductKey));

                // The email is cut to 200 characters. The client tag joins the product name and
                // the version without dots, so product X with version "1.2.3" gives "X-123".
                SpeechProfilesResponse result = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().CreateAccountAndActivateLicense(
                    new SpeechProfileCreateAccountData()
                    {
                        CRI = cri,
                        ProfileEmail = RegisterLicensePageVM.EmailAddress.Value.Truncate(200),
                        PasswordBase64 = passwordBase64,
                        CommunicationLanguageCode = Common.SystemSettings.CommonLanguageSettings.StoredUILanguageCode,
                        ProductKey = productKey,
                        AllowRegisteringProductKeyForExistingProfile = isUpdate,
                        ClientApplicationTypeAndVersion = string.Format("{0}-{1}", _productName, _productVersion.Replace(".", "")),
                        UserDemographicInfo = userDemographicInfo,
                        ActivationRequestRecordBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(activationRequest))
                    });

                switch (result.StatusCode)
                {
                    // Created means confirmation by email is pending. The source is disposed once
                    // waiting ends, whether by result, error or cancellation.
                    case HttpStatusCode.Created:
                        using (_emailConfirmationCancellation = new CancellationTokenSource())
                        {
                            await WaitForEmailConfirmation(result.PendingVerificationID, _emailConfirmationCancellation.Token);
                        }
                        break;

                    case HttpStatusCode.OK:
                    case HttpStatusCode.Found:
                        // An existing or newly added trial on the profile is also activated
                        // locally before the flow continues.
                        if (result.ResultCode == SpeechProfileServiceResultCodes.TrialAddedToExistingSpeechProfile || result.ResultCode == SpeechProfileServiceResultCodes.TrialExistsAndActive)
                        {
                            await ActivateTrial();
                        }

                        // When registration was reached from a login, as an update of an existing
                        // profile, the login is repeated. Otherwise the success page is shown.
                        if (_operationType == LicensingOperationType.LoginToSpeechProfile)
                        {
                            await DoLoginOperation(window);
                        }
                        else
                        {
                            SetSuccessPage();
                        }
                        break;

                    // Conflict means a profile with this email exists, so the user chooses on the
                    // existing-profile page.
                    case HttpStatusCode.Conflict:
                        CurrentPage = LicensingWizardPage.SpeechProfileFound;
                        break;

                    default:

                        // For an update, a wrong password is reported as an invalid password for
                        // the existing profile, which describes the situation more exactly.
                        if (result.ResultCode == SpeechProfileServiceResultCodes.WrongUsernameOrPassword && isUpdate)
                        {
                            result.ResultCode = SpeechProfileServiceResultCodes.InvalidPasswordForExistingSpeechProfile;
                        }

                        SetErrorPageBySpeechProfileServiceResult(result.ResultCode, result);
                        break;
                }
            });
        }

        /// <summary>
        /// Polls the verification state until it is no longer NotFound. Cancellation is checked
        /// only at the top of each round, so a cancel during the delay takes effect after it ends.
        /// </summary>
        private async Task WaitForEmailConfirmation(Guid pendingVerificationID, CancellationToken cancellationToken)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(WaitForEmailConfirmation));

            // The bar is hidden while the user has to act in their mailbox. ActivateTrial shows it
            // again.
            ProgressPageVM.IsProgressBarVisible = false;

            ValidationStatusResponse checkResult;
            do
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                checkResult = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().CheckEmailVerification(pendingVerificationID);
                // NotFound means the email has not been confirmed yet. For example, three NotFound
                // answers followed by OK wait about fifteen seconds in total.
                if (checkResult.StatusCode == HttpStatusCode.NotFound)
                {
                    await Task.Delay(TimeSpan.FromSeconds(5));
                }
            }
            while (checkResult.StatusCode == HttpStatusCode.NotFound);

            // OK alone is not success; the success flag must also be set. Any status other than OK
            // goes to the common error page.
            if (checkResult.StatusCode == HttpStatusCode.OK)
            {
                if (checkResult.IsProfileCreationAndProductActivationSuccessful)
                {
                    // Trial registrations also activate the trial locally before the success page
                    // appears.
                    if (_operationType == LicensingOperationType.RegisterTrial)
                    {
                        await ActivateTrial();
                    }
                    SetSuccessPage();
                }
                else
                {
                    SetErrorPageWithErrorReason(UICommonStrings.TextLicensingWizardResultPageError_UnknownError);
                }
            }
            else
            {
                SetErrorPageByCommonServiceResult(checkResult);
            }
        }

        /// <summary>
        /// Shows the progress bar and runs the host's activation callback on a pool thread, waiting
        /// until it returns. A missing callback makes this a no-op.
        /// </summary>
        private async Task ActivateTrial()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(ActivateTrial));

            ProgressPageVM.IsProgressBarVisible = true;

            await Task.Run(() => ActivateTrialLicense?.Invoke());
        }

        #endregion

        #region Login

        /// <summary>
        /// Runs only when the wizard opened on the login page. It sets the operation type first,
        /// then logs in only when auto-login is on and both email and password are present. License
        /// types other than SpeechLiveLicense also need a product key.
        /// </summary>
        public async void DoAutoLoginIfNeeded(WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(DoAutoLoginIfNeeded));

            if (_startPage == LicensingWizardPage.Login)
            {
                _operationType = (LoginPageVM.SelectedLicenseType == SpeechExecLicenseType.SpeechLiveLicense) ? LicensingOperationType.LoginToSpeechLive : LicensingOperationType.LoginToSpeechProfile;
                if (LoginPageVM.AutoLogin && !string.IsNullOrEmpty(LoginPageVM.EmailAddress.Value) && !string.IsNullOrEmpty(LoginPageVM.Password.Value))
                {
                    if (LoginPageVM.SelectedLicenseType == SpeechExecLicenseType.SpeechLiveLicense || !string.IsNullOrEmpty(LoginPageVM.ProductKey))
                    {
                        await DoLoginOperation(window);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the login delegate for the chosen license type and hands it to
        /// LoginAndValidateLicense. A TrialLicense selection does nothing here.
        /// </summary>
        private async Task DoLoginOperation(WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(DoLoginOperation));

            if (LoginPageVM.SelectedLicenseType == SpeechExecLicenseType.SpeechLiveLicense)
            {
                // Fetches the subscriptions for the credentials. Exceptions it recognises become
                // an error page plus a status or null; any other exception is rethrown for
                // DoOperation to show.
                await LoginAndValidateLicense(async (string email, string machineID, WndBase w) =>
                {
                    Trace.LogEnter(nameof(LicensingWizardVM), "LoginToSpeechLive_lambda");

                    SubscriptionListContext accountList = null;
                    try
                    {
                        accountList = await Task.Run(() =>
                        {
                            var azureController = ObjectFactory.GetInstance<AzureController>();
                            // The Azure call is blocking, so it runs on a pool thread to keep the
                            // caller free. The application role is sent as its integer value.
                            return azureController.GetAssociatedSubscriptionList(email, LoginPageVM.Password.Value, (int)SpExec.Common.Environment.ApplicationInfo.I.Role);
                        });
                    }
                    catch (Exception ex)
                    {
                        // A proxy authentication failure returns a 407 status result, so
                        // LoginAndValidateLicense still inspects it instead of treating it as
                        // already handled.
                        if (IsProxyAuthException(ex, out string proxyErrorMessage))
                        {
                            SetErrorPageWithErrorReason(proxyErrorMessage);
                            return new LoginResult() { StatusCode = HttpStatusCode.ProxyAuthenticationRequired };
                        }

                        // Unreachable or timed-out services return ServiceUnavailable. This lets
                        // LoginAndValidateLicense offer offline use when a stored license exists.
                        if (ex is EndpointNotFoundException || ex is TimeoutException)
                        {
                            SetErrorPageWithErrorReason(UICommonStrings.TextLicensingWizardOfflineErrorOccured);
                            return new LoginResult() { StatusCode = HttpStatusCode.ServiceUnavailable };
                        }

                        if (ex is FaultException<NoSuitableServiceFoundFault>)
                        {
                            SetErrorPageWithErrorReason(SpExec.WebDrive.Client.Properties.Resources.ErrorNoSuitableServiceFound);
                            return null;
                        }

                        throw;
                    }

                    // A null list, a list without subscriptions and an empty array are all
                    // reported as an unknown user or a wrong password. Returning null tells
                    // LoginAndValidateLicense that the page is already set.
                    if (accountList == null || accountList.AssociatedSubscriptions == null || accountList.AssociatedSubscriptions.Length == 0)
                    {
                        SetErrorPageWithErrorReason(SpExec.WebDrive.Client.Properties.Resources.LoginErrorUserDoesNotExistOrPasswordIsInvalid);
                        return null;
                    }

                    var desktopSubscriptions = accountList.AssociatedSubscriptions.Where(subs => subs.IsSpeechExecProSubscriptionUser);
                    var desktopSubscriptionCount = desktopSubscriptions.Count();

                    // Only subscriptions whose user is a desktop pro user count. With none the
                    // error page is shown, with exactly one it logs in directly, and with more the
                    // user chooses.
                    if (desktopSubscriptionCount == 0)
                    {
                        SetErrorPageWithErrorReason(SpExec.WebDrive.Client.Properties.Resources.LoginErrorNoProSubscriptionUserFound);
                    }
                    else if (desktopSubscriptionCount == 1)
                    {
                        return await LoginToSpeechLiveAndValidateDesktopLicense(email, desktopSubscriptions.Single());
                    }
                    else // multiple desktop subscriptions
                    {
                        // For example, three subscriptions of which two are pro users give two
                        // desktop entries and one non-desktop entry, and the first desktop entry
                        // is preselected.
                        SelectSpeechLiveAccountPageVM.ClearAccounts();
                        foreach (SubscriptionContext subs in accountList.AssociatedSubscriptions)
                        {
                            if (subs.IsSpeechExecProSubscriptionUser)
                            {
                                SelectSpeechLiveAccountPageVM.DesktopAccounts.Add(subs);
                            }
                            else
                            {
                                SelectSpeechLiveAccountPageVM.NonDesktopAccounts.Add(subs);
                            }
                        }
                        // DesktopAccounts has at least two entries here, because the count was
                        // above one.
                        SelectSpeechLiveAccountPageVM.SelectedAccount = SelectSpeechLiveAccountPageVM.DesktopAccounts[0];
                        CurrentPage = LicensingWizardPage.SelectSpeechLiveAccount;
                    }

                    // Null means no login result yet: either the error page or the selection page
                    // is showing. LoginAndValidateLicense then does nothing further.
                    return null;
                }, window);
            }
            else if (LoginPageVM.SelectedLicenseType == SpeechExecLicenseType.TimeLimitedLicense)
            {
                await LoginAndValidateLicense(LoginToSpeechProfileAndValidateLicense, window);
            }
        }

        private bool IsProxyAuthException(Exception ex, out string errorMessage)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(IsProxyAuthException));

            errorMessage = null;
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                if (current is WebException webException && webException.Status == WebExceptionStatus.ProtocolError && webException.Message.Contains("407"))
                {
                    errorMessage = webException.Message;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pings the regional service for the chosen subscription and builds a LoginResult from the
        /// ping status. It returns a non-null result on every path, so the caller always evaluates
        /// its status.
        /// </summary>
        private async Task<LoginResult> LoginToSpeechLiveAndValidateDesktopLicense(string email, SubscriptionContext subsContext)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(LoginToSpeechLiveAndValidateDesktopLicense));

            var speechLiveServiceHelper = ObjectFactory.GetInstance<SpeechLiveServiceHelper>(true, subsContext.RegionalServiceBaseUrl);
            // Without an ObtainProxyServerUsage callback the helper runs without a proxy.
            speechLiveServiceHelper.IsProxyServerUsed = ObtainProxyServerUsage?.Invoke() ?? false;

            // The subscription ID becomes the license ID, which offline validation later compares.
            var accountIDAsString = subsContext.SubscriptionId.ToString();
            CommonServiceResult validatePingResult = await speechLiveServiceHelper.ValidateDesktopLicense(
                new DesktopLicenseValidationPingData
                {
                    DeviceId = ClientSettings.UserAccount.DeviceId,
                    AccountId = accountIDAsString,
                    UserEmail = email,
                    UserRole = ((int)SpExec.Common.Environment.ApplicationInfo.I.Role).ToString(),
                    ApplicationType = _productType.ToString(),
                });

            LoginResult loginResult = new LoginResult
            {
                StatusCode = validatePingResult.StatusCode,
                LicenseID = accountIDAsString,
                UserEmail = email,
                SpeechLiveAccountName = subsContext.SubscriptionName
            };

            switch (validatePingResult.StatusCode)
            {
                case HttpStatusCode.OK:
                    {
                        // A service that does not send the member allows no offline use.
                        loginResult.OfflineAllowedUntilDateTimeUtc = subsContext.OfflineAllowedUntilDateTimeUtc ?? DateTime.MinValue;
                        // The ping interval comes from the subscription data, not from the ping
                        // response.
                        loginResult.ClientPingIntervalMinutes = subsContext.ClientPingIntervalMinutes;
                    }
                    break;
                // Forbidden means the pro subscription is in use on another device.
                case HttpStatusCode.Forbidden:
                    {
                        SetErrorPageWithErrorReason(SpExec.WebDrive.Client.Properties.Resources.LoginErrorProSubscriptionLicenseUsedByAnotherDevice);
                    }
                    break;
                default:
                    {
                        SetErrorPageByCommonServiceResult(validatePingResult);
                    }
                    break;
            }

            return loginResult;
        }

        /// <summary>
        /// Logs in with the stored product key and this machine's ID, then pings the service to
        /// confirm the license. Errors that need another step branch off: transfer, existing
        /// profile or expired key. Every other error sets the error page and returns the failing
        /// status.
        /// </summary>
        private async Task<LoginResult> LoginToSpeechProfileAndValidateLicense(string email, string machineID, WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(LoginToSpeechProfileAndValidateLicense));

            var cri = Guid.NewGuid();
            string passwordBase64 = ValdeZa.SpeechExec.Common.Utility.Encryption.I.EncryptString(LoginPageVM.Password.Value, cri.ToString());

            var speechProfileServiceHelper = ObjectFactory.GetInstance<SpeechProfileServiceHelper>();

            LoginResponse result = await speechProfileServiceHelper.Login(
                new SpeechProfileLoginData()
                {
                    CRI = cri,
                    ProfileEmail = email,
                    PasswordBase64 = passwordBase64,
                    ProductKey = _productKey,
                    MachineIdentifier = machineID
                });

            LoginResponse loginResponse = result;

            LoginResult loginResult = new LoginResult()
            {
                StatusCode = result.StatusCode,
                LicenseID = _productKey,
                UserEmail = email
            };

            switch (result.StatusCode)
            {
                case HttpStatusCode.OK:
                    {
                        // The renewal question comes before the ping. Its outcome only feeds a
                        // feedback call and does not change this login.
                        if(result.IsAutoRenewalConfirmationNeeded)
                        {
                            await AskAutoRenewalConfirmation(email, machineID, window);
                        }

                        // The ping ID from the login is kept in the result, so the host and the
                        // offline license can reuse it.
                        loginResult.SpeechProfilePingID = result.PingIdentifier;

                        CommonServiceResult pingResult = await speechProfileServiceHelper.Ping(
                            new SpeechProfilePingData()
                            {
                                CRI = Guid.NewGuid(),
                                PingIdentifier = loginResult.SpeechProfilePingID,
                                Logout = false
                            });

                        // From here the ping's status decides the outcome, so a failed ping turns
                        // a successful login into a failure.
                        loginResult.StatusCode = pingResult.StatusCode;

                        if (loginResult.StatusCode == HttpStatusCode.Forbidden)
                        {
                            // ping failed (most probably due to inconsitent time on client and server machine) which means that license is seemingly invalid  
                            SetErrorPageBySpeechProfileServiceResult(loginResponse.ResultCode, loginResponse);
                        }
                        else
                        {
                            // Expiry, offline allowance and ping interval are copied only when the
                            // ping did not fail with Forbidden.
                            loginResult.LicenseExpirationDateTimeUtc = loginResponse.LicenseExpirationDateTimeUtc;
                            loginResult.OfflineAllowedUntilDateTimeUtc = loginResponse.OfflineAllowedUntilDateTimeUtc;
                            loginResult.ClientPingIntervalMinutes = loginResponse.ClientPingIntervalMinutes;
                        }
                    }
                    break;
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    {
                        // The license is moved to this machine, and the login is retried only when
                        // the transfer returns OK. Because _operationType is still
                        // LoginToSpeechProfile, the transfer shows no success page of its own.
                        if (loginResponse.ResultCode == SpeechProfileServiceResultCodes.LicenseTransferRequired)
                        {
                            TransferLicensePageVM.EmailAddress = LoginPageVM.EmailAddress.Value;
                            TransferLicensePageVM.Password.Value = LoginPageVM.Password.Value;
                            TransferLicensePageVM.ProductKey = _productKey;

                            LicenseTransferResponse transferResult = await DoTransferLicenseOperation();
                            if (transferResult.StatusCode == HttpStatusCode.OK)
                            {
                                // The retry's result replaces this one, so the caller sees the
                                // outcome of the second login.
                                loginResult = await LoginToSpeechProfileAndValidateLicense(email, machineID, window);
                            }
                            else
                            {
                                loginResult.StatusCode = transferResult.StatusCode;
                            }
                        }
                        else if (loginResponse.ResultCode == SpeechProfileServiceResultCodes.ProductKeyNotAssignedToSpeechProfile)
                        {
                            // The key is not on this profile, so the existing-profile page takes
                            // over. It receives the profile's demographics for a possible update.
                            CurrentPage = LicensingWizardPage.SpeechProfileFound;
                            ExistingSpeechProfilePageVM.IsUserDemographicInfoAvailableFromLastLogin = loginResponse.IsUserDemographicInfoAvailable;
                            ExistingSpeechProfilePageVM.UserDemographicInfoFromLastLogin = loginResponse.UserDemographicInfo;
                        }
                        else if (loginResponse.ResultCode == SpeechProfileServiceResultCodes.ProductKeyExpired)
                        {
                            OfflineLicenseData licenseData = await OfflineCookieHelper.LoadLicense(_productType);

                            // if expiredDateUtc from the offline license is earlier then a day a ago from now, then set the expiration date to the offline license expiration date
                            // to handle expiration warnings which use -1 day for checing
                            var yesterday = DateTime.UtcNow.Subtract(TimeSpan.FromDays(1));
                            // For example, an offline license that expired ten days ago keeps that
                            // date, while a missing license or one that expired within the last
                            // day uses now minus one day.
                            var expiredDateUtc = licenseData != null && licenseData.LicenseExpirationDateTimeUtc < yesterday ? licenseData.LicenseExpirationDateTimeUtc : yesterday;

                            try
                            {
                                // The callback is set only for this warning and cleared in
                                // finally, so that later warnings do not navigate to the login
                                // page.
                                _expirationWarningDisplayer.SpeechProfileQueryCompleted = () => CurrentPage = LicensingWizardPage.Login;
                                await HandleExpirationWarnings(expiredDateUtc, window, _productKey, LoginPageVM.EmailAddress.Value, LoginPageVM.Password.Value);
                            }
                            finally
                            {
                                _expirationWarningDisplayer.SpeechProfileQueryCompleted = null;
                            }
                        }
                        else
                        {
                            if (loginResponse.ResultCode == SpeechProfileServiceResultCodes.WrongUsernameOrPassword)
                            {
                                // For a wrong password, the email that was tried is added to the
                                // error text.
                                loginResponse.ErrorInformation += Environment.NewLine + UICommonStrings.TextCreateAccountWizardEmail + ": " + LoginPageVM.EmailAddress.Value + Environment.NewLine;
                            }

                            SetErrorPageBySpeechProfileServiceResult(loginResponse.ResultCode, loginResponse);
                        }
                    }
                    break;
                default:
                    { 
                        SetErrorPageBySpeechProfileServiceResult(loginResponse.ResultCode, loginResponse);
                    }
                    break;
            }

            return loginResult;
        }

        #region Common login related methods

        /// <summary>
        /// Wraps a login delegate in DoOperation. A non-null OK result is reported to the host,
        /// saved as the offline license, checked for expiry warnings and closes the window with
        /// true. A network error with a stored license offers offline use.
        /// </summary>
        private async Task LoginAndValidateLicense(Func<string, string, WndBase, Task<LoginResult>> login, WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(LoginAndValidateLicense));

            await DoOperation(async () =>
            {
                Trace.LogEnter(nameof(LicensingWizardVM), "LoginAndValidate_lambda");

                string email = LoginPageVM.EmailAddress.Value;
                // Both login delegates get the same arguments; the SpeechLive delegates ignore the
                // machine ID.
                LoginResult loginResult = await login(email, MIDManager.MachineIDForSpeechProfile, window);

                if (loginResult != null)
                {
                    // The stored license is loaded before any save, so the expiry comparison and
                    // the offline fallback use what was stored before this login.
                    OfflineLicenseData licenseData = await OfflineCookieHelper.LoadLicense(_productType);

                    if (loginResult.StatusCode == HttpStatusCode.OK)
                    {
                        AfterLogin?.Invoke(LoginPageVM.SelectedLicenseType, loginResult);

                        await OfflineCookieHelper.SaveLicense(LoginPageVM.SelectedLicenseType, _productType, email, loginResult);
                        // The earlier stored expiry is passed so that HandleExpirationWarnings can
                        // detect a changed expiry date.
                        await HandleExpirationWarnings(loginResult.LicenseExpirationDateTimeUtc, window, _productKey, LoginPageVM.EmailAddress.Value, LoginPageVM.Password.Value, licenseData?.LicenseExpirationDateTimeUtc);

                        CloseWindow(window, true);
                    }
                    else if (loginResult.StatusCode.IsNetworkError() && licenseData != null)
                    {
                        // The dialog offers yes and no. The OpenInternetSettings result leads to
                        // the proxy dialog, and any other answer leaves the result page as it is.
                        switch (LicenseWarningDisplayer.Show(window, CommonStrings.WARNING, UICommonStrings.TextLicensingWizardOfflineErrorOccured + " " + UICommonStrings.TextLicensingWizardOfflineModeConfirmation, CommonStrings.BOOL_YES, null, CommonStrings.BOOL_NO, true))
                        {
                            case LicenseWarningResult.OK:
                                {
                                    // The stored license must match the license type, license ID
                                    // and email of this attempt. Its ping interval and ping ID
                                    // then stand in for the missing server values.
                                    if (OfflineCookieHelper.ValidateLicense(LoginPageVM.SelectedLicenseType, licenseData, loginResult.LicenseID, email))
                                    {
                                        loginResult.ClientPingIntervalMinutes = licenseData.ClientPingIntervalMinutes;
                                        loginResult.SpeechProfilePingID = licenseData.SpeechProfilePingID;

                                        AfterLogin?.Invoke(LoginPageVM.SelectedLicenseType, loginResult);
                                        await HandleExpirationWarnings(licenseData.LicenseExpirationDateTimeUtc, window, _productKey, LoginPageVM.EmailAddress.Value, LoginPageVM.Password.Value);
                                        CloseWindow(window, true);
                                    }
                                    else
                                    {
                                        SetErrorPageWithErrorReason(UICommonStrings.TextLicensingWizardOfflineLicenseInvalid);
                                    }
                                }
                                break;
                            case LicenseWarningResult.OpenInternetSettings:
                                { //Show full sreen login again with the opened network settings window

                                    CurrentPage = LicensingWizardPage.Login;
                                    // Returns to the login page and opens the proxy dialog with
                                    // its first enabled text field selected, so the user can
                                    // correct the settings and log in again.
                                    await ShowAndApplyProxySettings(window, true);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Clears stored warning state when the license changed, then lets the displayer decide
        /// what to show. The optional offline date is given only by the online login path.
        /// </summary>
        private async Task HandleExpirationWarnings(DateTime licenseExpirationDateTimeUtc, WndBase window, string productKey, string profileEmail, string profilePassword, DateTime? offlineLicenseExpirationDateTimeUtc = null)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(HandleExpirationWarnings));

            // if license type changed (like switched from trial to professional, or the other way) 
            // or the stored expiration date si different to the real license expiration date
            // or an online license exists with a different expiration date then an offline license
            // then the expiration warnings needs to be triggered regardless of the snooze state

            if (_startingLicenseType != SelectLicenseTypePageVM.SelectedLicenseType ||
                _productKeyChanged ||
                (offlineLicenseExpirationDateTimeUtc.HasValue && licenseExpirationDateTimeUtc.Date != offlineLicenseExpirationDateTimeUtc.Value.Date))
            {
                // For example, an online expiry on one day and an offline expiry on the following
                // day differ by Date, so stored warning state is cleared even though the times may
                // be only hours apart.
                _expirationWarningDisplayer.DeleteAllFromLocalPrefs();
            }

            await _expirationWarningDisplayer.ShowIfNeeded(SelectLicenseTypePageVM.SelectedLicenseType, licenseExpirationDateTimeUtc, window, productKey, profileEmail, profilePassword);
        }

        /// <summary>
        /// Shows a modal renewal dialog over the wizard window. Feedback is sent only when the
        /// dialog returns true, and it carries the user's acceptance flag.
        /// </summary>
        private async Task AskAutoRenewalConfirmation(string email, string machineID, WndBase window)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(AskAutoRenewalConfirmation));

            try
            {
                AutomaticRenewalsVM automaticRenewalsVM = new AutomaticRenewalsVM(UICommonStrings.TextLicensingWizardAutomaticRenewalsExplanation);

                var dialog = new AutomaticRenewalsWindow(automaticRenewalsVM);
                bool? dialogResult = dialog.ShowDialog(window);

                // A null result, such as a dialog closed without a choice, counts as declined, and
                // nothing is sent.
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    var cri = Guid.NewGuid();

                    string passwordBase64 = Common.Utility.Encryption.I.EncryptString(LoginPageVM.Password.Value, cri.ToString());

                    var result = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().LoginFeedback(
                          new SpeechProfileLoginFeedbackData()
                          {
                              CRI = cri,
                              ProfileEmail = email,
                              PasswordBase64 = passwordBase64,
                              ProductKey = _productKey,
                              MachineIdentifier = machineID,
                              CustomerAgreedOnAutorenewal = automaticRenewalsVM.IsAccepted
                          });

                    Trace.LogC($"LoginFeedback operation completed with result: { result?.StatusCode }", nameof(AskAutoRenewalConfirmation));

                    // Failures are only logged. The renewal answer does not block the login that
                    // called this method.
                    if (result?.StatusCode != HttpStatusCode.OK)
                    {
                        Trace.LogC($"LoginFeedback result code: { result?.ResultCode }, incident number: { result?.IncidentNumber }", nameof(AskAutoRenewalConfirmation));

                        if (!string.IsNullOrEmpty(result?.ErrorInformation))
                        {
                            Trace.LogC("LoginFeedback additional error information: " + result?.ErrorInformation, nameof(AskAutoRenewalConfirmation));
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception, including one from the dialog, is logged and swallowed, so the
                // login continues.
                Trace.LogErrorC(ex, nameof(AskAutoRenewalConfirmation));
            }
        }

        #endregion

        #endregion

        #region Transfer license

        /// <summary>
        /// Moves the product key to this machine inside DoOperation and returns the raw response.
        /// The login path uses that response to decide whether to retry.
        /// </summary>
        private async Task<LicenseTransferResponse> DoTransferLicenseOperation()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(DoTransferLicenseOperation));

            LicenseTransferResponse result = null;

            await DoOperation(async () =>
            {
                Trace.LogEnter(nameof(LicensingWizardVM), "TransferLicense_lambda");

                var cri = Guid.NewGuid();

                string passwordBase64 = Common.Utility.Encryption.I.EncryptString(TransferLicensePageVM.Password.Value, cri.ToString());
                var machineID = MIDManager.MachineIDForSpeechProfile;

                result = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().TransferLicense(
                      new SpeechProfileLoginData()
                      {
                          CRI = cri,
                          ProfileEmail = TransferLicensePageVM.EmailAddress,
                          PasswordBase64 = passwordBase64,
                          ProductKey = _productKey,
                          MachineIdentifier = machineID
                      });

                switch (result.StatusCode)
                {
                    case HttpStatusCode.OK:
                        {
                            // During a login the caller goes on to log in again, so the success
                            // page is shown only for a transfer the user started directly.
                            if (_operationType != LicensingOperationType.LoginToSpeechProfile)
                            {
                                SetSuccessPage();
                            }
                        }
                        break;
                    default:
                        {
                            // Policy figures are logged only when every nested detail is present,
                            // so the log line does not dereference null.
                            if (result.ResultCode == SpeechProfileServiceResultCodes.LicenseTransferRefusedByPolicy &&
                                result.PolicyFailureDetails != null && result.PolicyFailureDetails.SystemPolicy != null && result.PolicyFailureDetails.LicenseDetails != null)
                            {
                                Trace.LogError($"The number of max allowed transfers is { result.PolicyFailureDetails.SystemPolicy.MaxAllowedLicenseTransfersInOnePeriod }, the number of used transfers was { result.PolicyFailureDetails.LicenseDetails.UsedNoOfMachinesForLicenseTransfersInOnePeriod }." + Environment.NewLine +
                                               $"The number of max allowed machines for transfer is { result.PolicyFailureDetails.SystemPolicy.MaxAllowedNoOfMachinesForLicenseTransfersInOnePeriod }, the number of used machines for transfer was { result.PolicyFailureDetails.LicenseDetails.UsedNoOfMachinesForLicenseTransfersInOnePeriod }." + Environment.NewLine +
                                               $"The license transfer period is { result.PolicyFailureDetails.SystemPolicy.LicenseTransfersPeriodLengthDays } days.");
                            }

                            SetErrorPageBySpeechProfileServiceResult(result.ResultCode, result);
                        }
                        break;
                }
            });

            return result;
        }

        #endregion

        #region Reset password

        /// <summary>
        /// Sends the email and new password inside DoOperation. Only Created counts as success; any
        /// other status shows the common error page.
        /// </summary>
        private async Task DoResetPasswordOperation()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(DoResetPasswordOperation));

            await DoOperation(async () =>
            {
                Trace.LogEnter(nameof(LicensingWizardVM), "ResetPassword_lambda");

                var cri = Guid.NewGuid();
                string passwordBase64 = ValdeZa.SpeechExec.Common.Utility.Encryption.I.EncryptString(ResetPasswordPageVM.Password.Value, cri.ToString());

                CommonServiceResult result = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().ResetPassword(
                    new SpeechProfileResetPasswordData()
                    {
                        CRI = cri,
                        ProfileEmail = ResetPasswordPageVM.EmailAddress.Value,
                        NewPasswordBase64 = passwordBase64,
                        CommunicationLanguageCode = Common.SystemSettings.CommonLanguageSettings.StoredUILanguageCode
                    });

                if (result.StatusCode == HttpStatusCode.Created)
                {
                    SetSuccessPage();
                }
                else
                {
                    SetErrorPageByCommonServiceResult(result);
                }
            });
        }

        #endregion

        #region DoOperation

        /// <summary>
        /// Switches to the progress page before running, so it shows while the operation is
        /// awaited. An exception from the operation is logged and shown as the error page with its
        /// message.
        /// </summary>
        private async Task DoOperation(Func<Task> operation)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(DoOperation));

            CurrentPage = LicensingWizardPage.Progress;
            try
            {
                await operation?.Invoke();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                SetErrorPageWithErrorReason(ex.Message);
            }
        }

        #endregion

        #region RegistrationData related methods

        /// <summary>
        /// Loads countries, the demographics file and the accepted conditions into the register and
        /// terms pages. Last-login demographics, when present, replace the file's registration info
        /// and advertisement consent, and they force a reload on every call.
        /// </summary>
        private async Task InitializeRegistrationDataIfNeeded()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(InitializeRegistrationDataIfNeeded));

            if (!_isRegistrationDataInitialized || ExistingSpeechProfilePageVM.IsUserDemographicInfoAvailableFromLastLogin)
            {
                var countries = await _dealerServiceHelper.GetCountries();

                var eulaProductInfo = _userDemographicsHelper.ReadUserDemographicsFile();
                var registrationInfo = eulaProductInfo.RegInfo;

                if (ExistingSpeechProfilePageVM.IsUserDemographicInfoAvailableFromLastLogin)
                {
                    // The countries list still comes from the dealer service. Only the prefilled
                    // personal data changes.
                    registrationInfo = ExistingSpeechProfilePageVM.UserDemographicInfoFromLastLogin.ToRegistrationInfo();
                }

                RegisterLicensePageVM.FillItems(countries, registrationInfo);

                _acceptedEULAVersions = eulaProductInfo.AcceptedEULAVersions;

                // The two mandatory acceptances are always taken from the file, even when
                // last-login data is used.
                bool acceptActivationStorage = eulaProductInfo.RegInfo.GetBoolValueIfExist("AcceptActivationStorage");
                bool acceptSupportPurposes = eulaProductInfo.RegInfo.GetBoolValueIfExist("AcceptSupportPurposes");
                bool acceptAdvertisements = eulaProductInfo.AcceptAdvertisements;
                if(ExistingSpeechProfilePageVM.IsUserDemographicInfoAvailableFromLastLogin)
                {
                    acceptAdvertisements = ExistingSpeechProfilePageVM.UserDemographicInfoFromLastLogin.ConsentReceiveMarketingInformation;
                }
                EULAAndPrivacyTermsPageVM.FillAcceptConditions(acceptActivationStorage, acceptSupportPurposes, acceptAdvertisements);

                _isRegistrationDataInitialized = true;
            }
        }

        /// <summary>
        /// Saves the current form and acceptances to the demographics file. "11.8" is added to the
        /// accepted versions once, and the two mandatory flags go into RegInfo as strings.
        /// </summary>
        private void UpdateRegistrationData()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(UpdateRegistrationData));

            if (!_acceptedEULAVersions.Contains("11.8"))
            {
                var eulaVersionList = _acceptedEULAVersions.ToList();
                eulaVersionList.Add("11.8");
                _acceptedEULAVersions = eulaVersionList.ToArray();
            }

            var eulaProductInfo = new EULAProductInfo()
            {
                AcceptedEULAVersions = _acceptedEULAVersions,
                AcceptAdvertisements = EULAAndPrivacyTermsPageVM.AcceptAdvertisements,
                RegInfo = RegisterLicensePageVM.RegInfo
            };

            eulaProductInfo.RegInfo.Add("AcceptActivationStorage", EULAAndPrivacyTermsPageVM.AcceptActivationStorage.ToString());
            eulaProductInfo.RegInfo.Add("AcceptSupportPurposes", EULAAndPrivacyTermsPageVM.AcceptSupportPurposes.ToString());
            _userDemographicsHelper.WriteUserDemographicsFile(eulaProductInfo);
        }

        #endregion

        #region ResultPage setups

        /// <summary>
        /// The result page has no CurrentPage case, so it is set directly here, with every
        /// navigation button and the proxy link hidden.
        /// </summary>
        private void SetSuccessPage(string message = null)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(SetSuccessPage));

            ResultPageVM.SetupSuccessUI(_operationType, message);

            CurrentPageVM = ResultPageVM;
            NextButtonVisible = false;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = true;
            ProxySettingsVisible = false;
        }

        /// <summary>
        /// Lets the result page turn the service result code into its message for the current
        /// operation.
        /// </summary>
        private void SetErrorPageBySpeechProfileServiceResult(SpeechProfileServiceResultCodes resultCode, CommonServiceResult result)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(SetErrorPageBySpeechProfileServiceResult), "resultCode: {0}", resultCode);

            ResultPageVM.SetupErrorUIBySpeechProfileServiceResult(_operationType, resultCode, result);

            SetErrorPage();
        }

        /// <summary>
        /// An internal server error shows its error information and incident number. Other failures
        /// show the result code, or the status name when there is none; for example 503 without a
        /// code shows "ServiceUnavailable".
        /// </summary>
        private void SetErrorPageByCommonServiceResult(CommonServiceResult result)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(SetErrorPageByCommonServiceResult), "resultCode: {0}", result.ResultCode);

            if (result.StatusCode == HttpStatusCode.InternalServerError)
            {
                string errInfo = string.Format(UICommonStrings.TextLicensingWizardResultPageError_InternalServerError, result.ErrorInformation, result.IncidentNumber);
                ResultPageVM.SetupErrorUIWithErrorReason(_operationType, errInfo, false);
            }
            else
            {
                ResultPageVM.SetupErrorUIWithErrorReason(_operationType, result.ResultCode ?? result.StatusCode.ToString(), false);
            }

            SetErrorPage();
        }

        private void SetErrorPageWithErrorReason(string errorReason)
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(SetErrorPageWithErrorReason));

            ResultPageVM.SetupErrorUIWithErrorReason(_operationType, errorReason, false);

            SetErrorPage();
        }

        /// <summary>
        /// Same page and button state as the success page, so both outcomes leave only the result
        /// page's own actions.
        /// </summary>
        private void SetErrorPage()
        {
            Trace.LogEnter(nameof(LicensingWizardVM), nameof(SetErrorPage));

            CurrentPageVM = ResultPageVM;
            NextButtonVisible = false;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = true;
            ProxySettingsVisible = false;
        }

        #endregion

        #endregion

        #region LicensingWizardVM

        /// <summary>
        /// Brushes are set once in the constructor and have no change notification.
        /// </summary>
        public Brush TeaserButtonBrush { get; set; }
        public Brush TeaserButtonHoverBrush { get; set; }
        public Brush TeaserButtonPressedBrush { get; set; }
        public Brush TeaserButtonDisabledBrush { get; set; }

        public Brush PreviousButtonBrush { get; set; }
        public Brush PreviousButtonHoverBrush { get; set; }
        public Brush PreviousButtonPressedBrush { get; set; }

        public Brush CloseButtonBrush { get; set; }

        /// <summary>
        /// Raises a change only when a different page view model is assigned.
        /// </summary>
        public INotifyPropertyChanged CurrentPageVM
        {
            get => _currentPageVM;
            set
            {
                if (_currentPageVM != value)
                {
                    _currentPageVM = value;
                    RaisePropertyChanged(_CurrentPageVMChangedArgs);
                }
            }
        }

        /// <summary>
        /// Write-only navigation. Each case sets the page view model together with its background,
        /// buttons and proxy-link visibility. Values without a case change nothing. The progress
        /// case keeps the previous background.
        /// </summary>
        public LicensingWizardPage CurrentPage
        {
            set
            {
                switch (value)
                {
                    case LicensingWizardPage.SelectLicenseType:
                        {
                            CurrentPageVM = SelectLicenseTypePageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/SelectLicenseTypePageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = SelectLicenseTypePageVM.SelectedLicenseType != SpeechExecLicenseType.Unset;
                            NextButtonText = SelectLicenseTypePageVM.NextButtonText;
                            PreviousButtonVisible = false;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = true;
                        }
                        break;

                    case LicensingWizardPage.Login:
                        {
                            // A time-limited license cannot log in without a key, so the setter
                            // recurses to the change-key page. It then overrides that page's Next
                            // label and keeps Previous visible.
                            if (SelectLicenseTypePageVM.SelectedLicenseType == SpeechExecLicenseType.TimeLimitedLicense && string.IsNullOrEmpty(_productKey))
                            {
                                CurrentPage = LicensingWizardPage.ChangeProductKey;
                                ChangeProductKeyPageVM.NewProductKey = "";
                                ChangeProductKeyPageVM.IsProductKeyFocused = true;

                                NextButtonText = UICommonStrings.OK;
                                PreviousButtonVisible = true;
                                ProxySettingsVisible = false;
                            }
                            else
                            {
                                LoginPageVM.SetupUI();

                                CurrentPageVM = LoginPageVM;
                                BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/LoginPageBackground.png";
                                NextButtonVisible = false;
                                // Previous returns to license selection, which is hidden for
                                // wizards opened with a SpeechLive license.
                                PreviousButtonVisible = _startingLicenseType != SpeechExecLicenseType.SpeechLiveLicense;
                                PreviousButtonText = UICommonStrings.TextLicensingWizardBackToLicenseSelection;
                                IsProgressOrResultPage = false;
                                ProxySettingsVisible = true;
                            }
                        }
                        break;

                    case LicensingWizardPage.ChangeProductKey:
                        {
                            CurrentPageVM = ChangeProductKeyPageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/SelectLicenseTypePageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = false;
                            NextButtonText = UICommonStrings.NEXT;
                            PreviousButtonVisible = true;
                            PreviousButtonText = UICommonStrings.TextLicensingWizardBack;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.RegisterLicense:
                        {
                            // Blocks until the registration data has loaded, so the page is filled
                            // before it becomes current.
                            Task.Run(async () =>
                            {
                                await InitializeRegistrationDataIfNeeded();
                            }).Wait();

                            CurrentPageVM = RegisterLicensePageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/RegisterLicensePageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = true;
                            NextButtonText = UICommonStrings.NEXT;
                            PreviousButtonVisible = true;
                            PreviousButtonText = UICommonStrings.TextLicensingWizardBackToLicenseSelection;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.WhyRegister:
                        {
                            CurrentPageVM = WhyRegisterPageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/WhyRegisterPageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = true;
                            // On the explanation page, Next acts as Back: Next maps it to the
                            // register page.
                            NextButtonText = UICommonStrings.TextLicensingWizardBack;
                            PreviousButtonVisible = false;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.EULAAndPrivacyTerms:
                        {
                            CurrentPageVM = EULAAndPrivacyTermsPageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/RegisterLicensePageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = EULAAndPrivacyTermsPageVM.AcceptActivationStorage && EULAAndPrivacyTermsPageVM.AcceptSupportPurposes;
                            NextButtonText = UICommonStrings.TextLicensingWizardEULAAndPrivacyTermsPageStartLicenseRegistration;
                            PreviousButtonVisible = true;
                            PreviousButtonText = UICommonStrings.TextLicensingWizardBackToLicenseSelection;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.SpeechProfileFound:
                        {
                            CurrentPageVM = ExistingSpeechProfilePageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/WhyRegisterPageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = true;
                            NextButtonText = UICommonStrings.NEXT;
                            PreviousButtonVisible = false;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.TransferLicense:
                        {
                            TransferLicensePageVM.SetupUI();
                            CurrentPageVM = TransferLicensePageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/TransferLicensePageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = true;
                            NextButtonText = UICommonStrings.CLOSE;
                            PreviousButtonVisible = false;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.ResetPassword:
                        {
                            CurrentPageVM = ResetPasswordPageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/TransferLicensePageBackground.png";
                            NextButtonVisible = true;
                            NextButtonEnabled = true;
                            NextButtonText = UICommonStrings.CLOSE;
                            PreviousButtonVisible = false;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.SelectSpeechLiveAccount:
                        {
                            CurrentPageVM = SelectSpeechLiveAccountPageVM;
                            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/LoginPageBackground.png";
                            NextButtonVisible = true;
                            // Next reflects whether an account is already selected. After a login
                            // with several accounts, the first desktop account is preselected.
                            NextButtonEnabled = SelectSpeechLiveAccountPageVM.SelectedAccount != null;
                            NextButtonText = UICommonStrings.NEXT;
                            PreviousButtonVisible = true;
                            PreviousButtonText = UICommonStrings.TextLicensingWizardBack;
                            IsProgressOrResultPage = false;
                            ProxySettingsVisible = false;
                        }
                        break;

                    case LicensingWizardPage.Progress:
                        {
                            // The progress page is set up for the current operation, so
                            // _operationType must be set before DoOperation switches here.
                            ProgressPageVM.SetupUI(_operationType);

                            CurrentPageVM = ProgressPageVM;
                            NextButtonVisible = false;
                            PreviousButtonVisible = false;
                            IsProgressOrResultPage = true;
                            ProxySettingsVisible = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The button properties below all raise a change only when the value differs.
        /// </summary>
        public string NextButtonText
        {
            get => _nextButtonText;
            set
            {
                if (_nextButtonText != value)
                {
                    _nextButtonText = value;
                    RaisePropertyChanged(_NextButtonTextChangedArgs);
                }
            }
        }

        public bool NextButtonEnabled
        {
            get => _nextButtonEnabled;
            set
            {
                if (_nextButtonEnabled != value)
                {
                    _nextButtonEnabled = value;
                    RaisePropertyChanged(_NextButtonEnabledChangedArgs);
                }
            }
        }

        public bool NextButtonVisible
        {
            get => _nextButtonVisible;
            set
            {
                if (_nextButtonVisible != value)
                {
                    _nextButtonVisible = value;
                    RaisePropertyChanged(_NextButtonVisibleChangedArgs);
                }
            }
        }

        public string PreviousButtonText
        {
            get => _previousButtonText;
            set
            {
                if (_previousButtonText != value)
                {
                    _previousButtonText = value;
                    RaisePropertyChanged(_PreviousButtonTextChangedArgs);
                }
            }
        }

        public bool PreviousButtonVisible
        {
            get => _previousButtonVisible;
            set
            {
                if(_previousButtonVisible != value)
                {
                    _previousButtonVisible = value;
                    RaisePropertyChanged(_PreviousButtonVisibleChangedArgs);
                }
            }
        }

        public bool CloseButtonEnabled
        {
            get => _closeButtonEnabled;
            set
            {
                if(_closeButtonEnabled != value)
                {
                    _closeButtonEnabled = value;
                    RaisePropertyChanged(_CloseButtonEnabledChangedArgs);
                }
            }
        }

        public bool IsProgressOrResultPage
        {
            get => _isProgressOrResultPage;
            set
            {
                if (_isProgressOrResultPage != value)
                {
                    _isProgressOrResultPage = value;
                    RaisePropertyChanged(_IsProgressOrResultPageChangedArgs);
                }
            }
        }

        public string BackgroundImageSource
        {
            get => _backgroundImageSource;
            set
            {
                if(_backgroundImageSource != value)
                {
                    _backgroundImageSource = value;
                    RaisePropertyChanged(_BackgroundImageSourceChangedArgs);
                }
            }
        }

        public bool ProxySettingsVisible
        {
            get => _proxySettingsVisible;
            set
            {
                if(_proxySettingsVisible != value)
                {
                    _proxySettingsVisible = value;
                    RaisePropertyChanged(_ProxySettingsVisibleChangedArgs);
                }
            }
        }

        public SelectLicenseTypePageVM SelectLicenseTypePageVM { get; private set; }

        public RegisterLicensePageVM RegisterLicensePageVM { get; private set;  }

        public LoginPageVM LoginPageVM { get; private set; }
        public WhyRegisterPageVM WhyRegisterPageVM { get; private set; }
        public ChangeProductKeyPageVM ChangeProductKeyPageVM { get; private set; }
        public EULAAndPrivacyTermsPageVM EULAAndPrivacyTermsPageVM { get; private set; }
        public ExistingSpeechProfilePageVM ExistingSpeechProfilePageVM { get; private set; }
        public TransferLicensePageVM TransferLicensePageVM { get; private set; }
        public ResetPasswordPageVM ResetPasswordPageVM { get; private set; }
        public SelectSpeechLiveAccountPageVM SelectSpeechLiveAccountPageVM { get; set; }

        public ProgressPageVM ProgressPageVM { get; private set; }
        public ResultPageVM ResultPageVM { get; private set; }

        /// <summary>
        /// Exposes the last operation, which can differ from the first one, e.g. a registration
        /// that ended in a login.
        /// </summary>
        public LicensingOperationType OperationType => _operationType;

        /// <summary>
        /// Reflects a key changed through Next on the change-key page.
        /// </summary>
        public string ProductKey => _productKey;

        public ICommand NextCommand { get; private set; }

        public ICommand PreviousCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Host callbacks. Every call site checks for null, so the host may leave any of them
        /// unset.
        /// </summary>
        public Func<string, ProductName, ProductKeyValidationResult> ValidateProductKey;
        public Action ActivateTrialLicense;
        public Func<string, string> CreateActivationRequest;
        public Action<SpeechExecLicenseType, LoginResult> AfterLogin;
        public Func<string> CreateSpeechLiveAccount;
        public Action ResetPassword;

        /// <summary>
        /// Receives the wizard window and whether to select the first enabled text field, and
        /// returns the settings that are then applied.
        /// </summary>
        public Func<WndBase, bool, ProxySettings> ShowProxySettings;
        public Func<bool> ObtainProxyServerUsage;

        public ICommand ShowProxySettingsCommand { get; private set; }


        public Action ReinitializeAzureController;
        #endregion

        #region Public  methods

        /// <summary>
        /// Static, so its value is shared by all instances. Within this class it is only written:
        /// cleared on construction and registration resets, or set to the login password.
        /// </summary>
        public static string UserPassword { get; set; }

        #endregion
    }
}
