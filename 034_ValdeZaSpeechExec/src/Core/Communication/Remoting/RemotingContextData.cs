using System;
using System.Runtime.Remoting.Messaging;

namespace ValdeZa.SpeechExec.Core.Communication.Remoting
{
    /// <summary>
    /// Class to store application information which can be send along with a remote call
    /// </summary>
    [Serializable()]
    public class RemotingContextData : ILogicalThreadAffinative
    {
        /// <summary>
        /// Constructor of the remoting context data
        ///</summary>
        /// <param name="langid">Language used in the calling machine</param>
        public RemotingContextData(string langid)
        {
            // The constructor is traced at debug level with the language id as its only argument.
            Trace.LogEnter("RemotingContextData", "RemotingContextData", "{0}", langid);
            m_langId = langid;
        }

        private const string m_sessionDataName = "SessionData";
        /// <summary>
        /// Public field alongside the read-only LangId property, so callers can still change the
        /// value after construction.
        /// </summary>
        public string m_langId;

        public static string SessionDataName
        {
            get
            {
                return m_sessionDataName;
            }
        }

        /// <summary>
        /// Language id to be used at the remote machine
        /// </summary>
        public string LangId
        {
            get
            {
                return m_langId;
            }
        }

        /// <summary>
        /// Sets the context data to be sent along with a remote call
        /// </summary>
        /// <param name="data">The context data (i.e. Language id)</param>
        /// <returns>Whether the data is set successfully</returns>
        public static bool SetSessionData(RemotingContextData data)
        {
            Trace.LogEnter("RemotingContextData", "SetSessionData");

            try
            {
                // Because the type implements ILogicalThreadAffinative, .NET Remoting sends this
                // CallContext slot along with outgoing remote calls; without that interface the
                // data would stay local.
                System.Runtime.Remoting.Messaging.CallContext.SetData(m_sessionDataName, data);
                // Returns false instead of throwing, so callers must check the result to know the
                // language id will travel.
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Retrieves the context data sent along with a remote call
        /// </summary>
        /// <returns>The context data (i.e. Language id)</returns>
        public static RemotingContextData GetSessionData()
        {
            Trace.LogEnter("RemotingContextData", "GetSessionData");

            try
            {
                RemotingContextData retData;
                // Returns null when no data was set under this name; if a different type was
                // stored, the cast throws, the error is logged and null is returned.
                retData = (RemotingContextData)System.Runtime.Remoting.Messaging.CallContext.GetData(m_sessionDataName);
                return retData;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return null;
            }
        }
    }
}
