/*
 * Handles the UndoScratchThat command by calling UndoScratchThat on the session when it is a
 * recorder session; otherwise it does nothing. It is declared for recorder recording mode only, so
 * it is disabled while the command recognizer is active.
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
    [CommandDescription(VocalCommandId.UndoScratchThat, CommandAvailability.RecorderRecordingMode)]
    internal class UndoScratchThat : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(UndoScratchThat), nameof(Execute));

            if (session is IRecorderSession recorderSession)
            {
                recorderSession.UndoScratchThat();
            }
        }
    }
}
