/*
 * Starts the WPF application and routes its errors. Application_Startup sets up SDK logging first,
 * because the static logger it creates is used by every other method here. It then applies the
 * default window style and makes sure only one instance runs. Next it picks the UI culture and
 * installs the dispatcher exception handler, and finally shows MainWindow with a MainViewModel.
 * Errors from startup and from the dispatcher both go to ShowException, which picks a message box
 * or ErrorWindow depending on the exception type.
 */
using System.Windows;
using System.Threading;
using System;
using NLog;
using GALNENIA.SpeechAir.Common;
using GALNENIA.Common.UI;
using GALNENIA.ConfigurationEditor;
using GALNENIA.SpeechAir.SDK;
using System.Windows.Threading;
using GALNENIA.SpeechAir.Management.Properties;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Linq;
using System.Globalization;

namespace GALNENIA.SpeechAir.Management
{
    public partial class App : Application
    {
        /// <summary>
        /// Assigned only in Application_Startup; every other method here dereferences it, so none
        /// of them may run before logging is initialized.
        /// </summary>
        static ILogger logger;

        /// <summary>
        /// Handler for Application.Startup 
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // logging initialization...
            try
            {
                SDKLog.InitLog(
                    "PSAM",
                    "SpeechAir Management Software",
                    "PSAM",
                    "Zentevik SpeechAir Management");
                logger = SDKLog.Factory.GetCurrentClassLogger();
                // Fails early, so that no later step has to deal with a missing logger.
                if (logger == null)
                {
                    throw new InvalidOperationException(
                        "logger is null");
                }
            }
            catch (Exception)
            {
                // Without a logger there is nothing to report through, so the failure propagates
                // out of the Startup handler.
                throw;
            }

            // Log initialization completed
            try
            {
                Thread.CurrentThread.Name = "Main";
                logger.Enter("Application_Startup");

                // Inherit window style from ours, make default style for Window
                FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata();
                // With a type as the key, this returns the implicit Window style from the
                // application resources; it throws if none exists, which ends in the catch below.
                metadata.DefaultValue = this.FindResource(typeof(System.Windows.Window));
                // Overriding the metadata makes that style the default Style value for Window.
                // This can be done only once per type, so it must not be repeated.
                FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), metadata);

                // Check for other instances of our application
                if (!SingleInstanceApp.CheckAndInit())
                {
                    // another instance was already running
                    // so activate it
                    SingleInstanceApp.ActivateOtherInstance();
                    // and shut down regularly
                    App.Current.Shutdown();
                    // Returning skips the handler registrations and the window creation while
                    // shutdown proceeds.
                    return;
                }

                // The handler marshals its work to the dispatcher itself, so it can be raised from
                // any thread.
                SingleInstanceApp.ActivateReceived += SingleInstanceApp_ActivateReceived;

                // Runs before MainWindow is constructed, so resources read while the window is
                // built use the chosen culture.
                SetUILanguage(e.Args);
                
                // Until this point we use a dialog for presenting errors.
                // From here on we use ErrorWindow to show them
                Application.Current.DispatcherUnhandledException += ApplicationDispatcherUnhandledException;

                // Instantiate MainWindow
                MainWindow mainWindow = new MainWindow();

                // Instanciate a MainView model and connect 
                // it to the MainWindow as the DataContext
                mainWindow.DataContext = new MainViewModel();

