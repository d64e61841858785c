/*
 * Options for Preload; Standard (0) is the only member.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [Guid("F1EA2122-9C21-42d7-8D30-C61C964976A2")]
    public enum PreloadOptions
    {
        Standard = 0
    }
}
