// Stand-in for the SpeechMagic servers and local caches: each server is a folder under one root
// (SPEECHMAGIC_STANDIN_ROOT, else <temp>/SpeechMagicStandIn/Servers/<host_port>), a cache is the folder the caller gives.
// A user is Users/<name>/user.ini (version, contexts, channels, trained channels); a ConText is Contexts/<name>.ctx.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SpeechMagic
{
    public static class StandInStore
    {
        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SPEECHMAGIC_STANDIN_ROOT");
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "SpeechMagicStandIn") : root;
            }
        }

        /// <summary>The folder of a server given as "host[:port]".</summary>
        public static string ServerFolder(string server)
        {
            return Path.Combine(Root, "Servers", server.Trim().Replace(':', '_').Replace('/', '_').Replace('\\', '_'));
        }

        internal static string UserFile(string folder, string userName)
        {
            return Path.Combine(folder, "Users", userName, "user.ini");
        }

        internal static string ContextFile(string folder, string context)
        {
            return Path.Combine(folder, "Contexts", context + ".ctx");
        }

        internal static Dictionary<string, string> ReadIni(string file)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
            }
            return values;
        }

        internal static void WriteIni(string file, Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(x => x.Key + "=" + x.Value).ToArray());
        }

        internal static string[] List(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value)
                ? value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray()
                : new string[0];
        }

        /// <summary>Creates a user on a server (for set-up and tests).</summary>
        public static void AddUser(string server, string userName, int version, string[] contexts, string[] inputChannels)
        {
            WriteIni(UserFile(ServerFolder(server), userName), new Dictionary<string, string>
            {
                { "version", version.ToString() },
                { "contexts", string.Join(",", contexts) },
                { "channels", string.Join(",", inputChannels) },
                { "trained", "" },
            });
        }

        /// <summary>Creates a ConText on a server (for set-up and tests).</summary>
        public static void AddContext(string server, string context, string language, string[] words)
        {
            WriteIni(ContextFile(ServerFolder(server), context), new Dictionary<string, string>
            {
                { "language", language },
                { "words", string.Join(",", words) },
            });
        }
    }
}
