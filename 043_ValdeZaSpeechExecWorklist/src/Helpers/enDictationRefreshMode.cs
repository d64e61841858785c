/*
 * Dictation refresh strategy: REFRESH_ONE_BY_ONE is 0 and REFRESH_WHEN_ALL_COPIED is 1.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal enum enDictationRefreshMode
    {
        REFRESH_ONE_BY_ONE,
        REFRESH_WHEN_ALL_COPIED
    }
}
