using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport;

/// <summary>
/// Логика взаимодействия для AddDeviceWindow.xaml
/// </summary>
public partial class AddDeviceWindow : GALNENIA.Common.UI.WindowBase
{
    public AddDeviceWindow()
    {
        // Loads the XAML markup; TxtB is null until this call runs.
        InitializeComponent();
    }
}
