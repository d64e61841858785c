/*
 * Modal error dialog that shows an exception's message and lets the user open the current SDK log
 * file or show it selected in Explorer. The log path is read once, when each window is
 * constructed.
 */
using System;
using System.Diagnostics;
using System.Windows;
using GALNENIA.Common.UI;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.SpeechAir.Management {

    public partial class ErrorWindow : WindowBase {
        string               _LogPath = SDKLog.GetCurrentLogFilePath( SDKLog.Factory );


        public ErrorWindow() {
            InitializeComponent();
        }


        public static void Show( Exception ex ) {

            ErrorWindow   window = new ErrorWindow();

            window.ErrorText.Text = ex.Message;

            Window     main = Application.Current.MainWindow;

            // WPF makes the first window created the application's main window when none is set,
            // so an error raised before any other window exists would otherwise make this dialog
            // its own owner.
            if( main == window )
                main = null;        // cannot set itself as owner

            window.ShowDialog( main );

        } // Show


        private void OpenLogFolderButton_Click( object sender, RoutedEventArgs e ) {
            // The /select switch opens the folder in Explorer with the log file highlighted; the
            // quotes keep a path containing spaces as one argument.
            Process.Start( "explorer.exe", "/select,\"" + _LogPath + "\"" );
        }

        private void OpenLogFileButton_Click( object sender, RoutedEventArgs e ) {
            Process.Start( _LogPath );
        }

        private void CloseButton_Click( object sender, RoutedEventArgs e ) {
            DialogResult = true;
        }

    } // class

} // namespace
