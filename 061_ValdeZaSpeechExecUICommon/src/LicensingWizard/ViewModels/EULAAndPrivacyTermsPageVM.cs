/*
 * Backs a consent page with three acceptance flags, the privacy text in the current UI language
 * and an accept-all command. Each flag setter acts only on a real change: it raises its own
 * notification and one for NotAllConditionsAccepted, which is derived from all three flags. The
 * activation storage and support purposes setters also raise AcceptConditionsChanged so the owner
 * can recheck whether the user may continue; the advertisements setter does not.
 * FillAcceptConditions loads the text and sets the flags from its arguments, while
 * ClearAcceptConditions and AcceptAll set all three to false or true through the same setters.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
    using System;
    using System.ComponentModel;
    using System.Windows.Media;
    using SpExec.Common.Resources.Resources.RegisterLicensePages;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    public class EULAAndPrivacyTermsPageVM : ObservableObject
    {
        #region Constructors

        public EULAAndPrivacyTermsPageVM()
        {
            Trace.LogEnter(nameof(EULAAndPrivacyTermsPageVM), nameof(EULAAndPrivacyTermsPageVM));

            // The normal, hover and pressed states of the previous button share one brush, so
            // hovering or pressing shows no color change; only the disabled state differs.
            this.PreviousButtonBrush = ZentevikBrushes.LicensingWizardButton;
            this.PreviousButtonHoverBrush = ZentevikBrushes.LicensingWizardButton;
            this.PreviousButtonPressedBrush = ZentevikBrushes.LicensingWizardButton;
            this.PreviousButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;
            this.StatementTypeBrush = ZentevikBrushes.FailedTitleTextBrush;
            // The command runs AcceptAll, which goes through the setters so bound check boxes and
            // listeners are notified.
            this.AcceptAllCommand = new RelayCommand(() => this.AcceptAll());
        }

        #endregion Constructors

        #region Methods

        public void FillAcceptConditions(bool acceptActivationStorage, bool acceptSupportPurposes, bool acceptAds)
        {
            Trace.LogEnter(nameof(EULAAndPrivacyTermsPageVM), nameof(FillAcceptConditions));

            // TextContent is an auto-property with a private setter and no notification, so its
            // change is raised explicitly before the flags are set.
            this.TextContent = GetTextContent();
            this.RaisePropertyChanged(new PropertyChangedEventArgs(nameof(this.TextContent)));
            // Going through the setters means only the flags whose value actually changes raise
            // notifications and events.
            this.AcceptActivationStorage = acceptActivationStorage;
            this.AcceptSupportPurposes = acceptSupportPurposes;
            this.AcceptAdvertisements = acceptAds;
        }

        public void ClearAcceptConditions()
        {
            Trace.LogEnter(nameof(EULAAndPrivacyTermsPageVM), nameof(ClearAcceptConditions));

            // The chained assignment runs right to left: AcceptAdvertisements is set first, then
            // AcceptSupportPurposes gets the same false value, then AcceptActivationStorage.
            this.AcceptSupportPurposes = this.AcceptAdvertisements = false;
            this.AcceptActivationStorage = false;
        }

        private string GetTextContent()
        {
            Trace.LogEnter(nameof(EULAAndPrivacyTermsPageVM), nameof(GetTextContent));

            string textContent = "";

            // The resource key is built from the stored UI language code in upper case, e.g. a
            // code "de" looks up "PrivacyAndConsent_DE".
            textContent = RegisterLicensePagesResources.ResourceManager.GetString($"PrivacyAndConsent_{CommonLanguageSettings.StoredUILanguageCode.ToUpper()}");
            // A missing resource comes back as null and, like an empty entry, falls back to the
            // English text.
            if (string.IsNullOrEmpty(textContent))
            {
                textContent = RegisterLicensePagesResources.ResourceManager.GetString($"PrivacyAndConsent_EN");
            }

            return textContent;
        }

        private void AcceptAll()
        {
            Trace.LogEnter(nameof(EULAAndPrivacyTermsPageVM), nameof(AcceptAll));

            // Same right-to-left order as in ClearAcceptConditions but with true; if all flags are
            // already true, nothing is raised.
            this.AcceptSupportPurposes = this.AcceptAdvertisements = true;
            this.AcceptActivationStorage = true;
        }

        #endregion Methods

        #region Properties

        public Brush PreviousButtonBrush { get; set; }

        public Brush PreviousButtonHoverBrush { get; set; }

        public Brush PreviousButtonPressedBrush { get; set; }

        public Brush PreviousButtonDisabledBrush { get; set; }

        public Brush StatementTypeBrush { get; set; }

        public string TextContent { get; private set; }

        public bool AcceptActivationStorage
        {
            get
            {
                return this._acceptActivationStorage;
            }
            set
            {
                if (this._acceptActivationStorage != value)
                {
                    this._acceptActivationStorage = value;

                    this.RaisePropertyChanged(_acceptActivationStorageChangedArgs);
                    // NotAllConditionsAccepted is derived from the three flags, so each flag
                    // setter must raise it too.
                    this.RaisePropertyChanged(_notAllConditionsAcceptedChangedArgs);

                    this.AcceptConditionsChanged?.Invoke();
                }
            }
        }

        public bool AcceptSupportPurposes
        {
            get
            {
                return this._acceptSupportPurposes;
            }
            set
            {
                if (this._acceptSupportPurposes != value)
                {
                    this._acceptSupportPurposes = value;
                    this.RaisePropertyChanged(_acceptSupportPurposesChangedArgs);
                    this.RaisePropertyChanged(_notAllConditionsAcceptedChangedArgs);

                    this.AcceptConditionsChanged?.Invoke();
                }
            }
        }

        public bool AcceptAdvertisements
        {
            get
            {
                return this._acceptAdvertisements;
            }
            set
            {
                // Unlike the other two flags, this setter raises no AcceptConditionsChanged, so
                // changing only this flag does not trigger the owner's check.
                if (this._acceptAdvertisements != value)
                {
                    this._acceptAdvertisements = value;
                    this.RaisePropertyChanged(_acceptAdvertisementsChangedArgs);
                    this.RaisePropertyChanged(_notAllConditionsAcceptedChangedArgs);
                }
            }
        }

        // Show suggestion to accept all if some conditions are not checked
        public bool NotAllConditionsAccepted
        {
            get
            {
                // True while at least one flag is false. For example, storage and support accepted
                // but advertisements not gives true; only all three true gives false.
                return !_acceptActivationStorage || !_acceptSupportPurposes || !_acceptAdvertisements;
            }
        }

        public RelayCommand AcceptAllCommand { get; private set; }

        #endregion Properties

        #region Events

        // Check mandatory conditions to allow user continue operation
        public event Action AcceptConditionsChanged;

        #endregion Events

        #region Fields

        /// <summary>
        /// Each argument object is created once and reused by every instance and every setter call.
        /// </summary>
        private static readonly PropertyChangedEventArgs _acceptActivationStorageChangedArgs = CreateArgs<EULAAndPrivacyTermsPageVM>(o => o.AcceptActivationStorage);
        private static readonly PropertyChangedEventArgs _acceptSupportPurposesChangedArgs = CreateArgs<EULAAndPrivacyTermsPageVM>(o => o.AcceptSupportPurposes);
        private static readonly PropertyChangedEventArgs _acceptAdvertisementsChangedArgs = CreateArgs<EULAAndPrivacyTermsPageVM>(o => o.AcceptAdvertisements);
        private static readonly PropertyChangedEventArgs _notAllConditionsAcceptedChangedArgs = CreateArgs<EULAAndPrivacyTermsPageVM>(o => o.NotAllConditionsAccepted);

        private bool _acceptActivationStorage;
        private bool _acceptSupportPurposes;
        private bool _acceptAdvertisements;
        #endregion Fields
    }
}
