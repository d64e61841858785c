/*
 * Handles the GotoBeginningOfJumppoint command by asking the session to move to the beginning of
 * the jump point, without reading any semantic attributes. Its attribute allows it in the autotext
 * editor and in both recorder modes, and GetVocalCommandState reads this to decide when the
 * command is enabled.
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
    [CommandDescription(VocalCommandId.GotoBeginningOfJumppoint, CommandAvailability.AutotextEditor |
                                                                 CommandAvailability.RecorderCommandMode |
                                                                 CommandAvailability.RecorderRecordingMode)]
    internal class GotoBeginningOfJumppoint : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(GotoBeginningOfJumppoint), nameof(Execute));
            session.GotoBeginningOfJumpPoint();
        }
    }
}