                // show the main window
                mainWindow.Show();
            }
            catch (Exception ex)
            {
                logger.Exception(ex);
                // Uses the same display path as unhandled dispatcher errors, even though that
                // handler is registered only after some of these steps.
                ShowException(ex);
            }
        }



        private void Application_Exit(object sender, ExitEventArgs e)
        {
            logger.Enter("Application_Exit");
            SingleInstanceApp.Stop();
        }


        /// <summary>
        /// Raised when a second instance asks this one to activate. Instead of forcing the window
        /// to the front, it flashes the window and its taskbar button.
        /// </summary>
        private void SingleInstanceApp_ActivateReceived()
        {
            // Queued to the UI thread, because MainWindow and its handle may only be touched
            // there.
            Application.Current.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    logger.Enter("SingleInstanceApp_ActivateReceived");
                    // Get main window
                    if (Application.Current.MainWindow is WindowBase window)
                    {
                        // prepare struct with info to flash taskbar
                        WinApi.FLASHWINFO info = new WinApi.FLASHWINFO();
                        // FlashWindowEx requires cbSize to hold the marshaled size of the struct.
                        info.cbSize = Convert.ToUInt32(System.Runtime.InteropServices.Marshal.SizeOf(info));
                        info.hwnd = window.HWND;
                        // FLASHW_ALL flashes both caption and taskbar button; FLASHW_TIMERNOFG
                        // keeps flashing until the window comes to the foreground.
                        info.dwFlags = WinApi.FlashFlags.FLASHW_ALL | WinApi.FlashFlags.FLASHW_TIMERNOFG;
                        info.uCount = 10;
                        // Zero means the system cursor blink rate is used between flashes.
                        info.dwTimeout = 0;

                        // do it
                        WinApi.FlashWindowEx(ref info);
                    }
                }));
        }



        // Unhandled exception handler: all non-catched exceptions will end
        // here. We just show an error dialog with some info.
        //

        private void ApplicationDispatcherUnhandledException(
            object sender,
            DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running after the error is
            // shown.
            e.Handled = true;
            ShowException(e.Exception);
        }



        internal static void ShowException(Exception ex)
        {
            // ex must not be null; GetType is called before the try block.
            logger.Enter("ShowException", null, ex.GetType(), ex.Message);
            try
            {
                {
                    // Unwrap composite errors
                    if (ex is AggregateException aex)
                    {
                        // Only the first inner exception is kept; if that is itself an
                        // AggregateException, it goes to ErrorWindow as is.
                        ex = aex.InnerException;
                    }
                }

                if (ex is ConfigurationFileException)
                {
                    // Configuration file errors show their own message and are not logged here.
                    Helpers.ShowMessageBox(
                        ex.Message,
                        System.Windows.MessageBoxImage.Asterisk,
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxResult.OK);
                }
                else if (ex is ConfigurationAccessNotAllowedException)
                {
                    // Shows a localized resource text instead of the exception message.
                    Helpers.ShowMessageBox(
                        GALNENIA.SpeechAir.Management.Properties.Resources.ConfigurationAccessNotAllowedException,
                        System.Windows.MessageBoxImage.Asterisk,
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxResult.OK);
                }
                else
                {
                    logger.Exception(ex);
                    ErrorWindow.Show(ex);
                }
            }
            catch (Exception errEx)
            {
                // Falls back to a plain message box with the message of the already unwrapped
                // exception.
                logger.Exception(errEx);
                // something went completely wrong
                // show old style basic error dialog
                Helpers.ShowMessageBox(
                    ex.Message,
                    System.Windows.MessageBoxImage.Asterisk,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxResult.OK);
            }
        }


        /// <summary>
        /// Takes the language from a /language:xx argument, else from the registry, else English.
        /// For example, "/LANGUAGE:DE" matches case-insensitively and becomes "de".
        /// </summary>
        private void SetUILanguage(string[] commandLineArgs)
        {
            logger.Enter("SetUILanguage", null, commandLineArgs);

            string language = null;

            var regex = new Regex(@"^/language:(?<languageCode>(en|de|fr|nl|es))$", RegexOptions.IgnoreCase);
            // SingleOrDefault throws if two language arguments match, e.g. /language:de
            // /language:fr; the exception reaches the catch in Application_Startup.
            language = commandLineArgs
                .Select(arg =>
                {
                    Match m = regex.Match(arg);
                    if (!m.Success)
                    {
                        return null;
                    }

                    return m.Result("${languageCode}").ToLower();
                })
                .Where(x => !string.IsNullOrEmpty(x))
                .SingleOrDefault();

            if (language == null)
            {
                // A missing key gives null through ?., and a non-string value such as a DWORD
                // gives null through as.
                language = (Registry
                    .LocalMachine
                    .OpenSubKey(@"Software\Zentevik Speech\SpeechAir Management Software"))
                    ?.GetValue("Language")
                    as string;

                language = language?.ToLower();
            }

            // Null or any unsupported code, e.g. "it" from the registry, is replaced with "en".
            if (language != "de" && language != "fr" && language != "nl" && language != "es" && language != "en")
            {
                logger.Debug($"changing language code '{ language }' to 'en'");
                language = "en";
            }

            CultureInfo ci = new CultureInfo(language);
            logger.Debug($"language is { ci.EnglishName } ('{ ci.TwoLetterISOLanguageName }')");

            // Set only on the current UI thread; threads started later keep their own culture
            // unless the defaults are changed.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            // Setting Culture on both generated resource classes makes their lookups use ci,
            // whatever culture the calling thread has.
            GALNENIA.SpeechAir.Management.Properties.Resources.Culture = ci;
            GALNENIA.ConfigurationEditor.Properties.Resources.Culture = ci;
        }

    }
}
