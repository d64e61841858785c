/*
 * Backs the agreements page of the account wizard. It holds the license-and-privacy acceptance
 * flag and an advertisements opt-in, plus three commands that each pass a fixed web address to
 * Process.Start. Each real change to the acceptance flag first raises PropertyChanged for the
 * binding and then calls the AcceptLicenseAndPrivacyChanged delegate. The wizard assigns that
 * delegate so its Next button follows the checkbox.
 */
using ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Data;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;

using System;
using System.ComponentModel;
using System.Windows.Input;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.ViewModels
{
    public class CreateAccountAgreementsPageVM : ObservableObject
    {
        // -------------------------------- members -------------------------------

        // attribute args
        private static readonly PropertyChangedEventArgs _AcceptLicenseAndPrivacyChangedArgs = CreateArgs<CreateAccountAgreementsPageVM>(o => o.AcceptLicenseAndPrivacy);

        private bool _acceptLicenseAndPrivacy;

        private string _eulaUrl = String.Empty;
        private string _termsAndConditionsUrl = String.Empty;
        private string _privacyPolicyUrl = String.Empty;

        // events
        public Action AcceptLicenseAndPrivacyChanged = null;

        public CreateAccountAgreementsPageVM()
        {
            Trace.LogEnter("CreateAccountAgreementsPageVM", "CreateAccountAgreementsPageVM");

            // The field already defaults to false and no delegate is assigned yet, so this
            // assignment raises no notification.
            AcceptLicenseAndPrivacy = false;
            AcceptAdvertisements = false;

            LicenseAgreementCommand = new RelayCommand(() => LicenseAgreement());
            TermsAndConditionsCommand = new RelayCommand(() => TermsAndConditions());
            PrivacyPolicyCommand = new RelayCommand(() => PrivacyPolicy());

            // The commands read these fields only when invoked, so assigning the addresses after
            // creating the commands is harmless.
            _eulaUrl = "https://www.vendor-portal.example/eula/";
            _termsAndConditionsUrl = "https://www.vendor-portal.example/general-terms-and-conditions/";
            _privacyPolicyUrl = "https://www.vendor-portal.example/privacy-policy/";
        }

        private void LicenseAgreement()
        {
            Trace.LogEnter("CreateAccountAgreementsPageVM", "LicenseAgreement");

            // Passes the stored address straight to Process.Start and logs the entry first.
            System.Diagnostics.Process.Start(this._eulaUrl);
        }

        private void TermsAndConditions()
        {
            Trace.LogEnter("CreateAccountAgreementsPageVM", "TermsAndConditions");

            System.Diagnostics.Process.Start(this._termsAndConditionsUrl);
        }

        private void PrivacyPolicy()
        {
            Trace.LogEnter("CreateAccountAgreementsPageVM", "PrivacyPolicy");

            System.Diagnostics.Process.Start(this._privacyPolicyUrl);
        }

        // -------------------------------- properties -------------------------------

        public bool AcceptLicenseAndPrivacy
        {
            get => _acceptLicenseAndPrivacy;
            set
            {
                if (_acceptLicenseAndPrivacy != value)
                {
                    _acceptLicenseAndPrivacy = value;
                    RaisePropertyChanged(_AcceptLicenseAndPrivacyChangedArgs);
                    // Runs after the binding notification and only on a real change, so setting
                    // the same value leaves the wizard's Next button alone.
                    AcceptLicenseAndPrivacyChanged?.Invoke();
                }
            }
        }

        /// <summary>
        /// A plain auto-property that raises no change notification, and the wizard shown here
        /// never reads it.
        /// </summary>
        public bool AcceptAdvertisements { get; set; }

        public ICommand LicenseAgreementCommand { get; private set; }
        public ICommand TermsAndConditionsCommand { get; private set; }
        public ICommand PrivacyPolicyCommand { get; private set; }
    }
}
