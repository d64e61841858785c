/*
 * Supplies the two server-setting commands for the main window toolbar. Each command is enabled
 * only while ConnectionManager reports a connection.
 */
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class MainWindowToolbarViewModel : NotifyPropertyChangedObjectBase
    {
        public MainWindowToolbarViewModel()
        {
            // Each command loads a fresh settings dataset and lets the modal window edit it. It
            // saves the dataset with the command's own mode only when the window returns true;
            // false or null discards the edits.
            this.AuthorPINLinkCommand = new RelayCommand(() =>
            {
                var data = Globals.GetServerSettings(true);
                if (new AuthorPINLinkSettingWindow(data).ShowDialog(System.Windows.Application.Current.MainWindow) == true)
                {
                    Globals.SaveServerSettings(data, SetServerSettingsMode.AuthorPINLinking);
                }
            }, () => ConnectionManager.Instance.Connected);
            // Same flow as the PIN link command, but saved with the keyword list distribution
            // mode.
            this.KeywordListCommand = new RelayCommand(() =>
            {
                var data = Globals.GetServerSettings(true);
                if (new KeywordListSettingWindow(data).ShowDialog(System.Windows.Application.Current.MainWindow) == true)
                {
                    Globals.SaveServerSettings(data, SetServerSettingsMode.KeywordListDistribution);
                }
            }, () => ConnectionManager.Instance.Connected);
        }

        public RelayCommand AuthorPINLinkCommand { get; private set; }

        public RelayCommand KeywordListCommand { get; private set; }
    }
}
