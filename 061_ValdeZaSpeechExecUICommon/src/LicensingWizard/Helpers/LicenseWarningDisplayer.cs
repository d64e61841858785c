/*
 * Shows the license warning dialog modally over a parent window and maps how it closed to a
 * LicenseWarningResult. Closing without a true result gives Cancel. A true result gives OK, unless
 * the proxy settings link was clicked, which gives OpenInternetSettings.
 */
using ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Windows;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class LicenseWarningDisplayer
    {
        public static LicenseWarningResult Show(WndBase parentWindow, string title, string text, string acceptButtonCaption,
                                                string acceptButtonUrl = null, string cancelButtonCaption = null, bool proxySettingsVisible = false)
        {
            Trace.LogEnter(nameof(LicenseWarningDisplayer), nameof(Show));

            LicenseWarningVM viewModel = new LicenseWarningVM(title, text, acceptButtonCaption, acceptButtonUrl, cancelButtonCaption, proxySettingsVisible);
            LicenseWarningWindow window = new LicenseWarningWindow(viewModel);

            // Blocks until the dialog closes; the view model is read afterward to tell the two
            // accept paths apart.
            bool? dialogResult = window.ShowDialog(parentWindow);

            if (dialogResult == null)
            {
                return LicenseWarningResult.Cancel;
            }

            if (dialogResult.Value == false)
            {
                return LicenseWarningResult.Cancel;
            }

            if (!viewModel.ProxySettingsClicked)
            {
                return LicenseWarningResult.OK;
            }

            return LicenseWarningResult.OpenInternetSettings;
        }
    }
}
