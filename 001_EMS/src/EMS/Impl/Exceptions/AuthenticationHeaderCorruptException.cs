/*
 * Signals a corrupt authentication header and carries a fault code string; the base message stays
 * the default.
 */
using System;
using SELive.SELiveBroker.Service.Faults;

namespace EMS.Impl.Exceptions
{ 
    public class AuthenticationHeaderCorruptException : ApplicationException
    {
        public string FaultCode { get; private set; }

        public AuthenticationHeaderCorruptException(string faultCode) { FaultCode = faultCode; }        
    }
}
