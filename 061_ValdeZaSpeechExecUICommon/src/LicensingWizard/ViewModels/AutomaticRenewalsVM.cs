/*
 * Backs a small dialog that shows a given text. Its OK command sets the passed window's
 * DialogResult to true and closes it. DoNotCloseWindowCommand runs an empty action, so the window
 * stays open.
 */
using System.Diagnostics;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    public class AutomaticRenewalsVM : ObservableObject
    {
        public string Text { get; private set; }

        public bool IsAccepted { get; set; }

        public ICommand OKCommand { get; private set; }

        public ICommand DoNotCloseWindowCommand { get; private set; }

        public AutomaticRenewalsVM(string text)
        {
            Trace.LogEnter("AutomaticRenewalsVM", "AutomaticRenewalsVM");

            this.Text = text;
            // Accept does not change this flag, so it stays false unless a caller sets it.
            this.IsAccepted = false;

            this.OKCommand = new RelayCommand<WndBase>(w => Accept(w));
            this.DoNotCloseWindowCommand = new RelayCommand(() => { });
        }

        private void Accept(WndBase window)
        {
            Trace.LogEnter("AutomaticRenewalsVM", "Accept");

            window.DialogResult = true;
            window.Close();
        }
    }
}
