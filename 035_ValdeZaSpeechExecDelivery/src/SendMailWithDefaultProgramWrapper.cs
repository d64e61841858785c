using System;
using System.Data;
using System.Timers;
using System.Collections;
using System.Windows.Forms;
using SpeechExec.Core.WinAPI;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Delivery.Exceptions;
// **************************************************************************************************************************************************************
namespace ValdeZa.SpeechExec.Delivery
{
	/// <summary>
	/// Wrapper for sending a mail through the default e-mail program via MAPI.
	/// All sending related code was encapsulated in a class.
	/// Returns true if e-mail was successfully sent.
	/// 
	/// You can specify up to FIVE Dictations (see MaxDictations).
	/// You can specify any count of attachments.
	/// 
	/// If attachments plus everything is too large the method will
	/// throw a mail exception.
	/// </summary>
	public class SendMailWithDefaultProgramWrapper
	{
		public const int MaxDictations = 5;

		public static bool SendMail(MailTemplateClass a_oTemplate)
		{
			Trace.LogEnter("SendMailWithDefaultProgramWrapper", "SendMail");

			// check if there is a default e-mail program set in registry
			if (string.IsNullOrEmpty(Common.SystemSettings.CommonRegistrySettings.CommonInstance.DefaultEmailProgramName))
			{
				throw new NoDefaultMailClientException();
			}

			SendMailWithMAPI oWrapper = new SendMailWithMAPI();

			if (a_oTemplate.Attachments != null)
			{
				foreach (string s in a_oTemplate.Attachments)
				{
					oWrapper.AddAttachment(s);
				}
			}

			if (a_oTemplate.To != null)
			{
				foreach (string s in a_oTemplate.To)
				{
					oWrapper.AddRecipientTo(s);
				}
			}

			if (a_oTemplate.Cc != null)
			{
				foreach (string s in a_oTemplate.Cc)
				{
					oWrapper.AddRecipientCC(s);
				}
			}
			
			if (a_oTemplate.Bcc != null)
			{
				foreach (string s in a_oTemplate.Bcc)
				{
					oWrapper.AddRecipientBCC(s);
				}
			}

			MapiReturnValue n_mapiReturnValue = oWrapper.SendMailPopup(a_oTemplate.Subject, a_oTemplate.BodyText);

			if (n_mapiReturnValue == MapiReturnValue.MAPI_E_ATTACHMENT_OPEN) // special value when attach failed (too large typically)
			{
				throw new AttachmentCouldBeTooLargeException();
			}

			return (n_mapiReturnValue == MapiReturnValue.MAPI_E_SUCCESS) ? true : false;
		}
	}
}
