// Stand-in for the Windows domain (Active Directory) that checks an account's password: the accounts and the SHA-256 of their passwords are kept in a file.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ActiveDirectory
{
    /// <summary>
    /// The domain's accounts, one "name:sha256-of-password-in-hex" line each, in the file named by the
    /// environment variable ACTIVEDIRECTORY_STANDIN_ACCOUNTS, else ~/.local/share/ActiveDirectoryStandIn/accounts.txt.
    /// Names compare without case, as Windows account names do.
    /// </summary>
    public static class Domain
    {
        public static string AccountsFile =>
            Environment.GetEnvironmentVariable("ACTIVEDIRECTORY_STANDIN_ACCOUNTS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ActiveDirectoryStandIn", "accounts.txt");

        public static bool ValidateCredentials(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || password == null || !File.Exists(AccountsFile))
                return false;
            string line = userName + ":" + Hash(password);
            return File.ReadAllLines(AccountsFile).Any(x => string.Equals(x.Trim(), line, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds an account (or sets its password).
        /// </summary>
        public static void SetAccount(string userName, string password)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AccountsFile));
            var lines = File.Exists(AccountsFile) ? File.ReadAllLines(AccountsFile).ToList() : new System.Collections.Generic.List<string>();
            lines.RemoveAll(x => x.StartsWith(userName + ":", StringComparison.OrdinalIgnoreCase));
            lines.Add(userName + ":" + Hash(password));
            File.WriteAllLines(AccountsFile, lines);
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
        }
    }
}
