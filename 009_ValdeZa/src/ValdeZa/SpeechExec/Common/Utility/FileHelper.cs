using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// File reads and writes of the services that retry while another process holds the file
    /// (up to 20 tries, 50 ms apart), and the hash that clients and services compare files by.
    /// </summary>
    public static class FileHelper
    {
        private const int Tries = 20;

        /// <summary>
        /// The MD5 hash of the file's content.
        /// </summary>
        public static byte[] ComputeHash(string filePath)
        {
            using (var md5 = MD5.Create())
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return md5.ComputeHash(stream);
            }
        }

        public static byte[] ReadAllBytesWithRetry(string filePath)
        {
            return WithRetry(() => File.ReadAllBytes(filePath));
        }

        public static string ReadAllTextWithRetry(string filePath)
        {
            return WithRetry(() => File.ReadAllText(filePath));
        }

        public static void WriteAllTextWithRetry(string filePath, string text)
        {
            WithRetry(() => { File.WriteAllText(filePath, text); return true; });
        }

        private static T WithRetry<T>(Func<T> action)
        {
            for (int i = 1; ; i++)
            {
                try
                {
                    return action();
                }
                catch (IOException ex) when (i < Tries && !(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException))
                {
                    Thread.Sleep(50);
                }
            }
        }
    }
}
