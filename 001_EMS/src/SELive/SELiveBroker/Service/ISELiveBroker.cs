using System.ServiceModel;
using SELive.SELiveBroker.Service.Faults;

namespace SELive.SELiveBroker.Service
{
    /// <summary>
    /// The broker a mobile client logs in at: it lists the subscriptions (regional services) of the user.
    /// </summary>
    [ServiceContract]
    public interface ISELiveBroker
    {
        [OperationContract]
        [FaultContract(typeof(AuthenticationFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        [FaultContract(typeof(UnexpectedFault))]
        SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role, string clientVersion);
    }
}
