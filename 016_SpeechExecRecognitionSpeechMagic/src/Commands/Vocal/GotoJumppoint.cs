/*
 * Handles the GotoJumppoint command by passing the spoken jump point name from the recognition's
 * semantic attributes to the session. It is allowed in the autotext editor and in both recorder
 * modes.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;

using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Interfaces;

using SpeechMagic.Interop.SmIa;

using System.Linq;

namespace SpeechExec.Recognition.SpeechMagic.Commands.Vocal
{
    [CommandDescription(VocalCommandId.GotoJumppoint, CommandAvailability.AutotextEditor |
                                                      CommandAvailability.RecorderCommandMode |
                                                      CommandAvailability.RecorderRecordingMode)]
    internal class GotoJumppoint : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(GotoJumppoint), nameof(Execute));
            // First throws when the recognition carries no "name" attribute. Otherwise the string
            // form of its value becomes the jump point name.
            var name = attributes.First(x => x.name == "name").value;
            session.GotoJumpPoint(name.ToString());
        }
    }
}
