/*
 * Gives every SpeechMike button a distinct number from 0 to 19. The order of declaration differs
 * from numeric order: Button1 to Button6 take 0 to 5, but Button7 takes 19, the highest value,
 * after ScrollWheelButton at 18, so the next unused number is 20.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeButton
    {
    
                Button1            =  0,
                Button2            =  1,
                Button3            =  2,
                Button4            =  3,
                Button5            =  4,
                Button6            =  5,
                Button7            =  19,
                ButtonUnderneath1  =  6,
                ButtonUnderneath2  =  7,
                FourPositionSwitch1 =  8,
                FourPositionSwitch2 =  9,
                FourPositionSwitch3 = 10,
                FourPositionSwitch4 = 11,
                FunctionButton1    = 12,
                FunctionButton2    = 13,
                FunctionButton3    = 14,
                FunctionButton4    = 15,
                MouseButtonLeft    = 16,
                MouseButtonRight   = 17,
                ScrollWheelButton  = 18
    }
}
