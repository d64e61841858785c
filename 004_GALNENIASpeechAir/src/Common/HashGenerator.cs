using System.IO;
using System.Security.Cryptography;

namespace GALNENIA.SpeechAir.Common
{
    /// <summary>
    /// The 256-bit content hash that the configuration files carry (ValueHash, Base64) for wallpapers, certificates
    /// and firmware images.
    /// </summary>
    internal static class HashGenerator
    {
        public static byte[] CalculateHashFromStream(Stream stream)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(stream);
            }
        }
    }
}
