/*
 * Supplies fixed display values for the wizard's progress page: the constructor logs entry, then
 * sets a pack URI for the header image and a solid-color brush for the progress bar, both once.
 */
using ValdeZa.SpeechExec.Core;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System.Windows.Media;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.ViewModels
{
    public class CreateAccountProgressPageVM : ObservableObject
    {
        public CreateAccountProgressPageVM()
        {
            Trace.LogEnter(nameof(CreateAccountProgressPageVM), nameof(CreateAccountProgressPageVM));
            // Both values are plain settable properties, fixed here.
            HeaderImageSource = "pack://application:,,,/GALNENIA.SpeechExec.UICommon;component/Windows/CreateAccountWizard/Resources/CreateAccountProgressPageBackground.png";
            ProgressBarBrush = new SolidColorBrush( Color.FromRgb(42, 90, 125) );
        }
        public string HeaderImageSource { get; set; }
        public Brush ProgressBarBrush { get; set; }
    }
}
