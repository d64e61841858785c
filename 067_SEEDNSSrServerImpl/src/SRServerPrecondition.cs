using System;

namespace SEEDNSSrServerImpl
{
    /// <summary>One start-up check of the SR server: its name, outcome, the exception that failed it and when it ran.</summary>
    public class SRServerPrecondition
    {
        public SRServerPrecondition(string name, PreconditionStatus status, Exception exception = null)
        {
            Name = name;
            Status = status;
            Exception = exception;
        }

        public string Name { get; }
        public PreconditionStatus Status { get; }
        public Exception Exception { get; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
