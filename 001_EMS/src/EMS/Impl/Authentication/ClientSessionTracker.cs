using System;
using System.Collections.Generic;

namespace EMS.Impl.Authentication
{
    /// <summary>
    /// One device of a user and when it last called the service (UTC).
    /// </summary>
    public class ClientSession
    {
        public string UserName { get; set; }
        public string DeviceIdentifier { get; set; }
        public DateTime LastWriteTime { get; set; }
    }

    /// <summary>
    /// The devices that called the service, kept for the service's lifetime (one instance through
    /// ObjectFactory); Defender limits the devices per user with it.
    /// </summary>
    public class ClientSessionTracker
    {
        public List<ClientSession> ClientSessions { get; } = new List<ClientSession>();
    }
}
