using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Interfaces
{
    /// <summary>
    /// Runs one or more vocal commands, named by its CommandDescription attributes, on a session.
    /// </summary>
    internal interface ICommandHandler
    {
        void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes);
    }
}
