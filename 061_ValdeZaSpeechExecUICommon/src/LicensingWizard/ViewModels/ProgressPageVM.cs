/*
 * Backs a progress page shown while a licensing operation runs. The constructor sets the header
 * image, the button and progress bar brushes and the back-to-start text, and wires
 * BackToStartCommand to the BackToStart delegate. SetupUI picks the title and status texts for a
 * given operation type and shows the progress bar. Title, the three status texts and
 * IsProgressBarVisible notify bindings only when their value actually changes.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Media;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using SpExec.Core.UI.Wpf.Windows;

    public class ProgressPageVM : ObservableObject
    {
        #region Constructors

        public ProgressPageVM()
        {
            Trace.LogEnter(nameof(ProgressPageVM), nameof(ProgressPageVM));

            // A WPF pack URI pointing to an image embedded in an assembly's resources.
            this.HeaderImageSource = @"pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/LicensingWizard/Resources/ProgressPageBackground.png";
            this.TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            this.TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            this.TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            this.TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;
            // The progress bar color comes from fixed RGB values.
            this.ProgressBarBrush = new SolidColorBrush(Color.FromRgb(42, 90, 125));
            this.BackToStartButtonText = UICommonStrings.TextLicensingWizardProgressPageBackToLogin;

            // The window passed as the command parameter goes to BackToStart; if no handler is
            // assigned, the click does nothing.
            this.BackToStartCommand = new RelayCommand<WndBase>((w) => this.BackToStart?.Invoke(w));
        }

        #endregion Constructors

        #region Methods

        // Update UI.The main part of Title is shared by different operations,should lack a '%s' if need to append product name at run time.
        public void SetupUI(LicensingOperationType operationType)
        {
            // Every listed case sets Title and ProgressText, but only the activation and
            // trial-registration cases also set ProgressDetailsText and AdditionalText. Other
            // operations therefore keep whatever those two held before, and a type without a case
            // leaves all texts unchanged.
            switch (operationType)
            {
                case LicensingOperationType.RegisterAndActivate:
                // Registering a trial uses the same texts as activation.
                case LicensingOperationType.RegisterTrial:
                    this.Title = UICommonStrings.TitleLicensingWizardProgressPageActivation;
                    this.ProgressDetailsText = UICommonStrings.TextLicensingWizardProgressPageActivationDetails;
                    this.ProgressText = UICommonStrings.TextLicensingWizardProgressPageActivationProgress;
                    this.AdditionalText = UICommonStrings.TextLicensingWizardProgressPageActivationHint;
                    break;

                case LicensingOperationType.LoginToSpeechLive:
                    this.Title = UICommonStrings.TitleLicensingWizardLoginPageSpeechLive;
                    this.ProgressText = UICommonStrings.TextLicensingWizardProgressPageOperationInProgress;
                    break;

                case LicensingOperationType.LoginToSpeechProfile:
                // QueryRegistration shows the speech profile login title.
                case LicensingOperationType.QueryRegistration:
                    this.Title = UICommonStrings.TitleLicensingWizardLoginPageSpeechProfile;
                    this.ProgressText = UICommonStrings.TextLicensingWizardProgressPageOperationInProgress;
                    break;

                case LicensingOperationType.ResetPassword:
                    this.Title = UICommonStrings.TitleLicensingWizardResetPasswordProgressPage;
                    this.ProgressText = UICommonStrings.TextLicensingWizardProgressPageOperationInProgress;
                    break;

                case LicensingOperationType.TransferLicense:
                    this.Title = UICommonStrings.TitleLicensingWizardTransferLicensePage;
                    this.ProgressText = UICommonStrings.TextLicensingWizardProgressPageOperationInProgress;
                    break;

                case LicensingOperationType.UpdateRegistration:
                    this.Title = UICommonStrings.TitleLicensingWizardProgressPageUpdateRegistration;
                    this.ProgressText = UICommonStrings.TextLicensingWizardProgressPageOperationInProgress;
                    break;
            }

            // The bar is shown after the switch for every operation type, including types without
            // a case.
            this.IsProgressBarVisible = true;
        }

        #endregion Methods

        #region Properties

        public string HeaderImageSource { get; set; }

        public Brush TeaserButtonBrush { get; set; }

        public Brush TeaserButtonHoverBrush { get; set; }

        public Brush TeaserButtonPressedBrush { get; set; }

        public Brush TeaserButtonDisabledBrush { get; set; }

        public Brush ProgressBarBrush { get; set; }

        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                // String inequality compares content, so assigning equal text raises nothing; the
                // other text setters below follow the same rule.
                if (this._title != value)
                {
                    this._title = value;
                    this.RaisePropertyChanged(_titleChangedArgs);
                }
            }
        }

        public string ProgressDetailsText
        {
            get
            {
                return this._progressDetailsText;
            }
            set
            {
                if (this._progressDetailsText != value)
                {
                    this._progressDetailsText = value;
                    this.RaisePropertyChanged(_progressDetailsTextChangedArgs);
                }
            }
        }

        public string ProgressText
        {
            get
            {
                return this._progressText;
            }
            set
            {
                if (this._progressText != value)
                {
                    this._progressText = value;
                    this.RaisePropertyChanged(_progressTextChangedArgs);
                }
            }
        }

        public string AdditionalText
        {
            get
            {
                return this._additionalText;
            }
            set
            {
                if (this._additionalText != value)
                {
                    this._additionalText = value;
                    this.RaisePropertyChanged(_additionalTextChangedArgs);
                }
            }
        }

        /// <summary>
        /// Set once in the constructor; a plain property with no notification.
        /// </summary>
        public string BackToStartButtonText { get; set; }

        public bool IsProgressBarVisible
        {
            get
            {
                return this._isProgressBarVisible;
            }
            set
            {
                if (this._isProgressBarVisible != value)
                {
                    this._isProgressBarVisible = value;
                    this.RaisePropertyChanged(_isProgressBarVisibleChangedArgs);
                }
            }
        }

        public ICommand BackToStartCommand { get; private set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Event arguments built once and shared by all instances and setters.
        /// </summary>
        private static readonly PropertyChangedEventArgs _titleChangedArgs = CreateArgs<ProgressPageVM>(o => o.Title);
        private static readonly PropertyChangedEventArgs _progressDetailsTextChangedArgs = CreateArgs<ProgressPageVM>(o => o.ProgressDetailsText);
        private static readonly PropertyChangedEventArgs _progressTextChangedArgs = CreateArgs<ProgressPageVM>(o => o.ProgressText);
        private static readonly PropertyChangedEventArgs _additionalTextChangedArgs = CreateArgs<ProgressPageVM>(o => o.AdditionalText);
        private static readonly PropertyChangedEventArgs _isProgressBarVisibleChangedArgs = CreateArgs<ProgressPageVM>(o => o.IsProgressBarVisible);

        private string _title;
        private string _progressDetailsText;
        private string _progressText;
        private string _additionalText;
        private bool _isProgressBarVisible;

        // Back to start page/login page
        public Action<WndBase> BackToStart;
        #endregion Fields
    }
}
