/*
 * Handles the InsertAutotext command by inserting the autotext named in the recognition's "name"
 * attribute. It is allowed only in the two recorder modes, not in the autotext editor.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;

using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Interfaces;
using SpeechExec.Recognition.SpeechMagic.Session;

using SpeechMagic.Interop.SmIa;

using System.Linq;

namespace SpeechExec.Recognition.SpeechMagic.Commands.Vocal
{
    [CommandDescription(VocalCommandId.InsertAutotext, CommandAvailability.RecorderCommandMode |
                                                       CommandAvailability.RecorderRecordingMode)]
    internal class InsertAutotext : ICommandHandler
    {
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        {
            Trace.LogEnter(nameof(InsertAutotext), nameof(Execute));

            // Acts only when the session is a RecorderSession; for any other session the call does
            // nothing. When it does act, First throws if no "name" attribute is present.
            if (session is RecorderSession recorderSession)
            {
                var name = attributes.First(x => x.name == "name").value;
                recorderSession.InsertAutotext(name.ToString());
            }
        }
    }
}
