namespace SpExec.Enterprise.ADSync.Common
{
    using System;
    using System.Linq;

    /// <summary>
    /// A domain account that logged in to an administration tool, with its role.
    /// </summary>
    public class ADUser
    {
        public ADUser(string name, ADUserRole role, string[] groups)
        {
            this.Name = name;
            this.Role = role;
            this.Groups = groups ?? new string[0];
        }

        /// <summary>
        /// The account name.
        /// </summary>
        public string Name { get; private set; }

        public ADUserRole Role { get; private set; }

        /// <summary>
        /// The groups a group administrator administers.
        /// </summary>
        public string[] Groups { get; private set; }

        /// <summary>
        /// True for a super administrator, and for a group administrator of the named group (case is ignored).
        /// </summary>
        public bool IsAdminOfGroup(string groupName)
        {
            return this.Role == ADUserRole.SuperAdmin
                || (this.Role == ADUserRole.GroupAdmin && this.Groups.Any(x => string.Equals(x, (groupName ?? "").Trim(), StringComparison.OrdinalIgnoreCase)));
        }
    }
}
