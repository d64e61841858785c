/*
 * Four int fields kept in their declared order by sequential layout, so the struct matches the
 * native memory layout when marshalled.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Recognition.WordProcessing
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TernPicture
    {
        public int Line;
        public int Col;
        public int Length;
        public int RealPos;
    }
}
