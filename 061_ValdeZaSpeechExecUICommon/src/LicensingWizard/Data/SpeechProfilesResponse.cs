/*
 * Wraps a base service result and turns its string result code into the
 * SpeechProfileServiceResultCodes enum.
 */
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
using System;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class SpeechProfilesResponse : CommonServiceResult
	{
		/// <summary>
		/// Hides the inherited string ResultCode. The constructor sets only this enum, so the base
		/// string stays null when read through a CommonServiceResult reference.
		/// </summary>
		public new SpeechProfileServiceResultCodes ResultCode { get; set; }
		public Guid PendingVerificationID { get; set; }
		public string AdditionalInformation { get; set; }


		public SpeechProfilesResponse(CommonServiceResult commonServiceResult)
		{
			// A null source leaves the enum at its zero value, not UnknownError.
			if (commonServiceResult != null)
			{
				this.StatusCode = commonServiceResult.StatusCode;
				this.IncidentNumber = commonServiceResult.IncidentNumber;
				// Empty or unparsable codes become UnknownError. Enum.Parse is case-sensitive and
				// accepts numeric text, so "999" yields the value 999 even if no member has it.
				if (!string.IsNullOrEmpty(commonServiceResult.ResultCode))
				{
					try
					{
						this.ResultCode = (SpeechProfileServiceResultCodes)System.Enum.Parse(typeof(SpeechProfileServiceResultCodes), commonServiceResult.ResultCode);
					}
					catch
					{
						this.ResultCode = SpeechProfileServiceResultCodes.UnknownError;
					}
				}
				else
				{
					this.ResultCode = SpeechProfileServiceResultCodes.UnknownError;
				}
				this.ErrorInformation = commonServiceResult.ErrorInformation;
			}
		}
	}
}
