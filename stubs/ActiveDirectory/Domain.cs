// Stand-in for the Windows domain (Active Directory): accounts with the SHA-256 of their passwords and their names are kept in one file, groups and their members in another.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ActiveDirectory
{
    /// <summary>
    /// The domain's accounts, one "name:sha256-of-password-in-hex[:given name:surname:e-mail]" line each, in the file
    /// named by the environment variable ACTIVEDIRECTORY_STANDIN_ACCOUNTS, else
    /// ~/.local/share/ActiveDirectoryStandIn/accounts.txt. Its groups, one "group:member,member,..." line each (a member
    /// is an account or a group), in ACTIVEDIRECTORY_STANDIN_GROUPS, else groups.txt beside the accounts file.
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
            string[] account = FindAccount(userName);
            return account != null && account.Length > 1 && string.Equals(account[1], Hash(password), StringComparison.OrdinalIgnoreCase);
        }

        public static string GroupsFile =>
            Environment.GetEnvironmentVariable("ACTIVEDIRECTORY_STANDIN_GROUPS")
            ?? Path.Combine(Path.GetDirectoryName(AccountsFile), "groups.txt");

        /// <summary>
        /// The fields of an account's line (name, password hash, given name, surname, e-mail), null when there is none.
        /// </summary>
        public static string[] FindAccount(string userName)
        {
            if (string.IsNullOrEmpty(userName) || !File.Exists(AccountsFile))
                return null;
            return File.ReadAllLines(AccountsFile).Select(x => x.Trim().Split(':'))
                .FirstOrDefault(x => string.Equals(x[0], userName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The groups, each with its members.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string[]> ReadGroups()
        {
            var groups = new System.Collections.Generic.Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(GroupsFile))
            {
                foreach (string line in File.ReadAllLines(GroupsFile).Where(x => x.Contains(":")))
                {
                    int colon = line.IndexOf(':');
                    groups[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
                }
            }
            return groups;
        }

        /// <summary>
        /// Adds a group (or sets its members).
        /// </summary>
        public static void SetGroup(string group, System.Collections.Generic.IEnumerable<string> members)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(GroupsFile));
            var lines = File.Exists(GroupsFile) ? File.ReadAllLines(GroupsFile).ToList() : new System.Collections.Generic.List<string>();
            lines.RemoveAll(x => x.StartsWith(group + ":", StringComparison.OrdinalIgnoreCase));
            lines.Add(group + ":" + string.Join(",", members));
            File.WriteAllLines(GroupsFile, lines);
        }

        /// <summary>
        /// Adds an account (or sets its password).
        /// </summary>
        public static void SetAccount(string userName, string password, params string[] names)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AccountsFile));
            var lines = File.Exists(AccountsFile) ? File.ReadAllLines(AccountsFile).ToList() : new System.Collections.Generic.List<string>();
            lines.RemoveAll(x => x.StartsWith(userName + ":", StringComparison.OrdinalIgnoreCase));
            lines.Add(string.Join(":", new[] { userName, Hash(password) }.Concat(names)));
            File.WriteAllLines(AccountsFile, lines);
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
        }
    }
}
