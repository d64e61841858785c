/*
 * Stores and restores an encrypted offline license cookie in the current user's registry, as one
 * binary value per product type. SaveLicense hashes the license identity with CalculateHash, joins
 * it with the server's expiry, offline-until, save time, ping interval and ping ID into an
 * underscore-separated string, encrypts it through MIDManager, and writes it with up to five
 * attempts. LoadLicense reads the value with the same retries, decrypts it and parses the fields
 * into an OfflineLicenseData. ValidateLicense recomputes the hash from the caller's key and email
 * and compares it with the stored one.
 */
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using SpExec.Common.Environment;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class OfflineCookieHelper
    {
        /// <summary>
        /// Attempts for each registry read or write. A failed attempt waits 200 ms before the next,
        /// and after the last failure the operation gives up without throwing.
        /// </summary>
        private const int MaxRetryCount = 5;
        /// <summary>
        /// Ping interval used when a loaded cookie has only four or five fields, so it lacks the
        /// interval and ping ID that SaveLicense writes.
        /// </summary>
        public const int DefaultClientPingIntervalMinutes = 60;

        /// <summary>
        /// Any failure while hashing or encrypting is logged, and the method returns without
        /// touching the registry, so callers get no failure signal.
        /// </summary>
        public static async Task SaveLicense(SpeechExecLicenseType licenseType, ProductType productType, string email, LoginResult loginResult)
        {
            Trace.LogEnter(nameof(OfflineCookieHelper), nameof(SaveLicense), "licenseType: {0}, productType: {1}", licenseType, productType);

            byte[] encryptedCookie = null;
            try
            {
                // CalculateHash throws for any license type other than SpeechLive or TimeLimited,
                // and the catch below handles it.
                byte[] licenseSpecificClientID = CalculateHash(licenseType, loginResult.LicenseID, email);
                DateTime settingsSavedDateTimeUtc = DateTime.UtcNow;

                string licenseSpecificClientIDBase64 = Convert.ToBase64String(licenseSpecificClientID);

                // Six fields joined by '_', in the order LoadLicense reads them. Base64 text never
                // contains '_', so the hash stays in the first field. The dates use default
                // DateTime formatting and are parsed back with DateTime.Parse, so both sides
                // depend on the current culture.
                string unencryptedString = $"{licenseSpecificClientIDBase64}_{loginResult.LicenseExpirationDateTimeUtc}_{loginResult.OfflineAllowedUntilDateTimeUtc}_{settingsSavedDateTimeUtc}_" +
                                            $"{loginResult.ClientPingIntervalMinutes}_{loginResult.SpeechProfilePingID}";
                string encryptedServerLicenseDataString = MIDManager.EncryptWithAppropriateMID(unencryptedString);

                if (encryptedServerLicenseDataString == null)
                {
                    Trace.LogError($"{nameof(OfflineCookieHelper)}.{nameof(SaveLicense)} failed. Encryption.I.EncryptString call returned null.");
                    return;
                }
              
                encryptedCookie = OfflineCookieEncoding.GetBytes(encryptedServerLicenseDataString);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return;
            }

            await SaveLicense(productType, encryptedCookie);
        }

        /// <summary>
        /// Writes under a value named after productType, replacing any earlier cookie for that
        /// product. CreateSubKey opens the key, or creates it when it is absent, and a byte array
        /// is stored as a binary value.
        /// </summary>
        private static async Task SaveLicense(ProductType productType, byte[] encryptedCookie)
        {
            for (int i = 0; i < MaxRetryCount; i++) //in case of DRS conflicts - retry
            {
                try
                {
                    using (RegistryKey licenseKey = Registry.CurrentUser.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_APPLIFECYCLE_KEY))
                    {
                        licenseKey.SetValue(productType.ToString(), encryptedCookie);
                    }
                    break;
                }
                catch (Exception e)
                {
                    Trace.LogError($"{nameof(OfflineCookieHelper)}.{nameof(SaveLicense)} failed.\n" + e.Message);
                    await Task.Delay(200);
                }
            }
        }

        /// <summary>
        /// Returns null when the key or value is missing, the value is not binary, decryption
        /// returns null, fewer than four fields are present, or any parse throws.
        /// </summary>
        public static async Task<OfflineLicenseData> LoadLicense(ProductType productType)
        {
            Trace.LogEnter(nameof(OfflineCookieHelper), nameof(LoadLicense), "productType: {0}", productType);

            OfflineLicenseData licenseData = null;
            object regValue = null;

            for (int i = 0; i < MaxRetryCount; i++) //in case of DRS conflicts - retry
            {
                try
                {
                    using (RegistryKey licenseKey = Registry.CurrentUser.OpenSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_APPLIFECYCLE_KEY))
                    {
                        // A missing key is not an error: regValue stays null, the loop still
                        // breaks, and the result is null.
                        if (licenseKey != null)
                        {
                            regValue = licenseKey.GetValue(productType.ToString());
                        }
                    }
                    break;
                }
                catch (Exception e)
                {
                    Trace.LogError($"{nameof(OfflineCookieHelper)}.{nameof(LoadLicense)} failed.\n" + e.Message);
                    await Task.Delay(200);
                }
            }

            try
            {
                if (regValue != null)
                {
                    byte[] encryptedCookie = regValue as byte[];
                    if (encryptedCookie != null)
                    {
                        // When MIDManager calls back with a re-encrypted form of the cookie, that
                        // form is written back under the same product type.
                        string decryptedCookie = MIDManager.DecryptWithAppropriateMID(OfflineCookieEncoding.GetString(encryptedCookie), async (string reencryptedString) =>
                        {
                            if (reencryptedString == null)
                            {
                                Trace.LogError($"{nameof(OfflineCookieHelper)}.{nameof(LoadLicense)} failed. Encryption.I.EncryptString call returned null.");
                                return;
                            }

                            byte[] reencryptedCookie = OfflineCookieEncoding.GetBytes(reencryptedString);

                            await SaveLicense(productType, reencryptedCookie);
                        });

                        if (decryptedCookie == null)
                        {
                            Trace.LogError($"{nameof(OfflineCookieHelper)}.{nameof(LoadLicense)} failed. Encryption.I.DecryptString call returned null.");
                            return null;
                        }
                      
                        string[] parts = decryptedCookie.Split('_');
                        // Example: a cookie from SaveLicense splits into six parts, which are
                        // hash, expiry, offline-until, save time, ping interval and ping ID. A
                        // four-part cookie keeps the 60-minute default and an empty ping ID.
                        if (parts.Length >= 4)
                        {
                            byte[] hashed_licenseID = Convert.FromBase64String(parts[0]);
                            DateTime licenseExpirationDateTimeUtc = DateTime.Parse(parts[1]);
                            DateTime offlineValidUntilDateUtc = DateTime.Parse(parts[2]);
                            DateTime settingsSavedDateTimeUtc = DateTime.Parse(parts[3]);

                            int clientPingIntervalMinutes = DefaultClientPingIntervalMinutes;
                      
                            Guid speechProfilePingID = Guid.Empty;
                            if (parts.Length >= 6)
                            {
                                clientPingIntervalMinutes = int.Parse(parts[4]);
                                speechProfilePingID = Guid.Parse(parts[5]);
                            }
                            licenseData = new OfflineLicenseData()
                            {
                                Hash = hashed_licenseID,
                                LicenseExpirationDateTimeUtc = licenseExpirationDateTimeUtc,
                                OfflineValidUntilDateUtc = offlineValidUntilDateUtc,
                                ClientPingIntervalMinutes = clientPingIntervalMinutes,
                                SpeechProfilePingID = speechProfilePingID
                            };
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return licenseData;
        }

        /// <summary>
        /// Returns true only when the hash built from licenseType, licenseKey and email matches the
        /// stored hash and the current UTC time is before OfflineValidUntilDateUtc. Any exception,
        /// including a null licenseData or an unsupported type, is logged and gives false.
        /// </summary>
        public static bool ValidateLicense(SpeechExecLicenseType licenseType, OfflineLicenseData licenseData, string licenseKey, string email)
        {
            try
            {
                byte[] licenseSpecificClientID = CalculateHash(licenseType, licenseKey, email);
          
                if (licenseSpecificClientID.SequenceEqual(licenseData.Hash) && DateTime.UtcNow < licenseData.OfflineValidUntilDateUtc)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError($"{nameof(OfflineCookieHelper)}.{nameof(ValidateLicense)} failed.\n" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Produces a 32-byte SHA-256 value from the license type prefix, email and
        /// ApplicationInfo.I.Role, so the same email under another role hashes differently.
        /// SpeechLive ignores licenseKey, while time-limited licenses include it.
        /// </summary>
        private static byte[] CalculateHash(SpeechExecLicenseType licenseType, string licenseKey, string email)
        {
            Trace.LogEnter(nameof(OfflineCookieHelper), nameof(CalculateHash));

            string licenseSpecificClientIDString = "";
            switch(licenseType)
            {
                case SpeechExecLicenseType.SpeechLiveLicense:
                    licenseSpecificClientIDString = $"SLDL_{email}_{ApplicationInfo.I.Role}";
                    break;
                case SpeechExecLicenseType.TimeLimitedLicense:
                    licenseSpecificClientIDString = $"SXPK_{licenseKey}_{email}_{ApplicationInfo.I.Role}";
                    break;
                default:
                    throw new Exception($"Offline license storage not supported for {licenseType}!");
            }
            return new SHA256Managed().ComputeHash(OfflineCookieEncoding.GetBytes(licenseSpecificClientIDString));
        }
      
        /// <summary>
        /// Used for hashing, storing and loading alike, so all three must agree for stored cookies
        /// to round-trip.
        /// </summary>
        private static Encoding OfflineCookieEncoding => Encoding.UTF8;
    }
}
