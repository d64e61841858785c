/*
 * Handles the GotoEndOfJumppoint command by asking the session to move to the end of the jump
 * point, ignoring the semantic attributes. Its attribute allows it in the autotext editor and in
 * both recorder modes, which GetVocalCommandState checks before the command is offered as enabled.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;

using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Interfaces;

using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Commands.Vocal
{
    [CommandDescription(VocalCommandId.GotoEndOfJumppoint, CommandAvailability.AutotextEditor |
                                                           CommandAvailability.RecorderCommandMode |
                                                           CommandAvailability.RecorderRecordingMode)]
    internal class GotoEndOfJumppoint : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(GotoEndOfJumppoint), nameof(Execute));
            session.GotoEndOfJumpPoint();
        }
    }
}
