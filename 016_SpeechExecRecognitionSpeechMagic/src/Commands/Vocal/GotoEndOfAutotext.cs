/*
 * Handles the GotoEndOfAutotext command by asking the session to move to the end of the autotext,
 * ignoring the semantic attributes. Its attribute leaves out AutotextEditor, so
 * GetVocalCommandState reports it disabled whenever the session type is AutotextEditor.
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
    [CommandDescription(VocalCommandId.GotoEndOfAutotext, CommandAvailability.RecorderCommandMode |
                                                          CommandAvailability.RecorderRecordingMode)]
    internal class GotoEndOfAutotext : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(GotoEndOfAutotext), nameof(Execute));
            session.GotoEndOfAutotext();
        }
    }
}
