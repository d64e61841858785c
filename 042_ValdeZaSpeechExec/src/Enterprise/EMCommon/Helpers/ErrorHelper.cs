using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers
{
	public delegate void CancelableUnhandledExceptionEventHandler(CancelableUnhandledExceptionEventArgs e);
    public sealed class ErrorHelper
	{

		/// <summary>
		/// Static, so subscribers stay referenced for the life of the process unless they
		/// unsubscribe.
		/// </summary>
		public static event CancelableUnhandledExceptionEventHandler CancelUnhandledExceptionEvent;

		/// <summary>
		/// Private constructor: the class is used only through its static members.
		/// </summary>
		private ErrorHelper()
		{
		}

		/// <summary>
		/// Shows the message for an exception handled by Emeraude Manager in a message box and logs it.
		/// </summary>
		/// <param name="messageParent">the parent form of the message box, can be Nothing</param>
		/// <param name="ex">the exception</param>
		public static void ShowAndLogErrorMessage(IWin32Window messageParent, System.Exception ex)
		{
			Trace.LogEnter("ErrorHelper", "ShowAndLogErrorMessage");
			string errorMessage = GetErrorMessage(ex);
			LogError(ex);
			ShowError(messageParent, errorMessage);
		}

		/// <summary>
		/// Logs the message for an exception handled by Emeraude Manager without showing it
		/// </summary>
		/// <param name="messageParent">the parent form of the message box, can be Nothing</param>
		/// <param name="ex">the exception</param>
		public static void ShowAndLogErrorMessageInDebugOnly(IWin32Window messageParent, System.Exception ex)
		{
			// Logs only; the message is built but never shown.
			Trace.LogEnter("ErrorHelper", "ShowAndLogErrorMessage");
			string errorMessage = GetErrorMessage(ex);
			LogError(ex);
		}

		/// <summary>
		/// Returns the correct message for an exception handled by Emeraude Manager
		/// </summary>
		/// <param name="ex">The exception to extract the message from</param>
		/// <returns>String representation of the exception</returns>
		public static string GetErrorMessage(System.Exception ex)
		{
			// Every branch below compares with this empty string, so an empty localized or
			// resolved message falls through to the plain exception message.
			string tmp = "";

			SpeechExecLocalizedException speechExecLocalizedException = ex as SpeechExecLocalizedException;
			if (speechExecLocalizedException != null && tmp == "")
			{
				tmp = speechExecLocalizedException.LocalizedMessage;
			}

			// Runs after the localized check and overwrites it, so for an exception that is both
			// kinds the common error string wins.
			if (ex is ExecBaseException)
			{
				tmp = CommonErrorHelper.ErrorString(ex);
			}

			if (tmp == "")
			{
				// The inner message is appended only when it adds text; a wrapper that repeats its
				// inner message shows once.
				if (ex.InnerException != null && ex.InnerException.Message != ex.Message)
				{
					tmp = ex.Message + System.Environment.NewLine + ex.InnerException.Message;
				}
				else
				{
					tmp = ex.Message;
				}
			}

			return tmp;
		}

		/// <summary>
		/// Shows the detailed error message.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="formCaption">The form caption.</param>
		/// <param name="message">The message.</param>
		/// <param name="detailedMessage">The detailed message.</param>
		public static void ShowDetailedErrorMessage(IWin32Window parent, string formCaption, string message, string detailedMessage)
		{
			ShowDetailedErrorMessage(parent, formCaption, message, detailedMessage, -1);
		}

		/// <summary>
		/// Shows the detailed error message.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="formCaption">The form caption.</param>
		/// <param name="message">The message.</param>
		/// <param name="detailedMessage">The detailed message.</param>
		/// <param name="helpId">The help id</param>
		public static void ShowDetailedErrorMessage(IWin32Window parent, string formCaption, string message, string detailedMessage, int helpId)
		{
			try
			{
				using (FrmDetailedMessageBox detailedErrorMessageForm = new FrmDetailedMessageBox(formCaption, message, detailedMessage))
				{
					// -1 means no help topic; any other id switches to the OK button plus Help
					// (the detailed message box has no abort/retry/ignore buttons).
					if (helpId != -1)
					{
						detailedErrorMessageForm.Buttons = DetailedMsgBoxButtons.OK | DetailedMsgBoxButtons.Help;
						detailedErrorMessageForm.HelpID = helpId;
					}
					detailedErrorMessageForm.ShowDialog(parent);
				}
			}
			catch (System.Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		public static void ShowError(IWin32Window parent, string message)
		{
			MessageBox.Show(parent, message, EMCommonStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		internal static void LogError(System.Exception ex)
		{
			Trace.LogError(ex);
		}

		public static void ShowGroupAdminException(IWin32Window parent, System.Exception ex)
		{
			string errorMessage = "";
			if (ex.InnerException == null)
			{
				errorMessage = ex.Message;
			}
			else
			{
				errorMessage = ex.Message + " (" + ex.InnerException.Message + ").";
			}

			LogError(ex);
			ShowError(parent, errorMessage);
		}

		public static void ShowLicenceException(IWin32Window parent, System.Exception ex)
		{
			ShowLicenceException(parent, ex, true);
		}

		public static void ShowLicenceException(IWin32Window parent, System.Exception ex, bool invSessExcVisibleInLog)
		{
			string errorMessage = (ex is SpeechExecLocalizedException) ? (ex as SpeechExecLocalizedException).LocalizedMessage : ex.Message;
			// Only a localized inner exception is appended, on its own line in parentheses.
			if (ex.InnerException != null && ex.InnerException is SpeechExecLocalizedException)
			{
				errorMessage += string.Format("\n({0})", (ex.InnerException as SpeechExecLocalizedException).LocalizedMessage);
			}

			// The exception is logged unless the caller hides it and it is a license validation
			// exception; the message box is shown in every case.
			bool invSessHide = true;

			if (!invSessExcVisibleInLog && ex is EnterpriseLicenseValidationException)
			{
				invSessHide = false;
			}

			if (invSessHide)
			{
				LogError(ex);
			}

			ShowError(parent, errorMessage);
		}

		public static void ShowUnhandledException(IWin32Window parent, System.Exception ex)
		{
			// an exception with a message 'External component has thrown an exception' should autoamtically be handled on developer level
			// the emexception does not have to be shown to the user
			ExternalException caughtEx = ex as ExternalException;
			// GDI+ external exceptions are only logged and never reach the user or the cancel
			// listeners.
			if (caughtEx != null && caughtEx.ToString().IndexOf("GDI+") > -1)
			{
				//do nothing
				Trace.LogError(ex);
				return;
			}

			// a nullReferenceException which is cause by Infragistics is not an error and will not affect the program (make sure it is Infragistics related)
			// the emexception does not have to be shown to the user
			System.NullReferenceException caughtExNull = ex as System.NullReferenceException;
			// Only a null reference raised inside Infragistics.Win.UIElement.VerifyChildElements
			// is skipped, matched by its stack text; it is written as a plain log line, not as an
			// error.
			if (caughtExNull != null && caughtExNull.ToString().IndexOf("Infragistics.Win.UIElement.VerifyChildElements") > -1)
			{
				//do nothing
				Trace.Log(ex.ToString());
				return;
			}

			// Listeners get the exception and may set Cancel; a cancelled exception is neither
			// logged nor shown.
			CancelableUnhandledExceptionEventArgs e = new CancelableUnhandledExceptionEventArgs(ex);

			onCancelUnhandledExceptionEvent(e);

			if (e.Cancel)
			{
				return;
			}

			string errorMessage = "";
			// Same message format as ShowGroupAdminException: "outer (inner)." when an inner
			// exception exists.
			if (ex.InnerException == null)
			{
				errorMessage = ex.Message;
			}
			else
			{
				errorMessage = ex.Message + " (" + ex.InnerException.Message + ").";
			}

			LogError(ex);
			ShowError(parent, errorMessage);
		}

		private static void onCancelUnhandledExceptionEvent(CancelableUnhandledExceptionEventArgs e)
		{
			// No subscribers means nothing can cancel, so the exception goes on to be shown.
			if (CancelUnhandledExceptionEvent != null)
			{
				CancelUnhandledExceptionEvent(e);
			}
		}
	}

	public class CancelableUnhandledExceptionEventArgs : CancelEventArgs
	{
		private System.Exception m_ex;

		public CancelableUnhandledExceptionEventArgs(System.Exception ex)
		{
			m_ex = ex;
		}

		public System.Exception UnhandledException
		{
			get { return m_ex; }
		}
	}

}
