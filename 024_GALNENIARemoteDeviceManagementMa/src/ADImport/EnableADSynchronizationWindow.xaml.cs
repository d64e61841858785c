/*
 * Code-behind for a WPF window that inherits a shared window base and, when constructed, only
 * loads the layout defined in its XAML.
 */
using System.Windows;
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    /// <summary>
    /// Interaction logic for EnableADSynchronizationWindow.xaml
    /// </summary>
    public partial class EnableADSynchronizationWindow : GALNENIA.Common.UI.WindowBase
    {
        public EnableADSynchronizationWindow()
        {
            // The XAML-generated method builds the window's controls; without it the window has no
            // content.
            InitializeComponent();
        }
    }
}
