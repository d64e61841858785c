using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Licensing
{
    /// <summary>
    /// Sets license server information: server name and port. 
    /// </summary>
    [Serializable]
    public sealed class LicenseSettings
    {
        /// <summary>
        /// Address and port are fixed at construction; only the error fields can change afterwards.
        /// </summary>
        private string m_serverAddress;
        private int m_serverPort;
        /// <summary>
        /// The error fields are set by callers after construction to carry a failure along with the
        /// settings; they start as null.
        /// </summary>
        private string m_errorMessage;
        /// <summary>
        /// The class is marked Serializable, so a stored exception must itself be serializable for
        /// the object to serialize.
        /// </summary>
        private Exception m_errorException;

        /// <summary>
        /// Constructor of license settings class
        /// </summary>
        /// <param name="serverAddress">License server name</param>
        /// <param name="port">License server port</param>
        public LicenseSettings(string serverAddress, int port)
        {
            Trace.LogEnter("LicenseSettings", "LicenseSettings", "{0}, {1}", new object[] { serverAddress, port });
            m_serverAddress = serverAddress;
            m_serverPort = port;
        }

        /// <summary>
        /// License server name
        /// </summary>
        public string ServerAddress
        {
            get
            {
                return m_serverAddress;
            }
        }

        /// <summary>
        /// License server port number
        /// </summary>
        public int ServerPort
        {
            get
            {
                return m_serverPort;
            }
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage
        {
            get { return m_errorMessage; }
            set { m_errorMessage = value; }
        }

        /// <summary>
        /// Error exception
        /// </summary>
        public Exception ErrorException
        {
            get { return m_errorException; }
            set { m_errorException = value; }
        }

    }
}
