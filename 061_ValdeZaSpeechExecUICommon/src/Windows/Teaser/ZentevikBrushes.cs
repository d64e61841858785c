/*
 * Shared solid colour brushes for several views, among them the teaser view model. The fields are
 * public, static and not readonly, and the brushes are not frozen. Reassigning a field or changing
 * a brush's Color therefore affects every later reader. As unfrozen WPF objects, the brushes are
 * usable only on the thread that first touched this class.
 */
using System.Windows.Media;

namespace ValdeZa.SpeechExec.UICommon.Windows.Teaser
{
    public static class ZentevikBrushes
    {
        public static SolidColorBrush GroupBlue      = new SolidColorBrush(Color.FromRgb(0, 137, 196));
        public static SolidColorBrush LightGreen     = new SolidColorBrush(Color.FromRgb(182, 191, 0));
        public static SolidColorBrush GrayText       = new SolidColorBrush(Color.FromRgb(60, 60, 60));

        // SpeechRecognition Teaser Colours
        public static SolidColorBrush BrightPurple = new SolidColorBrush(Color.FromRgb(125, 0, 99));
        /// <summary>
        /// Same RGB as the teaser's pressed-button brush, which is built separately.
        /// </summary>
        public static SolidColorBrush VeryDarkPurple = new SolidColorBrush(Color.FromRgb(66, 20, 95));

        // Licensing Wizard Button
        public static SolidColorBrush LicensingWizardButton = new SolidColorBrush(Color.FromRgb(0x00, 0x66, 0xA1));
        public static SolidColorBrush LicensingWizardButtonHover = new SolidColorBrush(Color.FromRgb(0x41, 0x77, 0x9F));
        public static SolidColorBrush LicensingWizardButtonPressed = new SolidColorBrush(Color.FromRgb(0x2A, 0x5A, 0x7D));
        public static SolidColorBrush LicensingWizardButtonDisabled = new SolidColorBrush(Colors.DarkGray);

        // Cloud Status failed color
        public static SolidColorBrush FailedTitleTextBrush = new SolidColorBrush(Color.FromRgb(233, 131, 0));

    }
}
