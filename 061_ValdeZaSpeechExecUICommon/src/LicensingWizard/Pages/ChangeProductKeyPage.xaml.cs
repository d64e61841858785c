/*
 * Code-behind for a WPF page control whose layout and bindings live entirely in its XAML; the
 * constructor only loads that markup.
 */
using LPCommon = ValdeZa.SpeechExec.Common.Resources.CommonStrings;
using LP = ValdeZa.SpeechExec.UICommon.Properties.Resources;

using System.Windows.Controls;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Pages
{
    /// <summary>
    /// Interaction logic for ChangeProductKeyPage.xaml
    /// </summary>
    public partial class ChangeProductKeyPage : UserControl
    {
        public ChangeProductKeyPage()
        {
            InitializeComponent();
        }
    }
}
