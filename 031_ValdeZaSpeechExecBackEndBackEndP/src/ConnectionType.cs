namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy
{
    /// <summary>
    /// Enumerating the backend connection types
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// Binary TCP connection type: BackendProxy-BackEnd (The Remoting BackendProxy uses Marshal by reference or Marshal by value based
        /// on the BackEnd type created locally or remotely)
        /// </summary>
        Tcp = 0,

        /// <summary>
        /// Http connection type: BackendProxy-BackEnd (Marshal by value is used to communicate with BackEnd over http connection)
        /// </summary>
        Http = 1
    }
}
