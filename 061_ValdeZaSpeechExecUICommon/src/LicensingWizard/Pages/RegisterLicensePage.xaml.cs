/*
 * Keeps the wizard's password in step with a PasswordBox. WPF's PasswordBox.Password cannot be
 * data-bound, so two event handlers copy the value by hand. On Loaded the stored
 * LicensingWizardVM.UserPassword is copied into the box, and on Unloaded the typed text is copied
 * back, so it survives moving between wizard pages.
 */
using LPCommon = ValdeZa.SpeechExec.Common.Resources.CommonStrings;
using LP = ValdeZa.SpeechExec.UICommon.Properties.Resources;

using ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels;

using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Pages
{
    //https://social.msdn.microsoft.com/Forums/en-US/ddde3046-bb56-46b9-b7a3-9fd6cdfabcba/binding-or-validation-with-passwordbox-and-mvvm?forum=wpf
    public partial class RegisterLicensePage : UserControl
    {
        public RegisterLicensePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the box from the stored password each time the page is shown. A box that is not
        /// visible is left empty.
        /// </summary>
        private void pwdProp_Loaded(object sender, RoutedEventArgs e)
        {
            PasswordBox pwdProp = sender as PasswordBox;
            // Only a visible box takes part, so a hidden box never reads the stored password.
            if (pwdProp.Visibility == Visibility.Visible)
            {
                pwdProp.Password = LicensingWizardVM.UserPassword;
            }
        }


        /// <summary>
        /// Saves what the user typed when the page goes away. This is what lets the password
        /// outlive the page.
        /// </summary>
        private void pwdProp_Unloaded(object sender, RoutedEventArgs e)
        {
            PasswordBox pwdProp = sender as PasswordBox;
            // A hidden box is skipped so its empty Password cannot overwrite a value entered
            // elsewhere.
            if (pwdProp.Visibility == Visibility.Visible)
            {
                LicensingWizardVM.UserPassword = pwdProp.Password;
            }
        }
    }
}
