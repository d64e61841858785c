/*
 * Title bar visibility modes; Dynamic is 0, the default value.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [Guid("2F3FE7DA-5AFE-4B4F-A9A2-26F09B5B8669")]
    public enum TitleBarVisibility
    {
        Dynamic = 0,
        Visible = 1,
        Collapsed = 2
    }
}
