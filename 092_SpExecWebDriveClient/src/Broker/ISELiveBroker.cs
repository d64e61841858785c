using System.Runtime.Serialization;
using System.ServiceModel;

namespace SpExec.WebDrive.Client.Broker
{
    /// <summary>The client side of the broker's contract (001's SELive.SELiveBroker.Service.ISELiveBroker).</summary>
    [ServiceContract(Name = "ISELiveBroker")]
    public interface ISELiveBroker
    {
        [OperationContract]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role, string clientVersion);
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SELive.SELiveBroker.Service.Faults")]
    public class NoSuitableServiceFoundFault
    {
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SELive.SELiveBroker.Service")]
    public class SubscriptionListContext
    {
        [DataMember]
        public SubscriptionContext[] AssociatedSubscriptions { get; set; }
    }

    /// <summary>
    /// A subscription of the user. The desktop licence members are sent only by services that know desktop
    /// clients; from others they keep their defaults (no desktop subscription).
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SELive.SELiveBroker.Service")]
    public class SubscriptionContext
    {
        [DataMember]
        public int SubscriptionId { get; set; }

        [DataMember]
        public string SubscriptionName { get; set; }

        [DataMember]
        public string RegionalServiceBaseUrl { get; set; }

        [DataMember]
        public bool IsSpeechExecProSubscriptionUser { get; set; }

        [DataMember]
        public System.DateTime? OfflineAllowedUntilDateTimeUtc { get; set; }

        [DataMember]
        public int ClientPingIntervalMinutes { get; set; }
    }
}
