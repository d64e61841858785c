/*
 * Callback for one level value; ComVisible(false) hides it from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [ComVisible(false)]
    public delegate void LevelDelegate(Int32 level);
}
