using System;
using System.Security.Cryptography;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Short random names for the incidents a service logs (the number the caller gets to quote)
    /// and for scratch folders.
    /// </summary>
    public static class IncidentHelper
    {
        private const string Characters = "abcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// The date and time of the incident and 8 random characters, e.g. "20240131-142501-k3j9x0ab".
        /// </summary>
        public static string CreateIncidentNumber()
        {
            return DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + GenerateRandom8CharString();
        }

        public static string GenerateRandom8CharString()
        {
            byte[] random = new byte[8];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(random);
            }

            char[] result = new char[random.Length];
            for (int i = 0; i < random.Length; i++)
            {
                result[i] = Characters[random[i] % Characters.Length];
            }
            return new string(result);
        }
    }
}
