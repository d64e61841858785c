using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// The dictation the client changed is gone from the server.
    /// </summary>
    [DataContract]
    public class DictationDeletedOnServerFault : WebDriveServerBaseFault
    {
    }
}
