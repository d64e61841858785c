/*
 * Backs a login page with an email field and a password field, both carrying mandatory-value
 * constraints, plus an auto-login choice, a product key and commands for login, register, forgot
 * password and change product key. The constructor fills these from its arguments, and the license
 * type decides which title and registration hint are shown. Each command only raises a matching
 * public delegate. Login first validates both fields through the base class and raises
 * LoginClicked only after validation succeeds. SetupUI chooses which field gets focus when the
 * page is shown.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.UICommon.ViewModel;
    using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Media;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using SpExec.Core.UI.Wpf.Windows;
    using SpExec.Property.UI.UserProperty;

    public class LoginPageVM : ValidationPageVMBase
    {
        #region Constructors

        /// <summary>
        ///  For SpeechProfile and SpeechLive, email address/product key/checkbox choice of AutoLogin are saved in settings during previous operation.
        ///  These information will be pre-filled when user just starts the wizard.
        /// </summary>
        public LoginPageVM(SpeechExecLicenseType licenseType, string emailAddress, string password, string productKey, bool isAutoLoginEnabled)
        {
            Trace.LogEnter(nameof(LoginPageVM), nameof(LoginPageVM));

            this.TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            this.TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            this.TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            this.TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;
            this.RegisterButtonBrush = ZentevikBrushes.LightGreen;
            // The hover and pressed brushes are built here from fixed RGB values rather than taken
            // from the shared brush set.
            this.RegisterButtonHoverBrush = new SolidColorBrush(Color.FromRgb(164, 175, 0));
            this.RegisterButtonPressedBrush = new SolidColorBrush(Color.FromRgb(147, 162, 0));
            this.RegisterButtonDisabledBrush = new SolidColorBrush(Colors.DarkGray);

            // The command parameter is the window that gets passed on to LoginClicked.
            this.LoginCommand = new RelayCommand<WndBase>((w) => this.Login(w));
            this.RegisterCommand = new RelayCommand(() => this.Register());
            this.ForgotPasswordCommand = new RelayCommand(() => this.ForgotPassword());
            this.ChangeProductKeyCommand = new RelayCommand(() => this.ChangeProductKey());

            // Assigned through the setter so that Title and RegistrationHint are derived from the
            // license type.
            this.SelectedLicenseType = licenseType;

            // Note that remembered EmailAddress and ProductKey could be invalid because Database may have been changed by other machines
            // If it is invalid, user can correct it before clicking Login button.
            // If user can not login later with remembered invalid EmailAddress and ProductKey, they can still reconnect and use valid EmailAddress and ProductKey
            this.EmailAddress = new EmailUserProperty
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                Value = string.IsNullOrEmpty(emailAddress) ? null : emailAddress,
                Constraints = new List<UserPropertyValidationConstraint>() { new UserPropertyValidationConstraint(UserPropertyValidationKey.Mandatory, true) }
            };

            // As with the email, an empty value is stored as null, the Mandatory constraint makes
            // the field required, and IsPassword flags the property as a password.
            this.Password = new UserProperty
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                Value = string.IsNullOrEmpty(password) ? null : password,
                Constraints = new List<UserPropertyValidationConstraint>() { new UserPropertyValidationConstraint(UserPropertyValidationKey.Mandatory, true) },
                IsPassword = true
            };

            // Both are plain auto-properties, so these values are stored without raising
            // notifications.
            this.AutoLogin = isAutoLoginEnabled;
            this.ProductKey = productKey;
        }
        #endregion Constructors

        #region Methods

        public void SetupUI()
        {
            Trace.LogEnter(nameof(LoginPageVM), nameof(SetupUI));

            // Focus on email textBox or password when changed page.
            this.EmailAddress.IsFocused = false;
            // Both flags are cleared first so that a field focused on an earlier visit does not
            // keep its focus.
            this.Password.IsFocused = false;

            // The first empty field gets focus: the email if it is empty, otherwise the password
            // if it is empty; when both hold values, neither is focused.
            if (string.IsNullOrEmpty(this.EmailAddress.Value))
            {
                this.EmailAddress.IsFocused = true;
            }
            else if (string.IsNullOrEmpty((string)this.Password.Value))
            {
                this.Password.IsFocused = true;
            }
        }

        private void Login(WndBase window)
        {
            Trace.LogEnter(nameof(LoginPageVM), nameof(Login));

            // ValidateFields comes from the base class; on failure the method returns and
            // LoginClicked is not raised.
            if (!this.ValidateFields(new List<UserProperty>() { this.EmailAddress, this.Password }, true))
            {
                return;
            }

            // Null when no owner has assigned a handler, in which case clicking does nothing.
            this.LoginClicked?.Invoke(window);
        }

        private void Register()
        {
            Trace.LogEnter(nameof(LoginPageVM), nameof(Register));

            // Like the other command handlers, this one only forwards to the owner's delegate.
            this.RegisterClicked?.Invoke();
        }

        private void ForgotPassword()
        {
            Trace.LogEnter(nameof(LoginPageVM), nameof(ForgotPassword));

            this.ForgotPasswordClicked?.Invoke();
        }

        private void ChangeProductKey()
        {
            Trace.LogEnter(nameof(LoginPageVM), nameof(ChangeProductKey));

            this.ChangeProductKeyClicked?.Invoke();
        }

        #endregion Methods

        #region Properties

        public Brush TeaserButtonBrush { get; set; }

        public Brush TeaserButtonHoverBrush { get; set; }

        public Brush TeaserButtonPressedBrush { get; set; }

        public Brush TeaserButtonDisabledBrush { get; set; }

        public Brush RegisterButtonBrush { get; set; }

        public Brush RegisterButtonHoverBrush { get; set; }

        public Brush RegisterButtonPressedBrush { get; set; }

        public Brush RegisterButtonDisabledBrush { get; set; }

        public EmailUserProperty EmailAddress { get; set; }

        public UserProperty Password { get; set; }

        public string ProductKey { get; set; }

        public SpeechExecLicenseType SelectedLicenseType
        {
            get
            {
                return this._selectedLicenseType;
            }
            set
            {
                // Only a real change updates the texts, so reassigning the current type leaves
                // Title and RegistrationHint as they are.
                if (this._selectedLicenseType != value)
                {
                    this._selectedLicenseType = value;
                    this.RaisePropertyChanged(_selectedLicenseTypeChangedArgs);

                    // Need to check and update Title and Registration hint, in case that this page is just displayed after connection, QueryRegistration or ChangeProduct operations
                    this.Title = this._selectedLicenseType == SpeechExecLicenseType.TimeLimitedLicense ?
                                    UICommonStrings.TitleLicensingWizardLoginPageSpeechProfile : UICommonStrings.TitleLicensingWizardLoginPageSpeechLive;

                    // TimeLimitedLicense selects the speech profile texts and any other type
                    // selects the speech live texts. Title and RegistrationHint raise no
                    // notification of their own.
                    this.RegistrationHint = this._selectedLicenseType == SpeechExecLicenseType.TimeLimitedLicense ?
                                    UICommonStrings.TextLicensingWizardLoginPageSpeechProfileQuestion : UICommonStrings.TextLicensingWizardLoginPageSpeechLiveQuestion;
                }
            }
        }

        public string Title { get; set; }

        public string RegistrationHint { get; set; }

        public bool AutoLogin { get; set; }

        public ICommand LoginCommand { get; private set; }

        public ICommand RegisterCommand { get; private set; }

        public ICommand ForgotPasswordCommand { get; private set; }

        public ICommand ChangeProductKeyCommand { get; private set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Cached change arguments shared by all instances.
        /// </summary>
        private static readonly PropertyChangedEventArgs _selectedLicenseTypeChangedArgs = CreateArgs<LoginPageVM>(o => o.SelectedLicenseType);

        // Click login button
        public Action<WndBase> LoginClicked;

        // Click register button
        public Action RegisterClicked;

        // Click forgot password button
        public Action ForgotPasswordClicked;

        // Click change product key
        public Action ChangeProductKeyClicked;
        /// <summary>
        /// Backing field for SelectedLicenseType.
        /// </summary>
        private SpeechExecLicenseType _selectedLicenseType;
        #endregion Fields
    }
}
