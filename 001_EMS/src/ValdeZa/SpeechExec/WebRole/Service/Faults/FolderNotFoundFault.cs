using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// The user's folder on the server cannot be found or made.
    /// </summary>
    [DataContract]
    public class FolderNotFoundFault : WebDriveServerBaseFault
    {
    }
}
