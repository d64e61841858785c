/*
 * Splash window that loads its XAML and then uses the given SplashScreenVM as DataContext, so its
 * bindings resolve against that view model.
 */
using ValdeZa.SpeechExec.UICommon.ViewModel;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows
{
    /// <summary>
    /// Interaction logic for SplashScreenWindow.xaml
    /// </summary>
    public partial class SplashScreenWindow : WndBase
    {
        public SplashScreenWindow(SplashScreenVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
