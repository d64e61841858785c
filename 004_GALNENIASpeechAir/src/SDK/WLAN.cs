/*
 * Holds one wireless network entry (SSID, security mode, WEP key, WPA passphrase and proxy
 * settings) and turns it into an XML element. Every setter logs its entry and runs the owning
 * setting's modification check when SetSettingBase has attached one. It then validates the value
 * through ConfigurationSettingValidator under a "WLAN.<Property>" key and stores it only after
 * that. Getters just log and return the field. After setList attaches the entry to a WLANList the
 * SSID is frozen while the other properties stay editable, and GetXElement writes all fields as
 * attributes together with a Locked flag supplied by the caller.
 */
using System;
using System.Xml.Linq;
using NLog;

using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>Represents a single WiFi network</summary>
    public sealed class WLAN
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor.
        /// </summary>
        private static readonly ILogger logger;
        /// <summary>
        /// Null until SetSettingBase attaches the owning setting; while it is null, setters skip
        /// the modification check and only validate.
        /// </summary>
        internal SettingBase<WLAN> _SettingBase;

        /// <summary>
        /// The backing fields start at the constructor's defaults, and setters write them only
        /// after the modification check and validation pass, so a rejected value leaves the old one
        /// in place.
        /// </summary>
        private String _SSID;
        private SecurityMode _SecurityMode;
        private string _WEPPassword;
        private string _WPAPassword;
        private ProxyMode _ProxyMode;
        private string _ProxyHostName;
        private int _ProxyPort;
        private string _ProxyByPass;
        /// <summary>
        /// Null until setList attaches this entry to a list; once it is non-null, the SSID setter
        /// refuses every change.
        /// </summary>
        private GALNENIA.SpeechAir.Common.Configuration.WLANList _WLANList;

        static WLAN()
        {
            // Init is called before SDKLog.Factory is used, the same order SpeechAirControl's
            // static constructor follows.
            GALNENIA.SpeechAir.Common.SDKLogInitalizer.Init();
            logger = GALNENIA.SpeechAir.Common.SDKLog.Factory.GetCurrentClassLogger();
        }

        /// <summary>Name of the network (SSID)</summary>
        public String SSID { 
                                get {
                                    // The getter only logs entry and returns the field; the
                                    // try/catch records an exception in the log and rethrows it
                                    // unchanged, the same wrapper every accessor here uses.
                                    try
                                    {
                                        GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(SSID));
                                        return _SSID;
                                    }
                                    catch (Exception ex)
                                    {
                                        GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                                        throw;
                                    }
                                }
                                set {
                                    try
                                    {
                                        GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(SSID), null, value);
                                        // Checks run in order: list membership, then the owner's
                                        // modification check, then validation. An SSID change on a
                                        // listed entry therefore gets InvalidOperationException
                                        // even for the current value, while passing null to
                                        // setList would lift this block.
                                        if (_WLANList != null) { throw new InvalidOperationException("SSID is not changeable after WLAN is added to a configuration"); }
                                        // With no owner attached the modification check is
                                        // skipped, so a newly constructed WLAN can be edited
                                        // subject only to validation.
                                        _SettingBase?.ThrowIfModificationIsNotEnabled();
                                        // Each setter passes its own "WLAN.<Property>" key to the
                                        // validator, and an invalid value throws before the field
                                        // is written.
                                        ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.SSID", value);
                                        _SSID = value;
                                    }
                                    catch (Exception ex)
                                    {
                                        GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                                        throw;
                                    }
                                }
                              }

        /// <summary> Sets the WLAN container to the parenting WLAN list</summary>
        /// <param name="WLANList">Parent WLAN list</param>
        internal void setList(GALNENIA.SpeechAir.Common.Configuration.WLANList WLANList)
        {
            GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(setList));
            // Only stores the reference; an entry that already holds a list is simply reassigned.
            _WLANList = WLANList;
        }

        /// <summary>Network security mode</summary>
        public SecurityMode SecurityMode
        {
            get
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(SecurityMode));
                    return _SecurityMode;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // Unlike SSID, the security mode stays changeable after the entry joins a
                    // list, subject to the owner's check and to validation.
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(SecurityMode), null, value);
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.SecurityMode", value);
                    _SecurityMode = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>WEP key</summary>
        public string WEPPassword
        {
            get
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(WEPPassword));
                    return _WEPPassword;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // Unlike the other setters, the value is not passed to Enter, so the WEP key
                    // is not written by this entry log call.
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(WEPPassword));
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.WEPPassword", value);
                    _WEPPassword = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>WPA2 passphrase</summary>
        public string WPAPassword
        {
            get
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(WPAPassword));
                    return _WPAPassword;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // As with WEPPassword, the passphrase is left out of the entry log, while
                    // validation still checks it under "WLAN.WPAPassword".
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(WPAPassword));
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.WPAPassword", value);
                    _WPAPassword = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>Proxy server usage mode</summary>
        public ProxyMode ProxyMode
        {
            get
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(ProxyMode));
                    return _ProxyMode;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(ProxyMode), null, value);
                    // Same owner check and validation as the other setters; this class ties
                    // ProxyMode to none of the host, port or bypass fields, so it enforces no
                    // consistency across fields.
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyMode", value);
                    _ProxyMode = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        /// <summary>Proxy server host name</summary>
        public string ProxyHostName
        {
            get
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(ProxyHostName));
                    return _ProxyHostName;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(ProxyHostName), null, value);
                    // Which host names are accepted is decided by the validator under
                    // "WLAN.ProxyHostName", not in this class.
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyHostName", value);
                    _ProxyHostName = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>Proxy server port</summary>
        public int ProxyPort
        {
            get
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(ProxyPort));
                    return _ProxyPort;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(ProxyPort), null, value);
                    // The validator decides the accepted port range under "WLAN.ProxyPort"; the
                    // constructor's 8080 skips that check because it is written to the field
                    // directly.
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyPort", value);
                    _ProxyPort = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>Host names and IPs that use direct connection</summary>
        public string ProxyByPass
        {
            get
            {
                try
                {
                    // Logs under the backing-field name _ProxyByPass rather than ProxyByPass, so
                    // log entries for this property appear under that name.
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(_ProxyByPass));
                    return _ProxyByPass;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(_ProxyByPass), null, value);
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyByPass", value);
                    _ProxyByPass = value;
                }
                catch (Exception ex)
                {
                    GALNENIA.SpeechAir.Common.SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        #region Значения по умолчанию

        /// <summary>Initializes WLAN with default values</summary>
        public WLAN()
        {
            // Defaults go straight into the fields and skip validation: empty strings for SSID,
            // keys, host and bypass, None for both modes and 8080 for the port, so a new entry
            // serializes without null attribute values.
            _SSID = String.Empty;
            _SecurityMode = SecurityMode.None;
            _WEPPassword = String.Empty;
            _WPAPassword = String.Empty;
            _ProxyMode = ProxyMode.None;
            _ProxyHostName = String.Empty;
            _ProxyPort = 8080;
            _ProxyByPass = String.Empty;
        }

        #endregion


        /// <summary>Enable setting this instance using SDK</summary>
        /// <param name="compositeSetting">Owning composite setting</param>
        internal void SetSettingBase(GALNENIA.SpeechAir.Common.Configuration.Setting.SettingBase<WLAN> compositeSetting)
        {
            GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(SetSettingBase), null, compositeSetting);
            // Attaching an owner makes every setter call ThrowIfModificationIsNotEnabled on it;
            // passing null detaches it again.
            _SettingBase = compositeSetting;
        }

        /// <summary>Converts the settings to an XML element</summary>
        /// <param name="elementName">Name of the element</param>
        /// <param name="locked">Lock state written to the element</param>
        /// <param name="destinationPath">Destination path</param>
        /// <param name="fileNameCounter">File name counter</param>
        /// <returns>XML element of the network settings</returns>
        internal XElement GetXElement(string elementName, bool locked, String destinationPath, ref int fileNameCounter)
        {
            // Builds one element with one attribute per field plus Locked, reading the backing
            // fields directly so that no accessor logging runs for each attribute.
            GALNENIA.SpeechAir.Common.SDKLog.Enter(logger, nameof(GetXElement), null, elementName, locked, destinationPath);

            var result = new XElement(elementName);
            result.Add(new XAttribute(nameof(SSID), _SSID));
            // bool.ToString gives "True" or "False", and lowercasing writes "true" or "false", the
            // XML boolean form.
            result.Add(new XAttribute("Locked", locked.ToString().ToLower()));
            // XAttribute turns an enum value into its name through ToString, so SecurityMode is
            // written as its member name, just like the explicit ToString on ProxyMode below.
            result.Add(new XAttribute(nameof(SecurityMode), _SecurityMode));
            // Keys are written as plain attribute text whatever SecurityMode is set; XAttribute
            // throws ArgumentNullException if a string field holds null.
            result.Add(new XAttribute(nameof(WEPPassword), _WEPPassword));
            result.Add(new XAttribute(nameof(WPAPassword), _WPAPassword));
            result.Add(new XAttribute(nameof(ProxyMode), _ProxyMode.ToString()));
            result.Add(new XAttribute(nameof(ProxyHostName), _ProxyHostName));
            // The int port is written in XML number form, so 8080 becomes "8080".
            result.Add(new XAttribute(nameof(ProxyPort), _ProxyPort));
            result.Add(new XAttribute(nameof(ProxyByPass), _ProxyByPass));
            
            return result;
        }
    }
}
