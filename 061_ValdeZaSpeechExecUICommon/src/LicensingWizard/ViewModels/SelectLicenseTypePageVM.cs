using System.Windows.Media;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using System.ComponentModel;
using System.Windows.Input;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    #region Class SelectLicenseTypePageVM

    /// <summary>
    /// Select license type page view model.
    /// </summary>
    public class SelectLicenseTypePageVM : ObservableObject
    {
        #region Events

        /// <summary>
        /// The event raised when the license type selection is changed.
        /// </summary>
        public System.Action<SpeechExecLicenseType> LicenseTypeSelectionChanged;

        /// <summary>
        /// Action to be raised when user click register trial button.
        /// </summary>
        public System.Action RegisterSpeechLiveTrial;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        /// <param name="isTrialLicenseActivated">Indicates whether SpeechLive trial license is activated by current speech profile and computer.</param>
        /// <param name="trialExpirationDateUtc">Expiration date of SpeechLive trial license.</param>
        public SelectLicenseTypePageVM(bool isTrialLicenseActivated, System.DateTime trialExpirationDateUtc)
        {
            // A MinValue expiration date means no trial expiry is known, and the full trial
            // duration is shown.
            Trace.LogEnter(CLASS_NAME, $"{nameof(SelectLicenseTypePageVM)}: isTrialLicenseActivated = {isTrialLicenseActivated}, trialExpirationDateUtc = {trialExpirationDateUtc}");

            TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            IsTrialLicenseActivated = isTrialLicenseActivated;

            if (trialExpirationDateUtc == System.DateTime.MinValue)
            {
                TrialDaysLeft = TrialDuration;
            }
            else
            {
                // TimeSpan.Days truncates partial days, so one is added to count the current day.
                // Example: an expiry 2.5 days away gives 2 + 1 = 3 days left.
                TrialDaysLeft = trialExpirationDateUtc.Subtract(System.DateTime.UtcNow).Days + 1;
                // Clamped into the range 0 to 30, so a past expiry shows 0 and a far-future one
                // shows 30.
                TrialDaysLeft = System.Math.Min(TrialDuration, TrialDaysLeft);
                TrialDaysLeft = System.Math.Max(0, TrialDaysLeft);
            }

            RegisterTrialCommand = new RelayCommand(() => { RegisterSpeechLiveTrial?.Invoke(); });
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the page view model.
        /// </summary>
        /// <param name="storedSELicenseType">The stored license type retrieved from the SpeechAp.</param>
        /// <param name="lastSpeechProfileLogonDate">Last SpeechProfile logon to a specific SpeechProfile retrieved from the SpeechAp.</param>
        public void Initialize(SpeechExecLicenseType storedSELicenseType, string lastSpeechProfileLogonDate)
        {
            Trace.LogEnter(CLASS_NAME, $"{nameof(Initialize)}: storedSELicenseType = {storedSELicenseType}, lastSpeechProfileLogonDate = {lastSpeechProfileLogonDate}");
            
            // The stored type must be assigned before SelectedLicenseType, since the
            // selection-changed callback may already read page state.
            _storedLicenseType = storedSELicenseType;
            SelectedLicenseType = _storedLicenseType;
            _lastSpeechProfileLogonDate = lastSpeechProfileLogonDate;

            // With an expired trial, a stored type other than SpeechLive or Lite is replaced by
            // Lite; those two stored types are kept.
            if (IsTrialLicenseAlreadyExpired && _storedLicenseType != SpeechExecLicenseType.SpeechLiveLicense && _storedLicenseType != SpeechExecLicenseType.SpeechExecLiteLicense)
            {
                SelectedLicenseType = SpeechExecLicenseType.SpeechExecLiteLicense;
            }
        }

        #endregion

        #region Teaser brushes

        /// <summary>
        /// The teaser button brush.
        /// </summary>
        public Brush TeaserButtonBrush { get; set; }

        #endregion

        #region Controlling properties

        /// <summary>
        /// Gets or sets the selected license type.
        /// </summary>
        public SpeechExecLicenseType SelectedLicenseType
        {
            get
            {
                return _selectedLicenseType;
            }
            set
            {
                if (_selectedLicenseType != value)
                {
                    _selectedLicenseType = value;
                    RaisePropertyChanged(_selectedLicenseTypeChangedArgs);
                    // Called only when the value actually changes, so assigning the same type
                    // again does not notify listeners.
                    LicenseTypeSelectionChanged?.Invoke(_selectedLicenseType);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _selectedLicenseTypeChangedArgs =
            CreateArgs<SelectLicenseTypePageVM>(o => o.SelectedLicenseType);

        private SpeechExecLicenseType _storedLicenseType;
        private SpeechExecLicenseType _selectedLicenseType;
        private string _lastSpeechProfileLogonDate;

        /// <summary>
        /// Gets or sets a value indicating whether the SpeechLive trial license is activated by the user.
        /// </summary>
        public bool IsTrialLicenseActivated { get; set; }

        /// <summary>
        /// Gets or sets the number of days left of the SpeechLive trial license period.
        /// </summary>
        /// <returns>Number of day the trial period valid.</returns>
        public int TrialDaysLeft { get; set; }

        /// <summary>
        /// Gets a value indicating whether the SpeechLive trial license is expired (counting since installation date).
        /// </summary>
        public bool IsTrialLicenseAlreadyExpired => TrialDaysLeft == 0;

        /// <summary>
        /// Gets a value indicating whether the trial SpeechLive license should be disabled in the UI.
        /// </summary>
        public bool IsTrialLicenseOptionDisabled =>
            IsTrialLicenseAlreadyExpired ||
            _storedLicenseType == SpeechExecLicenseType.SpeechLiveLicense ||
            _storedLicenseType == SpeechExecLicenseType.SpeechExecLiteLicense ||
            !string.IsNullOrEmpty(_lastSpeechProfileLogonDate);

        /// <summary>
        /// Gets the text that is visualized for the Next button.
        /// </summary>
        public string NextButtonText =>
            (SelectedLicenseType == SpeechExecLicenseType.TrialLicense) &&
            IsTrialLicenseActivated
                ? UICommonStrings.TextLicensingWizardSelectLicenseTypePageContinueTrial
                : UICommonStrings.NEXT;

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command that is invoked when the user clicks Register Trial Button.
        /// </summary>
        public ICommand RegisterTrialCommand { get; private set; }

        #endregion

        #region Constants

        private const string CLASS_NAME = "SelectLicenseTypePageVM";

        /// <summary>
        /// Upper limit, in days, for TrialDaysLeft, and the value used when no expiration date is
        /// known.
        /// </summary>
        private const int TrialDuration = 30;

        #endregion
    }

    #endregion
}
