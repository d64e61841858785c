/*
 * Ties the updater's shutdown to Windows window and session messages through a form the user never
 * sees. Its constructor shows and then hides a zero-size form, and WndProc and OnClosed call
 * Shutdown on the shared UpdaterApplication.
 */
using System;
using System.Windows.Forms;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.UpdaterClient
{
    class HiddenWindow : Form
    {
        private UpdaterApplication _App;

        public HiddenWindow(UpdaterApplication app)
        {
            Trace.LogEnter("HiddenWindow", "HiddenWindow");
            _App = app;
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Width = this.Height = 0;
            // Show followed by Hide creates the window handle, so the form receives messages while
            // staying invisible.
            this.Show();
            this.Hide();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x0002: // WM_DESTROY
                case 0x0016: // WM_ENDSESSION
                    // WM_ENDSESSION with WParam zero means the session is not ending, so the
                    // application keeps running.
                    if (m.Msg == 0x0016 && m.WParam == IntPtr.Zero)
                        break;
                    Trace.LogInfo("HiddenWindow.WndProc/closing");
                    _App.Shutdown();
                    break;
            }

            // Messages still reach the base handler after Shutdown so normal window processing
            // continues.
            base.WndProc(ref m);
        }

        protected override void OnClosed(EventArgs e)
        {
            Trace.LogEnter("HiddenWindow", "OnClosed");
            base.OnClosed(e);
            _App.Shutdown();
        }
    }
}
