/*
 * Parses the process arguments once into a console-mode flag and optional TCP and HTTP port
 * overrides, all kept on a single instance that the static constructor creates and that is reached
 * through I. ParseParameters lowercases every argument in place. It then looks for the console
 * switch, with or without the leading slash, and for each port switch followed by its value.
 * ServerSettings reads the port flags only when it first loads, so parsing must happen before that
 * to have any effect. Flags are only ever set, never cleared, so a second parse can add overrides
 * but cannot remove them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.CommandLineParsing {
    /// <summary>
    /// Singleton class for parsing command line parameters.
    /// </summary>
    internal sealed class CommandLineParameters {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        static CommandLineParameters m_instance;
        /// <summary>
        /// Flag whether the application runs as console application.
        /// </summary>
        bool m_runsFromConsole;
        /// <summary>
        /// Flag whether specifying TCP port was a part of the command line parameters.
        /// </summary>
        bool m_tcpPortDefined;
        /// <summary>
        /// TCP port number specified in the command line.
        /// </summary>
        int m_tcpPort;

        /// <summary>
        /// Same pairing as the TCP fields: the flag is set only when a valid port followed
        /// /httpport, and the port value means nothing while the flag is false.
        /// </summary>
        bool m_httpPortDefined;
        int m_httpPort;

        /// <summary>
        /// Get-only accessor for console application run flag.
        /// </summary>
        internal bool RunsFromConsole {
            get {
                return m_runsFromConsole;
            }
        }
        /// <summary>
        /// Get-only accessor for TCP port definition flag. If set to true then the value for TCP port was correctly set in the command line.
        /// </summary>
        internal bool IsTcpPortDefined {
            get {
                return m_tcpPortDefined;
            }
        }
        /// <summary>
        /// Get-only accessor for a previously defined TCP port number to use. Only useful, if <see cref="IsTcpPortDefined"/> is true. 
        /// </summary>
        internal int TcpPort {
            get {
                return m_tcpPort;
            }
        }


        internal bool IsHttpPortDefined {
            get {
                return m_httpPortDefined;
            }
        }
        internal int HttpPort {
            get {
                return m_httpPort;
            }
        }

        #region PRIVATE PART
        /// <summary>
        /// Private constructor of CommandLineParameters class and default value initialization.
        /// </summary>
        CommandLineParameters() {
            Trace.LogEnter("CommandLineParameters", "CommandLineParameters");
        }
        /// <summary>
        /// Static constructor initializing the singleton instance.
        /// </summary>
        static CommandLineParameters() {
            m_instance = new CommandLineParameters();
        }

        /// <summary>
        /// Arguments are compared after lowercasing, so these constants must stay lowercase to
        /// match anything; /CONSOLE and Console both match.
        /// </summary>
        const string ConsoleParameter = "/console";
        const string ConsoleParameterWithoutPer = "console";
        const string TcpPortParameter = "/tcpport";
        const string HttpPortParameter = "/httpport";
        #endregion PRIVATE PART

        /// <summary>
        /// Parsing parameters given to the application from command line.
        /// </summary>
        /// <param name="rawParams">Command line parameter array.</param>
        internal void ParseParameters(String[] rawParams) {
            Trace.LogEnter("CommandLineParameters", "ParseParameters");
            // Overwrites the caller's array with the lowercased values; a null element throws here
            // before any flag is set.
            for (int i = 0; i < rawParams.Length; i++) {
                rawParams[i] = rawParams[i].ToLowerInvariant();
            }

            List<String> items = new List<String>();
            items.AddRange(rawParams);

            // Only a whole-argument match counts, so /console=1 or -console does not switch to
            // console mode.
            if (items.Contains(CommandLineParameters.ConsoleParameter) || items.Contains(CommandLineParameters.ConsoleParameterWithoutPer)) {
                m_runsFromConsole = true;
            }

            if (items.Contains(CommandLineParameters.TcpPortParameter)) {
                // IndexOf returns the first occurrence, so when /tcpport is repeated only the
                // value after the first one is considered.
                int tcpPortIndex = items.IndexOf(CommandLineParameters.TcpPortParameter);
                // Guards against /tcpport being the last argument, in which case no port is read
                // and the flag stays false.
                if (items.Count > tcpPortIndex + 1) {
                    string sTcpPort = items[tcpPortIndex + 1];
                    int iTcpPort = 0;
                    if (Int32.TryParse(sTcpPort, out iTcpPort)) {
                        // Accepts 1 to 65535. For example, /tcpport 8080 sets the port, while 0,
                        // 70000 or a non-number leave the flag false and the port at zero.
                        if ((iTcpPort > 0) && (iTcpPort < 65536)) {
                            m_tcpPortDefined = true;
                            m_tcpPort = iTcpPort;
                        }
                    }
                }
            }
            if (items.Contains(CommandLineParameters.HttpPortParameter)) {
                int httpPortIndex = items.IndexOf(CommandLineParameters.HttpPortParameter);
                if (items.Count > httpPortIndex + 1) {
                    string sHttpPort = items[httpPortIndex + 1];
                    int iHttpPort = 0;
                    if (Int32.TryParse(sHttpPort, out iHttpPort)) {
                        if ((iHttpPort > 0) && (iHttpPort < 65536)) {
                            m_httpPortDefined = true;
                            m_httpPort = iHttpPort;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Assigned in the static constructor, so it is never null when read.
        /// </summary>
        internal static CommandLineParameters I {
            get {
                return m_instance;
            }
        }
    }
}
