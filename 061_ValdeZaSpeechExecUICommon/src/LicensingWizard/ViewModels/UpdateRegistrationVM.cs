/*
 * Drives a licensing wizard window that reads a user's registration details from the speech
 * profile service, lets the user edit them and writes them back. The window's Loaded handler calls
 * DoAutoLoginIfNeeded, which runs the query. On OK it fills the register page and shows it; any
 * other status shows the result page as an error. Next validates that page and runs the update. On
 * OK the local demographics file is rewritten and the window closes with true. Both service calls
 * go through DoOperation, which first shows the progress page and turns exceptions into an error
 * page. _operationType is set before each call so the progress and result pages show matching
 * texts.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers;
using ValdeZa.SpeechExec.Common.UserSettings;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows.Media;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using ValdeZa.SpeechExec.UICommon.Windows;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    public class UpdateRegistrationVM : ObservableObject, ILicensingWizardVM
    {
        #region Private members

        /// <summary>
        /// Page view model now shown. Next compares it by reference with RegisterLicensePageVM to
        /// decide whether to act.
        /// </summary>
        private INotifyPropertyChanged _currentPageVM;
        private bool _nextButtonVisible;
        private bool _isProgressOrResultPage;
        private string _loginEmail;
        private string _loginPassword;
        /// <summary>
        /// Set to QueryRegistration or UpdateRegistration just before each service call and passed
        /// to the progress and result page setup.
        /// </summary>
        private LicensingOperationType _operationType;

        /// <summary>
        /// Used here only to load the country list for the register page.
        /// </summary>
        private TORDALORDealerServiceHelper _dealerServiceHelper;

        #endregion

        #region Constructor

        public UpdateRegistrationVM(UpdateRegistrationStartupData startupData)
        {
            Trace.LogEnter("UpdateRegistrationVM", "UpdateRegistrationVM");

            BackgroundImageSource = @"pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/RegisterLicensePageBackground.png";

            TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;

            CloseButtonBrush = ZentevikBrushes.LicensingWizardButton;

            _loginEmail = startupData.LoginEmail;
            _loginPassword = startupData.LoginPassword;

            // The proxy flag is read once from the startup settings and copied into the helper.
            _dealerServiceHelper = new TORDALORDealerServiceHelper(startupData.ProductName)
            {
                IsProxyServerUsed = startupData.ProxySettings.IsProxyServerUsed()
            };

            this.RegisterLicensePageVM = new RegisterLicensePageVM();
            this.ProgressPageVM = new ProgressPageVM();
            this.ResultPageVM = new ResultPageVM();

            NextButtonText = UICommonStrings.UPDATE;
            NextButtonEnabled = true;
            // Next stays hidden until the query succeeds and the register page is shown.
            NextButtonVisible = false;

            PreviousButtonVisible = false;
            CloseButtonEnabled = true;
            ProxySettingsVisible = false;
            NextCommand = new RelayCommand<WndBase>(w => Next(w));
            CloseCommand = new RelayCommand<WndBase>(w => CloseWithX(w));

            SetupResultPageVM();

            // The wizard opens on the progress page because the query starts as soon as the window
            // loads. At this point _operationType still holds its default value.
            this.CurrentPage = LicensingWizardPage.Progress;
        }

        /// <summary>
        /// Neither result button re-runs an operation: Retry closes the window with false, like the
        /// X button, and Close closes it with true.
        /// </summary>
        private void SetupResultPageVM()
        {
            Trace.LogEnter("UpdateRegistrationVM", "SetupResultPageVM");

            this.ResultPageVM.Retry = (w) => CloseWindow(w, false);
            this.ResultPageVM.Close = (w) => CloseWindow(w, true);

        }

        #endregion

        #region ILicensingWizardVM members

        //  ILicensingWizardVM
        //      Appearance
        public System.Windows.Media.Brush TeaserButtonBrush { get; set; }
        public System.Windows.Media.Brush TeaserButtonHoverBrush { get; set; }
        public System.Windows.Media.Brush TeaserButtonPressedBrush { get; set; }
        public System.Windows.Media.Brush TeaserButtonDisabledBrush { get; set; }

        public System.Windows.Media.Brush PreviousButtonBrush { get; set; }
        public System.Windows.Media.Brush PreviousButtonHoverBrush { get; set; }
        public System.Windows.Media.Brush PreviousButtonPressedBrush { get; set; }

        //  ILicensingWizardVM
        public Brush CloseButtonBrush { get; set; }

        //  ILicensingWizardVM
        //      Content

        private static readonly PropertyChangedEventArgs _CurrentPageVMChangedArgs = CreateArgs<UpdateRegistrationVM>(o => (o as UpdateRegistrationVM).CurrentPageVM);
        /// <summary>
        /// Raises a change only when a different page object is assigned.
        /// </summary>
        public INotifyPropertyChanged CurrentPageVM
        {
            get
            {
                return _currentPageVM;
            }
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
        /// Write-only. Only RegisterLicense and Progress are handled, and any other value changes
        /// nothing. The result page is shown through SetErrorPage instead.
        /// </summary>
        public LicensingWizardPage CurrentPage
        {
            set
            {
                switch (value)
                {
                    case LicensingWizardPage.RegisterLicense:
                        this.CurrentPageVM = RegisterLicensePageVM;
                        NextButtonVisible = true;
                        IsProgressOrResultPage = false;
                        break;
                    case LicensingWizardPage.Progress:
                        // The progress page is set up for the current operation before it becomes
                        // visible.
                        this.ProgressPageVM.SetupUI(_operationType);
                        this.CurrentPageVM = ProgressPageVM;
                        NextButtonVisible = false;
                        IsProgressOrResultPage = true;
                        break;
                }
            }
        }

        public RegisterLicensePageVM RegisterLicensePageVM { get; private set; }
        public ProgressPageVM ProgressPageVM { get; private set; }
        public ResultPageVM ResultPageVM { get; private set; }

        private static readonly PropertyChangedEventArgs _IsProgressOrResultPageChangedArgs = CreateArgs<UpdateRegistrationVM>(o => (o as UpdateRegistrationVM).IsProgressOrResultPage);
        public bool IsProgressOrResultPage
        {
            get
            {
                return _isProgressOrResultPage;
            }
            set
            {
                if (_isProgressOrResultPage != value)
                {
                    _isProgressOrResultPage = value;
                    RaisePropertyChanged(_IsProgressOrResultPageChangedArgs);
                }
            }
        }

        //  ILicensingWizardVM
        //      Navigation
        public string BackgroundImageSource { get; set; }

        //  ILicensingWizardVM
        //      Buttons

        public bool ProxySettingsVisible { get; set; }
        public string NextButtonText { get; set; }
        public bool NextButtonEnabled { get; set; }

        private static readonly PropertyChangedEventArgs _NextButtonVisibleChangedArgs = CreateArgs<UpdateRegistrationVM>(o => (o as UpdateRegistrationVM).NextButtonVisible);
        /// <summary>
        /// Of the button properties, only this one raises change notification here. Values such as
        /// ProxySettingsVisible that change after binding are not pushed to the view by this class.
        /// </summary>
        public bool NextButtonVisible
        {
            get
            {
                return _nextButtonVisible;
            }
            set
            {
                if (_nextButtonVisible != value)
                {
                    _nextButtonVisible = value;
                    RaisePropertyChanged(_NextButtonVisibleChangedArgs);
                }
            }
        }

        public string PreviousButtonText { get; set; }
        public bool PreviousButtonVisible { get; set; }



        public bool CloseButtonEnabled { get; set; }

        public ICommand NextCommand { get; private set; }
        public ICommand PreviousCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }


        #endregion

        #region Private methods

        //  Command

        private async void Next(WndBase window)
        {
            // Does nothing unless the register page is showing. If validation fails the page stays
            // as it is, so the user can correct the fields.
            Trace.LogEnter("UpdateRegistrationVM", "Next");

            if (CurrentPageVM == RegisterLicensePageVM)
            {
                if (RegisterLicensePageVM.ValidateFields())
                {
                    _operationType = LicensingOperationType.UpdateRegistration;
            
                    // Sends the login email from the startup data. The page's EmailAddress shows
                    // the same value and is disabled.
                    await DoUpdateSpeechProfileRegistrationOperation(_loginEmail, window);
                }
            }
        }

        private void CloseWithX(WndBase window)
        {
            // Closing with the X reports false, the same as Retry.
            Trace.LogEnter("UpdateRegistrationVM", "CloseWithX");
            CloseWindow(window, false);
        }


        private void CloseWindow(WndBase window, bool result)
        {
            Trace.LogEnter("UpdateRegistrationVM", "CloseWindow");
            
            window.DialogResult = result;
            window.Close();
        }

        //  ILicensingWizardVM
        public async void DoAutoLoginIfNeeded(WndBase window)
        {
            // Called from the wizard window's Loaded handler. It is async void, so errors not
            // caught by DoOperation are not returned to the caller.
            Trace.LogEnter("UpdateRegistrationVM", "DoAutoLoginIfNeeded");

            _operationType = LicensingOperationType.QueryRegistration;
            await DoQuerySpeechProfileRegistrationOperation(_loginEmail);
        }

        #endregion

        #region Query

        private async Task DoQuerySpeechProfileRegistrationOperation(string email)
        {
            Trace.LogEnter("UpdateRegistrationVM", "DoQuerySpeechProfileRegistrationOperation");

            await this.DoOperation(async () =>
            {
                Trace.LogEnter("UpdateRegistrationVM", "QuerySpeechProfileRegistration_lambda");

                // A new GUID per request is the key for encrypting the password and is also sent
                // as CRI with the request.
                Guid cri = Guid.NewGuid();
                string encryptedPasswordInBase64 = Encryption.I.EncryptString(_loginPassword, cri.ToString());

                var result = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().UserDemographicInfoQuery(new UserDemographicInfoQueryData() { CRI = cri, Email = email, PasswordBase64 = encryptedPasswordInBase64 });

                // Unauthorized and Forbidden fall through to default, so every status other than
                // OK ends on the error page.
                switch (result.StatusCode)
                {
                    case HttpStatusCode.OK:
                        // The country list is awaited before the page switch. If it throws,
                        // DoOperation shows the error page instead of the register page.
                        await InitializeRegistrationData(email, result.LatestUserDemographicInfo);

                        CurrentPage = LicensingWizardPage.RegisterLicense;
                        break;
                    case HttpStatusCode.Unauthorized:
                    case HttpStatusCode.Forbidden:
                    default:
                        SetErrorPageByCommonServiceResult(result);
                        break;
                }
            });
        }

        #endregion

        #region UpdateRegistration

        private async Task DoUpdateSpeechProfileRegistrationOperation(string email, WndBase window)
        {
            Trace.LogEnter("UpdateRegistrationVM", "DoUpdateSpeechProfileRegistrationOperation");

            await this.DoOperation(async () =>
            {
                Trace.LogEnter("UpdateRegistrationVM", "UpdateSpeechProfileRegistration_lambda");

                Guid cri = Guid.NewGuid();
                string encryptedPasswordInBase64 = Encryption.I.EncryptString(_loginPassword, cri.ToString());
                // Sends the details as currently edited on the register page.
                UserDemographicInfo userDemographicsInfo = this.RegisterLicensePageVM.UserDemographicInfo;

                var result = await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().UserDemographicInfoUpdate(new UserDemographicInfoUpdateData() { CRI = cri, Email = email, PasswordBase64 = encryptedPasswordInBase64, UpdatedUserDemographicInfo = userDemographicsInfo });

                switch (result.StatusCode)
                {
                    case HttpStatusCode.OK:
                        // The local file is written only after the server accepts the update. If
                        // writing throws, CloseWindow is skipped, DoOperation shows the error page
                        // and the window stays open.
                        UpdateRegistrationData(userDemographicsInfo);

                        CloseWindow(window, true);
                        break;
                    case HttpStatusCode.Unauthorized:
                    case HttpStatusCode.Forbidden:
                    default:
                        SetErrorPageByCommonServiceResult(result);
                        break;
                }
            });
        }

        #endregion

        #region Generic

        /// <summary>
        /// Common wrapper for the service calls: it shows the progress page, then runs the
        /// operation. Any exception, whether thrown at once or by the awaited task, is logged and
        /// its message becomes the error reason on the result page.
        /// </summary>
        private async Task DoOperation(Func<Task> operation)
        {
            Trace.LogEnter("UpdateRegistrationVM", "DoOperation");

            this.CurrentPage = LicensingWizardPage.Progress;

            try
            {
                await operation?.Invoke();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                SetErrorPageWithErrorReason(e.Message);
            }
        }

        private void SetSuccessPage(string message = null)
        {
            // Shows the result page with success text for the current operation and hides the
            // other navigation, as SetErrorPage does.
            Trace.LogEnter("UpdateRegistrationVM", "SetSuccessPage");

            this.ResultPageVM.SetupSuccessUI(_operationType, message);

            CurrentPageVM = ResultPageVM;
            NextButtonVisible = false;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = true;

            ProxySettingsVisible = false;
        }

        private void SetErrorPageByCommonServiceResult(CommonServiceResult result)
        {
            Trace.LogEnter("UpdateRegistrationVM", "SetErrorPageByCommonServiceResult", "resultCode: {0}", result.ResultCode);

            // A 500 response is shown as a formatted message with the server's error information
            // and incident number. Otherwise ResultCode is used, or the status name (for example
            // "Unauthorized") when ResultCode is null.
            if (result.StatusCode == HttpStatusCode.InternalServerError)
            {
                var errorReason = string.Format(UICommonStrings.TextLicensingWizardResultPageError_InternalServerError, result.ErrorInformation, result.IncidentNumber);
                this.ResultPageVM.SetupErrorUIWithErrorReason(_operationType, errorReason);
            }
            else
            {
                this.ResultPageVM.SetupErrorUIWithErrorReason(_operationType, result.ResultCode ?? result.StatusCode.ToString());
            }

            SetErrorPage();
        }

        private void SetErrorPageWithErrorReason(string errorReason)
        {
            Trace.LogEnter("UpdateRegistrationVM", "SetErrorPageWithErrorReason");

            this.ResultPageVM.SetupErrorUIWithErrorReason(_operationType, errorReason);

            SetErrorPage();
        }

        private void SetErrorPage()
        {
            // Switches to the result page and hides Next, Previous and proxy settings, so the
            // result page's own buttons are the way out.
            Trace.LogEnter("UpdateRegistrationVM", "SetErrorPage");

            CurrentPageVM = ResultPageVM;
            NextButtonVisible = false;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = true;
            ProxySettingsVisible = false;
        }

        #endregion

        private async Task InitializeRegistrationData(string email, UserDemographicInfo userDemographicInfo)
        {
            // Puts the register page into update mode, fills its lists and fields from the country
            // data and the queried details, and locks the email field to the login address.
            Trace.LogEnter("UpdateRegistrationVM", "InitializeRegistrationData");

            SpeechProfileCountryData countryData = await _dealerServiceHelper.GetCountries();

            this.RegisterLicensePageVM.IsUpdateRegistrationUI = true;
            this.RegisterLicensePageVM.FillItems(countryData, userDemographicInfo.ToRegistrationInfo());

            this.RegisterLicensePageVM.EmailAddress.Value = email;
            this.RegisterLicensePageVM.EmailAddress.IsEnabled = false;
        }

        private void UpdateRegistrationData(UserDemographicInfo userDemographicsInfo)
        {
            // Replaces the registration entries in the local demographics file with the updated
            // details while keeping the two acceptance values already stored there.
            Trace.LogEnter("UpdateRegistrationVM", "UpdateRegistrationData");


            UserDemographicsHelper userDemographicsHelper = new UserDemographicsHelper();
            var eulaProductInfo = userDemographicsHelper.ReadUserDemographicsFile();

            // Read before RegInfo is replaced, because the new registration info built from the
            // service details would otherwise drop these two entries.
            string existingAcceptActivationStorage = eulaProductInfo.RegInfo.GetValueIfExist("AcceptActivationStorage");
            string existingAcceptSupportPurposes = eulaProductInfo.RegInfo.GetValueIfExist("AcceptSupportPurposes");

            eulaProductInfo.RegInfo = userDemographicsInfo.ToRegistrationInfo();

            eulaProductInfo.RegInfo.Add("AcceptActivationStorage", existingAcceptActivationStorage);
            eulaProductInfo.RegInfo.Add("AcceptSupportPurposes", existingAcceptSupportPurposes);

            // The file is written back with the new details plus the preserved acceptance entries.
            userDemographicsHelper.WriteUserDemographicsFile(eulaProductInfo);
        }
    }
}
