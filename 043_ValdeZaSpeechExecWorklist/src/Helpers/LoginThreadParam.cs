/*
 * Parameter object for a login run; it adds nothing to the thread-parameter base class.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class LoginThreadParam : ThreadParamBase
	{
		public LoginThreadParam()
		{
		}
	}
}
