/*
 * Checks that RemotingContextData set on the client thread travels with a .NET Remoting call and
 * can be read on the server side. A second application domain hosts a TCP server channel and
 * registers LanguageService as a SingleCall object. The test's own domain registers a client
 * channel and calls through a proxy. The fixed port must be free. The finally block frees the call
 * context slot, unregisters the client channel and unloads the server domain.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using ValdeZa.SpeechExec.Core.Communication.Remoting;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class RemotingContextDataTests
    {
        private const int Port = 21301;

        /// <summary>Server object: answers with the language the caller sent along.</summary>
        public class LanguageService : MarshalByRefObject
        {
            public string GetCallerLanguage()
            {
                // Reads the session data attached to the incoming call. Null means the caller sent
                // none.
                RemotingContextData data = RemotingContextData.GetSessionData();
                return data == null ? null : data.LangId;
            }
        }

        /// <summary>Starts the server in its own application domain.</summary>
        public class ServerHost : MarshalByRefObject
        {
            public void Start(int port)
            {
                // The server channel listens on the loopback address only.
                var properties = new Hashtable { { "name", "server" }, { "port", port }, { "bindTo", "127.0.0.1" } };
                ChannelServices.RegisterChannel(new TcpServerChannel(properties, null), false);
                // SingleCall builds a new LanguageService for every call, so no state carries over
                // between the test's two calls.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(LanguageService), "LanguageService", WellKnownObjectMode.SingleCall);
            }
        }

        [Fact]
        public void SessionDataOfTheClientReachesTheServer()
        {
            // Because the server runs in its own domain, its call context is separate from the
            // test's, and only data carried by the call can reach it.
            AppDomain serverDomain = AppDomain.CreateDomain("server", null, AppDomain.CurrentDomain.SetupInformation);
            var clientChannel = new TcpClientChannel("client", null);
            try
            {
                ((ServerHost)serverDomain.CreateInstanceAndUnwrap(typeof(ServerHost).Assembly.FullName, typeof(ServerHost).FullName)).Start(Port);
                ChannelServices.RegisterChannel(clientChannel, false);
                var service = (LanguageService)Activator.GetObject(typeof(LanguageService), "tcp://127.0.0.1:" + Port + "/LanguageService");

                // Before any session data is set the server sees none. SetSessionData returns
                // true, and the next call carries "de-DE".
                Assert.Null(service.GetCallerLanguage());
                Assert.True(RemotingContextData.SetSessionData(new RemotingContextData("de-DE")));
                Assert.Equal("de-DE", service.GetCallerLanguage());
            }
            finally
            {
                // Freeing the named slot removes the session data from this thread's call context,
                // so no later call sends it along.
                CallContext.FreeNamedDataSlot(RemotingContextData.SessionDataName);
                ChannelServices.UnregisterChannel(clientChannel);
                AppDomain.Unload(serverDomain);
            }
        }
    }
}
