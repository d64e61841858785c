/*
 * Creates and checks salted password hashes stored as one colon-separated string. CreatePassword
 * draws a random 24-byte salt, derives 24 bytes with PBKDF2 over 1000 iterations and formats
 * "sha1:iterations:base64 hash:base64 salt". ValidatePassword splits that string, derives again
 * with the stored salt, iteration count and hash length, and compares the results with SlowEquals.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using ValdeZa.SpeechExec.Shared;
using System.Linq;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /**
     * Solution to store user password.
     */
    public class SpeechLivePasswordHashHelper
    {
        protected const Int32 SALT_BYTES = 24;
        protected const Int32 HASH_BYTES = 24;
        protected const Int32 PBKDF2_ITERATIONS = 1000;

        const Int32 HASHPREFIX_INDEX = 0;
        const Int32 ITERATION_INDEX = 1;
        const Int32 PBKDF2_INDEX = 2;
        const Int32 SALT_INDEX = 3;
        protected const String HashAlgorithmPrefix = "sha1";

        public virtual String CreatePassword(String password)
        {
            Trace.LogEnter("SpeechLivePasswordHashHelper", "CreatePassword");

            RNGCryptoServiceProvider csprng = new RNGCryptoServiceProvider();

            byte[] salt = new byte[SALT_BYTES];
            csprng.GetBytes(salt);

            byte[] hash = PBKDF2(password, salt, PBKDF2_ITERATIONS, HASH_BYTES);
            String goodHash = HashAlgorithmPrefix + ":" + PBKDF2_ITERATIONS + ":" + Convert.ToBase64String(hash) + ":" + Convert.ToBase64String(salt);

            return goodHash;
        }

        public virtual Boolean ValidatePassword(String password, String goodHash)
        {
            Trace.LogEnter("SpeechLivePasswordHashHelper", "ValidatePassword");

            try
            {
                // A malformed string, bad base64 or too few parts yields false rather than an
                // exception, through this check or the catch below.
                if (String.IsNullOrEmpty(goodHash) || !goodHash.Contains(':'))
                {
                    return false;
                }

                String[] split = goodHash.Split(':');
                String hashAlgorithmPrefix = split[HASHPREFIX_INDEX];
                // The iteration count and hash length come from the stored string, so hashes made
                // with other counts or sizes still validate.
                Int32 iterations = Int32.Parse(split[ITERATION_INDEX]);

                byte[] hashOriginalPassword = Convert.FromBase64String(split[PBKDF2_INDEX]);
                byte[] salt = Convert.FromBase64String(split[SALT_INDEX]);
                byte[] hashPasswordFromDb = this.PBKDF2(password, salt, iterations, hashOriginalPassword.Length);
                return this.SlowEquals(hashOriginalPassword, hashPasswordFromDb);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return false;
            }
        }

        private Boolean SlowEquals(byte[] a, byte[] b)
        {
            Trace.LogEnter("SpeechLivePasswordHashHelper", "SlowEquals");

            // diff starts as the XOR of the two lengths, so arrays of different lengths never
            // compare equal; every byte difference is ORed in without an early exit, so the run
            // time does not depend on where the first mismatch lies.
            UInt32 diff = (UInt32)a.Length ^ (UInt32)b.Length;
            for (Int32 i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= (UInt32)a[i] ^ (UInt32)b[i];
            }

            return diff == 0;
        }

        protected byte[] PBKDF2(String password, byte[] salt, Int32 iterations, Int32 outputBytes)
        {
            Trace.LogEnter("SpeechLivePasswordHashHelper", "PBKDF2");

            // This Rfc2898DeriveBytes constructor uses HMAC-SHA1, matching the "sha1" prefix;
            // IterationCount replaces its default before GetBytes runs.
            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt);
            pbkdf2.IterationCount = iterations;
            return pbkdf2.GetBytes(outputBytes);
        }
    }
}
