/*
 * Code-behind for a WPF page whose content is defined in XAML; the constructor only loads that
 * markup.
 */
using LPCommon = ValdeZa.SpeechExec.Common.Resources.CommonStrings;
using LP = ValdeZa.SpeechExec.UICommon.Properties.Resources;

using System.Windows.Controls;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Pages
{
    public partial class ResultPage : UserControl
    {
        public ResultPage()
        {
            InitializeComponent();
        }
    }
}
