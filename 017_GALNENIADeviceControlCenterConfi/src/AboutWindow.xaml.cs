/*
 * Shows an about window with the vendor logo, a clickable homepage link and the executing
 * assembly's four-part version; clicking the link hands the homepage address to
 * Helpers.StartProcess.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : WindowBase
    {
        private const string c_HompePageLink = "http://www.dictation-vendor.example/dictation";

        public AboutWindow()
        {
            Trace.LogEnter("AboutWindow", "AboutWindow");
            InitializeComponent();

            Helpers.ChangeLogoImage(HeaderLogoImage);

            // The visible link text comes from the Tag set in markup, while the tooltip and click
            // target both use the constant.
            HomepageLink.Inlines.Add(new Run((string)HomepageLink.Tag));
            HomepageLink.ToolTip = c_HompePageLink;

            AssemblyName appAssemblyName = Assembly.GetExecutingAssembly().GetName();
            VersionLabel.Content = String.Format("v{0}", appAssemblyName.Version.ToString(4));
        }

        private void HomepageLink_Click(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("AboutWindow", "HomepageLink_Click");
            Helpers.StartProcess(c_HompePageLink);
        }
    }
}
