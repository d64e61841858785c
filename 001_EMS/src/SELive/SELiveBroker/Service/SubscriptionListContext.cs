/*
 * Defines the data contracts the broker sends back for a subscription-list request. The list holds
 * one context per subscription, and each context has its id, name, suspension flag, region,
 * regional service URL and session info. AccountContextComparer lets collections treat two
 * contexts as the same subscription when their ids match.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SELive.SELiveBroker.Service
{
    /// <summary>
    /// This whole class is a DTO.
    /// </summary>
    [DataContract]
    public class SubscriptionListContext
    {
        /// <summary>
        /// Contains a list of subscription and the regional service-id for that subscription associated to the given user.
        /// </summary>
        [DataMember]
        public SubscriptionContext[] AssociatedSubscriptions { get; set; }
    }

    /// <summary>
    /// This whole class is a DTO.
    /// </summary>
    [DataContract]
    public class SubscriptionContext
    {
        /// <summary>
        /// Id of the subscription itself.
        /// </summary>
        [DataMember]
        public int SubscriptionId { get; set; }

        /// <summary>
        /// Name of the subscription
        /// </summary>
        [DataMember]
        public string SubscriptionName { get; set; }

        /// <summary>
        /// True if the subscription is suspended, otherwise false.
        /// </summary>
        [DataMember]
        public bool IsSuspended { get; set; }

        /// <summary>
        /// The geographic region where the user resides (NOT the regional service!)- this value is used only to display required information 
        /// to the notary.  The subscription needs to be checked as to whether it is already suspended before communication with it is even attempted.
        /// </summary>
        [DataMember]
        public int RegionId { get; set; }

        /// <summary>
        /// The base URL of the regional service which is aware of the subscription to which the user has access.
        /// </summary>
        [DataMember]
        public string RegionalServiceBaseUrl { get; set; }

        /// <summary>
        /// All data required for communicating with SpeechExecRegionalService: SessionInfo and metadata
        /// </summary>
        [DataMember]
        public string SessionInfo { get; set; }
    }

    /// <summary>
    /// Lets LINQ Distinct, HashSet or dictionaries collapse contexts that share a SubscriptionId,
    /// whatever their other fields hold.
    /// </summary>
    public class AccountContextComparer : IEqualityComparer<SubscriptionContext>
    {
        public bool Equals(SubscriptionContext x, SubscriptionContext y)
        {
            // Only SubscriptionId is compared, so two contexts with id 7 but different names are
            // equal. Both arguments are dereferenced, so neither may be null.
            return (x.SubscriptionId == y.SubscriptionId);
        }

        public int GetHashCode(SubscriptionContext obj)
        {
            // Hashes the decimal text of the id, so 7 becomes "7". Equal ids therefore always give
            // equal hashes, as Equals requires.
            return string.Format("{0}", obj.SubscriptionId).GetHashCode();
        }
    }
}
