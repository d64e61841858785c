/*
 * Reports whether the current session is a remote one by asking User32's GetSystemMetrics for the
 * remote-session metric.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.AudioManager.Interfaces;

namespace ValdeZa.SpeechExec.AudioManager
{
   public class EMAdminWinApiFunctionality : ISmAudioFunctionality
   {
      public bool IsRunningInTerminalServices
      {
         get
         {
            // Any nonzero metric counts as remote, and zero means a local session.
            return GetSystemMetrics(SM_REMOTESESSION) != 0;
         }
      }

      [DllImport("User32.dll", CharSet = CharSet.Auto)]

      public static extern int GetSystemMetrics(int nIndex);
      public const int SM_REMOTESESSION = 0X1000;
   }
}
