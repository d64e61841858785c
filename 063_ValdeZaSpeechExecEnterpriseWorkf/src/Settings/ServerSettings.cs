/*
 * Determines the TCP and HTTP ports the workflow server listens on, once, when the static
 * constructor creates the single instance. Each port starts from a ServerConstants default. A
 * value found under the LocalMachine registry key then replaces it, and a valid command-line
 * override from CommandLineParameters replaces that. A missing or unreadable registry value is
 * written back with the current value, so later runs find an explicit entry. Because loading
 * happens only once, CommandLineParameters.ParseParameters must be called before the first access
 * to I.
 */
using System;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.Exceptions;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.CommandLineParsing;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Constants;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.Settings {
    sealed internal class ServerSettings {

        #region METHOD-LEVEL CONSTS
        /// <summary>
        /// Defines registry path for the SpeechExec Workflow Manager settings
        /// </summary>
        const string SettingsRegistryKeyPath = @"SOFTWARE\Zentevik Speech\SpeechExec\WorkflowManager\Service";
        /// <summary>
        /// Registry value for TCP port
        /// </summary>
        const string WorkflowServerTcpPortKey = "WorkflowServerTcpPort";
        /// <summary>
        /// Registry value for HTTP port
        /// </summary>
        const string WorkflowServerHttpPortKey = "WorkflowServerHttpPort";
        #endregion METHOD-LEVEL CONSTS

        /// <summary>
        /// Private callable TCP port value
        /// </summary>
        int m_workflowServerTcpPort = ServerConstants.WorkflowServerTcpPort;

        /// <summary>
        /// Private callable HTTP port value
        /// </summary>
        int m_workflowServerHttpPort = ServerConstants.WorkflowServerHttpPort;

        /// <summary>
        /// Singleton instance
        /// </summary>
        static ServerSettings m_instance;

        /// <summary>
        /// Intializes the Server settings
        /// </summary>
        ServerSettings() {
            Trace.LogEnter("ServerSettings", "ServerSettings");
            // Runs inside the static constructor, so an exception here surfaces as a
            // TypeInitializationException on the first read of I, and the type stays unusable
            // afterwards.
            LoadSettings();
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static ServerSettings() {
            m_instance = new ServerSettings();
        }

        /// <summary>
        /// This method loads workflow runner's settings from registry
        /// </summary>
        void LoadSettings() {
            Trace.LogEnter("ServerSettings", "LoadSettings");

            RegistryKey ok = null;
            try {
                try {
                    // CreateSubKey opens the key for writing and creates it when absent, which
                    // needs write access to LocalMachine. On failure the key is opened read-only
                    // instead; if that also fails, ok stays null and the defaults are kept.
                    ok = Registry.LocalMachine.CreateSubKey(ServerSettings.SettingsRegistryKeyPath);
                }
                catch (Exception) {
                    try { ok = Registry.LocalMachine.OpenSubKey(ServerSettings.SettingsRegistryKeyPath); }
                    catch { }
                }

                bool fail1 = true;
                try {
                    if (ok != null) {
                        // GetValue returns null for a missing value. Unboxing null, or a value
                        // stored as a non-integer type, throws and lands in the catch, which marks
                        // the value for writing back.
                        m_workflowServerTcpPort = (int)(ok.GetValue(WorkflowServerTcpPortKey));
                        fail1 = false;
                    }
                }
                catch (Exception) {
                    /* Ignore fail at this point - set default value instead */
                    fail1 = true;
                }
                if (fail1) {
                    try {
                        // Stores the current value so the registry holds an explicit entry next
                        // time. With a null ok nothing happens, and on a key opened read-only the
                        // write throws and is ignored.
                        ok?.SetValue(WorkflowServerTcpPortKey, m_workflowServerTcpPort);
                    }
                    catch {
                        // ignore
                    }
                }

                bool fail2 = true;
                try {
                    if (ok != null) {
                        m_workflowServerHttpPort = (int)(ok.GetValue(WorkflowServerHttpPortKey));
                        fail2 = false;
                    }
                }
                catch (Exception) {
                    /* Ignore fail at this point - set default value instead */
                    fail2 = true;
                }
                if (fail2) {
                    try {
                        ok?.SetValue(WorkflowServerHttpPortKey, m_workflowServerHttpPort);
                    }
                    catch {
                        // ignore
                    }
                }
            }
            catch (SettingsException) {
                /* Throw Settings Exception */
                throw;
            }
            catch (Exception e) {
                /* Throw new Settings Exception */
                throw new SettingsException("Some error occured during loading/processing the settings of SpeechExec Workflow server.", e);
            }
            finally {
                if (ok != null) {
                    // Runs on every path, including the ones that rethrow.
                    ok.Close();
                }
            }

            // Overrides are applied after the registry and never written back, so they win only
            // for this run. For example, a stored 9000 plus /httpport 8081 serves on 8081 and
            // leaves 9000 in the registry.
            if (CommandLineParameters.I.IsHttpPortDefined) {
                m_workflowServerHttpPort = CommandLineParameters.I.HttpPort;
            }
            if (CommandLineParameters.I.IsTcpPortDefined) {
                m_workflowServerTcpPort = CommandLineParameters.I.TcpPort;
            }
        }

        #region PUBLIC ACCESS
        /// <summary>
        /// Public read-only access to the port number that will be used by the Workflow server for TCP transport channel
        /// </summary>
        internal int WorkflowServerTcpPort {
            get {
                return m_workflowServerTcpPort;
            }
        }
        /// <summary>
        /// Public read-only access to the port number that will be used by the Workflow server for HTTP transport channel
        /// </summary>
        internal int WorkflowServerHttpPort {
            get {
                return m_workflowServerHttpPort;
            }
        }
        /// <summary>
        /// Static access member to retrieve the only instance of the ServerSettings class
        /// </summary>
        internal static ServerSettings I {
            // The static constructor guarantees an instance that has already been loaded by the
            // first read.
            get {
                return m_instance;
            }
        }
        #endregion PUBLIC ACCESS
    }
}
