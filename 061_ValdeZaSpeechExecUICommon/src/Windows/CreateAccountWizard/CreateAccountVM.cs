/*
 * Drives a four-step account-creation wizard made of a personal info page, an agreements page, a
 * progress page and a result page. The window binds to CurrentPageVM and to the button text,
 * visibility and enabled properties, and every page change rewrites those properties together. The
 * Next and Previous commands move between the first two pages by comparing CurrentPageVM against
 * the page instances. Once the agreements are accepted, the personal info page is handed to the
 * API helper, whose callback either returns to the first page when the email is taken or shows the
 * result page. On a 200 reply that callback also records CreatedAccount. The result page's Retry
 * and Close delegates are wired back into this class, so a failed request can be repeated in
 * place.
 */
using ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Data;
using ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.ViewModels;

using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard
{
    public class CreateAccountVM : ObservableObject
    {
        // -------------------------------- members -------------------------------
        // attribute args
        private static readonly PropertyChangedEventArgs _CurrentPageVMChangedArgs = CreateArgs<CreateAccountVM>(o => o.CurrentPageVM);
        private static readonly PropertyChangedEventArgs _NextButtonTextChangedArgs = CreateArgs<CreateAccountVM>(o => o.NextButtonText);
        private static readonly PropertyChangedEventArgs _NextButtonEnabledChangedArgs = CreateArgs<CreateAccountVM>(o => o.NextButtonEnabled);
        private static readonly PropertyChangedEventArgs _NextButtonVisibleChangedArgs = CreateArgs<CreateAccountVM>(o => o.NextButtonVisible);
        private static readonly PropertyChangedEventArgs _PreviousButtonTextChangedArgs = CreateArgs<CreateAccountVM>(o => o.PreviousButtonText);
        private static readonly PropertyChangedEventArgs _PreviousButtonVisibleChangedArgs = CreateArgs<CreateAccountVM>(o => o.PreviousButtonVisible);
        private static readonly PropertyChangedEventArgs _IsProgressOrResultPageChangedArgs = CreateArgs<CreateAccountVM>(o => o.IsProgressOrResultPage);
        private static readonly PropertyChangedEventArgs _BackgroundImageSourceChangedArgs = CreateArgs<CreateAccountVM>(o => o.BackgroundImageSource);

        /// <summary>
        /// Holds whichever of the four page view models is shown, and Next and Previous compare it
        /// by reference to decide which step the wizard is on.
        /// </summary>
        private INotifyPropertyChanged _currentPageVM;
        private string _nextButtonText;
        private bool _nextButtonEnabled;
        private bool _nextButtonVisible;
        private string _previousButtonText;
        private bool _previousButtonVisible;
        private bool _isProgressOrResultPage;
        private string _backgroundImageSource;

        /// <summary>
        /// Built in the constructor from the broker URL and the parent window; it supplies the
        /// country data for the first page and runs the account request.
        /// </summary>
        private CreateAccountAPIHelper _createAccountAPIHelper = null;
        /// <summary>
        /// Used as the owner of the error message box and cast to IWin32Window there, so an owner
        /// that does not implement that interface makes the cast throw.
        /// </summary>
        private IWindow _parentForm = null;

        /// <summary>
        /// Optional hook: when it is set, CloseWindow calls it instead of closing the window passed
        /// to the command.
        /// </summary>
        public Action Close;

        /// <summary>
        /// Order matters here: the API helper must exist before the personal info page is built,
        /// because that page reads the helper's CountryData.
        /// </summary>
        public CreateAccountVM(string brokerUrl, IWindow parentForm, System.Collections.Generic.Dictionary<string, string> userDemographicsInfo)
        {
            Trace.LogEnter("CreateAccountVM", "CreateAccountVM");

            // The wizard starts on the personal info background, and Next and GoToFirstPage swap
            // this resource URI as the page changes.
            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/CreateAccountWizard/Resources/CreateAccountPersonalInfosPageBackground.png";

            // These brushes are plain auto-properties, so a later reassignment raises no change
            // notification and a bound view keeps the old brush.
            TeaserButtonBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
            TeaserButtonHoverBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
            TeaserButtonPressedBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
            TeaserButtonDisabledBrush = new SolidColorBrush(Colors.DarkGray);
            PreviousButtonBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
            PreviousButtonHoverBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
            PreviousButtonPressedBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
            CloseButtonBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));

            _createAccountAPIHelper = new CreateAccountAPIHelper(brokerUrl, parentForm);
            _parentForm = parentForm;

            // create all page view models
            CreateAccountPersonalInfosPageVM = new ViewModels.CreateAccountPersonalInfosPageVM(_createAccountAPIHelper.CountryData, userDemographicsInfo);
            CreateAccountAgreementsPageVM = new ViewModels.CreateAccountAgreementsPageVM();
            CreateAccountProgressPageVM = new ViewModels.CreateAccountProgressPageVM();
            CreateAccountResultPageVM = new ViewModels.CreateAccountResultPageVM();

            // Retry reruns the whole progress step with the values still held by the personal info
            // page, so the user does not have to go back.
            CreateAccountResultPageVM.Retry = () => TryToCreateAccountWithProgressPage();
            CreateAccountResultPageVM.Close = (w) => CloseWindow(w);

            // setup ui
            CurrentPageVM = CreateAccountPersonalInfosPageVM;
            // This starting button state matches what GoToFirstPage sets, so keep the two in step
            // when the first-page defaults change.
            NextButtonText = Resources.UICommonStrings.NEXT;
            NextButtonEnabled = true;
            NextButtonVisible = true;
            PreviousButtonText = Resources.UICommonStrings.PREVIOUS;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = false;

            // setup commands
            NextCommand = new RelayCommand<WndBase>((w) => Next(w));
            PreviousCommand = new RelayCommand<WndBase>((w) => Previous(w));
            CloseCommand = new RelayCommand<WndBase>((w) => CloseWindow(w));

            // UserPassword is static, so creating any wizard instance resets the value shared by
            // all instances to an empty string.
            UserPassword = "";

            // setup events
            CreateAccountAgreementsPageVM.AcceptLicenseAndPrivacyChanged = CreateAccountAgreementsPageVM_AcceptLicenseAndPrivacyChanged;

            // initially update error info label
            CreateAccountPersonalInfosPageVM.ValidateFields(false);
        }


        // -------------------------------- event handler -------------------------------
        private void CreateAccountAgreementsPageVM_AcceptLicenseAndPrivacyChanged()
        {
			Trace.LogEnter("CreateAccountVM", "CreateAccountAgreementsPageVM_AcceptLicenseAndPrivacyChanged");
			
            // Next stays enabled only while the license and privacy box is ticked.
            NextButtonEnabled = CreateAccountAgreementsPageVM.AcceptLicenseAndPrivacy;
        }


        // -------------------------------- command handler -------------------------------
        private void Next(WndBase window)
        {
            Trace.LogEnter("CreateAccountVM", "Next");

            // Next acts only on the first two pages; on the progress and result pages it does
            // nothing.
            if (CurrentPageVM == CreateAccountPersonalInfosPageVM)
            {
                // Passing true gates the step, so when validation fails the wizard stays on the
                // personal info page.
                if (CreateAccountPersonalInfosPageVM.ValidateFields(true))
                {
                    CurrentPageVM = CreateAccountAgreementsPageVM;
                    // The first page forced Next to enabled, so the handler is called directly to
                    // reapply the checkbox state, which may carry over from an earlier visit.
                    CreateAccountAgreementsPageVM_AcceptLicenseAndPrivacyChanged();
                    BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/CreateAccountWizard/Resources/CreateAccountAgreementsPageBackground.png";
                    PreviousButtonVisible = true;
                    NextButtonText = Resources.UICommonStrings.TextCreateAccountWizardCreateAccount;
                }
            }
            else if (CurrentPageVM == CreateAccountAgreementsPageVM)
            {
                // Acceptance is checked again here so the request never starts without it, even if
                // the command runs while the button shows as disabled.
                if (CreateAccountAgreementsPageVM.AcceptLicenseAndPrivacy)
                {
                    TryToCreateAccountWithProgressPage();
                }
            }
        }

        private void Previous(WndBase window)
        {
            Trace.LogEnter("CreateAccountVM", "Previous");

            // Previous only leaves the agreements page; on every other page it does nothing.
            if (CurrentPageVM == CreateAccountAgreementsPageVM)
            {
                GoToFirstPage();
            }
        }

        /// <summary>
        /// Resets every navigation property, including Next enabled and IsProgressOrResultPage,
        /// which lets it serve both as Previous and as the return path after a rejected email.
        /// </summary>
        private void GoToFirstPage()
        {
			Trace.LogEnter("CreateAccountVM", "GoToFirstPage");
			
            CurrentPageVM = CreateAccountPersonalInfosPageVM;
            BackgroundImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/CreateAccountWizard/Resources/CreateAccountPersonalInfosPageBackground.png";
            NextButtonText = Resources.UICommonStrings.NEXT;

            NextButtonVisible = true;
            NextButtonEnabled = true;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = false;
        }

        private void CloseWindow(WndBase window)
        {
            Trace.LogEnter("CreateAccountVM", "CloseWindow");

            // An assigned Close hook takes precedence over the window argument, so the window is
            // closed directly only when no hook is set.
            if (Close != null)
                Close();
            else
                window.Close();
        }

        private void TryToCreateAccountWithProgressPage()
        {
			Trace.LogEnter("CreateAccountVM", "TryToCreateAccountWithProgressPage");
			
			// Both buttons are hidden before the request starts, so the user cannot navigate while
			// it runs, and the callback alone decides the next page.
			CurrentPageVM = CreateAccountProgressPageVM;

            NextButtonVisible = false;
            PreviousButtonVisible = false;
            IsProgressOrResultPage = true;

            _createAccountAPIHelper.StartToCreateAccountInTask(CreateAccountPersonalInfosPageVM, (CreateSpeechLiveAccountResponse createAccountResult) =>
            {
                // A 300 MultipleChoices reply is treated as the email-already-exists case: the
                // wizard returns to the first page, shows an error and focuses the email field,
                // leaving CreatedAccount unset.
                if (createAccountResult.StatusCode == System.Net.HttpStatusCode.MultipleChoices)
                {
                    GoToFirstPage();

                    MessageBox.Show((IWin32Window)_parentForm, Resources.UICommonStrings.TextCreateAccountWizardEmailAlreadyExists, Common.Resources.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CreateAccountPersonalInfosPageVM.EmailAddress.IsFocused = true;
                    return;
                }

                // Any other status, failures included, leads to the result page configured from
                // that status code; only a 200 OK fills CreatedAccount.
                CreateAccountResultPageVM.SetupUI(createAccountResult.StatusCode);
                CurrentPageVM = CreateAccountResultPageVM;
                if (createAccountResult.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // account was created successfully
                    CreatedAccount = new CreateSpeechLiveAccountResult()
                    {
                        AccountID = createAccountResult.AccountData.SpeechLiveID,

                        Email = CreateAccountPersonalInfosPageVM.EmailAddress.Value.ToString(),
                        Password = CreateAccountPersonalInfosPageVM.Password.Value.ToString(),
                    };
                };
            });
        }

        // -------------------------------- properties -------------------------------

        public Brush TeaserButtonBrush { get; set; }
        public Brush TeaserButtonHoverBrush { get; set; }
        public Brush TeaserButtonPressedBrush { get; set; }
        public Brush TeaserButtonDisabledBrush { get; set; }

        public Brush PreviousButtonBrush { get; set; }
        public Brush PreviousButtonHoverBrush { get; set; }
        public Brush PreviousButtonPressedBrush { get; set; }
        public Brush CloseButtonBrush { get; set; }

        public INotifyPropertyChanged CurrentPageVM
        {
            get => _currentPageVM;
            set
            {
                // Like every setter below, this compares before assigning, so setting the current
                // value raises no PropertyChanged.
                if (_currentPageVM != value)
                {
                    _currentPageVM = value;
                    RaisePropertyChanged(_CurrentPageVMChangedArgs);
                }
            }
        }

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

        /// <summary>
        /// This is written by the constructor, GoToFirstPage and the agreements handler; the last
        /// ties it to the checkbox while the agreements page is shown.
        /// </summary>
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
                if (_previousButtonVisible != value)
                {
                    _previousButtonVisible = value;
                    RaisePropertyChanged(_PreviousButtonVisibleChangedArgs);
                }
            }
        }

        /// <summary>
        /// This becomes true when the request starts and false again only through GoToFirstPage;
        /// the result page leaves it true.
        /// </summary>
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
                if (_backgroundImageSource != value)
                {
                    _backgroundImageSource = value;
                    RaisePropertyChanged(_BackgroundImageSourceChangedArgs);
                }
            }
        }

        /// <summary>
        /// Each page view model is created once and reused, so the values entered survive moving
        /// back and forth and retrying.
        /// </summary>
        public ViewModels.CreateAccountPersonalInfosPageVM CreateAccountPersonalInfosPageVM { get; private set; }
        public ViewModels.CreateAccountAgreementsPageVM CreateAccountAgreementsPageVM { get; private set; }
        public ViewModels.CreateAccountProgressPageVM CreateAccountProgressPageVM { get; private set; }
        public ViewModels.CreateAccountResultPageVM CreateAccountResultPageVM { get; private set; }

        /// <summary>
        /// This stays null until a request returns 200 OK.
        /// </summary>
        public CreateSpeechLiveAccountResult CreatedAccount { get; private set; }

        /// <summary>
        /// All three commands take the window as their parameter, and CloseWindow uses it only when
        /// no Close hook is set.
        /// </summary>
        public ICommand NextCommand { get; private set; }
        public ICommand PreviousCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }

        public static string UserPassword { get; set; }
    }
}
