using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// An error the client cannot handle otherwise.
    /// </summary>
    [DataContract]
    public class UnexpectedFault : WebDriveServerBaseFault
    {
        [DataMember]
        public string Message { get; set; }
    }
}
