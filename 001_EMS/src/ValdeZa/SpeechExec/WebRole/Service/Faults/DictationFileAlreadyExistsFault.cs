using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// A new dictation has the name of one on the server.
    /// </summary>
    [DataContract]
    public class DictationFileAlreadyExistsFault : WebDriveServerBaseFault
    {
        [DataMember]
        public bool IsServerSideCopy { get; set; }
    }
}
