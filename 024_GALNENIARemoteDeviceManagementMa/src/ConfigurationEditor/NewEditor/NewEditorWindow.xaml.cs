/*
 * Code-behind for a window derived from the shared WindowBase, which builds its XAML-defined
 * layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;

using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// Interaction logic for NewEditorWindow.xaml
    /// </summary>
    public partial class NewEditorWindow : GALNENIA.Common.UI.WindowBase
    {
        public NewEditorWindow()
        {
            // Loads the XAML markup; without this call the window's declared controls and named
            // fields stay unset.
            InitializeComponent();
        }
    }
}
