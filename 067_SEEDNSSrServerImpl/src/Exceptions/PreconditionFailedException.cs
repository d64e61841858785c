/*
 * An exception type with only a parameterless constructor and no members of its own.
 */
using System;

namespace SEEDNSSrServerImpl.Exceptions
{
    public class PreconditionFailedException: Exception
    {
        public PreconditionFailedException()
        {
        }
    }
}
