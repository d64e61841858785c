/*
 * WCF fault contract for unexpected errors, with an optional Message for detail that stays null
 * unless a caller sets it.
 */
using System.Runtime.Serialization;

namespace SELive.SELiveBroker.Service.Faults
{
    [DataContract]
    public class UnexpectedFault
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public UnexpectedFault() { }

        /// <summary>
        /// Optional additional information about what may have gone wrong.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}
