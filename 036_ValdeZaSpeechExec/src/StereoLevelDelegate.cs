/*
 * Callback for left and right levels; ComVisible(false) hides it from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [ComVisible(false)]
    public delegate void StereoLevelDelegate(Int32 left, Int32 right);
}
