/*
 * Declares two callbacks used by a send dialog: one opens an address book, the other resolves
 * names into e-mail addresses. ISendDlg is the contract for that dialog. Both callbacks take the
 * To, Cc and Bcc lists by ref, so a handler hands back new arrays rather than editing the
 * caller's. The address book callback also receives the parent form, the mail profile, the
 * password and the address prefix. ISendDlg exposes those same values as properties beside the
 * message fields, and offers events of both callback types.
 */
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Win32;
using ValdeZa.SpeechExec.Delivery.PlugIns.SMTP;
using ValdeZa.SpeechExec.Delivery.Properties;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.UI;
using ValdeZa.SpeechExec.Shared.UI.Helpers.Icon;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Resources;


using ValdeZa.SpeechExec.Delivery.PlugIns.MAPI;
using ValdeZa.SpeechExec.Delivery.Forms;
using SpExec.Email.Mapi.Shared;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>
	/// Callback function for converting names to email adresses.
	/// </summary>
	public delegate void ChangeNamesToEmailAddressesCallback(	
		ref string[] slTOs, 
		ref string[] slCCs, 
		ref string[] slBCCs);

	/// <summary>
	/// Callback function for displaying the address book.
	/// With this select To: Addresses for email.
	/// </summary>
	public delegate void DisplayAddressBookCallback(	Form parentForm,
		ref string[] rslTOs, 
		ref string[] rslCCs, 
		ref string[] rslBCCs,
		string sMailProfile,
		string sPassword,
		string sAddressPrefix);
}

namespace ValdeZa.SpeechExec.Delivery.Interfaces
{
	#region Command Button Handling
	
	/// <summary>
	/// Contract for a modal send dialog; callers fill the properties and call ShowDialog with a
	/// parent window to show it.
	/// </summary>
	public interface ISendDlg
	{
		#region Functions

		void TransferSettingsToControls();

		void TransferControlsToSettings();

		/// <summary>
		/// Validates the changed controls of the other tabs
		/// </summary>
		/// <returns>
		/// true if changes are valid, false otherwise
		/// </returns>
		bool DoValidate();

		void Initialize();

		DialogResult ShowDialog(IWin32Window parent);
		#endregion

		#region Properties

		string[] To { get; set; }

		string[] Cc { get; set; }

		string[] Bcc { get; set; }

		string Subject { get; set; }

		string MailBody { get; set; }

		string[] Attachments { get; set; }


		string MailProfile { get; set; }

		string Password { get; set; }

		string AddressPrefix { get; set; }

		bool IsPreconfigurationDialog { get; set; }

		/// <summary>
		/// Write-only: callers supply the address history, and this interface offers no way to read
		/// it back.
		/// </summary>
		MailAddressHistory EmailAddressHistory { set; }

		bool IsSendNotificationDialog { get; set; }

		#endregion
		#region Events
		/// <summary>
		/// Display address book event
		/// Triggered when clicking the to: cc: or bcc: button
		/// </summary>
		event DisplayAddressBookCallback DisplayAddressBook;

		/// <summary>
		/// Handlers get the three address arrays by ref and may replace them with resolved
		/// addresses.
		/// </summary>
		event ChangeNamesToEmailAddressesCallback ChangeNamesToEmailAddresses;
		#endregion
	}

	#endregion
}
