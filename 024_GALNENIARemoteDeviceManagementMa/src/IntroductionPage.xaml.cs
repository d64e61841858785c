/*
 * A welcome page that fills its viewer with an RTF introduction embedded as an application
 * resource. This happens on the first Loaded event only. A failed load is logged and reported in
 * an error dialog rather than being passed on.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for IntroductionPage.xaml
    /// </summary>
    public partial class IntroductionPage : PageBase
    {
        /// <summary>
        /// WPF can raise Loaded again whenever the page re-enters the visual tree, so this flag
        /// limits loading to the first time.
        /// </summary>
        private bool _FirstLoad = true;

        /// <summary>
        /// Show the welcom page with some introducing words.
        /// </summary>
        public IntroductionPage()
        {
            Trace.LogEnter("IntroductionPage", "IntroductionPage");

            InitializeComponent();
        }
        //-----------------------------------------------------------------

        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (_FirstLoad == true)
            {
                // Cleared before the load is tried, so a failing load is not retried or reported
                // again on later Loaded events.
                _FirstLoad = false;
                try
                {
                    // The resource is addressed by a relative pack URI; any failure while locating
                    // or reading it is caught below, and the using block disposes the stream.
                    using (Stream resource = Application.GetResourceStream(new Uri("/GALNENIA.RemoteDeviceManager.ManagementConsole;component/Resources/Introduction.rtf", UriKind.Relative)).Stream)
                    {
                        // The range covers the whole document, so Load replaces any existing
                        // content with the RTF text.
                        TextRange textRange = new TextRange(IntroductionViewer.Document.ContentStart, IntroductionViewer.Document.ContentEnd);
                        textRange.Load(resource, DataFormats.Rtf);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex);
                    // The exception message is placed into the localized error text shown to the
                    // user.
                    Helpers.ShowError(String.Format(Res.ManagementConsole_Error_CouldNotReadIntroductionDocument, ex.Message));
                }
            }
        }
        //-----------------------------------------------------------------
    }
}
