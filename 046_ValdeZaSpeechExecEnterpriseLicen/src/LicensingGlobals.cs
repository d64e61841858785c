/*
 * Holds static client state for a license server reached over .NET Remoting: the proxy, its
 * connection settings and the admin session ID. RequestLicense and AdminLogin use that proxy to
 * send requests that identify this workstation and user. The class also loads localized strings
 * from two resource managers and reads and writes per-application registry settings. The static
 * constructor opens the registry keys before any member runs. CreateLicensingInterface must run
 * before RequestLicense or AdminLogin, because both call the proxy field directly, and
 * SetResourceLanguage picks the culture that the parameter-less GetString overload tries first.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Globalization;
using Microsoft.Win32;
using System.Resources;
using System.IO;
using System.Security.Cryptography;

using ValdeZa.SpeechExec.Core.Tracing;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;


namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Static holder class for global data fields and auxiliaries.
    /// </summary>
	public abstract class LicensingGlobals
	{
        /// <summary>
        /// Constant license server TCP/IP port
        /// </summary>
        public const int c_Default_LicenseServerPort = 13667;

        /// <summary>
        /// Constant license server IPC interface name
        /// </summary>
	    public const string c_LicenseServerInterfaceName = "SpeechExecEnterpriseLicenseServer";
	    public const int c_Default_LicenseCheckInterval = 120; // in seconds
	    public const int c_Default_RequestTimeout = 20; // in seconds
        public const string c_DemoName = "[DEMO]";
        public const int UserBasedLicensesMaxCount = 10000;

        /// <summary>
        /// The remoting LicenseServerProxy
        /// </summary>
        static ILicenseServer _LicenseServer = null;

        /// <summary>
        /// Connection settings recorded by CreateLicensingInterface; when _AdminPassword is
        /// non-null it is encoded and sent with every RequestLicense.
        /// </summary>
        static string _ServerName = null;
        static int _ServerPort = default(int);
        static string _AdminPassword = null;

        /// <summary>
        /// Runs once, before the first access to any static member, so the registry keys are
        /// already open when the config methods are called; the key path depends on AppName, so
        /// each host process gets its own subkey.
        /// </summary>
        static LicensingGlobals()
        {
            InitConfigFile();
        }

        /// <summary>
        /// The session ID of the administrative login
        /// </summary>
        public static ulong SessionId { get; private set; } = 0UL;

        /// <summary>
        /// The current ILicenseServer remoting interface.
        /// </summary>
		public static ILicenseServer LicenseServer
		{
		    // Null until CreateLicensingInterface has run; RequestLicense and AdminLogin
		    // dereference the field directly and so need it set.
		    get { return _LicenseServer; }
		}

        /// <summary>
        /// The name of the Current License Server
        /// </summary>
        public static string ServerName => _ServerName;
        /// <summary>
        /// The TCP port of the current Licence Server
        /// </summary>
        public static int ServerPort => _ServerPort;

        /// <summary>
        /// Creates the remoting interface to the license server and stores the connection settings.
        /// </summary>
        /// <param name="serverName">Name of the license server computer</param>
        /// <param name="serverPort">TCP port name of the license server</param>
        /// <param name="adminPassword">Optional administrative password</param>
        public static void CreateLicensingInterface(string serverName, int serverPort, string adminPassword)
        {
            ValdeZa.SpeechExec.Core.Tracing.Trace.LogEnter("LicensingGlobals", "CreateLicensingInterface", "{0}, {1}", serverName, serverPort);

            // Switching connections drops the admin session: SessionId goes back to 0, so the next
            // AdminLogin sends 0 rather than an ID issued by the previous server.
            if (_LicenseServer != null && SessionId > 0)
            {
                SessionId = 0;
            }
            // The settings are stored before the proxy is built, so ServerName and ServerPort
            // report the requested server even if building the proxy throws.
            _ServerName = serverName;
            _ServerPort = serverPort;
            _AdminPassword = adminPassword;

            // A fresh proxy replaces the old one on every call; Activator.GetObject does not
            // contact the server, so an unreachable server shows up only at the first remote call.
            _LicenseServer = LicensingGlobals.InitializeLicensingInterface(serverName, serverPort, _LicenseServer);
        }
        


        /// <summary>
        /// Client initializes/re-initializes 'remoting link' with a license server. This creates the Proxy LicenseServer and is required for:
        /// a) Create initial link when NEW license server name is provided within define/config file for a session; 
        /// b) Send license requests/retrieve available licensing information.
        /// The client channel is registered once; a new proxy is returned on every call.
        /// </summary>
        /// <param name="serverName">Name of the license server computer</param>
        /// <param name="serverPort">TCP port name of the license server</param>
        /// <param name="currentLicenseServer">The current license server proxy, if any</param>
		public static ILicenseServer InitializeLicensingInterface(string serverName, int serverPort, ILicenseServer currentLicenseServer=null)
		{
		    ValdeZa.SpeechExec.Core.Tracing.Trace.LogEnter("LicensingGlobals", "InitializeLicensingInterface", "{0}, {1}", serverName, serverPort);
            
            if (currentLicenseServer != null)
            {
                currentLicenseServer = null;
            }


            // The channel is registered process-wide under a fixed name, and registering a second
            // channel with the same name throws, so the lookup by name makes repeated calls reuse
            // the first registration.
            if (ChannelServices.GetChannel("LicenseServerClientChannel") == null)
            {
                IDictionary providerProperties = new System.Collections.Hashtable();
                // With includeVersions off, serialized type names carry no assembly version, so
                // client and server builds with different versions can still exchange the same
                // types.
                providerProperties["includeVersions"] = false;
                // Binary: under Mono the SOAP formatter can carry neither the DateTime arguments nor the server's exceptions.
                BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider(providerProperties, null);

                IDictionary properties = new System.Collections.Hashtable();
                // This name is what the GetChannel lookup above finds on later calls; changing it
                // in one place only would register a duplicate channel or fail the check.
                properties["name"] = "LicenseServerClientChannel";

                TcpChannel channel = new TcpChannel(properties, clientSinkProvider, null);
                ChannelServices.RegisterChannel(channel, false);
            }
            //create the proxy to connect to the server
            if (serverName.Contains(":") && !serverName.StartsWith("["))
			{
                // IPv6 address, should be inside []
                serverName = "[" + serverName + "]";
			}
            string remoteObjectURL = String.Format("tcp://{0}:{1}/{2}", serverName, serverPort, c_LicenseServerInterfaceName);
			object newLicenseServer = Activator.GetObject(typeof(ILicenseServer), remoteObjectURL);
            return (ILicenseServer)newLicenseServer;
		}

        /// <summary>
        /// Requests a license on behalf of this client, or re-starts an existing one. 
        /// If the server is currently granting this client a license and
        /// and a new one is requested, the new request is stored and the
        /// current one will be returned when it is released.
        /// </summary>
        /// <param name="licenseId"></param>
        /// <param name="oldSessionId"></param>
        /// <returns>ClientInformation if a license has been granted, null otherwise</returns>
        public static ClientInfoDS RequestLicense(uint licenseId, ulong oldSessionId)
		{
		    Trace.LogEnter("LicensingGlobals", "RequestLicense", "{0}", licenseId);

            string wsId = LicensingGlobals.GetWorkstationId();

            var machineName = System.Environment.MachineName;

            var userName = $@"{Environment.UserDomainName}\{Environment.UserName}";

            // The password code is sent only if CreateLicensingInterface was given an admin
            // password; otherwise null goes to the server.
            string pwdCode = null;
            if (_AdminPassword != null)
            {
                pwdCode = LicensingGlobals.EncodePassword(_AdminPassword);
            }

            // The call also sends this library's assembly Version and the local time. Unlike
            // AdminLogin, nothing here wraps exceptions, so remoting failures reach the caller
            // unchanged, and an unset proxy raises NullReferenceException.
            ClientInfoDS result = _LicenseServer.RequestLicense(oldSessionId, wsId, machineName, userName, userName, licenseId, pwdCode, LicensingGlobals.Version, DateTime.Now);
		    return result;
		}

        /// <summary>
        /// Login to the License Server as administrator - the license Server will complain in the event of an incorrect password
        /// </summary>
        /// <param name="password"></param>
        /// <returns>The client information, which will contain a positive session id if the correct password was supplied</returns>
        public static ClientInfoDS AdminLogin(string password)
        {
            Trace.LogEnter("LicensingGlobals", "AdminLogin");
            try
            {
                var wsId = LicensingGlobals.GetWorkstationId();

                var machineName = Environment.MachineName;
            
                var userName = $@"{Environment.UserDomainName}\{Environment.UserName}";
            
                // Sends the current SessionId, which is 0 after a new connection, plus the clear
                // password encoded by EncodePassword.
                var result = _LicenseServer.AdminLogin(SessionId, wsId, machineName, userName, userName, LicensingGlobals.EncodePassword(password), LicensingGlobals.Version, DateTime.Now);
                // The session comes from the first ClientInfo row; a result with no rows throws
                // here, and the catch below turns that into a network exception.
                SessionId = result.ClientInfo[0].SessionId;
                return result;
            }
            catch (Exception ex)
            {
                // Localized exceptions pass through so their message reaches the caller; every
                // other failure, such as a connection error or a missing row, becomes
                // EnterpriseLicenseNetworkException wrapping the original.
                if (ex is Core.Exceptions.SpeechExecLocalizedException)
                {
                    throw ex;
                }
                else
                {
                    throw new EnterpriseLicenseNetworkException(ex);
                }
            }
        }

        /// <summary>
        /// Convert an arbitrary string (usually a clear password) to an MD5 form password code
        /// </summary>
        /// <param name="password">The password to be encoded</param>
        /// <returns>The encoded password</returns>
	    public static string EncodePassword(string password)
        {
            Trace.LogEnter("LicensingGlobals", "EncodePassword");
            // Derives 16 bytes from the password with PasswordDeriveBytes, using MD5, no salt and
            // 3 iterations; the same password therefore always yields the same code.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, null, "MD5", 3);
            byte[] code = pdb.GetBytes(16);
            string pwdCode = "";
            // Each byte becomes two uppercase hex digits (byte 0x0A gives "0A"), so the result is
            // always 32 characters long.
            for (int i = 0; i < 16; i++)
            {
                pwdCode += (code[i].ToString("X2"));
            }
            return pwdCode;
        }
	    /// <summary>
        /// Get the MD5 code for the empty (none) password
        /// </summary>
        public static string DefaultPasswordCode
        {
            get
            {
                // Recomputed on every access; this is the code that EncodePassword returns for an
                // empty string.
                return LicensingGlobals.EncodePassword(String.Empty);
            }
        }

#region Utilities
        /// <summary>
        /// Get the workstation ID
        /// </summary>
        /// <returns>The workstation Id for the current machine</returns>
        internal static string GetWorkstationId()
        {
            Trace.LogEnter("LicensingGlobals", "GetWorkstationId");
            return $"{Environment.MachineName}\\{Environment.UserName}";
        }

	    /// <summary>
	    /// Converts the specified path to an absolute path.
	    /// A relative part of a path will be resolved relative to our bin directory
	    /// </summary>
	    /// <param name="path">Path to convert</param>
	    /// <returns>The absolute path</returns>
	    public static string MakePath(string path)
        {
            Trace.LogEnter ("LicensingGlobals", "MakePath", "{0}", path);

		    // If the path is already rooted then use it.
            if (Path.IsPathRooted(path))
            {
                // A rooted path such as "C:\data\x.lic" comes back unchanged.
                return path;
            }
            // A relative path is resolved against the entry assembly's folder, so "cfg\x.xml"
            // becomes "<exe folder>\cfg\x.xml".
            return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), path);
        }
#endregion Utilities
#region Language support

        /// <summary>
        /// The chosen language code; apart from SetResourceLanguage it is read only by the
        /// missing-string trace in GetString.
        /// </summary>
        private static string _ResourceLanguage;
        private static CultureInfo _Culture;
		private static ResourceManager _NonlocalisableResourceManager;
        private static ResourceManager _LocalisableResourceManager;
        /// <summary>
        /// Codes accepted by SetResourceLanguage. The match is exact and case-sensitive, so "DE" or
        /// "de-DE" fall back to "en".
        /// </summary>
        private static readonly string[] _AvailableResourceLanguages =
        {
            "cs",
            "da",
            "de",
            "en",
            "es",
            "fi",
            "fr",
            "no",
            "sv",
            "nl",
            "pl"
        };

        /// <summary>
        /// Set up the resource managers for the desired culture
        /// </summary>
        /// <param name="language">Preferred Culture Name (unsupported languages default to "en")</param>
        public static void SetResourceLanguage(string language)
        {
            Trace.LogEnter("LicensingGlobals", "SetResourceLanguage", "{0}", language);
            // Linear scan of the eleven codes; null or any unlisted value leaves isValid false.
            bool isValid = false;
            foreach (string lang in _AvailableResourceLanguages)
            {
                if (lang == language)
                {
                    isValid = true;
                	break;
                }
            }

            if (isValid)
            {
                _ResourceLanguage = language;
            }
            else
            {
                _ResourceLanguage = "en";
            }

            try
            {
                // CreateSpecificCulture turns a neutral code into a specific culture, e.g. "de"
                // into de-DE; if it fails, _Culture stays null and GetString skips its
                // culture-specific step.
                _Culture = CultureInfo.CreateSpecificCulture(_ResourceLanguage);
            }
            catch
            {
                _Culture = null;
            }
            // Recreate the ResourceManagers so that they work for our culture.
            InitResourceManagers();
        }

        /// <summary>
        /// The culture selected by SetResourceLanguage, or "en" if none was set.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get
            {
                // The "en" fallback is created anew on each call and never stored, so _Culture
                // stays null.
                if (_Culture == null)
                {
                    return CultureInfo.CreateSpecificCulture("en");
                }
                else
                {
                    return _Culture;
                }
            }
        }
        /// <summary>
        /// Initialize the Resource Managers after the desired culture is set
        /// </summary>
        private static void InitResourceManagers()
        {
            // Both managers read the assembly that contains this class: EnterpriseLicenseStrings
            // holds fixed strings and EnterpriseLicenseStrings2 holds translatable ones.
            Trace.LogEnter ("LicensingGlobals", "InitResourceManagers");
			// Create a Resource Manager that contains strings that should not be localised
            _NonlocalisableResourceManager = new ResourceManager("ValdeZa.SpeechExec.Enterprise.LicenseClient.EnterpriseLicenseStrings", System.Reflection.Assembly.GetAssembly(typeof(ValdeZa.SpeechExec.Enterprise.LicenseClient.LicensingGlobals)));

			// Create a Resource Manager that can build itself from a resource set
			// taken from a dll in the subdirectory for the relevant culture, if present.
		    _LocalisableResourceManager =
		        new ResourceManager("ValdeZa.SpeechExec.Enterprise.LicenseClient.EnterpriseLicenseStrings2", System.Reflection.Assembly.GetAssembly(typeof (ValdeZa.SpeechExec.Enterprise.LicenseClient.LicensingGlobals)));
		}

        /// <summary>
        /// Gets a localized string
        /// </summary>
        /// <param name="resourceName">Name of resource string to be localized</param>
        /// <param name="culture">Culture to look up the string for</param>
        /// <param name="args">Optional parametric arguments to substitute for (potential) format specifiers embedded with localizable string</param>
        /// <returns>Result string with  potential parametric arguments substituted (if available and applicable)</returns>
        public static string GetString(string resourceName, CultureInfo culture, params object[] args)
        {
            Trace.LogEnter("LicensingGlobals", "GetString", "{0}", resourceName);
            // Lazy set-up covers callers that look up strings without ever calling
            // SetResourceLanguage.
            if (_LocalisableResourceManager == null)
            {
                InitResourceManagers();
            }
            // The caller's culture is used as given; there is no fallback to the fixed strings and
            // no "##" marker, so a missing name returns null.
            string result = _LocalisableResourceManager.GetString(resourceName, culture);
            if (result != null)
            {
                return FormatString(result, args);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get localized string corresponding to the resource name, using the current culture info, and substituting additional args for the tokens that are present.
        ///
        /// If no translation is available for the desired culture/language, try the culture independent and then the non-localisable resources. If no string resource is found for the specified resource name, return a string containing the resource name between "##" symbols.
        /// </summary>
        /// <param name="resourceName">Name of resource string to be localized</param>
        /// <param name="args">Optional parametric arguments to substitute for (potential) format specifiers embedded with localizable string</param>
        /// <returns>Result string with  potential parametric arguments substituted (if available and applicable)</returns>
        public static string GetString(string resourceName, params object[] args)
        {
            Trace.LogEnter("LicensingGlobals", "GetString", "{0}", resourceName);
            // Only one manager is checked because InitResourceManagers always sets both together.
            if (_NonlocalisableResourceManager == null)
            {
                InitResourceManagers();
            }
            string result;

            // The Culture will be null before the user changes anything, so
            // we check that first - this allows us to get the type
            // assembly resources for the culture (if any)
            if (_Culture != null)
            {
                // First tier: the translation for the culture chosen by SetResourceLanguage.
                result = _LocalisableResourceManager.GetString(resourceName, _Culture);
                if (result != null)
                {
                    return FormatString(result, args);
                }
            }
            // No culture specific translation for resource name available. Try the culture independent version, using the default ResourceManager
            result = _LocalisableResourceManager.GetString(resourceName);
            if (result != null)
            {
                // Logs only when a language was explicitly chosen, meaning a translation was
                // expected but the first tier missed.
                if (_Culture != null)
                {
                    Trace.LogError(String.Format("Missing localised string in LicenseClient: language={0}, resourceName={1}", _ResourceLanguage, resourceName), null);
                }

                return FormatString(result, args);
            }
            // Last chance for resourse name - do not localize
            result = _NonlocalisableResourceManager.GetString(resourceName);
            if (result != null)
            {
                return FormatString(result, args);
            }
            else
            {
                // Worst case scenario. We haven't found the resource
                // so return the name we were looking for in between hash symbols
                result = $"##{resourceName}##";
                return result;
            }
        }


        /// <summary>
        /// Format the supplied string with the given parameters
        /// </summary>
        /// <param name="resourceValue">String value to manipulate</param>
        /// <param name="args">String format arguments to be substituted for format specifiers embedded in resourceValue</param>
        /// <returns>Formatted value</returns>
        private static string FormatString(string resourceValue, params object[] args)
        {
            Trace.LogEnter("LicensingGlobals", "FormatString", "{0}", resourceValue);
            // With no args the text is returned as is, braces included; with args, string.Format
            // throws FormatException for a malformed placeholder or an index beyond args.
            if (args == null || args.Length == 0)
            {
                return resourceValue;
            }
            else
            {
                return string.Format(resourceValue, args);
            }
        }

#endregion Language support

        /// <summary>
        /// Interprets the application's entry's assembly file name/name as the name of the application
        /// </summary>
        public static string AppName
        {
            get
            {
                // GetEntryAssembly returns null when the process was not started from a managed
                // executable; the fixed name then keeps the registry path valid.
                if (Assembly.GetEntryAssembly() != null)
                {
                    // The file name minus extension, with the known prefix removed and the
                    // remaining dots dropped; e.g. "Foo.Bar.exe" gives "FooBar".
                    string appName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
                    if (appName.StartsWith("GALNENIA.SpeechExec."))
                    {
                        appName = appName.Substring("GALNENIA.SpeechExec.".Length);
                    }
                    return appName.Replace(".", "");
                }
                else
                {
                    return "EnterpriseWeb";
                }
            }
        }
        /// <summary>
        /// Path into the registry where configuration settings are buried
        /// </summary>
        private const string c_RegistryConfigPathRoot = @"SOFTWARE\Zentevik Speech\SpeechExec\";

        /// <summary>
        /// Opened by InitConfigFile: the current-user key is writable and the machine key
        /// read-only; either is null when the key does not exist.
        /// </summary>
        private static RegistryKey _ConfigKey_CurrentUser;
        private static RegistryKey _ConfigKey_LocalMachine;

        static void InitConfigFile()
        {
            Trace.LogEnter("LicensingGlobals", "InitConfigFile");
            string keypath = c_RegistryConfigPathRoot + AppName;
            _ConfigKey_CurrentUser = Registry.CurrentUser.OpenSubKey(keypath, true);
            _ConfigKey_LocalMachine = Registry.LocalMachine.OpenSubKey(keypath, false);
        }

        /// <summary>
        /// Get a configuration string
        /// </summary>
        /// <param name="key">Key to retrieve</param>
        /// <returns>Associated value, or null if no key available</returns>
        public static string GetConfigValue(string key)
        {
            Trace.LogEnter("LicensingGlobals", "GetConfigValue", "{0}", key);
            // A current-user value takes priority over a machine value.
            if (_ConfigKey_CurrentUser != null)
            {
                // The user setting has priority if available
                string userValue = _ConfigKey_CurrentUser.GetValue(key) as string;
                if (userValue != null)
                {
                    return userValue;
                }
            }
            // Try the Local Machine setting
            if (_ConfigKey_LocalMachine != null)
            {
                string machineValue = _ConfigKey_LocalMachine.GetValue(key) as string;
                if (machineValue != null)
                {
                    return machineValue;
                }
            }
            return null;
        }
	    /// <summary>
        /// Get a configuration value as integer
        /// </summary>
        /// <param name="key">Key to retrieve</param>
        /// <returns>Result - 0 if error</returns>
        public static int GetConfigIntValue(string key)
        {
            Trace.LogEnter("LicensingGlobals", "GetConfigIntValue", "{0}", key);
            // Reads only the machine key, so current-user values never affect this result; read
            // errors and a missing key both end up as 0.
            object result = null;
            try
            {
                if (_ConfigKey_LocalMachine != null)
                {
                    result = _ConfigKey_LocalMachine.GetValue(key);
                }
            }
            catch
            {
                ;
            }
            if (result == null)
            {
                return 0;
            }
            else
            {
                // The conversion runs outside the try: a DWORD 120 or the string "120" gives 120,
                // but a non-numeric string throws FormatException.
                return Convert.ToInt32(result);
            }
        }
        /// <summary>
        /// Set a configuration value
        /// </summary>
        /// <param name="key">Key to set</param>
        /// <param name="newValue">Value to set</param>
        public static void SetConfigValue(string key, string newValue)
        {
            Trace.LogEnter("LicensingGlobals", "SetConfigValue", "{0}, {1}", key, newValue);
            // The user key is created on the first write, and the new handle is kept, so later
            // GetConfigValue calls see the value.
            if (_ConfigKey_CurrentUser == null)
            {
                string keypath = c_RegistryConfigPathRoot + AppName;
                _ConfigKey_CurrentUser = Registry.CurrentUser.CreateSubKey(keypath);
            }
            // Always stored as a string value, which GetConfigValue reads back but
            // GetConfigIntValue never does.
            _ConfigKey_CurrentUser.SetValue(key, newValue);
        }

        /// <summary>
        /// Load a file into a stream
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns></returns>
        public static MemoryStream LoadFile(string path)
        {
            Trace.LogEnter("LicensingGlobals", "LoadFile", "{0}", path);
            // FileShare.ReadWrite lets the file be read even while another process holds it open
            // for writing.
            var file = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                MemoryStream stream = new MemoryStream();
                // Copies in 1000-byte chunks; the loop stops when Read returns 0 at end of file.
                byte[] data = new byte[1000];

                while (true)
                {
                    int readCount = file.Read(data, 0, data.Length);
                    if (readCount <= 0)
                    {
                        break;
                    }
                    else
                    {
                        stream.Write(data, 0, readCount);
                    }
                }
                // Rewound so the caller reads from the start; the caller owns the returned stream,
                // and the file is closed in finally even if copying throws.
                stream.Seek(0, SeekOrigin.Begin);
                return stream;
            }
            finally
            {
                file.Close();
            }
        }

	    /// <summary>
	    /// Builds a new GUID string, an underscore and the UTC time as 14 digits (yyyyMMddHHmmss);
	    /// the GUID makes each value unique even within one second.
	    /// </summary>
	    public static string GenerateNewUserBasedLicenseInfoVersion()
        {
            Trace.LogEnter ("LicensingGlobals", "GenerateNewUserBasedLicenseInfoVersion");
            // A new unique GUID followed by the UTC date and time
            return Guid.NewGuid().ToString() + "_" + DateTime.UtcNow.ToString("yyyyMMddHHmmss");
        }
	    /// <summary>
        /// The assembly version
        /// </summary>
        public static Version Version
        {
            get
            {
                // The version of this library's assembly, not the entry application;
                // RequestLicense and AdminLogin send it to the server.
                return Assembly.GetAssembly(typeof(LicensingGlobals)).GetName().Version;
            }
        }
    }
}
