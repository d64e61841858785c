using System;
using System.Diagnostics;
using System.Reflection;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// 製品版情報ダイアログ
    /// </summary>
    public partial class AboutWindow : GALNENIA.Common.UI.WindowBase
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public AboutWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 製品版情報ダイアログを表示する。
        /// </summary>
        public static void ShowAboutWindow()
        {
            AboutWindow dialog = new AboutWindow();

            var version = Assembly.GetEntryAssembly().GetName().Version;
            dialog.VersionText.Text = version.ToString(4);

            var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            dialog.CopyrightText.Text = copyright.Copyright;

            dialog.WebsiteURL.NavigateUri = new Uri(@"http://" + Properties.Resources.AboutWindow_WebsiteURL, UriKind.Absolute);

            dialog.ShowDialog(Application.Current.MainWindow);
        }

        /// <summary>
        /// ハイパーリンクの URL へ移動する。
        /// </summary>
        private void WebsiteURL_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Process.Start with a URL string opens it with the shell's default handler.
            Process.Start(e.Uri.ToString());
        }
    }
}
