using System.Collections.Generic;
using System.Text;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Splits a command line into its arguments as Windows does: white space separates them, double
    /// quotes group white space into one argument and are dropped, and \" is a literal quote.
    /// </summary>
    public static class CommandLineParser
    {
        public static string[] SplitCommandLine(string commandLine)
        {
            var args = new List<string>();
            var current = new StringBuilder();
            bool inQuotes = false, hasArg = false;
            string line = commandLine ?? "";
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\\' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    current.Append('"');
                    hasArg = true;
                    i++;
                }
                else if (c == '"')
                {
                    inQuotes = !inQuotes;
                    hasArg = true;
                }
                else if (char.IsWhiteSpace(c) && !inQuotes)
                {
                    if (hasArg)
                    {
                        args.Add(current.ToString());
                        current.Clear();
                        hasArg = false;
                    }
                }
                else
                {
                    current.Append(c);
                    hasArg = true;
                }
            }
            if (hasArg)
            {
                args.Add(current.ToString());
            }
            return args.ToArray();
        }
    }
}
