using System;

namespace ValdeZa.SpeechExec.DPM.Exceptions
{
    /// <summary>
    /// Exception for devices that cannot be found.
    /// </summary>
    public class DeviceNotFoundException : System.ApplicationException
    {
        /// <summary>
        /// Initialises the exception
        /// </summary>
        public DeviceNotFoundException()
            : base()
        {
        }

    }
}
