/*
 * Code-behind for a PageBase page whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;


namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for AndroidAppListPage.xaml
    /// </summary>
    public partial class AndroidAppListPage : PageBase
    {
        public AndroidAppListPage()
        {
            InitializeComponent();
        }
    }
}
