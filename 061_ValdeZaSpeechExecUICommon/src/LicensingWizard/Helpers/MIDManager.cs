/*
 * Derives and selects the machine identifier used to encrypt stored data and to identify this
 * machine to a remote profile service. QueryRequiredMachineID must run first. It computes NMID1 as
 * a hash of domain, machine name, user name and machine GUID, then keeps using the identifier
 * parsed from the activation XML unless the registry or a parse failure says to use NMID1.
 * Encryption always uses NMID1, while decryption falls back to the parsed identifier and hands a
 * re-encrypted copy to the caller for migration. A registry flag per product type makes the switch
 * to NMID1 persist across runs.
 */
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class MIDManager
    {
        private const int MaxRetryCount = 5;
        private const string MissingMachineGuidString = "missing";
        private const string MIDTypeString = "MIDTYPE";
        private const string NMID1String = "NMID1";

        /// <summary>
        /// Process-wide choice read by MachineIDForSpeechProfile; nothing in this class sets it
        /// back to false.
        /// </summary>
        private static bool _useNMID1 = false;

        public static void QueryRequiredMachineID(ProductType productType, string machineGuidFromRegistry, Func<string> getFlexnetActivationXml)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(QueryRequiredMachineID), "productType: {0}", productType);

            GenerateNMID1(machineGuidFromRegistry);
            Trace.Log("NMID1 generated.");

            // Once a product type is marked NMID1 in the registry, the activation XML is neither
            // fetched nor parsed again.
            if (StringHelper.compare(LoadMIDType(productType), NMID1String, true))
            {
                _useNMID1 = true;
                return;
            }

            // Called outside the try block, so an exception from the callback reaches the caller
            // and leaves _useNMID1 unchanged.
            string activationRequestXml = getFlexnetActivationXml();

            try
            {
                FlexnetXmlParser.ReadMachineIDFromActivationRequest(activationRequestXml);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                // Any read failure, such as a missing or blank tag or malformed XML, records NMID1
                // for this product type so later runs skip parsing.
                SaveMIDTypeToNMID1(productType);
                _useNMID1 = true;
            }
        }

        public static string EncryptWithAppropriateMID(string strToEncrypt)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(EncryptWithAppropriateMID));

            return Encryption.I.EncryptString(strToEncrypt, NMID1);
        }

        /// <summary>
        /// Tries NMID1 first. On failure, if an identifier was parsed from the activation XML,
        /// decrypts with it and passes the value re-encrypted with NMID1 to
        /// saveReencryptedWithNMID1, so the caller can replace the stored copy. Returns an empty
        /// string when every attempt fails or no parsed identifier is available.
        /// </summary>
        public static string DecryptWithAppropriateMID(string strToDecrypt, Action<string> saveReencryptedWithNMID1)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(DecryptWithAppropriateMID));

            string strDecrypted = "";

            try
            {
                strDecrypted = Encryption.I.DecryptString(strToDecrypt, NMID1);
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);

                if (!string.IsNullOrEmpty(FlexnetXmlParser.MachineID))
                {
                    try
                    {
                        strDecrypted = Encryption.I.DecryptString(strToDecrypt, FlexnetXmlParser.MachineID);
                        string strToEncryptWithNMID1 = Encryption.I.EncryptString(strDecrypted, NMID1);
                        saveReencryptedWithNMID1(strToEncryptWithNMID1);
                    }
                    catch (Exception ex2)
                    {
                        Trace.LogDebug(ex2);
                    }
                }
            }

            return strDecrypted;
        }

        /// <summary>
        /// Example: domain " Corp", machine "PC1", user "user1" and an empty GUID give
        /// "corp_pc1_user1_missing". Its UTF-8 SHA-256 hash is Base64-encoded and upper-cased. Any
        /// value Guid.TryParse rejects is also replaced by "missing", so absent and malformed GUIDs
        /// give the same result.
        /// </summary>
        static void GenerateNMID1(string machineGuidFromRegistry)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(GenerateNMID1));

            string userDomain = MakeStringLowercaseTrimmed(Environment.UserDomainName);
            string machineName = MakeStringLowercaseTrimmed(Environment.MachineName);
            string userName = MakeStringLowercaseTrimmed(Environment.UserName);
            string machineGuid;

            if (string.IsNullOrEmpty(machineGuidFromRegistry))
            {
                machineGuidFromRegistry = MissingMachineGuidString;
            }
            else
            {
                Guid guid = Guid.Empty;
                if (!Guid.TryParse(machineGuidFromRegistry, out guid))
                {
                    machineGuidFromRegistry = MissingMachineGuidString;
                }
            }

            machineGuid = MakeStringLowercaseTrimmed(machineGuidFromRegistry);

            string mIDStr = userDomain + "_" + machineName + "_" + userName + "_" + machineGuid;
            NMID1 = Convert.ToBase64String(new SHA256Managed().ComputeHash(MIDEncoding.GetBytes(mIDStr))).ToUpper();
        }

        private static string MakeStringLowercaseTrimmed(string str)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(MakeStringLowercaseTrimmed));

            return str.ToLower().Trim();
        }

        /// <summary>
        /// Returns the registry value named after the product type plus MIDTYPE, or null when the
        /// key or value is absent. Each exception is logged and retried after 200 ms, up to five
        /// attempts; after the last failure null is returned.
        /// </summary>
        static string LoadMIDType(ProductType productType)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(LoadMIDType), "productType: {0}", productType);

            object value = null;

            for (int attempt = 0; attempt < MaxRetryCount; attempt++)
            {
                try
                {
                    using (RegistryKey subkey = Registry.CurrentUser.OpenSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_APPLIFECYCLE_KEY))
                    {
                        if (subkey != null)
                        {
                            value = subkey.GetValue(productType.ToString() + MIDTypeString);
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError("MIDManager.LoadMIDType failed.\n" + e.Message);
                    Thread.Sleep(200);
                    continue;
                }
                // Reached only on success, including when the key does not exist.
                break;
            }

            return (string)value;
        }

        /// <summary>
        /// Writes NMID1 as the product's MID type, creating the key if needed, with the same
        /// five-attempt retry. If every attempt fails the flag is not saved and nothing is thrown.
        /// </summary>
        static void SaveMIDTypeToNMID1(ProductType productType)
        {
            Trace.LogEnter(nameof(MIDManager), nameof(SaveMIDTypeToNMID1), "productType: {0}", productType);

            for (int attempt = 0; attempt < MaxRetryCount; attempt++)
            {
                try
                {
                    using (RegistryKey subkey = Registry.CurrentUser.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_APPLIFECYCLE_KEY))
                    {
                        subkey.SetValue(productType.ToString() + MIDTypeString, NMID1String);
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError("MIDManager.SaveMIDTypeToNMID1 failed.\n" + e.Message);
                    Thread.Sleep(200);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Null before QueryRequiredMachineID has completed.
        /// </summary>
        public static string MachineIDForSpeechProfile => _useNMID1 ? NMID1 : FlexnetXmlParser.MachineID;
        static string NMID1 { get; set; }
        static Encoding MIDEncoding => Encoding.UTF8;
    }
}
