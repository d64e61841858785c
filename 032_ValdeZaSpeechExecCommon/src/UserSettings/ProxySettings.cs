/*
 * Holds proxy configuration whose custom credentials are kept only in encrypted form, and checks
 * that configuration for completeness. The user name and password properties encrypt on set and
 * decrypt on get through Encryption.I, so only the private encrypted strings are held. The
 * two-argument constructor and the two Get...Encrypted methods move those encrypted strings in and
 * out without decrypting them. Validate reads ProxyMode and UseCustomProxyAuthentication to decide
 * which private checks to run. It collects each failing field as a ProxySetting value in a
 * ProxySettingsValidationResult.
 */
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// Proxy Mode
    /// </summary>
    public enum ProxyMode
    {
        /// <summary>
        /// Numbering starts at 1, so default(ProxyMode), which is 0, matches neither member; the
        /// property initializer sets Use_Default_Proxy_Settings explicitly.
        /// </summary>
        Use_Default_Proxy_Settings = 1,
        Use_Custom_Proxy_Settings
    }

    public class ProxySettings
    {

        //Non-public properties that are not serialized
        //Serialized versions of CustomAuthenticationUserName and CustomAuthenticationPassword
        private String _CustomAuthenticationUserNameEncrypted = "";
        /// <summary>
        /// Both encrypted fields start as empty strings; a null passed through the two-argument
        /// constructor is turned into "" by the ?? in the getters before decryption.
        /// </summary>
        private String _CustomAuthenticationPasswordEncrypted = "";


        /// <summary>
        /// New in V11
        /// </summary>
        public bool UseCustomProxyAuthentication { get; set; }        
        /// <summary>
        /// Decrypted on every read rather than cached, so each get calls DecryptString on the
        /// stored encrypted text.
        /// </summary>
        public string CustomAuthenticationUserName
        {
            get => Encryption.I.DecryptString(_CustomAuthenticationUserNameEncrypted ?? "");
            set
            {
                // A null, empty or whitespace-only value is stored as "" instead of being
                // encrypted, so a blank entry clears the stored user name.
                _CustomAuthenticationUserNameEncrypted = String.IsNullOrWhiteSpace(value) ? "" : Encryption.I.EncryptString(value);
            }
        }
        /// <summary>
        /// Follows the same rules as the user name; for example, setting "  " leaves
        /// _CustomAuthenticationPasswordEncrypted as "".
        /// </summary>
        public string CustomAuthenticationPassword
        {
            get => Encryption.I.DecryptString(_CustomAuthenticationPasswordEncrypted ?? "");
            set
            {
                _CustomAuthenticationPasswordEncrypted = String.IsNullOrWhiteSpace(value) ? "" : Encryption.I.EncryptString(value);
            }
        }

        /// <summary>
        /// Proxy set type
        /// </summary>
        public ProxyMode ProxyMode { get; set; } = ProxyMode.Use_Default_Proxy_Settings;

        /// <summary>
        /// Proxy server address
        /// </summary>
        public string ProxyServerAddress { get; set; } = "";
                                    
        /// <summary>
        /// Ports
        /// </summary>
        public int ProxyServerPort { get; set; } = 1;

        public ProxySettings()
        {

        }

        /// <summary>
        /// Takes values that are already encrypted, such as those returned by the two
        /// Get...Encrypted methods, and stores them unchanged; the getters decrypt them later.
        /// </summary>
        public ProxySettings(String customAuthenticationUserNameEncrypted, String customAuthenticationPasswordEncrypted)
        {
            _CustomAuthenticationUserNameEncrypted = customAuthenticationUserNameEncrypted;
            _CustomAuthenticationPasswordEncrypted = customAuthenticationPasswordEncrypted;
        }

        /// <summary>
        /// Returns the stored encrypted form without decrypting it, so a caller can keep it and
        /// later pass it back to the two-argument constructor.
        /// </summary>
        public String GetCustomAuthenticationUserNameEncrypted()
        {
            return _CustomAuthenticationUserNameEncrypted;
        }

        public String GetCustomAuthenticationPasswordEncrypted()
        {
            return _CustomAuthenticationPasswordEncrypted;
        }

        /// <summary>
        /// Validates proxy settings and returns invalid resultset.
        /// </summary>
        /// <returns></returns>
        public ProxySettingsValidationResult Validate()
        {
            Trace.LogEnterC("", "", "Validate");

            // The result starts as valid with an empty list, and each failing check sets IsValid
            // to false and appends its field, so InvalidValues is never null on return.
            var validationResult = new ProxySettingsValidationResult();
            validationResult.IsValid = true;
            validationResult.InvalidValues = new List<ProxySetting>();

            try
            {
                // Address and port are checked only in custom mode; in default mode their values
                // are ignored.
                if (this.ProxyMode == ProxyMode.Use_Custom_Proxy_Settings)
                {
                    if (!IsProxyServerAddressValid())
                    {
                        validationResult.IsValid = false;
                        validationResult.InvalidValues.Add(ProxySetting.ProxyServerAddress);
                    }
                    if (!IsProxyServerPortValid())
                    {
                        validationResult.IsValid = false;
                        validationResult.InvalidValues.Add(ProxySetting.ProxyServerPort);
                    }
                }

                // Authentication is checked in both modes, so a default-proxy setup with
                // UseCustomProxyAuthentication true and a blank user name still fails. For
                // example, custom mode with address "", port 0 and authentication off gives
                // IsValid false and InvalidValues [ProxyServerAddress, ProxyServerPort]. A
                // ProxyMode value outside both members skips every check and reports valid.
                if (this.ProxyMode == ProxyMode.Use_Default_Proxy_Settings || this.ProxyMode == ProxyMode.Use_Custom_Proxy_Settings)
                {
                    if (UseCustomProxyAuthentication)
                    {
                        // Only the user name is required here; the password is not checked and may
                        // be empty.
                        if (!IsProxyServerAuthCustomUserNameValid())
                        {
                            validationResult.IsValid = false;
                            validationResult.InvalidValues.Add(ProxySetting.ProxyServerAuthCustomUserName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "Validate");
                // The list keeps whatever fields were added before the exception, so IsValid false
                // with an empty list means the checking itself failed.
                validationResult.IsValid = false;
            }

            return validationResult;
        }

        /// <summary>
        /// Checks whether proxy port is valid port number.
        /// </summary>
        /// <returns></returns>
        private bool IsProxyServerPortValid()
        {
            Trace.LogEnterC("", "", "IsProxyServerPortValid");

            try
            {
                // Accepts ports 1 to 65535: the default of 1 passes, while 0 or 70000 fails.
                return ProxyServerPort > 0 && ProxyServerPort <= 65535;
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "IsProxyServerPortValid");
                return false;
            }
        }

        /// <summary>
        /// Checks whether proxy server address is valid.
        /// </summary>
        /// <returns></returns>
        private bool IsProxyServerAddressValid()
        {
            Trace.LogEnterC("", "", "IsProxyServerAddressValid");

            return ValidateIsNotNullOrWhiteSpeceForStirngSetting(ProxyServerAddress);
        }

        /// <summary>
        /// Checks whether proxy server authentication custom username is valid.
        /// </summary>
        /// <returns></returns>
        private bool IsProxyServerAuthCustomUserNameValid()
        {
            Trace.LogEnterC("", "", "IsProxyServerAuthCustomUserNameValid");

            // Reads through the decrypting getter, so the check sees the plain user name, and an
            // exception thrown during decryption reaches the catch in Validate.
            return ValidateIsNotNullOrWhiteSpeceForStirngSetting(CustomAuthenticationUserName);
        }

        /// <summary>
        /// Checks whether proxy string option value or not white space.
        /// </summary>
        /// <param name="settingValue"></param>
        /// <returns></returns>
        private bool ValidateIsNotNullOrWhiteSpeceForStirngSetting(string settingValue)
        {
            Trace.LogEnterC("", "", "ValidateIsNotNullOrWhiteSpeceForStirngSetting");

            try
            {
                return !String.IsNullOrWhiteSpace(settingValue);
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "ValidateIsNotNullOrWhiteSpeceForStirngSetting");
                return false;
            }
        }
    }

    /// <summary>
    /// Returned by Validate; InvalidValues lists fields in check order: address, then port, then
    /// user name.
    /// </summary>
    public class ProxySettingsValidationResult
    {
        /// <summary>
        /// Whether the proxy setting result is valid or not.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Keeps track of ivalid proxy settings.
        /// </summary>
        public List<ProxySetting> InvalidValues { get; set; }
    }
}
