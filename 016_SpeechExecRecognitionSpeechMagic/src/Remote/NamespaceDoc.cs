/*
 * Declares an empty internal class in the namespace that holds the remote clients.
 */
namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    internal class NamespaceDoc
    {
    }
}
