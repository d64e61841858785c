/*
 * Builds and plays a frame-by-frame preview of the device display for the buttons configuration
 * page. The constructor creates one storyboard for each DisplayMode and SlideSwitchMode pair and
 * stores it in the page's Resources under the joined enum names. UpdateAnimation runs when the
 * data context changes, when the view model reports a DisplayMode change, and when the routed
 * DisplaySettingChanged handler fires. It stops every storyboard, then starts the one that matches
 * the view model's DisplayMode and the checked slide radio button. Each storyboard swaps the
 * Source of the named image imgDisplay through discrete keyframes.
 */
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace ValdeZa.SpeechExec.DPM.Controls.Configuration
{
    /// <summary>
    /// Interaction logic for ButtonsPage.xaml
    /// </summary>
    public partial class ButtonsPage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ButtonsPage()
        {
            // This must run before the storyboards are built, because
            // CreateStoryboardForDisplayType reads imgDisplay.Name from the element that
            // InitializeComponent creates.
            InitializeComponent();

            DataContextChanged += ButtonsPage_DataContextChanged;

            _ = new Style(typeof(Image));

            foreach (var displayMode in Enum.GetValues(typeof(DisplayMode)))
            {
                foreach (var slideSwitchMode in Enum.GetValues(typeof(SlideSwitchMode)))
                {
                    string storyboardName = GetStoryboardName((DisplayMode)displayMode, (SlideSwitchMode)slideSwitchMode);

                    // Keys come from GetStoryboardName, so each pair gets its own key, such as
                    // "ClassicInternational", and UpdateAnimation later looks the storyboard up
                    // through the same method.
                    Resources.Add(storyboardName, CreateStoryboardForDisplayType((DisplayMode)displayMode, (SlideSwitchMode)slideSwitchMode));
                }
            }
        }

        private void ButtonsPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the new context gets the handler. A context that does not implement
            // INotifyPropertyChanged still gets one UpdateAnimation call below.
            if (e.NewValue is INotifyPropertyChanged notifyingViewModel)
            {
                notifyingViewModel.PropertyChanged += DataContext_PropertyChanged;
            }

            UpdateAnimation();
        }

        /// <summary>
        /// Both view model types trigger a refresh only for a DisplayMode change. UpdateAnimation
        /// starts a storyboard only when DataContext is a ButtonsConfigPageVM, so for a
        /// DisplayConfigPageVM the refresh only stops the animations.
        /// </summary>
        private void DataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is DisplayConfigPageVM displayConfigPageVM)
            {
                if (e.PropertyName == displayConfigPageVM.GetPropertyName(x => x.DisplayMode))
                {
                    UpdateAnimation();
                }
            }
            else if (sender is ButtonsConfigPageVM)
            {
                // Comparing with nameof keeps this check in step if the property is renamed.
                if (e.PropertyName == nameof(ButtonsConfigPageVM.DisplayMode))
                {
                    UpdateAnimation();
                }
            }
        }

        string GetStoryboardName(DisplayMode displayMode, SlideSwitchMode slideSwitchMode)
        {
            // The result is the display mode name followed by the slide mode name, and both the
            // constructor and UpdateAnimation depend on this exact key format.
            return displayMode + slideSwitchMode.ToString();
        }

        /// <summary>
        /// This is a routed event handler for display setting changes, and it re-runs
        /// UpdateAnimation for the current selection.
        /// </summary>
        void DisplaySettingChanged(object sender, RoutedEventArgs e)
        {
            UpdateAnimation();
        }

        void UpdateAnimation()
        {
            // Every storyboard in Resources is stopped first, so an animation for an earlier
            // selection no longer drives the image Source.
            foreach (var resource in Resources.Values)
            {
                if (resource is Storyboard storyboard)
                {
                    storyboard.Stop();
                }
            }


            if (DataContext is ButtonsConfigPageVM configPageVM)
            {
                foreach (var slideSwitchMode in Enum.GetValues(typeof(SlideSwitchMode)))
                {
                    // Slide buttons are found by name, rbSlide plus the enum name. A missing
                    // button, or one whose IsChecked is null or false, is skipped.
                    var radioButton = FindName($"rbSlide{slideSwitchMode}") as RadioButton;
                    if (radioButton != null)
                    {
                        if (radioButton.IsChecked.HasValue)
                        {
                            if (radioButton.IsChecked.Value)
                            {
                                (Resources[GetStoryboardName(configPageVM.DisplayMode, (SlideSwitchMode)slideSwitchMode)] as Storyboard).Begin();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create slide animation for specific DisplayMode and SlideSwitchMode
        /// </summary>
        /// <param name="displayMode"></param>
        /// <param name="slideSwitchMode"></param>
        /// <returns></returns>
        public Storyboard CreateStoryboardForDisplayType(DisplayMode displayMode, SlideSwitchMode slideSwitchMode)
        {
            // Create the storyboard
            Storyboard storyboard = new Storyboard();

            // Create an animation using image source for each outcome
            var objectAnimationUsingKeyFrames = new ObjectAnimationUsingKeyFrames();

            Storyboard.SetTargetProperty(objectAnimationUsingKeyFrames, new PropertyPath(Image.SourceProperty));
            // The animation targets the image by name rather than by object, so imgDisplay must be
            // resolvable by that name within this page when the storyboard begins.
            Storyboard.SetTargetName(objectAnimationUsingKeyFrames, imgDisplay.Name);

            // A mode pair gets ten frames, or nine for International. The loop loads files from
            // 001.png upward, with the index padded to three digits by the :000 format.
            var maxFrameIndex = 10;
            if (slideSwitchMode == SlideSwitchMode.International)
            {
                maxFrameIndex = 9;
            }

            double interval = 0;
            for (int i = 0; i < maxFrameIndex; i++)
            {
                var image = new BitmapImage(new Uri($"pack://application:,,,/GALNENIA.SpeechExec.DPM;component/Resources/Images/Dpm4/Display/{displayMode}{slideSwitchMode}/{(i + 1):000}.png"));
                DiscreteObjectKeyFrame objectKeyFrame = new DiscreteObjectKeyFrame(image, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(interval)));
                objectAnimationUsingKeyFrames.KeyFrames.Add(objectKeyFrame);
                // With ten frames, frames 1 to 9 start 1.5 s apart at 0, 1.5 and so on up to 12.0
                // s. At i = 8 only 0.5 s is added, so frame 10 starts at 12.5 s. With nine frames,
                // i = 7 gives the short step and the last frame starts at 11.0 s.
                interval += i == (maxFrameIndex - 2) ? 0.5 : 1.5;// last two frames not working together so adjust the interval
            }

            storyboard.Children.Add(objectAnimationUsingKeyFrames);
            return storyboard;
        }
    }
}
