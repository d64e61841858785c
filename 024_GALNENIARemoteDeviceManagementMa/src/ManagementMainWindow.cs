using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// The console's main window: the server menu and toolbar, the pages (introduction, configurations,
    /// firmware, Android apps) and the troubleshooter page that connects to the server (ConnectionManager).
    /// It connects to the address last used when it opens; the pages that need the server show once connected.
    /// </summary>
    public class ManagementMainWindow : Window
    {
        /// <summary>Reloads the configuration list (F5); ConfigurationManager binds it.</summary>
        public static readonly RoutedUICommand RefreshCommand =
            new RoutedUICommand(Res.ManagementConsole_MainWindow_Toolbar_Refresh, "Refresh", typeof(ManagementMainWindow), new InputGestureCollection { new KeyGesture(Key.F5) });

        private readonly TabControl _Tabs = new TabControl();
        private readonly TabItem _ConfigurationTabPage;
        private readonly TabItem _FirmwareTabPage;
        private readonly TabItem _AndroidAppTabPage;

        public ManagementMainWindow()
        {
            Trace.LogEnter(nameof(ManagementMainWindow), nameof(ManagementMainWindow));

            Title = Res.ManagementConsole_MainWindow_Caption;
            Width = 1024;
            Height = 720;
            DataContext = ConnectionManager.Instance;

            _Tabs.Items.Add(NewTab(Res.ManagementConsole_MainWindow_TabControl_Introduction, Res.ManagementConsole_MainWindow_Tooltip_IntroductionPage, new Frame { Content = new IntroductionPage() }));
            // ConfigurationPage.ConfigManager finds the page among the main window's resources.
            var configurationPage = new ConfigurationPage();
            Resources.Add("ConfigurationPage", configurationPage);
            _ConfigurationTabPage = NewTab(Res.ManagementConsole_MainWindow_TabControl_Configuration, Res.ManagementConsole_MainWindow_Tooltip_ConfigurationPage, new Frame { Content = configurationPage });
            _FirmwareTabPage = NewTab(Res.ManagementConsole_MainWindow_TabControl_FirmwareFiles, Res.ManagementConsole_MainWindow_Tooltip_FirmwareFilesPage, null);
            _AndroidAppTabPage = NewTab(Res.ManagementConsole_MainWindow_TabControl_AndroidAppList, Res.ManagementConsole_MainWindow_Tooltip_AndroidAppList, null);
            _Tabs.Items.Add(_ConfigurationTabPage);
            _Tabs.Items.Add(_FirmwareTabPage);
            _Tabs.Items.Add(_AndroidAppTabPage);
            TroubleshooterTabPage = NewTab(Res.ManagementConsole_MainWindow_TabControl_Troubleshooter, Res.ManagementConsole_MainWindow_Tooltip_TroubleshooterPage, CreateTroubleshooterPage());
            _Tabs.Items.Add(TroubleshooterTabPage);

            var status = new TextBlock { Margin = new Thickness(4, 2, 4, 2) };
            status.SetBinding(TextBlock.TextProperty, new Binding(nameof(ConnectionManager.StatusText)));

            var root = new DockPanel();
            var menu = CreateMenu();
            DockPanel.SetDock(menu, Dock.Top);
            DockPanel.SetDock(status, Dock.Bottom);
            root.Children.Add(menu);
            root.Children.Add(status);
            root.Children.Add(_Tabs);
            // BlockingProgress lays its overlay over a Grid root.
            var grid = new Grid();
            grid.Children.Add(root);
            Content = grid;

            ConnectionManager.Instance.ConnectionChanged += ShowPages;
            Loaded += (s, e) => Connect();
        }

        /// <summary>The troubleshooter page: the server address, the connect button and the last error.</summary>
        public TabItem TroubleshooterTabPage { get; private set; }

        private static TabItem NewTab(string header, string toolTip, object content)
        {
            return new TabItem { Header = header, ToolTip = toolTip, Content = content };
        }

        private Menu CreateMenu()
        {
            var toolbarViewModel = new MainWindowToolbarViewModel();
            var server = new MenuItem { Header = Res.ManagementConsole_MainWindow_Toolbar_Server, ToolTip = Res.ManagementConsole_MainWindow_Tooltip_Server };
            server.Items.Add(NewMenuItem(Res.ManagementConsole_MainWindow_ServerMenu_ConnectToServer, () => TroubleshooterTabPage.IsSelected = true));
            server.Items.Add(new MenuItem { Header = Res.ManagementConsole_MainWindow_Toolbar_Refresh, Command = RefreshCommand });
            server.Items.Add(NewMenuItem(Res.ManagementConsole_MainWindow_ServerMenu_DatabaseSettings, ShowServerOptions));
            server.Items.Add(NewMenuItem(Res.ManagementConsole_MainWindow_ServerMenu_ChangeLicenseServer, () => new EnterpriseLicensingWindow().ShowDialog(this)));
            server.Items.Add(new MenuItem { Header = Res.ManagementConsole_MainWindow_Toolbar_AuthorPINLinkButton, Command = toolbarViewModel.AuthorPINLinkCommand });
            server.Items.Add(new MenuItem { Header = Res.ManagementConsole_MainWindow_Toolbar_KeywordListButton, Command = toolbarViewModel.KeywordListCommand });
            server.Items.Add(NewMenuItem(Res.ManagementConsole_MainWindow_ServerMenu_ADImport, ShowADImport));
            server.Items.Add(new Separator());
            server.Items.Add(NewMenuItem(Res.ManagementConsole_MainWindow_Toolbar_Exit, Close));

            var help = new MenuItem { Header = Res.ManagementConsole_MainWindow_Toolbar_Help };
            help.Items.Add(NewMenuItem(Res.ManagementConsole_MainWindow_HelpMenu_About, () => new AboutWindow().ShowDialog(this)));

            var menu = new Menu();
            menu.Items.Add(server);
            menu.Items.Add(help);
            return menu;
        }

        private static MenuItem NewMenuItem(string header, Action action)
        {
            var item = new MenuItem { Header = header };
            item.Click += (s, e) => action();
            return item;
        }

        private void ShowServerOptions()
        {
            if (!ConnectionManager.Instance.Connected)
                return;
            var data = Globals.GetServerSettings(false);
            if (new DatabaseOptionsWindow(data).ShowDialog(this) == true)
                Globals.SaveServerSettings(data, SetServerSettingsMode.Complete);
        }

        /// <summary>Active Directory import; the configuration list is reloaded after a save.</summary>
        private void ShowADImport()
        {
            if (!ConnectionManager.Instance.Connected)
                return;
            if (new ADImport.ADImportWindow { DataContext = new ADImport.ADImportVM() }.ShowDialog(this) == true)
                ConfigurationPage.ConfigManager.Refresh();
        }

        private UIElement CreateTroubleshooterPage()
        {
            var address = new TextBox { MinWidth = 260 };
            address.SetBinding(TextBox.TextProperty, new Binding(nameof(ConnectionManager.ServerAddress)));
            var port = new TextBox { MinWidth = 80 };
            port.SetBinding(TextBox.TextProperty, new Binding(nameof(ConnectionManager.ServerPort)));
            var connect = new Button { Content = Res.ManagementConsole_TroubleShooterPage_Connect, MinWidth = 100, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Left };
            connect.Click += (s, e) => Connect();
            var error = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 10, 0, 0) };
            error.SetBinding(TextBlock.TextProperty, new Binding(nameof(ConnectionManager.ErrorText)));

            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(new Label { Content = Res.ManagementConsole_ConnectToServerWindow_ServerAddress });
            panel.Children.Add(address);
            panel.Children.Add(new Label { Content = Res.ManagementConsole_ConnectToServerWindow_ServerPort });
            panel.Children.Add(port);
            panel.Children.Add(connect);
            panel.Children.Add(error);
            return panel;
        }

        private void Connect()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                ConnectionManager.Instance.Connect();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>The pages that read from the server are made once the console is connected.</summary>
        private void ShowPages()
        {
            var connected = ConnectionManager.Instance.Connected;
            if (connected)
            {
                ConfigurationPage.ConfigManager.Refresh();
                if (_FirmwareTabPage.Content == null)
                {
                    _FirmwareTabPage.Content = new Frame { Content = new FirmwareListPage() };
                    _AndroidAppTabPage.Content = new Frame { Content = new AndroidAppListPage() };
                }
            }
            _ConfigurationTabPage.IsEnabled = _FirmwareTabPage.IsEnabled = _AndroidAppTabPage.IsEnabled = connected;
            (connected ? _ConfigurationTabPage : TroubleshooterTabPage).IsSelected = true;
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
