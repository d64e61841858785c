using System.Diagnostics;
using System.Linq;
using ValdeZa.SpeechExec.Core.Threading;
using ObjectFactory = ValdeZa.SpeechExec.Core.ObjectFactory;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Ends a Dragon NaturallySpeaking that runs before the recognizer is initialized (when the user allows it).
    /// </summary>
    public class DragonKillManager
    {
        /// <summary>A Dragon process (natspeak) runs.</summary>
        public bool DragonProcessRunning
        {
            get { return ObjectFactory.GetInstance<ProcessHelper>(true).CheckProcessExists(DragonWrapper.DRAGON_PROCESS_NAME); }
        }

        /// <summary>Every running Dragon process is in this user's session, so this program may end it.</summary>
        public bool CanKillDragonProcess
        {
            get
            {
                int sessionId = Process.GetCurrentProcess().SessionId;
                Process[] processes = Process.GetProcessesByName(DragonWrapper.DRAGON_PROCESS_NAME);
                bool ownSession = processes.All(p => p.SessionId == sessionId);
                foreach (Process process in processes)
                {
                    process.Dispose();
                }
                return ownSession;
            }
        }

        /// <summary>Ends the running Dragon processes (waiting the usual time for each); true when none is left.</summary>
        public bool KillRunningDragonProcesses()
        {
            Trace.LogEnter("DragonKillManager", "KillRunningDragonProcesses");
            return DragonWrapper.KillDragon(-1, false);
        }
    }
}
