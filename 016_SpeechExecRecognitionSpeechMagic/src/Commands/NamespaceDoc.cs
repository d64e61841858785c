/*
 * Declares an empty internal class in this namespace, with no members or behaviour.
 */
using System.Runtime.CompilerServices;

namespace SpeechExec.Recognition.SpeechMagic.Commands
{
    internal class NamespaceDoc
    { }
}
