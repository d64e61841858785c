using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GALNENIA.SpeechAir.Common.Crypto
{
    /// <summary>
    /// The envelope of configuration files that devices exchange with the server: a signature prefix that tells
    /// which kind of configuration follows, then the configuration XML encrypted with AES-CBC (PKCS7 padding).
    /// The device key is not part of this copy: key and IV are zero bytes, as in the management software's
    /// configuration file.
    /// </summary>
    internal static class ConfigurationEncryption
    {
        public enum HeaderPrefixType
        {
            TSP_OS_SIGNATURE,
            TSP_PDR_SIGNATURE,
            TSP_PDR_OGGS_SIGNATURE,
            TSP_PDR_OPUS_SIGNATURE,
        }

        /// <summary>Length of every prefix: the type name, padded with zero bytes.</summary>
        private const int PrefixLength = 24;

        private static byte[] GetPrefix(HeaderPrefixType type)
        {
            var prefix = new byte[PrefixLength];
            var name = Encoding.ASCII.GetBytes(type.ToString());
            Array.Copy(name, prefix, name.Length);
            return prefix;
        }

        private static Aes GetAlgorithm()
        {
            var aes = Aes.Create();
            aes.Key = new byte[32];
            aes.IV = new byte[16];
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        /// <summary>Writes the prefix of the given type and the encrypted rest of the input to the output.</summary>
        public static void Encrypt(Stream input, HeaderPrefixType prefixType, Stream output)
        {
            var prefix = GetPrefix(prefixType);
            output.Write(prefix, 0, prefix.Length);
            using (var aes = GetAlgorithm())
            using (var encryptor = aes.CreateEncryptor())
            using (var crypt = new CryptoStream(new NonClosingStreamWrapper(output), encryptor, CryptoStreamMode.Write))
            {
                input.CopyTo(crypt);
            }
        }

        /// <summary>Reads the prefix, reports its type and writes the decrypted rest of the input to the output.</summary>
        public static void Decrypt(Stream input, Stream output, out HeaderPrefixType prefixType)
        {
            var prefix = new byte[PrefixLength];
            int read = 0, n;
            while (read < PrefixLength && (n = input.Read(prefix, read, PrefixLength - read)) > 0)
                read += n;
            var types = Enum.GetValues(typeof(HeaderPrefixType)).Cast<HeaderPrefixType>();
            if (read != PrefixLength || !types.Any(t => GetPrefix(t).SequenceEqual(prefix)))
            {
                throw new InvalidDataException("Unknown configuration signature.");
            }
            prefixType = types.First(t => GetPrefix(t).SequenceEqual(prefix));
            using (var aes = GetAlgorithm())
            using (var decryptor = aes.CreateDecryptor())
            using (var crypt = new CryptoStream(new NonClosingStreamWrapper(input), decryptor, CryptoStreamMode.Read))
            {
                crypt.CopyTo(output);
            }
        }
    }
}
