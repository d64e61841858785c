/*
 * Shared static helpers for the management client: a process-wide ClientConnection slot,
 * web-service calls for the configuration list and server settings, embedded-resource extraction,
 * version and serial formatting, and central error display. Server settings sit in a Cache that
 * GetServerSettings reads, and both GetServerSettings(false) and a successful SaveServerSettings
 * empty it. InitExceptionHandler routes unhandled UI-thread and background-thread exceptions
 * through TelemetryFlush and then ShowError. ShowError turns known SQL, socket, concurrency and AD
 * errors into message boxes and sends everything else to an ErrorForm owned by MainWindow.
 * InitTrace reads ApplicationName while configuring logging, so a custom name must be assigned
 * before it runs.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GALNENIA.Common.Logger;
using Trace = GALNENIA.Common.Logger.Trace;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    public static class Globals
    {
        #region Constants

        public const int c_ServerPortDefault = 13775;
        public const string c_ServerInterfaceName = "ManagementServer2";

        #endregion Constants

        #region Version information

        /// <summary>
        /// Reports the version of the assembly that contains Globals (the executing assembly), not
        /// the entry program's, so it can differ from the host executable's version.
        /// </summary>
        public static Version ClientVersion
        {
            get
            {
                Trace.LogEnter(MethodBase.GetCurrentMethod());
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        #endregion Version information

        #region Client connection

        /// <summary>
        /// Stays null until SetConnection stores a connection; any later SetConnection replaces it
        /// for every reader of Connection.
        /// </summary>
        private static ClientConnection _Connection;

        public static ClientConnection Connection
        {
            get
            {
                Trace.LogEnter(MethodBase.GetCurrentMethod());
                return _Connection;
            }
        }

        public static void SetConnection(ClientConnection connection)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod());
            _Connection = connection;
        }

        /// <summary>
        /// Built with a loader that calls GetServerSettings on the web service and a 60-second
        /// TimeSpan; GetServerSettings reads it and clearing it forces the next read to call the
        /// server again.
        /// </summary>
        private static Cache<PRDM2Config> _CachedServerSettings = new Cache<PRDM2Config>(() => WebServiceClient.Call<PRDM2Config>($"api/ManagementConsole/GetServerSettings"), TimeSpan.FromSeconds(60));
        #endregion Client connection

        #region Interface calls

        /// <summary>
        /// Always goes to the server; unlike the server settings, the configuration list is not
        /// cached here.
        /// </summary>
        public static PRDM2Config Server_GetConfigList()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod());
            return WebServiceClient.Call<PRDM2Config>($"api/ManagementConsole/GetConfigList");
        }

        #endregion Interface calls

        #region Utility functions

        // extracts data from assembly resources to a new file
        public static void ExtractResourceToFile(string resourceName, string destinationPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod(), null, resourceName, destinationPath);

            // get resource stream
            var asm = Assembly.GetExecutingAssembly();
            // Callers pass only the part after this assembly's namespace, for example
            // 'Resources.LogConfig.xml'. A null stream means no resource by that full name and is
            // reported before any destination file is created.
            var stream = asm.GetManifestResourceStream("GALNENIA.RemoteDeviceManagement.Common." + resourceName);
            if (stream == null)
                throw new RemoteDeviceManagementInternalException("resource not found: " + resourceName);

            // process stream
            try
            {
                // File.Create overwrites an existing destination, and the finally block closes the
                // resource stream even when creating or writing the file fails.
                using (FileStream outputStream = File.Create(destinationPath))
                {
                    byte[] buffer = new byte[10 * 1024];

                    // Copies in 10 KB chunks; Read may return fewer bytes than requested, so only
                    // numBytes are written, and a return of 0 marks the end of the resource.
                    while (true)
                    {
                        int numBytes = stream.Read(buffer, 0, buffer.Length);
                        if (numBytes == 0)
                            break;
                        outputStream.Write(buffer, 0, numBytes);
                    }
                }
            }
            finally
            {
                stream.Close();
            }
        }

        // extracts data from assembly resources to a temporary file and returns its path
        public static string ExtractResourceToTempFile(string resourceName)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod(), null, resourceName);

            // GetTempFileName already creates an empty file, which ExtractResourceToFile then
            // overwrites. The caller owns the returned file; nothing here deletes it.
            var outputFileName = Path.GetTempFileName();
            ExtractResourceToFile(resourceName, outputFileName);
            return outputFileName;
        }

        // A simple formatter for DPM firmware versions
        public static string FormatDPMFirmwareVersion(Device.DeviceType type, Version version, bool fileVersion)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod(), null, version, fileVersion, type);

            // Worked example for Version(1, 10, 5): DeviceType.DPM3 with fileVersion gives '01.0A
            // (b005)' (major and minor as two-digit hex), DPM3 without it gives '01.10 (b005)',
            // and DPM4 gives '1.10' with the build ignored. Any other type throws
            // NotSupportedException.
            switch (type)
            {
                case Device.DeviceType.DPM3:
                    return string.Format(fileVersion ? "{0:X2}.{1:X2} (b{2:000})" : "{0:00}.{1:00} (b{2:000})", version.Major, version.Minor, version.Build);

                case Device.DeviceType.DPM4:
                    return $"{version.Major}.{version.Minor:00}";

                default:
                    throw new NotSupportedException("INTERNAL ERROR: invalid device type in FormatDPMFirmwareVersion: " + type.ToString());
            }
        }

        public static string FormatDPMSerial(string originalSerial)
        {
            // Left-pads with zeros to eight characters, so '12345' becomes '00012345'. The input
            // must be non-null and at most eight characters, since a longer one gives a negative
            // count that the string constructor rejects with an exception.
            string formattedSerial = new string('0', 8 - originalSerial.Length) + originalSerial;
            Trace.LogInfo("FormatDPMSerial: '{0}' -> '{1}'", originalSerial, formattedSerial);
            return formattedSerial;
        }

        #endregion Utility functions

        #region Application.ThreadException Handling

        /// <summary>
        /// Call once at startup: each call adds both handlers again, and every error would then be
        /// handled once per subscription.
        /// </summary>
        public static void InitExceptionHandler()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod());
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        // handles unhandled exceptions on the main thread (= UI thread)
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Telemetry is flushed before the error dialog, which blocks until the user closes it.
            TelemetryFlush?.Invoke();
            ShowError(e.Exception, false);
        }

        // handles unhandled exceptions on secondary threads  
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Flushing first matters here because the runtime ends the process after
            // UnhandledException handlers return. ExceptionObject need not be an Exception, in
            // which case the cast passes null.
            TelemetryFlush?.Invoke();
            ShowError(e.ExceptionObject as Exception, true);
        }

        public static event Action TelemetryFlush;

        #endregion Application.ThreadException Handling

        #region Error Handling

        /// <summary>
        /// Entry point for caught exceptions; passes unhandled as false, so no 'UNHANDLED
        /// EXCEPTION' line is logged.
        /// </summary>
        public static void ShowError(Exception e)
        {
            ShowError(e, false);
        }

        // shows an error message for the given exception
        private static void ShowError(Exception e, Boolean unhandled)
        {
            // Only the first inner exception of an AggregateException is shown and the others are
            // dropped; a nested aggregate is unwrapped one level only.
            if (e is AggregateException)
            {
                e = e.InnerException;
            }

                // Everything is wrapped so a failure while displaying the error, for example
                // inside ErrorForm, is only logged and never thrown out of an exception handler.
                try
            {
                // exceptions that can be recovered or easily explained
                if (e is SqlException sql)
                {
                    // Only these SQL error numbers are mapped, and then only when the message
                    // names one of the constraints or procedures below; any other SqlException
                    // falls through to the generic ErrorForm path.
                    if (sql.Number == 2627 /* unique key violation */
                        || sql.Number == 547 /* foreign key violation */
                        || sql.Number == 2601 /* unique index violation (ADO doesn't report it as a 2627 anymore) */
                        || sql.Number == 50000 /* RAISERROR() in stored proc */
                        )
                    {
                        // a configuration or group with the same name already exists
                        string msg = null;
                        // The checks run in order and the first substring found wins, so a message
                        // naming two of these gets the text of the earlier one. Both image foreign
                        // keys share the same message.
                        if (sql.Message.Contains("PRDM2_U_Configuration_Device"))
                            msg = Res.ERROR_UniqueConfig;
                        else if (sql.Message.Contains("PRDM2_U_Configuration_Group"))
                            msg = Res.ERROR_UniqueGroup;
                        else if (sql.Message.Contains("PRDM2_U_FirmwareFile_Version"))
                            msg = Res.ERROR_UniqueFirmwareVersion;
                        else if (sql.Message.Contains("PRDM2_GroupConfiguration_Delete"))
                            msg = Res.ERROR_GroupConfigDelete;
                        else if (sql.Message.Contains("PRDM2_FK_Configuration_Group"))
                            msg = Res.ERROR_PRDM2_FK_Configuration_Group;
                        else if (sql.Message.Contains("PRDM2_U_OrganizationalUnit_Name"))
                            msg = Res.ERROR_PRDM2_U_OrganizationalUnit_Name;
                        else if (sql.Message.Contains("PRDM2_FK_Configuration_OrganizationalUnit"))
                            msg = Res.ERROR_PRDM2_FK_Configuration_OrganizationalUnit;
                        else if (sql.Message.Contains("PRDM2_U_TemplateName"))
                            msg = Res.ERROR_UniqueTemplateName;
                        else if (sql.Message.Contains("PRDM2_FK_DPM4Configuration_FirmwareFile"))
                            msg = Res.ERROR_FirmwareDelete;
                        else if (sql.Message.Contains("PRDM2_FK_DPM4Configuration_Image"))
                            msg = Res.ERROR_ImageDelete;
                        else if (sql.Message.Contains("PRDM2_FK_SpeechAirPDRConfiguration_WallpaperImage"))
                            msg = Res.ERROR_ImageDelete;
                        else if (sql.Message.Contains("PRDM2_FK_SpeechAirPDRConfigurationWLAN_WLAN"))
                            msg = Res.ERROR_WLANDelete;
                        else if (sql.Message.Contains("PRDM2_FK_SpeechAirPDRConfigurationInstallApp_AndroidApp"))
                            msg = Res.ERROR_ApplicationDelete;

                        // No matching name leaves msg null, and execution continues to the generic
                        // handling below instead of returning.
                        if (msg != null)
                        {
                            MessageBox.Show(msg, Res.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                if (e is System.Net.Sockets.SocketException)
                {
                    MessageBox.Show(string.Format(Res.ERROR_ConnectionError, e.Message), Res.MessageBoxCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e is System.Data.DBConcurrencyException)
                {
                    MessageBox.Show(string.Format(Res.ERROR_DBConcurrencyError, e.Message), Res.MessageBoxCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e is InvalidADStructureException
                         || e is ADUserMultipleGroupsException
                         || e is TooLongADGroupNameException
                         || e is NonUniqueADGroupNameException
                         || e is TooLongADUserNameException)
                {
                    // These AD exception types carry a message meant for the user, shown as is and
                    // not written to the trace.
                    MessageBox.Show(e.Message, Res.MessageBoxCaption, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                }
                else
                {
                    // Only this generic branch logs the exception; the message-box branches above
                    // leave no trace entry.
                    if (unhandled)
                        Trace.LogError("UNHANDLED EXCEPTION");

                    // exceptions that can't be recovered
                    Trace.LogException(e);

                    var form = new ErrorForm();
                    form.SetException(e);
                    // MainWindow, when set, owns the dialog so it stays above the main form.
                    form.ShowDialog(MainWindow);
                }
            }
            catch (Exception e2)
            {
                Trace.LogException(e2, "Error occurred while showing the error form");
            }
        }

        public static IWin32Window MainWindow { get; set; }

        /// <summary>
        /// Matches the exception itself or a direct inner exception of an AggregateException;
        /// nested aggregates are not flattened, so a target two levels deep yields false.
        /// </summary>
        public static bool IsTypeOfExceptionOrFoundInAggregate<TargetExceptionType>(Exception e) where TargetExceptionType : Exception
        {
            return e is TargetExceptionType || (e is AggregateException exc && exc.InnerExceptions.OfType<TargetExceptionType>().Any());
        }

        public static bool IsTypeOfExceptionOrFoundInAggregateWithSpecifiedMessage<TargetExceptionType>(Exception e, string expectedMessage) where TargetExceptionType : Exception
        {
            // A direct match needs the exact message text. For an aggregate only the first inner
            // exception of the target type is compared, so a later one carrying the expected
            // message still yields false. A direct instance with another message, and any other
            // exception, return false.
            switch (e)
            {
                case TargetExceptionType direct when direct.Message == expectedMessage:
                    return true;
                case AggregateException aggregate:
                    var innerException = aggregate.InnerExceptions.OfType<TargetExceptionType>().FirstOrDefault();
                    return innerException != null && innerException.Message == expectedMessage;
                default: return false;
            }
        }

        public static string FormatAggregateException(AggregateException ex)
        {
            if (ex == null)
                return null;

            StringBuilder sb = new StringBuilder();
            // Flatten pulls in inner exceptions of nested aggregates, unlike the checks above.
            // Messages are joined by newlines with none at the end: inner messages 'A' and 'B'
            // give 'A' and 'B' on two lines.
            foreach (var inner in ex.Flatten().InnerExceptions)
            {
                if (sb.Length > 0)
                    sb.AppendLine();

                sb.Append(inner.Message);
            }

            return sb.ToString();
        }

        #endregion Error Handling

        #region Path utilities

        public static string MakePath(string path)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod(), null, path);

            // Rooted paths are returned unchanged. A relative one such as 'Help\x.chm' is resolved
            // against the folder of the entry assembly, or of this assembly when GetEntryAssembly
            // returns null, never against the current directory.
            if (Path.IsPathRooted(path))
                return path;

            var asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.Combine(Path.GetDirectoryName(asm.Location), path);
        }

        private static string _HelpFile;
        public static string HelpFile
        {
            get
            {
                // Resolved once on first read and reused; the help file is looked for beside the
                // program via MakePath.
                if (_HelpFile == null)
                {
                    _HelpFile = MakePath("Zentevik_Remote_Device_Management_Tool.chm");
                }
                return _HelpFile;
            }
        }

        public static string ApplicationName
        {
            get
            {
                Trace.LogEnter(MethodBase.GetCurrentMethod());

                // Computed only while the field is null, so assigning null through the setter
                // makes the next read derive the name again.
                if (_ApplicationName == null)
                {
                    var asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                    var appName = Path.GetFileNameWithoutExtension(asm.Location);
                    // The prefix is removed and remaining dots dropped:
                    // "GALNENIA.RemoteDeviceManager.Client.App" becomes "ClientApp". A value set
                    // through the setter wins over this.
                    if (appName.StartsWith("GALNENIA.RemoteDeviceManager."))
                        appName = appName.Substring("GALNENIA.RemoteDeviceManager.".Length);
                    _ApplicationName = appName.Replace(".", "");
                }
                return _ApplicationName;
            }
            set
            {
                Trace.LogEnter(MethodBase.GetCurrentMethod(), null, value);
                _ApplicationName = value;
            }
        }

        #endregion Path utilities

        #region Resource handling

        /// <summary>
        /// Backing field for ApplicationName; null means the name has been neither derived nor
        /// assigned.
        /// </summary>
        private static string _ApplicationName;

        // loads a given resource ID from the Res resource manager and fills unknown values with '##'
        public static string GetString(string id)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod(), null, id);

            // A missing id such as 'Foo' yields '##Foo##' instead of null, so gaps show up visibly
            // in the UI.
            var res = Res.ResourceManager.GetString(id);

            if (res == null)
            {
                res = string.Format("##{0}##", id);
            }

            return res;
        }

        #endregion Resource handling

        #region Configuration handling

        public static PRDM2Config FactoryDefault
        {
            get
            {
                Trace.LogEnter(MethodBase.GetCurrentMethod());
                try
                {
                    // Each read parses the embedded XML into a new PRDM2Config, so changing the
                    // returned object does not affect later reads.
                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GALNENIA.RemoteDeviceManagement.Common.Resources.FactoryDefault.xml"))
                    {
                        PRDM2Config data = new PRDM2Config();
                        data.ReadXml(stream);
                        return data;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while loading is logged and turned into null, so callers must
                    // handle a null result.
                    Trace.LogException(ex);
                    return null;
                }
            }
        }

        #endregion Configuration handling

        #region Formatting utilities

        public static string JoinIdList(int[] idList)
        {
            // Example: {3, 7, 12} gives '3,7,12'; a null array throws.
            string[] parts = new string[idList.Length];

            for (int i = 0; i < idList.Length; i++)
                parts[i] = idList[i].ToString();

            return string.Join(",", parts);
        }

        /// <summary>
        /// Anchored with ^ and $ and a * quantifier, so it matches whole strings made only of the
        /// allowed characters, the empty string included.
        /// </summary>
        public static string ValidDPMCharactersRegex
        {
            get
            {
                return "^[0-9a-zA-Z \\-_/#\\*\\+@&'çàâèéêîôûßÄÖÜÅÆäöüåæ\\.]*$";
            }
        }

        /// <summary>
        /// The negated form of the same character class, matching one disallowed character at a
        /// time for use with Regex.Replace; the two lists must be kept identical.
        /// </summary>
        public static string ReplaceInvalidDPMCharactersRegex
        {
            get
            {
                return "[^0-9a-zA-Z \\-_/#\\*\\+@&'çàâèéêîôûßÄÖÜÅÆäöüåæ\\.]";
            }
        }

        #endregion Formatting utilities

        #region Logging utilities

        public static void InitTrace()
        {
            // A non-empty LogConfig setting names an external log configuration file; otherwise
            // the embedded LogConfig.xml is used. LogLevel may be null and is passed on in both
            // cases.
            string logConfigPath = Config.GetValue<string>("LogConfig", null);
            string logLevel = Config.GetValue<string>("LogLevel", null);

            if (!string.IsNullOrEmpty(logConfigPath))
            {
                Trace.Init(ApplicationName, logConfigPath, logLevel);
            }
            else
            {
                // load from resource
                var doc = new XmlDocument();
                // The stream is closed right after loading, since Trace.Init receives the parsed
                // root element and not the stream.
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GALNENIA.RemoteDeviceManagement.Common.Resources.LogConfig.xml");
                doc.Load(stream);
                stream.Close();

                Trace.Init(ApplicationName, doc.DocumentElement, logLevel);
            }
        }

        #endregion Logging utilities

        #region Process utilities

        public static void StartProcess(string path)
        {
            Trace.LogEnter("Helper", "StartProcess", null, path);
            StartProcess(path, null);
        }

        public static void StartProcess(string path, string commandLine)
        {
            Trace.LogEnter("Helper", "StartProcess", null, path, commandLine);
            // UseShellExecute with the open verb lets the shell choose the handler for documents
            // as well as executables; commandLine may be null, as the single-argument overload
            // passes.
            var startInfo = new ProcessStartInfo()
            {
                UseShellExecute = true,
                FileName = path,
                Arguments = commandLine,
                Verb = "open", // this makes Process.Start work for .HTM files
            };
            Process.Start(startInfo);
        }

        #endregion Process utilities

        public static PRDM2Config GetServerSettings(bool useCache)
        {
            Trace.LogEnter("Globals", "GetCachedServerSettings");

            // useCache false empties the cache first, so Get calls the server even if a recent
            // value exists.
            if (!useCache)
            {
                _CachedServerSettings.Clear();
            }

            return _CachedServerSettings.Get();
        }

        public static void SaveServerSettings(PRDM2Config data, SetServerSettingsMode mode)
        {
            Trace.LogEnter("Globals", "SaveServerSettingsAndClearLocalCache");

            try
            {
                // The cache is cleared only after the call succeeds, so the next GetServerSettings
                // reloads the saved values. mode becomes the last URL segment through its string
                // form.
                WebServiceClient.Call<PRDM2Config>($"api/ManagementConsole/SetServerSettings/{mode}", data);
                _CachedServerSettings.Clear();
            }
            catch (Exception ex) when (IsTypeOfExceptionOrFoundInAggregate<RemoteDeviceManagementCannotEnableSecureModeException>(ex))
            {
                // The CannotEnableSecureMode exception, direct or inside an AggregateException, is
                // shown as a message and swallowed with the cache left as it was; every other
                // exception propagates.
                MessageBox.Show(Res.CannotEnableSecureModeMessage, Res.MessageBoxCaption);
            }
        }

        public static (Version WirelessNetworkFirmwareVersion, Version DPMFirmwareVersion) ParseWirelessCombinedFirmwareVersion(FirmwareFileDeviceType deviceType, string versionString)
        {
            // Parts are split on ';' and trimmed, and the first is always the DPM firmware
            // version. Example: '1.2.3; 4.5; 6.7' gives DPM 1.2.3 and wireless 6.7 for the type
            // reading index 2, or 4.5 for the type reading index 1. Too few parts throw
            // IndexOutOfRangeException, and a part that is not a version makes the Version
            // constructor throw.
            var versions = versionString.Split(';').Select(s => s.Trim()).ToArray();

            Version wirelessNetworkFirmwareVersion = null;
            switch (deviceType)
            {
                case FirmwareFileDeviceType.SpeechMikePremiumAir:
                    wirelessNetworkFirmwareVersion = new Version(versions[2]);
                    break;
                case FirmwareFileDeviceType.SpeechOne:
                    wirelessNetworkFirmwareVersion = new Version(versions[1]);
                    break;
                default:
                    throw new InvalidOperationException($"INTERNAL ERROR: not supported type: {deviceType}");
            }

            Version dpmFirmwareVersion = new Version(versions[0]);
            return (wirelessNetworkFirmwareVersion, dpmFirmwareVersion);
        }

        /// <summary>
        /// Runs operation on each element in array order; a null source throws.
        /// </summary>
        public static void ForEach<T>(this T[] source, Action<T> operation)
        {
            foreach (var item in source)
                operation(item);
        }
    }
}
