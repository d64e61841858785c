/*
 * View model for a page where the user enters a password to transfer a license. The constructor
 * sets the page's button brushes, wires the two commands and creates a password property that must
 * be at least one character long. The transfer command validates only the password. If it passes,
 * the window goes to whoever set TransferLicenseClicked; the page does not perform the transfer
 * itself.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Property.UI.UserProperty;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    public class TransferLicensePageVM : ValidationPageVMBase
    {
        public TransferLicensePageVM(string productKey)
        {
            Trace.LogEnter(nameof(TransferLicensePageVM), nameof(TransferLicensePageVM));

            TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;
            PreviousButtonBrush = ZentevikBrushes.LicensingWizardButton;
            // The previous button uses the same brush for normal, hover and pressed states, so it
            // shows no visual change on interaction.
            PreviousButtonHoverBrush = ZentevikBrushes.LicensingWizardButton;
            PreviousButtonPressedBrush = ZentevikBrushes.LicensingWizardButton;

            TransferLicenseCommand = new RelayCommand<WndBase>(w => TransferLicense(w));
            ForgotPasswordCommand = new RelayCommand(() => ForgotPassword?.Invoke());

            Password = new UserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                Value = null,
                Constraints = new List<UserPropertyValidationConstraint>
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1)
                },
                IsPassword = true,
            };
            ProductKey = productKey;
        }

        public void SetupUI()
        {
            Trace.LogEnter(nameof(TransferLicensePageVM), nameof(SetupUI));

            Password.IsFocused = true;
        }

        /// <summary>
        /// Public fields set by the owner; a null value makes the related command do nothing.
        /// </summary>
        public Action<WndBase> TransferLicenseClicked;
        public Action ForgotPassword;

        void TransferLicense(WndBase window)
        {
            Trace.LogEnter(nameof(TransferLicensePageVM), nameof(TransferLicense));

            // Only Password is checked; EmailAddress and ProductKey are not validated here.
            if (!ValidateFields(new List<UserProperty> { Password }, true))
            {
                return;
            }

            TransferLicenseClicked?.Invoke(window);
        }

        private string _emailAddress;
        public string EmailAddress
        {
            get { return _emailAddress; }
            // Trims surrounding whitespace; null stays null.
            set { _emailAddress = value?.Trim(); }
        }
        public UserProperty Password { get; set; }
        public string ProductKey { get; set; }
        public Brush TeaserButtonBrush { get; set; }
        public Brush TeaserButtonHoverBrush { get; set; }
        public Brush TeaserButtonPressedBrush { get; set; }
        public Brush TeaserButtonDisabledBrush { get; set; }
        public Brush PreviousButtonBrush { get; set; }
        public Brush PreviousButtonHoverBrush { get; set; }
        public Brush PreviousButtonPressedBrush { get; set; }
        public ICommand TransferLicenseCommand { get; private set; }
        public ICommand ForgotPasswordCommand { get; private set; }
    }
}
