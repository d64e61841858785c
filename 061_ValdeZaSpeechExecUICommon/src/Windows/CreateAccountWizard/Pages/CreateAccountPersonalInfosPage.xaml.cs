/*
 * Wizard page code-behind that copies a password from CreateAccountVM.UserPassword into a visible
 * PasswordBox when it loads, and back when it unloads, so the entry survives leaving and returning
 * to the page; hidden boxes are skipped.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Pages
{
	public partial class CreateAccountPersonalInfosPage : UserControl
	{
		public CreateAccountPersonalInfosPage()
		{
			InitializeComponent();
		}

		private void pwdProp_Loaded(object sender, RoutedEventArgs e)
		{
			PasswordBox pb = sender as PasswordBox;
			if (pb.Visibility == Visibility.Visible)
			{
				pb.Password = CreateAccountVM.UserPassword;
			}
		}

		private void pwdProp_Unloaded(object sender, RoutedEventArgs e)
		{
			PasswordBox pb = sender as PasswordBox;
			if (pb.Visibility == Visibility.Visible)
			{
				CreateAccountVM.UserPassword = pb.Password;
			}
		}
	}
}
