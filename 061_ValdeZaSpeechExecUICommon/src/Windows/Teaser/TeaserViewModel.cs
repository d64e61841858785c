/*
 * Fixed-content view model for the speech recognition teaser window: the constructor fills texts
 * from resources, sets brushes and creates four commands. Each command records a TeaserResult and
 * then closes the teaser. It closes through the Close callback when one is set, and otherwise by
 * closing the WndBase passed as command parameter. TeaserResult stays readable afterwards for
 * whoever showed the window.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System;
using System.Windows.Input;
using System.Windows.Media;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Windows.Teaser
{
    public class TeaserViewModel
    {
        /// <summary>
        /// Public field; when assigned, it takes over closing completely and the window parameter
        /// is not touched.
        /// </summary>
        public Action<TeaserResult> Close;

        public string BackgroundImageSource { get; set; }
        /// <summary>
        /// Always read from resources rather than set in the constructor.
        /// </summary>
        public string HeaderText { get { return UICommonStrings.TeaserHeaderText; } }
        public string SubHeaderText { get; set; }
        public string TeaserItemText11 { get; set; }
        public string TeaserItemText12 { get; set; }
        public string TeaserItemText21 { get; set; }
        public string TeaserItemText22 { get; set; }
        public string TeaserItemText31 { get; set; }
        public string TeaserItemText32 { get; set; }
        public string TeaserItemText41 { get; set; }
        public string TeaserItemText42 { get; set; }
        public string TeaserItemText51 { get; set; }
        public string TeaserItemText52 { get; set; }
        public string ButtonText            { get; set; }
        public string LinkText              { get; set; }
        /// <summary>
        /// Comes from the constructor argument; this class never changes it afterwards.
        /// </summary>
        public bool DoNotShowAgainVisible   { get; set; }
        public string DoNotShowAgainCheckBoxText { get; set; }

        public Brush HeaderTextBrush        { get; set; }
        public Brush SubHeaderTextBrush     { get; set; }
        public Brush TeaserItemImageBrush   { get; set; }
        /// <summary>
        /// Fixed to the shared GrayText brush and not settable.
        /// </summary>
        public Brush TeaserItemTextBrush    { get { return ZentevikBrushes.GrayText; } }
        public Brush TeaserButtonBrush      { get; set; }
        public Brush TeaserButtonHoverBrush { get; set; }
        public Brush TeaserButtonPressedBrush { get; set; }
        public Brush LinkButtonBrush        { get; set; }
        public Brush CloseButtonBrush       { get; set; }

        /// <summary>
        /// All four commands take the window as parameter; if it is null and Close is unset,
        /// CloseTeaser throws a NullReferenceException.
        /// </summary>
        public ICommand CloseTeaserCommand          { get; private set; }
        public ICommand TeaserButtonPressedCommand  { get; private set; }
        public ICommand TeaserLinkClickedCommand    { get; private set; }
        public ICommand TeaserDoNotShowAgainClickedCommand { get; private set; }
        /// <summary>
        /// Constants: this view model always describes the speech recognition variant.
        /// </summary>
        public bool IsSpeechLiveTeaser              { get { return false; } }
        public bool IsSpeechRecognitionTeaser       { get { return true; } }

        /// <summary>
        /// Holds the enum's default value until a command runs.
        /// </summary>
        public TeaserResult TeaserResult            { get; private set; }

        #region Constructor

        /// <summary>
        /// displayDoNotShowAgain only controls the checkbox visibility. The background is a pack
        /// URI to an image resource in the named assembly.
        /// </summary>
        public TeaserViewModel(bool displayDoNotShowAgain)
        {
            // Speech recognition settings
            BackgroundImageSource     = @"pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/Teaser/Resources/SpeechRecognitionTeaserBackground.png";
            SubHeaderText             = UICommonStrings.TeaserSR_SubHeaderText;
            TeaserItemText11          = UICommonStrings.TeaserSR_TeaserItemText11;
            TeaserItemText12          = UICommonStrings.TeaserSR_TeaserItemText12;
            TeaserItemText21          = UICommonStrings.TeaserSR_TeaserItemText21;
            TeaserItemText22          = UICommonStrings.TeaserSR_TeaserItemText22;
            TeaserItemText31          = UICommonStrings.TeaserSR_TeaserItemText31;
            TeaserItemText32          = UICommonStrings.TeaserSR_TeaserItemText32;
            TeaserItemText41          = UICommonStrings.TeaserSR_TeaserItemText41;
            TeaserItemText42          = UICommonStrings.TeaserSR_TeaserItemText42;
            TeaserItemText51          = UICommonStrings.TeaserSR_TeaserItemText51;
            TeaserItemText52          = UICommonStrings.TeaserSR_TeaserItemText52;
            ButtonText                = UICommonStrings.TeaserSR_ButtonText;
            LinkText                  = UICommonStrings.TeaserSR_LinkText;

            HeaderTextBrush = ZentevikBrushes.BrightPurple;
            SubHeaderTextBrush = ZentevikBrushes.VeryDarkPurple;
            TeaserItemImageBrush = ZentevikBrushes.VeryDarkPurple;
            TeaserButtonBrush = ZentevikBrushes.BrightPurple;
            // Hover and pressed colours are new brushes; the pressed one has the same RGB values
            // as VeryDarkPurple but is a separate instance.
            TeaserButtonHoverBrush = new SolidColorBrush(Color.FromRgb(103, 0, 78));
            TeaserButtonPressedBrush = new SolidColorBrush(Color.FromRgb(66, 20, 95));
            LinkButtonBrush = ZentevikBrushes.BrightPurple;
            CloseButtonBrush = ZentevikBrushes.BrightPurple;

            DoNotShowAgainVisible = displayDoNotShowAgain;
            DoNotShowAgainCheckBoxText = UICommonStrings.TEXT_DO_NOT_SHOW_AGAIN;

            // The commands differ only in the result they record (close, primary button, link and
            // do-not-show-again), and every one of them closes the teaser.
            CloseTeaserCommand = new RelayCommand<WndBase>(w => CloseTeaser(w, TeaserResult.None));
            TeaserButtonPressedCommand = new RelayCommand<WndBase>(w => CloseTeaser(w, TeaserResult.ShowSpeechRecognitionWebsite));
            TeaserLinkClickedCommand = new RelayCommand<WndBase>(w => CloseTeaser(w, TeaserResult.ShowDealerLocatorWebsite));
            TeaserDoNotShowAgainClickedCommand = new RelayCommand<WndBase>(w => CloseTeaser(w, TeaserResult.DoNotShowAgain));
        }

        #endregion // Constructor

        #region CloseTeaser 

        private void CloseTeaser (WndBase window, TeaserResult result)
        { 
            // Set before the callback runs, so a Close handler can already read TeaserResult.
            TeaserResult = result;
            if (Close != null)
                Close.Invoke(result);
            else
                window.Close();
        }
        
        #endregion // CloseTeaser
    }
}
