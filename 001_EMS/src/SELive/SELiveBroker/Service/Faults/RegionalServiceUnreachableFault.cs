/*
 * Empty WCF fault contract; its type alone tells the client that the regional service was
 * unreachable.
 */
using System.Runtime.Serialization;

namespace SELive.SELiveBroker.Service.Faults
{
    [DataContract]
    public class RegionalServiceUnreachableFault
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RegionalServiceUnreachableFault() { }
    }
}
