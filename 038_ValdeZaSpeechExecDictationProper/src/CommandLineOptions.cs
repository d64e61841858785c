/*
 * Splits a command line into arguments and sorts them into keyword switches with values and plain
 * positional parameters, which later queries read. The constructor does all the parsing at once,
 * so every getter only reads the dictionary and list filled there. Only the shortcut switch, and a
 * log file name that follows it, become keywords. Every other argument becomes a parameter, kept
 * in command-line order.
 */
namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool
{
    using ValdeZa.SpeechExec.Common.Utility;
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Text;

    public class CommandLineOptions
    {
        /// <summary>
        /// Maps keyword name to value. StringDictionary stores keys in lower case, so lookups
        /// ignore case and getAllKeywords returns lower-cased names.
        /// </summary>
        private readonly StringDictionary m_keywordDictionary;
        /// <summary>
        /// Positional arguments, in the order they appear on the command line.
        /// </summary>
        private readonly ArrayList m_paramList;

        public CommandLineOptions(string commandLine)
        {
            Trace.LogDebug("CommandLineOptions::CommandLineOptions(..)");
            this.m_keywordDictionary = new StringDictionary();
            this.m_paramList = new ArrayList();
            this.ParseCommandLineOptions(commandLine);
        }

        /// <summary>
        /// Add throws ArgumentException if the key is already present, so a repeated shortcut
        /// switch makes the constructor throw.
        /// </summary>
        private void addKeyword(string keyword, string value)
        {
            Trace.LogDebug("CommandLineOptions::addKeyword({0},{1})", new object[] { keyword, value });
            this.m_keywordDictionary.Add(keyword, value);
        }

        /// <summary>
        /// Copies the keys in the dictionary's enumeration order, which is not guaranteed to match
        /// the command line.
        /// </summary>
        public string[] getAllKeywords()
        {
            Trace.LogDebug("CommandLineOptions::getAllKeywords()");
            string[] keywords = new string[this.m_keywordDictionary.Count];
            int index = 0;
            foreach (string keyword in this.m_keywordDictionary.Keys)
            {
                keywords[index] = keyword;
                index++;
            }
            return keywords;
        }

        public string[] getParameters()
        {
            Trace.LogDebug("CommandLineOptions::getParameters()");
            return (string[]) this.m_paramList.ToArray(typeof(string));
        }

        /// <summary>
        /// Returns an empty string both for an absent keyword and for one stored with an empty
        /// value, as the shortcut switch is when nothing follows it; use isKeywordPresent to tell
        /// the two apart.
        /// </summary>
        public string getValueOfKeyword(string keyword)
        {
            Trace.LogDebug("CommandLineOptions::getValueOfKeyword({0})", new object[] { keyword });
            if (this.isKeywordPresent(keyword))
            {
                return this.m_keywordDictionary[keyword];
            }
            return "";
        }

        public bool isKeywordPresent(string keyword)
        {
            Trace.LogDebug("CommandLineOptions::isKeywordPresent({0})", new object[] { keyword });
            return this.m_keywordDictionary.ContainsKey(keyword);
        }

        /// <summary>
        /// After the shortcut switch, the next argument is taken as its value, unless it is the
        /// LogFileName switch, which then takes the argument after it.
        /// </summary>
        private void ParseCommandLineOptions(string commandLine)
        {
            Trace.LogDebug("CommandLineOptions::ParseCommandLineOptions({0})", new object[] { commandLine });
            Trace.LogDebug("Get command line arguments");
            string[] arrstr = CommandLineParser.SplitCommandLine(commandLine);
            Trace.LogDebug("Received {0} arguments", arrstr.Length.ToString());
            // Holds the switch still waiting for its value, or null when the next argument is free
            // to be a parameter.
            string str = null;
            for (int i = 0; i < arrstr.Length; i++)
            {
                char[] chArray1 = new char[] { '/' };
                // The shortcut switch is added right away with an empty value; a value that follows
                // it replaces that empty value.
                if (arrstr[i].TrimStart(chArray1).ToUpper() == "DICTPROPCONFIGSHORTCUT")
                {
                    str = "DictPropConfigShortcut";
                    this.addKeyword(str, "");
                    Trace.LogDebug(" ... {0} ... (no parameter)", str);
                }
                else if (str != null)
                {
                    char[] chArray = new char[] { '/' };
                    // The log file name switch is recognised only right after the shortcut switch;
                    // anywhere else it falls through to the parameter list. Example:
                    // /DictPropConfigShortcut /LogFileName a.log b.xml gives the shortcut an empty
                    // value, gives LogFileName the value a.log, and leaves b.xml as a parameter.
                    if (arrstr[i].TrimStart(chArray).ToUpper() == "LOGFILENAME")
                    {
                        str = "LogFileName";
                        continue; // its value is the next argument
                    }
                    else if (str.ToUpper() == "DICTPROPCONFIGSHORTCUT")
                    {
                        // Indexer assignment overwrites the empty value stored with the switch,
                        // where Add would throw on the existing key; for example,
                        // /DictPropConfigShortcut X stores X.
                        this.m_keywordDictionary[str] = arrstr[i];
                        Trace.LogDebug("KeywordParam ... {0} = {1} ...", str, arrstr[i]);
                    }
                    else if (str.ToUpper() == "LOGFILENAME")
                    {
                        this.addKeyword(str, arrstr[i]);
                        Trace.LogDebug("KeywordParam ... {0} = {1} ...", str, arrstr[i]);
                    }
                    else
                    {
                        this.addKeyword(str, "");
                        Trace.LogDebug("KeywordParam ... {0} (no param) ...", str);
                        i--;
                    }
                    // Clearing the pending switch means only one argument is taken as its value;
                    // later arguments become parameters.
                    str = null;
                }
                else
                {
                    this.m_paramList.Add(arrstr[i]);
                    Trace.LogDebug("Parameter .... {0} ...", arrstr[i]);
                }
            }
        }

        public override string ToString()
        {
            Trace.LogDebug("CommandLineOptions::ToString()");
            StringBuilder builder = new StringBuilder();
            foreach (string keyword in this.m_keywordDictionary.Keys)
            {
                // Each entry yields text like " key='value', ". The result ends with " args: "
                // followed by each parameter and a comma, for example " dictpropconfigshortcut='',
                // args: b.xml, ".
                builder.Append(string.Format(" {0}='{1}', ", keyword, this.m_keywordDictionary[keyword]));
            }
            builder.Append(" args: ");
            foreach (string parameter in this.getParameters())
            {
                builder.Append(parameter + ", ");
            }
            return builder.ToString();
        }
    }
}
