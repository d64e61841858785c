using System.ServiceModel;
using SpExec.WebDrive.Client.Broker;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>The login at the broker (SELiveBroker.svc at the server address of the client settings).</summary>
    public class AzureController
    {
        public const string CLIENT_VERSION = "6.0";

        /// <summary>The subscriptions of the user; a refused login comes back as the broker's fault.</summary>
        public SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role)
        {
            var factory = new ChannelFactory<ISELiveBroker>(new BasicHttpBinding(), ClientSettings.ServerAddress + "SELiveBroker.svc");
            try
            {
                return factory.CreateChannel().GetAssociatedSubscriptionList(email, password, role, CLIENT_VERSION);
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
