/*
 * Declares the two WCF calls that read whether the transcription service and NdevSr are enabled
 * for the account, and the data contracts their replies arrive in.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace SpExec.WebDrive.Client.RegionalService
{
    /// <summary>The client side of the account settings calls of the regional service (001's ISELiveService).</summary>
    [ServiceContract(Name = "ISELiveService")]
    public interface ISELiveService
    {
        [OperationContract]
        TranscriptionServiceAccountSettingsContext GetTranscriptionServiceAccountSettings();

        [OperationContract]
        NdevSrSettingsContext GetNdevSrSettings();
    }

    /// <summary>
    /// The explicit namespace has to match the service's contract for the replies to deserialize
    /// into these types.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SpExec.WebDrive.WebRole.Service")]
    public class TranscriptionServiceAccountSettingsContext
    {
        [DataMember]
        public bool IsTranscriptionServiceEnabled { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SpExec.WebDrive.WebRole.Service")]
    public class NdevSrSettingsContext
    {
        [DataMember]
        public bool IsNdevSrEnabled { get; set; }
    }
}
