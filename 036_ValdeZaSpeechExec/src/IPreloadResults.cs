using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Result of ISpeechExecDictation.Preload; PreloadResults carries no members yet.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPreloadResults
    {
    }
}
