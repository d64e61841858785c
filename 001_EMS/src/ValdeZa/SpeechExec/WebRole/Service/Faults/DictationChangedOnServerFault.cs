using System;
using System.Runtime.Serialization;
using SpExec.WebDrive.WebRole.Service;
using SpExec.WebDrive.WebRole.Service.Faults;

namespace ValdeZa.SpeechExec.WebRole.Service.Faults
{
    /// <summary>
    /// The dictation changed on the server since the client read it: what to download and what to delete.
    /// </summary>
    [DataContract]
    public class DictationChangedOnServerFault : WebDriveServerBaseFault
    {
        [DataMember]
        public Guid DictationId { get; set; }

        [DataMember]
        public Guid FolderId { get; set; }

        [DataMember]
        public WebDriveFileInfoWithHash[] FilesChangedOnServer { get; set; }

        [DataMember]
        public WebDriveFileInfoWithHash[] FilesDeletedOnServer { get; set; }
    }
}
