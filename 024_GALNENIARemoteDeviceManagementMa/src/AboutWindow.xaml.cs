using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Controls;
using System.Reflection;

using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : GALNENIA.Common.UI.WindowBase
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static method to populate fields and display the About dialog
        /// </summary>
        public static void ShowAboutWindow()
        {

            // Set the window's version string
            AboutWindow aboutWindow = new AboutWindow();
            // ToString(4) always gives all four parts, so a version of 2.1 shows as 2.1.0.0. The
            // entry assembly is read here, not this one.
            aboutWindow.VersionText.Text = Assembly.GetEntryAssembly().GetName().Version.ToString(4);
            AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute) Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            aboutWindow.CopyrightText.Text = copyrightAttribute.Copyright;
            // The resource holds the address without a scheme, so one is prefixed to make the URI
            // absolute.
            aboutWindow.WebsiteURL.NavigateUri = new Uri(@"http://" + Res.AboutWindow_WebsiteURL, UriKind.Absolute);
            aboutWindow.ShowDialog(Application.Current.MainWindow);
        }

        private void WebsiteURL_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Passing the URI to the shell opens it in the default browser rather than navigating
            // inside this window.
            Process.Start(e.Uri.ToString());
        }
    }
}
