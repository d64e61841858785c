/*
 * Empty WCF fault contract; its type alone tells the client that no suitable service was found.
 */
using System.Runtime.Serialization;

namespace SELive.SELiveBroker.Service.Faults
{
    [DataContract]
    public class NoSuitableServiceFoundFault
    {
        /// <summary>
        /// Constructs a default instance of the class.
        /// </summary>
        public NoSuitableServiceFoundFault() { }
    }
}
