/*
 * Packs data into a 5-byte ASCII header, a 40-byte signature slot and a Rijndael ciphertext, and
 * unpacks it again. Encrypt writes header SEE10 and fills the slot with random bytes. Decrypt
 * accepts only SEE10 and skips the slot. VerifyDecrypt accepts only SEE11 and first checks the
 * slot as a DSA signature over the SHA-1 hash of the ciphertext. All paths share
 * AddPrefix/ReadPrefix, InternalEncrypt/InternalDecrypt, the fixed key and IV, and key number 1,
 * and any mismatch raises EnterpriseLicenseEncryptionException.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using ValdeZa.SpeechExec.Core.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;

    /// <summary>
    /// Has only static members, so it is used through those members or through derived classes,
    /// which can also reach the protected internal helpers and Signature1_Len.
    /// </summary>
    internal abstract class CryptoHelper
    {
        /// <summary>
        /// Decoded from Base64 on every call by InternalEncrypt and InternalDecrypt; both
        /// directions must use this same key and IV pair.
        /// </summary>
        private const string AES_Key1 = @"<AES_KEY_BASE64>";
        private const string AES_IV1 = @"<AES_IV_BASE64>";

        /// <summary>
        /// The XML holds public parameters only and no private X value, so this key can check
        /// signatures but not create them.
        /// </summary>
        private const string DSA_Key1 = @"<DSAKeyValue><P>14VbmFiFP2htTRW9n5GCgvNwlI8k1VgXz24TsqUJMdoXkxXHn1sjZFi7WaoncQIOZsHUsdLrP4uFm6QhCSz9froJzztKemt//42k0NiP50+pt6WArvi+YyDwO4bnPe56cDZ3cJyaeuoODe24GlzT6ZKclnUGl6pkbhwydhBr3nk=</P><Q>zluATUGbomZwAm6woiTpnbwUAMc=</Q><G>0XFrc0EezOzRlYBCiDO96j2XiaUwjaQbLxQHD3zf7VncXxe9Jfe/y4UyoXvgkivBQKjGxrx9EuPkFwA4+F2r3mjKr0JRm86E4YhPXNWCcgWiIRF+9g5gBLpaU9xSmhKbu4GkDNAcI6+Gz7OqKxJdVXA5Ya/zHLLtQWIHFuLPMhQ=</G><Y>RxTgDScV1fC3Tzh7CJjELwhfVtMvjH4eGofmY55tY/5LJ5S8Y3/exHu0CLJgoB71uXugDLvxLhN6Ne4julvwnkjw7nARI79Z86IWgQmGghkq2AGvVPALrNYkC2KOsm9fxGp2G+juw1ByZwFdC24kmeYPIIT+Ad+ufHVX1+EglHQ=</Y><J>AAAAAQteMJuxu9M3NBSAbWdi4FMfQpmI3aLk7uREnVySlOA9BpgcHhTqjxlbfqAJ/7kfLtPZVZWXL+3GMOxIZNSEvxKLFJ1m+c7p4NO6wzudkcz73HY7tSqgDK6/WQWab/w6QaB/zqunDZ1GbF2lyA==</J><Seed>mKq47pk8pPavgw4vr+1D62xhv2o=</Seed><PgenCounter>Abw=</PgenCounter></DSAKeyValue>";
        // $LOCALIZATION:(Ignore this block).The DSA_Key1 should never be localized or modified in any other way than it has already been done.

        protected const int Signature1_Len = 40;

        /// <summary>
        /// Returns header, filler and ciphertext together; for example 16 input bytes give 5 + 40 +
        /// 32 = 77 bytes, because PKCS7 padding adds a whole extra block when the input fills its
        /// blocks exactly.
        /// </summary>
        internal static byte[] Encrypt(byte[] sourceData, int encKey)
        {
            var source = new MemoryStream(sourceData);
            var dest = new MemoryStream();
            Encrypt(source, dest, encKey);
            return dest.ToArray();
        }

        internal static void Encrypt(Stream sourceStream, Stream destStream, int encKey)
        {
            // Only key number 1 exists; any other value fails before anything is written to
            // destStream.
            if (encKey != 1)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            // Sign flag 0 marks the output as unsigned, which is what Decrypt requires and
            // VerifyDecrypt rejects.
            AddPrefix(destStream, encKey, 0);

            // The filler keeps the unsigned layout the same length as a signed one; Next(255)
            // yields values from 0 to 254.
            var rand = new Random();
            for (int i = 0; i < Signature1_Len; i++)
            {
                destStream.WriteByte((byte)rand.Next(255));
            }

            InternalEncrypt(sourceStream, destStream, encKey);
        }

        /// <summary>
        /// ToArray copies the whole buffer, so the Position reset inside Decrypt does not change
        /// the returned bytes.
        /// </summary>
        internal static byte[] Decrypt(byte[] sourceData)
        {
            var source = new MemoryStream(sourceData);
            var dest = new MemoryStream();
            Decrypt(source, dest);
            return dest.ToArray();
        }

        /// <summary>
        /// destStream must be seekable, because its Position is reset to 0 after writing so it can
        /// be read back at once.
        /// </summary>
        internal static void Decrypt(Stream sourceStream, Stream destStream)
        {
            int encKey;
            int signKey;
            ReadPrefix(sourceStream, out encKey, out signKey);
            if (encKey != 1)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            if (signKey != 0)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            byte[] tmp1 = new byte[Signature1_Len];
            // The slot is read only to skip past it; nothing checks its content on this path.
            if (sourceStream.Read(tmp1, 0, Signature1_Len) != Signature1_Len)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidFile", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidFile"));
            }

            InternalDecrypt(sourceStream, destStream, encKey);
            destStream.Position = 0;
        }

        internal static byte[] VerifyDecrypt(byte[] sourceData)
        {
            var source = new MemoryStream(sourceData);
            var dest = new MemoryStream();
            VerifyDecrypt(source, dest);
            return dest.ToArray();
        }

        /// <summary>
        /// Same layout as Decrypt except that the sign flag must be 1 and the slot must hold a
        /// valid signature.
        /// </summary>
        internal static void VerifyDecrypt(Stream sourceStream, Stream destStream)
        {
            int encKey;
            int signKey;
            ReadPrefix(sourceStream, out encKey, out signKey);
            if (encKey != 1)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            if (signKey != 1)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            byte[] tmp1 = new byte[Signature1_Len];
            if (sourceStream.Read(tmp1, 0, Signature1_Len) != Signature1_Len)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidFile", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidFile"));
            }

            // The hash covers every byte after the slot, which is the ciphertext. sourceStream
            // must be seekable so it can be rewound to the start of the ciphertext for decryption.
            long inputPosition = sourceStream.Position;
            var sha = new SHA1Managed();
            byte[] hash1 = sha.ComputeHash(sourceStream);
            sourceStream.Position = inputPosition;

            var dsaCryptoService = new DSACryptoServiceProvider();
            dsaCryptoService.FromXmlString(DSA_Key1);
            // A ciphertext changed after signing fails this check, and nothing is written to
            // destStream.
            if (!dsaCryptoService.VerifySignature(hash1, tmp1))
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidSignature", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidSignature"));
            }

            InternalDecrypt(sourceStream, destStream, encKey);
            destStream.Position = 0;
        }

        /// <summary>
        /// Writes one byte per char, so encKey 1 and signKey 0 give SEE10. Values outside 0 to 9
        /// make a longer prefix that ReadPrefix cannot read back, because it reads exactly 5 bytes.
        /// </summary>
        protected internal static void AddPrefix(Stream destStream, int encKey, int signKey)
        {
            // No need in Unicode encoding
            string prefix = $"SEE{encKey:0}{signKey:0}";
            foreach (char c in prefix.ToCharArray())
            {
                destStream.WriteByte(Convert.ToByte(c));
            }
        }

        protected internal static void ReadPrefix(Stream sourceStream, out int encKey, out int signKey)
        {
            // No need in Unicode encoding
            byte[] tmpPrefix = new byte[5];
            // A stream holding fewer than 5 bytes fails here.
            if (sourceStream.Read(tmpPrefix, 0, tmpPrefix.Length) < tmpPrefix.Length)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidHeader", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidHeader"));
            }

            var builder = new StringBuilder(tmpPrefix.Length);
            foreach (byte b in tmpPrefix)
            {
                // Convert.ToChar maps each byte to the char with the same code.
                builder.Append(Convert.ToChar(b));
            }

            string prefix = builder.ToString();

            if (!prefix.StartsWith("SEE"))
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidHeader", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidHeader"));
            }

            // Subtracting the code of '0' turns '1' into 1; any non-digit gives some other number,
            // which the callers reject as an invalid key.
            encKey = prefix[3] - 0x30;
            signKey = prefix[4] - 0x30;
        }

        protected internal static void InternalEncrypt(Stream sourceStream, Stream destStream, int encKey)
        {
            if (encKey != 1)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            var aes = new RijndaelManaged();
            // RijndaelManaged defaults to 128-bit blocks, CBC mode and PKCS7 padding, and these
            // must match InternalDecrypt.
            var encryptor = new CryptoStream(destStream, aes.CreateEncryptor(Convert.FromBase64String(AES_Key1), Convert.FromBase64String(AES_IV1)), CryptoStreamMode.Write);
            byte[] buffer = new byte[1000];
            while (true)
            {
                int read = sourceStream.Read(buffer, 0, buffer.Length);
                if (read == 0)
                {
                    break;
                }

                encryptor.Write(buffer, 0, read);
            }

            // FlushFinalBlock writes the padded last block; without it the ciphertext would be cut
            // short. The CryptoStream is not closed, so destStream stays open for the caller.
            encryptor.FlushFinalBlock();
        }

        protected internal static void InternalDecrypt(Stream sourceStream, Stream destStream, int encKey)
        {
            if (encKey != 1)
            {
                throw new EnterpriseLicenseEncryptionException(LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey", SpeechExecLocalizedException.LogCultureInfo), LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException_InvalidKey"));
            }

            var aes = new RijndaelManaged();
            var decryptor = new CryptoStream(sourceStream, aes.CreateDecryptor(Convert.FromBase64String(AES_Key1), Convert.FromBase64String(AES_IV1)), CryptoStreamMode.Read);
            byte[] buffer = new byte[1000];
            while (true)
            {
                // A wrong key or altered data fails the padding check on the last block, and a
                // CryptographicException is thrown from this read.
                int read = decryptor.Read(buffer, 0, buffer.Length);
                if (read == 0)
                {
                    break;
                }

                destStream.Write(buffer, 0, read);
            }

            // Closing the CryptoStream also closes sourceStream.
            decryptor.Close();
        }

        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of source with SHA-1 and returns the 20-byte
        /// digest as 28 Base64 characters; a null source throws from GetBytes.
        /// </summary>
        internal static string HashString(string source)
        {
            UnicodeEncoding encoding = new UnicodeEncoding();
            var data = encoding.GetBytes(source);

            var sha = new SHA1Managed();
            byte[] hash = sha.ComputeHash(data);
            return Convert.ToBase64String(hash);
        }
    }
}
