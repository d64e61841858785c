/*
 * Code-behind for a WPF user control that adds no behavior of its own; its constructor only builds
 * the visual tree declared in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using SpeechExec.Core.UI.Wpf.Wpf.Helpers;
using SpeechExec.Recognition.Common.Interfaces;

namespace ValdeZa.SpeechExec.Recognition.Settings.UI.Controls.DragonRoaming
{
    /// <summary>
    /// Interaction logic for DMPE_EU_RoamingUserSelectionPage.xaml
    /// </summary>
    public partial class DMPE_EU_RoamingUserSelectionPage : UserControl
    {
        public DMPE_EU_RoamingUserSelectionPage()
        {
            // This must run before any code reads elements named in the XAML, since they are
            // created here.
            InitializeComponent();
        }
    }
}
