using SpeechExec.Recognition.Common.Data.SpeechMagic;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace SpeechExec.Recognition.Common.Functionality.SpeechMagic
{
	/// <summary>
	/// Asks for the users known to the servers (or the cached answer); the result is the user
	/// information and the ConTexts available.
	/// </summary>
	public abstract class GetAllUserInformationsArgsBase : SpeechMagicArgs
	{
		protected GetAllUserInformationsArgsBase(bool isCachedInfoRequested, ICancelableCallback cancelableCallback)
		{
			this.IsCachedInfoRequested = isCachedInfoRequested;
			this.CancelableCallback = cancelableCallback;
		}

		public bool IsCachedInfoRequested { get; private set; }

		public ICancelableCallback CancelableCallback { get; private set; }

		/// <summary>
		/// Only this user is asked for when set (a client locked to one user).
		/// </summary>
		public string UserNameFilter { get; protected set; }

		public UserInfo[] UserInformation { get; set; }

		public Context[] AvailableContexts { get; set; }
	}

	public class GetAllUserInformationsForClientArgs : GetAllUserInformationsArgsBase
	{
		public GetAllUserInformationsForClientArgs(bool isCachedInfoRequested, string lockedUserName, ICancelableCallback cancelableCallback)
			: base(isCachedInfoRequested, cancelableCallback)
		{
			this.UserNameFilter = lockedUserName;
		}
	}

	public class GetAllUserInformationsForAdminArgs : GetAllUserInformationsArgsBase
	{
		public GetAllUserInformationsForAdminArgs(bool isCachedInfoRequested, ICancelableCallback cancelableCallback)
			: base(isCachedInfoRequested, cancelableCallback)
		{
		}
	}
}
