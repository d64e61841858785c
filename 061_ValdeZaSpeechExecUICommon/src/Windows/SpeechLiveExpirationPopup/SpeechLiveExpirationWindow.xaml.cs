/*
 * Drives a popup that warns about a SpeechLive expiration and records how the user closed it. The
 * view model picks header and body text from the expiration type. It falls back to UICommonStrings
 * resources when the given strings are empty or lack the date placeholder, and it exposes fixed
 * brushes for styling. Each of its three commands receives the window, stores a
 * SpeechLiveExpirationResult and closes that window, so Result is meaningful once the window has
 * closed.
 */
using System.Windows.Input;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows.SpeechLiveExpirationPopup
{
    /// <summary>
    /// Interaction logic for SpeechLiveExpirationWindow.xaml
    /// </summary>
    public partial class SpeechLiveExpirationWindow : WndBase
    {
        public SpeechLiveExpirationWindow()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Periodic gets a body split around the date and a visible do-not-show-again option; Removal
    /// and any other value take the default branch.
    /// </summary>
    public enum SpeechLiveExpirationType
    {
        Periodic,
        Removal,
    }

    public enum SpeechLiveExpirationResult
    {
        OpenSpeechLive,
        Close,
        DoNotShowAgain,
    }

    public class SpeechLiveExpirationVM
    {
        public string HeaderText { get; set; }
        public string SubHeaderTextPart1 { get; set; }
        public string SubHeaderTextPart2 { get; set; }
        public string ExpirationDateText { get; set; }
        public string ButtonText { get { return UICommonStrings.SpeechLiveExpiration_OpenSpeechLiveButtonText; } }
        public string CancelButtonText { get { return UICommonStrings.CLOSE; } }
        public bool DoNotShowAgainVisible { get; set; }
        public string DoNotShowAgainCheckBoxText { get { return UICommonStrings.TEXT_DO_NOT_SHOW_AGAIN; } }

        /// <summary>
        /// Each brush getter builds a new SolidColorBrush on every read from fixed RGB values; the
        /// header and the expiration button share one color.
        /// </summary>
        public System.Windows.Media.Brush HeaderTextBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(11, 94, 215)); } }
        public System.Windows.Media.Brush SubHeaderTextBrush { get { return ZentevikBrushes.GrayText; } }
        public System.Windows.Media.Brush TeaserItemTextBrush { get { return ZentevikBrushes.GrayText; } }
        public System.Windows.Media.Brush ExpirationButtonBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(11, 94, 215)); } }
        public System.Windows.Media.Brush ExpirationButtonHoverBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(10, 81, 181)); } }
        public System.Windows.Media.Brush ExpirationButtonPressedBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(7, 57, 127)); } }
        public System.Windows.Media.Brush CancelButtonBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(206, 223, 247)); } }
        public System.Windows.Media.Brush CancelButtonHoverBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(197, 212, 234)); } }
        public System.Windows.Media.Brush CancelButtonPressedBrush { get { return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(173, 187, 206)); } }

        public System.Windows.Input.ICommand CloseCommand { get; private set; }
        public System.Windows.Input.ICommand ExpirationButtonPressedCommand { get; private set; }
        public System.Windows.Input.ICommand TeaserDoNotShowAgainClickedCommand { get; private set; }
        /// <summary>
        /// Until a command runs, Result keeps the enum's default value, OpenSpeechLive, its first
        /// member.
        /// </summary>
        public SpeechLiveExpirationResult Result { get; private set; }

        /// <summary>
        /// For Periodic, text must not be null because it is split without a check; an empty title
        /// or text selects the resource defaults.
        /// </summary>
        public SpeechLiveExpirationVM(SpeechLiveExpirationType speechLiveExpirationType, string title, string text, string expirationDateAsString)
        {
            HeaderText = title;

            switch (speechLiveExpirationType)
            {
                case SpeechLiveExpirationType.Periodic:
                    {
                        if (string.IsNullOrEmpty(title))
                            HeaderText = UICommonStrings.SpeechLiveExpiration_PeriodicHeaderText;

                        // Example: "Expires on {{ExpirationDate}}. Renew soon." yields "Expires
                        // on" and ". Renew soon." after trimming, with the date itself supplied
                        // separately in ExpirationDateText.
                        string[] textSplit = text.Split(new[] { "{{ExpirationDate}}" }, System.StringSplitOptions.None);
                        // Exactly one placeholder is required: none gives a single part and two or
                        // more give three or more parts, and all these cases fall back to the
                        // resource texts.
                        if (textSplit.Length == 2)
                        {
                            SubHeaderTextPart1 = textSplit[0].Trim();
                            SubHeaderTextPart2 = textSplit[1].Trim();
                        }
                        else
                        {
                            SubHeaderTextPart1 = UICommonStrings.SpeechLiveExpiration_PeriodicDescriptionText1;
                            SubHeaderTextPart2 = UICommonStrings.SpeechLiveExpiration_PeriodicDescriptionText2;
                        }

                        ExpirationDateText = expirationDateAsString;

                        DoNotShowAgainVisible = true;
                        break;
                    }

                // Removal text is used whole, with no placeholder split and no date, so
                // ExpirationDateText and SubHeaderTextPart2 stay null.
                default:
                    {
                        if (string.IsNullOrEmpty(title))
                            HeaderText = UICommonStrings.SpeechLiveExpiration_RemovalHeaderText;

                        SubHeaderTextPart1 = text;
                        if(string.IsNullOrEmpty(text))
                            SubHeaderTextPart1 = UICommonStrings.SpeechLiveExpiration_RemovalDescriptionText;

                        DoNotShowAgainVisible = false;
                        break;
                    }
            }

            // Each command takes the window as its parameter, and all three lead to ClosePopup
            // with a different result.
            CloseCommand = new RelayCommand<WndBase>((w) => ClosePopup(w, SpeechLiveExpirationResult.Close));
            ExpirationButtonPressedCommand = new RelayCommand<WndBase>((w) => ClosePopup(w, SpeechLiveExpirationResult.OpenSpeechLive));
            TeaserDoNotShowAgainClickedCommand = new RelayCommand<WndBase>((w) => ClosePopup(w, SpeechLiveExpirationResult.DoNotShowAgain));
        }

        /// <summary>
        /// Result is set before Close, so it is already in place when closing completes; a null
        /// window throws after Result has been set.
        /// </summary>
        void ClosePopup(WndBase window, SpeechLiveExpirationResult result)
        {
            Result = result;
            window.Close();
        }
    }
}
