/*
 * Signals an expired trial period. The three constructors differ only in the message and the
 * optional inner exception. Each one calls Init, so the error code is always
 * SPX_E_TRIAL_PERIOD_EXPIRED, whatever code an inner exception carries.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	using System;
	using System.Runtime.InteropServices;

	//---------------------------------------------------------------------
	/// <summary>
	/// The Trial Period is experied.
	/// </summary>
	[ComVisible(false)]
	public class ExTrialPeriodExpired : ExecBaseException
	{
		//---------------------------------------------------------------------
		// construction
		public ExTrialPeriodExpired()
		: base("ExTrialPeriodExpired")
		{
			this.Init();
		}

		public ExTrialPeriodExpired(string message) : base(message)
		{
			this.Init();
		}

		public ExTrialPeriodExpired(string message, Exception innerException) : base(message, innerException)
		{
			this.Init();
		}

		private void Init()
		{
			this.SetErrorCode(_HResults.SPX_E_TRIAL_PERIOD_EXPIRED);
		}
	}
}
