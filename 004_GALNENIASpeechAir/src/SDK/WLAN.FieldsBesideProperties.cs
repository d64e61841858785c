/*
 * Holds the settings for one wireless network entry (SSID, security mode, WEP and WPA passwords,
 * proxy settings) and writes them out as an XML element. Every property getter and setter logs its
 * entry; on any exception it logs the exception and rethrows it. A setter first asks the attached
 * SettingBase, if there is one, whether changes are allowed, then validates the value under a
 * "WLAN.<name>" key, and only then stores it. Once setList has attached a list, SSID can no longer
 * change. GetXElement serialises the current field values as attributes.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Security.Cryptography;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using NLogDll = NLog;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// WLANの接続を定義します。
    /// </summary>
    public sealed class WLAN
    {
        static NLogDll.ILogger logger;
        /// <summary>
        /// Runs SDKLogInitalizer.Init before taking the logger, so the logger comes from an
        /// initialized factory.
        /// </summary>
        static WLAN()
        {
            SDKLogInitalizer.Init();
            logger = SDKLog.Factory.GetCurrentClassLogger();
        }

        /// <summary>
        /// Null while the WLAN stands alone; the ?. calls in the setters then skip the modification
        /// check, leaving only validation.
        /// </summary>
        internal SettingBase<WLAN> _SettingBase;

        private string _SSID;
        public string SSID
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "SSID");
                    return _SSID;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    // The bare throw keeps the original stack trace after logging.
                    throw;
                }
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "SSID", null, value);
                    // Checked before the modification rule, so an attached WLAN rejects SSID
                    // changes even when its setting allows edits.
                    if (_WLANList != null)
                    {
                        throw new InvalidOperationException("SSID is not changeable after WLAN is added to a configuration");
                    }

                    // The modification check comes before validation, so a locked setting reports
                    // that instead of a validation error.
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.SSID", value);
                    // The field changes only after both checks pass; a failed check leaves the old
                    // value in place.
                    _SSID = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private WLANList _WLANList;
        /// <summary>
        /// Any non-null list freezes SSID; passing null would make it changeable again.
        /// </summary>
        internal void setList(WLANList WLANList)
        {
            SDKLog.Enter(logger, "setList");
            _WLANList = WLANList;
        }

        private SecurityMode _SecurityMode;
        public SecurityMode SecurityMode
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "SecurityMode");
                    return _SecurityMode;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "SecurityMode", null, value);
                    // Unlike SSID, SecurityMode stays changeable after the WLAN joins a list,
                    // subject only to the setting rule and validation.
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.SecurityMode", value);
                    _SecurityMode = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private string _WEPPassword;
        public string WEPPassword
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "WEPPassword");
                    return _WEPPassword;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // The value is not passed to SDKLog.Enter, so the password does not appear in
                    // the entry log, unlike the values of the non-password setters.
                    SDKLog.Enter(logger, "WEPPassword");
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.WEPPassword", value);
                    _WEPPassword = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private string _WPAPassword;
        public string WPAPassword
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "WPAPassword");
                    return _WPAPassword;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // As with WEPPassword, the value is left out of the entry log.
                    SDKLog.Enter(logger, "WPAPassword");
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.WPAPassword", value);
                    _WPAPassword = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private ProxyMode _ProxyMode;
        public ProxyMode ProxyMode
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ProxyMode");
                    return _ProxyMode;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // Each proxy setter validates only its own value; nothing here checks
                    // ProxyMode, host, port and bypass against each other.
                    SDKLog.Enter(logger, "ProxyMode", null, value);
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyMode", value);
                    _ProxyMode = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private string _ProxyHostName;
        public string ProxyHostName
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ProxyHostName");
                    return _ProxyHostName;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "ProxyHostName", null, value);
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyHostName", value);
                    _ProxyHostName = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private int _ProxyPort;
        public int ProxyPort
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ProxyPort");
                    return _ProxyPort;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    // The accepted port range is whatever the "WLAN.ProxyPort" rule allows; the
                    // constructor's 8080 default bypasses this check.
                    SDKLog.Enter(logger, "ProxyPort", null, value);
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyPort", value);
                    _ProxyPort = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        private string _ProxyByPass;
        public string ProxyByPass
        {
            get
            {
                try
                {
                    // Logged under the name "_ProxyByPass", the field name, not the property name;
                    // the setter uses the same name.
                    SDKLog.Enter(logger, "_ProxyByPass");
                    return _ProxyByPass;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "_ProxyByPass", null, value);
                    _SettingBase?.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow("WLAN.ProxyByPass", value);
                    _ProxyByPass = value;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Defaults are empty strings for text, None for both modes and 8080 for the port. They are
        /// assigned to the fields directly, so no validation or logging runs.
        /// </summary>
        public WLAN()
        {
            _SSID = "";
            _SecurityMode = SecurityMode.None;
            _WEPPassword = "";
            _WPAPassword = "";
            _ProxyMode = ProxyMode.None;
            _ProxyHostName = "";
            _ProxyPort = 8080;
            _ProxyByPass = "";
        }

        /// <summary>
        /// Attaches the owning setting whose modification rule every setter consults; replacing it
        /// changes which rule applies.
        /// </summary>
        internal void SetSettingBase(SettingBase<WLAN> compositeSetting)
        {
            SDKLog.Enter(logger, "SetSettingBase", null, compositeSetting);
            _SettingBase = compositeSetting;
        }

        /// <summary>
        /// Builds an element named elementName with one attribute per field plus Locked; the
        /// values, passwords included, are written as they are held.
        /// </summary>
        internal XElement GetXElement(string elementName, bool locked, string destinationPath, ref int fileNameCounter)
        {
            SDKLog.Enter(logger, "GetXElement", null, elementName, locked, destinationPath);
            
            XElement xe = new XElement(elementName);
            xe.Add(new XAttribute("SSID", _SSID));
            // Lower-cased so the attribute reads "true" or "false" instead of bool's "True" or
            // "False".
            xe.Add(new XAttribute("Locked", locked.ToString().ToLower()));
            // The enum is written as its member name, the same result as the explicit ToString
            // used for ProxyMode.
            xe.Add(new XAttribute("SecurityMode", _SecurityMode));
            xe.Add(new XAttribute("WEPPassword", _WEPPassword));
            xe.Add(new XAttribute("WPAPassword", _WPAPassword));
            xe.Add(new XAttribute("ProxyMode", _ProxyMode.ToString()));
            xe.Add(new XAttribute("ProxyHostName", _ProxyHostName));
            // The int is converted by XAttribute, so a port of 8080 becomes the text "8080".
            xe.Add(new XAttribute("ProxyPort", _ProxyPort));
            xe.Add(new XAttribute("ProxyByPass", _ProxyByPass));
            
            return xe;
        }
    }
}
