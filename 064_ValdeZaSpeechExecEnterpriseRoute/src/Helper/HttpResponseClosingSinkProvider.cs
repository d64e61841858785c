using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
    /// <summary>
    /// Sits between the client's binary formatter and the HTTP transport. Under Mono the formatter reads a response
    /// without closing it, so each call kept its connection, and once the two connections a client opens to a server
    /// were taken, the next call waited for one until it timed out. This sink reads each response whole and closes it.
    /// </summary>
    internal sealed class HttpResponseClosingSinkProvider : IClientChannelSinkProvider
    {
        public IClientChannelSinkProvider Next { get; set; }

        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            return new Sink(Next.CreateSink(channel, url, remoteChannelData));
        }

        private sealed class Sink : IClientChannelSink
        {
            internal Sink(IClientChannelSink next)
            {
                NextChannelSink = next;
            }

            public IClientChannelSink NextChannelSink { get; }

            public IDictionary Properties => null;

            public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
            {
                NextChannelSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out Stream response);
                responseStream = new MemoryStream();
                using (response)
                {
                    response.CopyTo(responseStream);
                }
                responseStream.Position = 0;
            }

            public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
            {
                NextChannelSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
            }

            public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
            {
                sinkStack.AsyncProcessResponse(headers, stream);
            }

            public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
            {
                return NextChannelSink.GetRequestStream(msg, headers);
            }
        }
    }
}
