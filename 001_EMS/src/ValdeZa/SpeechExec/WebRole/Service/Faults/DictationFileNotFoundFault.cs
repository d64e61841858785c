using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// A file of the dictation is not on the server.
    /// </summary>
    [DataContract]
    public class DictationFileNotFoundFault : WebDriveServerBaseFault
    {
    }
}
