/*
 * Provides MAPI mail sessions through one of two routes: an in-process Redemption32Controller, or
 * a separate 64-bit host process reached over .NET Remoting IPC. Initialize must run first. It
 * builds the single instance, whose constructor checks whether Outlook is installed and, if so,
 * whether its MAPI DLL loads into this process, setting IsOutlook64Bit when it doesn't.
 * GetNewSession then either returns a local controller or starts SE64Mailer.exe with a fresh
 * channel name. In the second case it registers a client IPC channel and polls the remote factory
 * until it answers. Each remote session is paired with its channel in _channels, so CloseSession
 * and Dispose can log it off and unregister that channel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using SpExec.Email.Mapi.Shared;
using System.Runtime.Remoting.Channels.Ipc;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using Microsoft.Win32;
using System.Reflection;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;
using System.Threading;
using System.Globalization;
using ValdeZa.SpeechExec.Common.API;

namespace ValdeZa.SpeechExec.Delivery.Mapi
{
    public class RedemptionFactory : ISERedemptionFactory, IDisposable
    {
        private const string OUTLOOK_APP_PROG_ID = "Outlook.Application";
        private const string OUTLOOK_ROOT_REG_KEY = @"Software\Microsoft\Office";

        /// <summary>
        /// Null until Initialize runs; replaced on every later Initialize call.
        /// </summary>
        private static RedemptionFactory _instance;
        /// <summary>
        /// Maps each remote session to the client IPC channel registered for its host process;
        /// in-process sessions are never added.
        /// </summary>
        private Dictionary<ISERedemptionSession, IpcChannel> _channels;

        /// <summary>
        /// Fills dllPath, of bufferSize characters, with the installed path of the given component
        /// for the given language ID and returns whether a path was found; used to locate the MAPI
        /// DLL.
        /// </summary>
        [DllImport("mapistub.dll")]
        private static extern bool FGetComponentPath(string componentID, string appLCID, StringBuilder dllPath, int bufferSize, bool isntallIfMissing);

        #region Class SE64BitMailHostAppInfo
        /// <summary>
        /// Pairs the GUID channel name passed to a started host with the local channel registered
        /// for talking to it.
        /// </summary>
        private class SE64BitMailHostAppInfo
        {
            public string ChannelName { get; set; }
            public IpcChannel IpcChannel { get; set; }            
        }
        #endregion

        #region Instance
        internal static RedemptionFactory I
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        #region Method Initialize
        /// <summary>
        /// Each call builds a new instance, so the registry lookups and DLL load probe run again.
        /// </summary>
        public static void Initialize(bool isRedemptionDisabled)
        {
            _instance = new RedemptionFactory();

            IsRedemptionDisabled = isRedemptionDisabled;
        }

        #endregion

        #region Method InitializeFor32BitExecution
        /// <summary>
        /// Requires Initialize first, since it reads _instance. Installation is checked afresh
        /// here, unlike IsOutlookInstalledAtStartup. Returns null when Outlook is absent, its MAPI
        /// is 64-bit, or Redemption is disabled.
        /// </summary>
        public static Redemption32Controller InitializeFor32BitExecution()
        {
            if (
                _instance.IsOutlookInstalled() &&
                !_instance.IsOutlook64Bit &&
                !IsRedemptionDisabled
                )
            {
                return new Redemption32Controller();
            }
            return null;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Bitness is probed only when Outlook was found; otherwise IsOutlook64Bit stays false and
        /// GetNewSession takes the in-process path.
        /// </summary>
        private RedemptionFactory()
        {
            Trace.LogEnter("RedemptionFactory", "RedemptionFactory");

            _channels = new Dictionary<ISERedemptionSession, IpcChannel>();

            IsOutlookInstalledAtStartup = IsOutlookInstalled();
            if (IsOutlookInstalledAtStartup)
            {
                CheckBitnessOfOutlookMapi();
            }
        }
        #endregion

        #region Property IsRedemptionDisabled
        public static bool IsRedemptionDisabled
        {
            get;
            private set;
        }
        #endregion

        #region Property IsOutlookInstalledAtStartup
        public bool IsOutlookInstalledAtStartup
        {
            get;
            private set;
        }
        #endregion

        #region Property IsOutlook64Bit
        public bool IsOutlook64Bit
        {
            get;
            private set;
        }
        #endregion

        #region Method GetNewSession
        public ISERedemptionSession GetNewSession()
        {
            Trace.LogEnter("RedemptionFactory", "GetNewSession");

            // A 64-bit MAPI can't be used in this process, so every session gets its own host
            // process and channel.
            if (IsOutlook64Bit)
            {
                SE64BitMailHostAppInfo mailHostAppInfo = StartNew64BitMailHostApplication();
                Trace.Log("StartNew64BitMailHostApplication returned");
                ISERedemptionSession retVal = null;

                // The check compares before decrementing. It passes for 50 down to 0 and throws on
                // the 52nd failure, after 51 sleeps of 100 ms, about 5.1 s.
                int error_count = 50;
                while (true)
                {
                    try
                    {
                        retVal = ((ISERedemptionFactory)
                            Activator.GetObject(typeof(ISERedemptionFactory),
                                                    string.Format("ipc://{0}/{1}", mailHostAppInfo.ChannelName, "RedemptionFactory"))).GetNewSession();
                    }
                    catch (FileNotFoundException ex)
                    {
                        // Missing files and COM errors aren't retried; they propagate at once.
                        Trace.LogError(ex);
                        throw;
                    }
                    catch (COMException ex)
                    {
                        Trace.LogError(ex);
                        throw;
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);

                        if (error_count-- < 0)
                        {
                            try
                            {
                                // Before giving up, the client channel is unregistered, since no
                                // session will own it; errors doing so are ignored.
                                ChannelServices.UnregisterChannel(mailHostAppInfo.IpcChannel);
                            }
                            catch { }

                            throw new ExRedemptionException(UICommonStrings.DELIVERY_COULD_NOT_CONNECT_TO_X64_MAILER);
                        }

                        Thread.Sleep(100);
                        continue;
                    }
                    break;
                }

                // Keyed by the remote session, so CloseSession can find and unregister the
                // matching channel.
                _channels.Add(retVal, mailHostAppInfo.IpcChannel);

                return retVal;
            }
            else
            {
                // In-process case: a new controller on every call, not tracked in _channels.
                return new Redemption32Controller();
            }
        }

        #endregion

        #region Method CloseSession
        public void CloseSession(ISERedemptionSession session)
        {
            Trace.LogEnter("RedemptionFactory", "CloseSession");

            // The lookup, removal and LogOff share one try, so a failing LogOff still lets the
            // channel be unregistered below.
            if (IsOutlook64Bit)
            {
                IpcChannel ipcChannel = null;

                try
                {
                    if (_channels.ContainsKey(session))
                    {
                        ipcChannel = _channels[session];

                        _channels.Remove(session);
                    }

                    // Runs even when the session isn't in _channels; any error here is swallowed.
                    session.LogOff();
                }
                catch { }

                if (ipcChannel != null)
                {
                    try
                    {
                        ChannelServices.UnregisterChannel(ipcChannel);
                    }
                    catch { }
                }
            }
            else
            {
                session.LogOff();
            }
        }
        #endregion

        #region Method GetProfileNames
        public string[] GetProfileNames()
        {
            return new string[0];
        }
        #endregion

        #region Method IsOutlookInstalled
        /// <summary>
        /// Tries the version-independent ProgID first. If no class is registered for it, it falls
        /// back to the highest numeric Office version found under the current user's registry key.
        /// </summary>
        public bool IsOutlookInstalled()
        {
            Trace.LogEnter("RedemptionFactory", "IsOutlookInstalled");

            Type objType = GetTypeFromProgID(OUTLOOK_APP_PROG_ID);
            if (objType == null)
            {
                RegistryKey key = null;
                try
                {
                    key = Registry.CurrentUser.OpenSubKey(OUTLOOK_ROOT_REG_KEY, false);

                    if (key != null)
                    {
                        double dOutlookVersion = 0;
                        double dVersion = 0;
                        string[] sSubKeys = key.GetSubKeyNames();
                        if (sSubKeys != null)
                        {
                            for (int i = 0; i < sSubKeys.Length; i++)
                            {
                                dVersion = 0;

                                try
                                {
                                    // Subkeys such as "14.0", "16.0" and "Common" give 14, 16 and
                                    // a failed parse that stays 0, so 16 is kept. The en-US format
                                    // parses the dot regardless of the current culture.
                                    dVersion = Convert.ToDouble(sSubKeys[i], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
                                }
                                catch { }

                                if (dVersion > dOutlookVersion)
                                {
                                    dOutlookVersion = dVersion;
                                }
                            }
                        }

                        if (dOutlookVersion != 0)
                        {
                            // The version's ToString follows the current culture, so a comma
                            // separator is turned into a dot before appending, e.g. 15.5 as "15,5"
                            // becomes "15.5".
                            objType = GetTypeFromProgID(OUTLOOK_APP_PROG_ID + dOutlookVersion.ToString().Replace(",", "."));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                finally
                {
                    if (key != null)
                    {
                        try
                        {
                            key.Close();
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                        }
                    }
                }
            }

            // A failure during the registry fallback is logged and leaves objType null, so the
            // result is false.
            return objType != null;
        }
        #endregion

        /// <summary>
        /// The class registered for a ProgID, or null. Where the runtime can't activate unmanaged COM classes (Mono
        /// throws NotImplementedException), the managed class that carries the ProgID in an assembly this part references.
        /// </summary>
        private static Type GetTypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId, false);
            }
            catch (NotImplementedException)
            {
                // Referenced assemblies that fail to load or list types add nothing. The first
                // exported type whose ProgIdAttribute value equals progId is returned, or null if
                // there is none.
                return typeof(RedemptionFactory).Assembly.GetReferencedAssemblies()
                    .SelectMany(name =>
                    {
                        try { return Assembly.Load(name).GetExportedTypes(); }
                        catch (Exception) { return Type.EmptyTypes; }
                    })
                    .FirstOrDefault(type => (Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute)) as ProgIdAttribute)?.Value == progId);
            }
        }

        #region Method Dispose
        public void Dispose()
        {
            Trace.LogEnter("RedemptionFactory", "Dispose");

            // Each key is paired with the value at the same index, relying on Dictionary listing
            // Keys and Values in the same order. Failures are ignored per entry so the rest are
            // still released.
            for (int i = 0; i < _channels.Count; i++)
            {
                try
                {
                    _channels.Keys.ElementAt(i).LogOff();
                }
                catch { }

                 try
                {
                    ChannelServices.UnregisterChannel(_channels.Values.ElementAt(i));
                }
                catch { }
            }

            _channels.Clear();
        }
        #endregion

        #region Method CheckBitnessOfOutlookMapi
        private void CheckBitnessOfOutlookMapi()
        {
            Trace.LogEnter("RedemptionFactory", "CheckBitnessOfOutlookMapi");

            try
            {
                // Cleared first, so any exception swallowed by the outer catch leaves the flag
                // false.
                IsOutlook64Bit = false;

                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\Mail\Microsoft Outlook", false);
                if (key == null)
                {
                    return;
                }

                string componentId = key.GetValue("MSIComponentID") as string;
                string[] applicationLCIDs = key.GetValue("MSIApplicationLCID") as string[];
                string[] officeLCIDs = key.GetValue("MSIOfficeLCID") as string[];

                string mapiDllPath = null;
                StringBuilder pathBuffer = new StringBuilder(260);

                if (!string.IsNullOrEmpty(componentId))
                {
                    // Tries the first application LCID, then the first Office LCID, then no LCID.
                    // Each step runs only when the previous list is missing, empty, or its lookup
                    // failed.
                    if ((applicationLCIDs == null || applicationLCIDs.Length == 0 || !FGetComponentPath(componentId, applicationLCIDs[0], pathBuffer, 260, true)))
                    {
                        if (officeLCIDs == null || officeLCIDs.Length == 0 || !FGetComponentPath(componentId, officeLCIDs[0], pathBuffer, 260, true))
                        {
                            FGetComponentPath(componentId, null, pathBuffer, 260, true);
                        }
                    }

                    // An unfilled buffer yields an empty string, which sends control to the
                    // DLLPathEx fallback below.
                    mapiDllPath = pathBuffer.ToString();
                }

                if (string.IsNullOrEmpty(mapiDllPath))
                {
                    mapiDllPath = key.GetValue("DLLPathEx") as string;
                    if (!string.IsNullOrEmpty(mapiDllPath))
                    {
                        // Resolves a relative DLLPathEx against the current directory.
                        mapiDllPath = Path.GetFullPath(mapiDllPath);
                    }
                }

                if (!string.IsNullOrEmpty(mapiDllPath))
                {
                    // A successful load is released at once; only a failed load marks MAPI as
                    // 64-bit. When no path is found at all, the flag stays false.
                    IntPtr hDll = APIHelper.LoadLibrary(mapiDllPath);
                    if (hDll != IntPtr.Zero)
                    {
                        APIHelper.FreeLibrary(hDll);
                    }
                    else
                    {
                        IsOutlook64Bit = true;
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Method StartNew64BitMailHostApplication
        private SE64BitMailHostAppInfo StartNew64BitMailHostApplication()
        {
            Trace.LogEnter("RedemptionFactory", "StartNew64BitMailHostApplication");

            SE64BitMailHostAppInfo retVal = new SE64BitMailHostAppInfo();

            // A fresh GUID per host keeps channel names and remoting URLs distinct across
            // sessions.
            retVal.ChannelName = Guid.NewGuid().ToString();

            Process currentProcess = Process.GetCurrentProcess();
            string se64bitMailerPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SE64Mailer.exe");
            try
            {
                // Passes this process's id and name plus the channel name, e.g. "/SEPID=4120
                // /SEName=host /Channel=<guid>".
                string parameters = string.Format("/{0}={1} /{2}={3} /{4}={5}",
                                            "SEPID", currentProcess.Id,
                                            "SEName", currentProcess.ProcessName,
                                            "Channel", retVal.ChannelName);

                ObjectFactory.GetInstance<ProcessHelper>(true).Start(se64bitMailerPath, parameters);
            }
            catch
            {
                // Any exception from starting the host becomes ExRedemptionException; the original
                // exception isn't kept.
                throw new ExRedemptionException(UICommonStrings.DELIVERY_COULD_NOT_START_X64_MAILER);
            }

            BinaryServerFormatterSinkProvider formaterProvider = new BinaryServerFormatterSinkProvider();
            // Server-side sink set to TypeFilterLevel.Full; the client sink provider is passed as
            // null, so the default is used.
            formaterProvider.TypeFilterLevel = TypeFilterLevel.Full;

            Hashtable properties = new Hashtable();
            // The local channel name is the GUID plus "Client", so it differs for every host
            // started.
            properties.Add("name", retVal.ChannelName + "Client");
            retVal.IpcChannel = new IpcChannel(properties, null, formaterProvider);
            // Registered with ensureSecurity set to true; it stays registered until CloseSession,
            // Dispose or the retry limit unregisters it.
            ChannelServices.RegisterChannel(retVal.IpcChannel, true);

            return retVal;
        }        
        #endregion

        #region Method ExitHostProcess
        public void ExitHostProcess()
        {
        }
        #endregion
    }
}
