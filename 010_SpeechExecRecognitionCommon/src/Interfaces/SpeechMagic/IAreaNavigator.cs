/*
 * Moves the editing position between jump points, matching the Goto* aliases of VocalCommandId.
 */
namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IAreaNavigator
	{
		void GotoPreviousJumpPoint();

		void GotoNextJumpPoint();

		void GotoJumpPoint(string name);

		void GotoBeginningOfJumpPoint();

		void GotoEndOfJumpPoint();

		void GotoEndOfAutotext();
	}
}
