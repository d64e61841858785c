/*
 * Callback receiving an enUIControlEvent; ComVisible(false) hides it from COM.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [ComVisible(false)]
    public delegate void UIControlDelegate(enUIControlEvent eventType);
}
