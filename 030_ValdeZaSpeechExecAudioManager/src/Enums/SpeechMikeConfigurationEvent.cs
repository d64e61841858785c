/*
 * Lists the actions a SpeechMike control can be set to trigger, with NoEvent at 0 and the rest
 * numbered 1 to 16 in order. The mouse button names also appear in SpeechMikeButton, but with
 * different numbers.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeConfigurationEvent
    {
        NoEvent           =  0,
    
        Record            =  1,
        Stop              =  2,
        Play              =  3,
        FastForward       =  4,
        FastRewind        =  5,
        EOL               =  6,
        Insert            =  7,
        Instruction       =  8,
        Command           =  9,
        Function1         = 10,
        Function2         = 11,
        Function3         = 12,
        Function4         = 13,
        MouseButtonLeft   = 14,
        MouseButtonRight  = 15,
        ScrollWheelButton = 16
    }
}
