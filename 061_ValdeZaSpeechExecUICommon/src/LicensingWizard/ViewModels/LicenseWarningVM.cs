/*
 * Backs a warning dialog with a title, a text, an accept button, an optional cancel button and an
 * optional proxy-settings button. Each command is given the window it acts on. Accept either opens
 * the accept URL and leaves the window open, or closes the window with DialogResult true. Cancel
 * closes it with false. The proxy button also closes it with true but first sets
 * ProxySettingsClicked, so a caller that sees true can tell the two cases apart.
 */
using System.Diagnostics;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    public class LicenseWarningVM : ObservableObject
    {
        private string _acceptButtonUrl;

        public string Title { get; private set; }
        public string WarningTitle { get; private set; }
        public string Text { get; private set; }

        public string AcceptButtonCaption { get; private set; }

        public bool IsCancelButtonVisible { get; private set; }

        public string CancelButtonCaption { get; private set; }

        public bool ProxySettingsVisible { get; private set; }

        public bool ProxySettingsClicked { get; private set; }

        public ICommand AcceptCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand ShowProxySettingsCommand { get; private set; }

        public LicenseWarningVM(string title, string text, string acceptButtonCaption, string acceptButtonUrl = null, string cancelButtonCaption = null, bool proxySettingsVisible = false)
        {
            Trace.LogEnter("LicenseWarningVM", "LicenseWarningVM");

            this.Title = title;
            this.Text = text;
            this.AcceptButtonCaption = acceptButtonCaption;
            this._acceptButtonUrl = acceptButtonUrl;

            // The cancel button shows only for a non-empty caption: for null or "" it stays hidden
            // and CancelButtonCaption remains null.
            this.IsCancelButtonVisible = !string.IsNullOrEmpty(cancelButtonCaption);
            if (this.IsCancelButtonVisible)
            {
                this.CancelButtonCaption = cancelButtonCaption;
            }

            this.WarningTitle = CommonStrings.WARNING;

            this.ProxySettingsVisible = proxySettingsVisible;

            this.AcceptCommand = new RelayCommand<WndBase>(w => Accept(w));
            this.CancelCommand = new RelayCommand<WndBase>(w => Cancel(w));
            this.ShowProxySettingsCommand = new RelayCommand<WndBase>(w => ShowProxySettings(w));
        }

        private void Accept(WndBase window)
        {
            Trace.LogEnter("LicenseWarningVM", "Accept");

            // With a URL the system starts it and the dialog neither closes nor sets DialogResult.
            // Without one, accept behaves like a plain OK.
            if (!string.IsNullOrEmpty(this._acceptButtonUrl))
            {
                System.Diagnostics.Process.Start(this._acceptButtonUrl);
            }
            else
            {
                window.DialogResult = true;
                window.Close();
            }
        }

        private void Cancel(WndBase window)
        {
            Trace.LogEnter("LicenseWarningVM", "Cancel");

            window.DialogResult = false;
            window.Close();
        }

        private void ShowProxySettings(WndBase window)
        {
            Trace.LogEnter("LicenseWarningVM", "ShowProxySettings");

            // Set before Close so the flag can be read once the dialog returns, since DialogResult
            // is true here just as for an accept.
            this.ProxySettingsClicked = true;
            window.DialogResult = true;
            window.Close();
        }
    }
}
