/*
 * Code-behind for a page derived from PageBase whose constructor only loads the layout declared in
 * XAML.
 */
using GALNENIA.Common.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;            
using GALNENIA.RemoteDeviceManager.ClientCommon;
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for FirmwareListPage
    /// </summary>
    public partial class FirmwareListPage : GALNENIA.Common.UI.PageBase
    {
        public FirmwareListPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before any named
            // element is used.
            InitializeComponent();
        }
    }

}
