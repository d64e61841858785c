/*
 * File operation prompt answers; CANCEL is 0, and YES through NO_ALL follow as 1 to 4.
 */
namespace ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs
{
    internal enum enFileOpDialogResult
    {
        CANCEL = 0,
        YES,
        YES_ALL,
        NO,
        NO_ALL
    }
}
