using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// The "TokenHeader" of the call is missing or cannot be read.
    /// </summary>
    [DataContract]
    public class AuthenticationHeaderCorruptFault : WebDriveServerBaseFault
    {
    }
}
