/*
 * Callback receiving an enAudioState; ComVisible(false) hides it from COM.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [ComVisible(false)]
    public delegate void StateDelegate(enAudioState enState);
}
