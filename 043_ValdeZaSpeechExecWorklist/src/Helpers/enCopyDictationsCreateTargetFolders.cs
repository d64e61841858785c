/*
 * Yes/no switch for creating target folders while copying dictations; NO is 0 and YES is 1.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal enum enCopyDictationsCreateTargetFolders
    {
        NO,
        YES
    }
}
