/*
 * Plays a frame-by-frame preview of the device display on a wizard page, chosen by two groups of
 * radio buttons and the IsSpeechAir flag. The constructor builds one multi-frame storyboard for
 * each DisplayMode and SlideSwitchMode pair. It also builds three single-image storyboards keyed
 * "SpeechAir" plus a slide mode, and stores all of them in the page's Resources.
 * DisplaySettingChanged stops every storyboard, finds the checked rbDisplay and rbSlide buttons,
 * and begins either the SpeechAir storyboard for that slide mode or the one for the display and
 * slide pair. Each storyboard swaps the Source of the named image imgDisplay through discrete
 * keyframes.
 */
using ValdeZa.SpeechExec.DPM.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace ValdeZa.SpeechExec.DPM.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for DisplayPage.xaml
    /// </summary>
    public partial class DisplayPage : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Register IsSpeechAirProperty
        /// </summary>
        public static readonly DependencyProperty IsSpeechAirProperty = DependencyProperty.Register("IsSpeechAir", typeof(bool), typeof(DisplayPage), new PropertyMetadata(false));

        #endregion Dependency properties

        #region Properties

        /// <summary>
        /// Gets or sets if the Page is supporting SpeechAir animation frames
        /// </summary>
        public bool IsSpeechAir { get => (bool)GetValue(IsSpeechAirProperty); set => SetValue(IsSpeechAirProperty, value); }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor of DisplayPage
        /// </summary>
        public DisplayPage()
        {
            // This has to run first, because CreateStoryboardForDisplayType reads imgDisplay.Name,
            // which exists only after InitializeComponent.
            InitializeComponent();

            _ = new Style(typeof(Image));

            foreach (var displayMode in Enum.GetValues(typeof(DisplayMode)))
            {
                foreach (var slideSwitchMode in Enum.GetValues(typeof(SlideSwitchMode)))
                {
                    string storyboardName = GetStoryboardName((DisplayMode)displayMode, (SlideSwitchMode)slideSwitchMode);

                    // Passing false builds the multi-frame animation from the Dpm4 image folders.
                    Resources.Add(storyboardName, CreateStoryboardForDisplayType((DisplayMode)displayMode, (SlideSwitchMode)slideSwitchMode, false));
                }
            }

            // SpeechAir storyboards use one image per slide mode and leave the display mode out of
            // the image path, so Classic only fills the parameter. Their keys are built here
            // directly, not through GetStoryboardName.
            Resources.Add($"SpeechAir{SlideSwitchMode.Zentevik}", CreateStoryboardForDisplayType(DisplayMode.Classic, SlideSwitchMode.Zentevik,true));
            Resources.Add($"SpeechAir{SlideSwitchMode.International}", CreateStoryboardForDisplayType(DisplayMode.Classic, SlideSwitchMode.International,true));
            Resources.Add($"SpeechAir{SlideSwitchMode.Grundig}", CreateStoryboardForDisplayType(DisplayMode.Classic, SlideSwitchMode.Grundig,true));
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Key is the two enum names joined, e.g. "Classic" + "Zentevik" gives "ClassicZentevik";
        /// must match the keys added in the constructor.
        /// </summary>
        string GetStoryboardName(DisplayMode displayMode, SlideSwitchMode slideSwitchMode)
        {
            return displayMode + slideSwitchMode.ToString();
        }

        void DisplaySettingChanged(object sender, RoutedEventArgs e)
        {
            // All storyboards are stopped before the one for the current selection starts, so a
            // previous selection's animation no longer drives the image Source.
            foreach (var resource in Resources.Values)
            {
                Storyboard storyboard = resource as Storyboard;
                if (storyboard != null)
                {
                    storyboard.Stop();
                }
            }
            foreach (var displayMode in Enum.GetValues(typeof(DisplayMode)))
            {
                // A display mode with no matching rbDisplay button, or whose IsChecked is null or
                // false, is skipped. The slide search below runs only under a checked display
                // button.
                RadioButton radioButton = FindName("rbDisplay" + displayMode) as RadioButton;
                if (radioButton != null)
                {
                    if (radioButton.IsChecked.HasValue)
                    {
                        if (radioButton.IsChecked.Value)
                        {
                            foreach (var slideSwitchMode in Enum.GetValues(typeof(SlideSwitchMode)))
                            {
                                // The radioButton variable is reused here. This does not affect
                                // later display modes, because each outer iteration calls FindName
                                // again.
                                radioButton = FindName("rbSlide" + slideSwitchMode) as RadioButton;
                                if (radioButton != null)
                                {
                                    if (radioButton.IsChecked.HasValue)
                                    {
                                        if (radioButton.IsChecked.Value)
                                        {
                                            // With IsSpeechAir set, the display mode is ignored
                                            // and the key is, for example,
                                            // "SpeechAirInternational"; otherwise it is the joined
                                            // pair, such as "ClassicInternational". Either way, a
                                            // checked rbDisplay button is still needed to reach
                                            // this point.
                                            var resource = IsSpeechAir ? $"SpeechAir{slideSwitchMode}" : GetStoryboardName((DisplayMode)displayMode, (SlideSwitchMode)slideSwitchMode);

                                            (Resources[resource] as Storyboard).Begin();
                                        }
                                    }
                                }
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
        public Storyboard CreateStoryboardForDisplayType(DisplayMode displayMode, SlideSwitchMode slideSwitchMode, bool isSpeechAir)
        {
            // Create the storyboard
            Storyboard storyboard = new Storyboard();

            // Create an animation using image source for each outcome
            var objectAnimationUsingKeyFrames = new ObjectAnimationUsingKeyFrames();

            Storyboard.SetTargetProperty(objectAnimationUsingKeyFrames, new PropertyPath(Image.SourceProperty));
            Storyboard.SetTargetName(objectAnimationUsingKeyFrames, imgDisplay.Name);

            // There are ten frames by default and nine for International.
            var  maxFrameIndex = 10;
            if (slideSwitchMode == SlideSwitchMode.International)
            {
                maxFrameIndex = 9;
            }

            // SpeechAir overrides both counts, so only one frame is built.
            if(isSpeechAir)
            {
                maxFrameIndex = 1;
            }

            double interval = 0;
            for (int i = 0; i < maxFrameIndex; i++)
            {
                BitmapImage image = null;

                // SpeechAir takes one file per slide mode. The other path uses numbered files from
                // 001.png upward, padded by the :000 format, in a folder named by the display and
                // slide modes.
                if(isSpeechAir)
                {
                    image = new BitmapImage(new Uri($"pack://application:,,,/GALNENIA.SpeechExec.DPM;component/Resources/Images/SpeechAir/Display/{slideSwitchMode}.png"));
                } else
                {
                    image = new BitmapImage(new Uri($"pack://application:,,,/GALNENIA.SpeechExec.DPM;component/Resources/Images/Dpm4/Display/{displayMode}{slideSwitchMode}/{(i + 1):000}.png"));
                }
                

                DiscreteObjectKeyFrame objectKeyFrame = new DiscreteObjectKeyFrame(image, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(interval)));
                objectAnimationUsingKeyFrames.KeyFrames.Add(objectKeyFrame);
                // With one SpeechAir frame the short-step test compares i = 0 with -1 and never
                // matches, which leaves a single keyframe at 0 s. With ten frames the last one
                // starts at 12.5 s, and with nine at 11.0 s.
                interval += i == (maxFrameIndex - 2) ? 0.5 : 1.5;// last two frames not working together so adjust the interval
            }

            // The storyboard holds this one keyframe animation, and the keyframe times count from
            // the moment Begin is called.
            storyboard.Children.Add(objectAnimationUsingKeyFrames);
            return storyboard;
        }
        #endregion Methods
    }
}
