// Stand-in for the SpeechExec Enterprise statistics server (a back-end server not in this tree, reached by the
// Dictation Statistics module 045 over .NET remoting): it serves IStatistics2 as "StatisticsInterface.rem" on a TCP
// port of 127.0.0.1 and computes every report from dictation records kept in a text file (DictationRecords.cs),
// in place of the database the real server queries.
//
//   SpeechExec.StatisticsServer.exe <records file> [port]      (port default: Constants.StatisticsServerTcpPort)
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;

namespace SpeechExec.StatisticsServer
{
    public static class Program
    {
        public const string ObjectUri = "StatisticsInterface.rem";

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SpeechExec.StatisticsServer.exe <records file> [port]");
                return 2;
            }
            if (!File.Exists(args[0]))
            {
                DictationRecord.Write(args[0], new DictationRecord[0]);
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : Constants.StatisticsServerTcpPort;
            Start(args[0], port);
            Console.WriteLine("Statistics server on tcp://127.0.0.1:{0}/{1}, records in {2}", port, ObjectUri, Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Serves the records file on 127.0.0.1:port; the channel is returned so that it can be unregistered.</summary>
        public static TcpServerChannel Start(string recordsFile, int port)
        {
            IDictionary properties = new Hashtable { { "name", "SpExecStatisticsServer" + port }, { "port", port }, { "bindTo", "127.0.0.1" } };
            var formatter = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var channel = new TcpServerChannel(properties, formatter);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(new StatisticsService(recordsFile), ObjectUri, typeof(IStatistics2));
            return channel;
        }
    }
}
