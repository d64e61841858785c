/*
 * View model for the wizard's result page, which reports whether account creation worked. The
 * owner calls SetupUI with the HTTP status of the attempt, which picks the header image, button
 * brushes, texts and Cancel visibility, and it assigns the Retry and Close delegates. Accept then
 * passes the window to Close on success or invokes Retry on failure, while Cancel passes the
 * window to Close whatever the outcome.
 */
using System;
using System.Net;
using System.Windows.Media;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.ViewModels
{
    public class CreateAccountResultPageVM : ObservableObject
    {
        /// <summary>
        /// Set only by SetupUI. It starts false, so Accept invokes Retry if it is called before
        /// SetupUI.
        /// </summary>
        private bool _createAccountSucceeded = false;

        public CreateAccountResultPageVM()
        {
            Trace.LogEnter(nameof(CreateAccountResultPageVM), nameof(CreateAccountResultPageVM));

            TeaserButtonDisabledBrush = new SolidColorBrush(Colors.DarkGray);
            FailedTitleTextBrush = ZentevikBrushes.FailedTitleTextBrush;
            
            // Fixed at construction; SetupUI only toggles the Cancel button's visibility, never
            // its text.
            CancelButtonText = UICommonStrings.TextCreateAccountWizardSkipAccountCreation;

            // Both commands take the window as their command parameter.
            AcceptCommand = new RelayCommand<WndBase>(w => Accept(w));
            CancelCommand = new RelayCommand<WndBase>(w => Close?.Invoke(w));
        }

        public void SetupUI(HttpStatusCode? createAccountResult)
        {
            Trace.LogEnter(nameof(CreateAccountResultPageVM), nameof(SetupUI), "createAccountResult: {0}", createAccountResult);

            // Only a present status equal to 200 OK counts as success. Null, or any other code
            // such as 201 Created, takes the failure branch, which makes Accept retry.
            _createAccountSucceeded = createAccountResult is { } someStatusCode && someStatusCode == HttpStatusCode.OK;
            
            if (_createAccountSucceeded)
            {
                HeaderImageSource =
                    "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/CreateAccountWizard/Resources/CreateAccountSuccessResultPageBackground.png";

                // All three button states share one colour, so hover and press show no change on
                // success.
                TeaserButtonBrush = new SolidColorBrush(Color.FromRgb(42, 90, 125));
                TeaserButtonHoverBrush = new SolidColorBrush(Color.FromRgb(42, 90, 125));
                TeaserButtonPressedBrush = new SolidColorBrush(Color.FromRgb(42, 90, 125));

                Title = UICommonStrings.TextCreateAccountWizardResultSuccessTitle;
                MessageText = UICommonStrings.TextCreateAccountWizardResultSuccessMessage;
                AcceptButtonText = UICommonStrings.TextCreateAccountWizardOKText;

                // Cancel is shown only on failure, where Accept means retry and Cancel skips
                // account creation.
                CancelButtonVisible = false;
            }
            else
            {
                HeaderImageSource =
                    "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/CreateAccountWizard/Resources/CreateAccountFailureResultPageBackground.png";
                
                TeaserButtonBrush = ZentevikBrushes.FailedTitleTextBrush;
                TeaserButtonHoverBrush = ZentevikBrushes.FailedTitleTextBrush;
                TeaserButtonPressedBrush = ZentevikBrushes.FailedTitleTextBrush;

                Title = UICommonStrings.TextCreateAccountWizardResultFailureTitle;
                MessageText = UICommonStrings.TextCreateAccountWizardResultFailureMessage;
                AcceptButtonText = UICommonStrings.TextCreateAccountWizardRetryText;

                CancelButtonVisible = true;
            }
        }

        public string HeaderImageSource { get; set; }

        public Brush TeaserButtonBrush { get; set; }
        public Brush TeaserButtonHoverBrush { get; set; }
        public Brush TeaserButtonPressedBrush { get; set; }
        public Brush TeaserButtonDisabledBrush { get; set; }
        public Brush FailedTitleTextBrush { get; set; }

        public string Title { get; set; }
        public string MessageText { get; set; }
        public string AcceptButtonText { get; set; }
        public string CancelButtonText { get; set; }
        public bool CancelButtonVisible { get; set; }
        
        public System.Windows.Input.ICommand AcceptCommand { get; private set; }
        public System.Windows.Input.ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Public delegate fields assigned by the owner. Both are invoked through ?., so an
        /// unassigned delegate makes the matching action do nothing.
        /// </summary>
        public Action Retry;
        public Action<WndBase> Close;

        private void Accept(WndBase window)
        {
            Trace.LogEnter(nameof(CreateAccountResultPageVM), nameof(Accept));

            if (_createAccountSucceeded)
                Close?.Invoke(window);
            else
                Retry?.Invoke();
        }
    }
}
