/*
 * Dialog that collects a registration key. The box starts empty, and OK sets DialogResult to true,
 * which closes a window shown modally. The caller then reads RegistrationKey, which is the box's
 * current text.
 */
using System;
using System.Windows;
using GALNENIA.Common.UI;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for RegistrationKeyInputWindow.xaml
    /// </summary>
    public partial class RegistrationKeyInputWindow : GALNENIA.Common.UI.WindowBase
    {
        public RegistrationKeyInputWindow()
        {
            Trace.LogEnter("RegistrationKeyInputWindow", "RegistrationKeyInputWindow");

            InitializeComponent();

            this.RegistrationKeyTextbox.Text = String.Empty;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("RegistrationKeyInputWindow", "OKButton_Click");

            this.DialogResult = true;
        }


        /// <summary>
        /// Registration key
        /// </summary>
        public String RegistrationKey
        {
            get { return this.RegistrationKeyTextbox.Text; }
        }


    }
}
