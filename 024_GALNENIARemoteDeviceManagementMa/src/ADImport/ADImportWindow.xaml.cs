/*
 * Window class whose layout comes from its paired XAML markup.
 */
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public partial class ADImportWindow : GALNENIA.Common.UI.WindowBase
    {
        public ADImportWindow()
        {
            // Builds the XAML-declared controls; without it the window stays empty.
            InitializeComponent();
        }
    }
}
