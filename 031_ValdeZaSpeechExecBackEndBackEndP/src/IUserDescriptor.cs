using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy
{
	/// <summary>
	///     Descriptor of logged in user
	/// </summary>
	public interface IUserDescriptor
	{
		/// <summary>
		///     Username
		/// </summary>
		string UserName { get; }

		/// <summary>
		///     Role
		/// </summary>
		enWorklistUserRoleEnum Role { get; }
	}
}
