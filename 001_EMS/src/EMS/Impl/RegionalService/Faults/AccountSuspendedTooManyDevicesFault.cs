/*
 * Serializable fault contract with two data members: an integer AccountID and an
 * ExpirationInterval time span.
 */
using System;
using System.Runtime.Serialization;

namespace EMS.Impl.RegionalService.Faults
{
    [DataContract]
    public class AccountSuspendedTooManyDevicesFault
    {
        [DataMember]
        public int AccountID { get; set; }

        [DataMember]
        public TimeSpan ExpirationInterval { get; set; }
    }
}
