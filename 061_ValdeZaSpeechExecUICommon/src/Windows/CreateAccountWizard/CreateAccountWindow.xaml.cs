/*
 * Code-behind for the wizard window; it only loads the XAML-defined layout through
 * InitializeComponent.
 */
namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard
{
    /// <summary>
    /// Interaction logic for CreateAccountWindow.xaml
    /// </summary>
    public partial class CreateAccountWindow : SpExec.Core.UI.Wpf.Windows.WndBase
    {
        public CreateAccountWindow()
        {
            InitializeComponent();
        }
    }
}
