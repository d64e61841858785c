/*
 * Teaser window shell that only loads its XAML; it sets no DataContext, which is left to the code
 * creating it.
 */
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows.Teaser
{
    /// <summary>
    /// Interaction logic for TeaserWindow.xaml
    /// </summary>
    public partial class TeaserWindow : WndBase
    {
        public TeaserWindow()
        {
            InitializeComponent();
        }
    }

}
