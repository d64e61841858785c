/*
 * Shows a WPF splash window on a dedicated STA background thread that runs its own dispatcher
 * loop, while the calling thread updates it through a view model created in the constructor.
 * showSplashScreen stores the caption, icon and product strings in fields, starts the thread and
 * blocks until threadProc has shown the window; threadProc reads those fields, so they are
 * assigned before Start. setProgressInfo and setSiteLicInfo write view-model properties from the
 * caller's thread. hideSplashScreen marshals Close onto the splash dispatcher, and the Closed
 * handler shuts that dispatcher down, which ends Dispatcher.Run and the thread.
 */
using System.Drawing;
using System.Threading;

using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.Windows;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using SpExec.Common.Environment;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    public sealed class SplashScreenManager
    {
        private SplashScreenWindow m_frmSplashScreen;
        /// <summary>
        /// Starts unsignaled and is set once by threadProc; it is never reset, so it only gates the
        /// first show.
        /// </summary>
        private ManualResetEvent m_evSplashScreenShown = new ManualResetEvent(false);
        private Thread m_thrSplashScreenThread;
        private SplashScreenVM _vm;
        private string m_sSplashScreenText;
        private Icon m_icoSplashScreenAppIcon;
        private string _productTitle;
        private string _productType;
        private string _copyright;

        public SplashScreenManager(string exeFileDir = "")
        {
            Trace.LogEnter("SplashScreenManager", "SplashScreenManager");
            _vm = new SplashScreenVM(ApplicationInfo.I.Role == Role.Author);
        }

        private void threadProc()
        {
            Trace.LogEnter("SplashScreenManager", "threadProc");
            _vm.ApplicationLevel = ApplicationLevel.eSpeechMike;
            _vm.ProductNameAndVersion = _productType;
            _vm.CopyrightText = _copyright;
            // Reading CurrentDispatcher here creates this thread's dispatcher, and the
            // synchronization context makes work posted from this thread run on that dispatcher.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(System.Windows.Threading.Dispatcher.CurrentDispatcher));
            m_frmSplashScreen = new SplashScreenWindow(_vm);
            m_frmSplashScreen.Title = m_sSplashScreenText;
            // Window.Icon takes an ImageSource, so the WinForms icon handle is converted to a
            // BitmapSource; Int32Rect.Empty takes the whole image.
            m_frmSplashScreen.Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(m_icoSplashScreenAppIcon.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            m_frmSplashScreen.ShowInTaskbar = true;
            m_frmSplashScreen.Closed += (s, e) =>
            {
                System.Windows.Forms.Application.DoEvents();
                // Background priority lets pending dispatcher work finish before shutdown, after
                // which Dispatcher.Run below returns and the thread ends.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
            };
            m_frmSplashScreen.Show();
            System.Windows.Forms.Application.DoEvents();
            // Signalled only after Show, so the waiting caller resumes with m_frmSplashScreen
            // already assigned, which hideSplashScreen relies on.
            m_evSplashScreenShown.Set();
            // Blocks this thread in the message loop until the Closed handler shuts the dispatcher
            // down.
            System.Windows.Threading.Dispatcher.Run();
        }

        public void showSplashScreen(string sText, Icon appIcon, string productTitle, string productType, string copyright)
        {
            Trace.LogEnter("SplashScreenManager", "showSplashScreen", "{0}, {1}, {2}, {3}", sText, productTitle, productType, copyright);
            m_sSplashScreenText = sText;
            _productTitle = productTitle;
            _productType = productType;
            _copyright = copyright;
            m_icoSplashScreenAppIcon = appIcon;
            m_thrSplashScreenThread = new Thread(threadProc);
            // The UI culture is set before Start so resources loaded by the window use the
            // application's culture.
            m_thrSplashScreenThread.CurrentUICulture = ValdeZa.SpeechExec.Common.Resources.CultureInfoManager.CurrentSpeechExecCultureInfo;
            // WPF windows need an STA thread; as a background thread it does not keep the process
            // alive if the splash is never hidden.
            m_thrSplashScreenThread.SetApartmentState(ApartmentState.STA);
            m_thrSplashScreenThread.IsBackground = true;
            m_thrSplashScreenThread.Name = "SplashScreenThread";
            m_thrSplashScreenThread.Start();
            m_evSplashScreenShown.WaitOne();
        }

        public void setProgressInfo(string sText, int iPercentage)
        {
            Trace.LogEnter("SplashScreenManager", "setProgressInfo", "{0}, {1}", sText, iPercentage);
            _vm.StartupProgressText = sText;
        }

        public void setSiteLicInfo(string sSiteLicInfoText)
        {
            Trace.LogEnter("SplashScreenManager", "setSiteLicInfo", "{0}", sSiteLicInfoText);
            _vm.EnterpriseLicenseInfo = sSiteLicInfoText;
        }

        /// <summary>Closes the splash window on its own thread, which then ends; nothing when none was shown.</summary>
        public void hideSplashScreen()
        {
            Trace.LogEnter("SplashScreenManager", "hideSplashScreen");
            // The thread field doubles as the "was shown" flag; Invoke is synchronous, so this
            // returns after Close has run.
            if (m_thrSplashScreenThread != null)
                m_frmSplashScreen.Dispatcher.Invoke(new System.Action(m_frmSplashScreen.Close));
        }
    }
}
