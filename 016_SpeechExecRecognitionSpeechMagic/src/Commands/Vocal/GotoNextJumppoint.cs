/*
 * Handles the GotoNextJumppoint command by asking the session to move to the next jump point,
 * without reading any semantic attributes. Its attribute allows it in the autotext editor and in
 * both recorder modes, as checked by GetVocalCommandState.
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
    [CommandDescription(VocalCommandId.GotoNextJumppoint, CommandAvailability.AutotextEditor |
                                                          CommandAvailability.RecorderCommandMode |
                                                          CommandAvailability.RecorderRecordingMode)]
    internal class GotoNextJumppoint : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(GotoNextJumppoint), nameof(Execute));
            session.GotoNextJumpPoint();
        }
    }
}
