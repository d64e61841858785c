/*
 * Checks the typed user name and password against an LDAP server and can also require membership
 * of a group. The server, search base, group and authentication type are fixed in the constructor.
 * doAuthenticationInThread, an override of LoginForm's method, opens a connection configured from
 * AuthenticationType and binds with the name built by bindName. When a group is set, it then
 * searches the user's memberOf values on that same connection. LDAP errors for bad credentials or
 * an unreachable server become LoginBadUsernameOrPasswordException or
 * LoginServerNotFoundException. Any other failure propagates as thrown.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Worklist.Helpers.Login.Exceptions;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms.Login
{
    /// <summary>
    /// The login against an LDAP directory: user name and password, bound at the server (as the authentication type
    /// says: simple or NTLM, LDAP v2 or v3). Where a group is given, the user must be a member of it (its entry under
    /// the connection string's base names the group in memberOf).
    /// </summary>
    internal class FrmLDAPLogin : LoginForm
    {
        /// <summary>
        /// These are the LDAP result codes for invalid credentials (49) and a server that cannot be
        /// reached (81).
        /// </summary>
        private const int LDAP_INVALID_CREDENTIALS = 49;
        private const int LDAP_SERVER_DOWN = 81;

        private readonly Label lblUserName;
        private readonly TextBox txtUserName;
        private readonly Label lblPassword;
        private readonly TextBox txtPassword;
        private readonly Button btnOK;
        private readonly Button btnCancel;
        private readonly Button btnHelp;

        /// <param name="server">the LDAP server (host[:port])</param>
        /// <param name="connectionString">the base the users are found under (e.g. "dc=example,dc=com")</param>
        /// <param name="group">a group the user must be a member of; "" for none</param>
        /// <param name="authenticationType">how the user binds</param>
        internal FrmLDAPLogin(string server, string connectionString, string group, LDAPAuthenticationType authenticationType)
        {
            // Nulls become "" so that Group.Length and ConnectionString.Length can be tested
            // without null checks.
            Server = server ?? "";
            ConnectionString = connectionString ?? "";
            Group = group ?? "";
            AuthenticationType = authenticationType;

            ClientSize = new Size(340, 140);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            lblUserName = new Label { Name = "lblUserName", Text = WLStrings.LABEL_LOGIN_USER_NAME, Location = new Point(12, 16), Size = new Size(100, 20) };
            txtUserName = new TextBox { Name = "txtUserName", Location = new Point(116, 12), Size = new Size(212, 22) };
            lblPassword = new Label { Name = "lblPassword", Text = WLStrings.LABEL_LOGIN_PASSWORD, Location = new Point(12, 48), Size = new Size(100, 20) };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(116, 44), Size = new Size(212, 22), UseSystemPasswordChar = true };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(92, 100), Size = new Size(76, 26) };
            // OK has no DialogResult, so pressing it does not close the form by itself; it calls
            // authenticateUser.
            btnOK.Click += (s, e) => authenticateUser();
            btnCancel = new Button { Name = "btnCancel", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(172, 100), Size = new Size(76, 26) };
            btnHelp = new Button { Name = "btnHelp", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.TEXT_HELP, Location = new Point(252, 100), Size = new Size(76, 26) };
            btnHelp.Click += (s, e) => ShowHelp();
            Controls.AddRange(new Control[] { lblUserName, txtUserName, lblPassword, txtPassword, btnOK, btnCancel, btnHelp });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal string Server { get; }

        internal string ConnectionString { get; }

        internal string Group { get; }

        internal LDAPAuthenticationType AuthenticationType { get; }

        /// <summary>
        /// Trimmed, so surrounding spaces never reach the bind name or the search filter. The
        /// password is used exactly as typed.
        /// </summary>
        public override string UserName => txtUserName.Text.Trim();

        public override string Password => txtPassword.Text;

        /// <summary>Whether the help button shows.</summary>
        internal bool HelpButtonEnabled
        {
            get => btnHelp.Visible;
            set => btnHelp.Visible = value;
        }

        internal string Title
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>Whether F1 opens the help.</summary>
        internal bool UseF1Help { get; set; } = true;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1 && !UseF1Help)
            {
                // Returning true marks F1 as handled, so no help opens while UseF1Help is false.
                // Other keys pass on to the base.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Fills the fields as a user types (user name, password).</summary>
        internal void SetCredentials(string userName, string password)
        {
            txtUserName.Text = userName;
            txtPassword.Text = password;
        }

        protected override void doAuthenticationInThread(object threadParam)
        {
            Trace.LogEnter(nameof(FrmLDAPLogin), nameof(doAuthenticationInThread), "{0}, {1}", Server, AuthenticationType);
            // Ntlm and NtlmLDAPv3 bind with NTLM; every other type uses simple (Basic) binding.
            // BasicLDAPv3 and NtlmLDAPv3 use protocol version 3 and all others version 2, so Ntlm
            // gives NTLM over version 2.
            bool ntlm = AuthenticationType == LDAPAuthenticationType.Ntlm || AuthenticationType == LDAPAuthenticationType.NtlmLDAPv3;
            bool v3 = AuthenticationType == LDAPAuthenticationType.BasicLDAPv3 || AuthenticationType == LDAPAuthenticationType.NtlmLDAPv3;
            using (var connection = new LdapConnection(new LdapDirectoryIdentifier(Server)))
            {
                connection.AuthType = ntlm ? AuthType.Ntlm : AuthType.Basic;
                connection.SessionOptions.ProtocolVersion = v3 ? 3 : 2;
                // Limits each request on this connection to 15 seconds.
                connection.Timeout = TimeSpan.FromSeconds(15);
                try
                {
                    // The bind checks the password. The group search below then runs with this
                    // user's rights.
                    connection.Bind(new NetworkCredential(bindName(), Password));
                    if (Group.Length > 0)
                    {
                        // Runs only after a successful bind. A user outside the group raises
                        // LoginUserNotFoundInGroupException, which is not an LdapException and so
                        // passes the catch clauses unchanged.
                        checkGroupMembership(connection);
                    }
                }
                catch (LdapException ex) when (ex.ErrorCode == LDAP_INVALID_CREDENTIALS)
                {
                    // Error 49 from the bind or the search becomes the bad-user-name-or-password
                    // exception, without the LDAP message.
                    throw new LoginBadUsernameOrPasswordException();
                }
                catch (LdapException ex) when (ex.ErrorCode == LDAP_SERVER_DOWN)
                {
                    // Error 81 keeps the LDAP message and adds a text naming the server. Other
                    // LDAP errors propagate as thrown.
                    throw new LoginServerNotFoundException(ex.Message, string.Format(WLStrings.MESSAGE_ERROR_LOGIN_SERVER_NOT_FOUND, Server));
                }
            }
        }

        /// <summary>The name the user binds with: as typed where it is a DN or has a domain, else uid=... under the base (simple bind).</summary>
        private string bindName()
        {
            string user = UserName;
            bool ntlm = AuthenticationType == LDAPAuthenticationType.Ntlm || AuthenticationType == LDAPAuthenticationType.NtlmLDAPv3;
            // NTLM always takes the name as typed. So does a name containing "=" (a DN) or "@",
            // and any name when no base is set.
            if (ntlm || user.Contains("=") || user.Contains("@") || ConnectionString.Length == 0)
            {
                return user;
            }
            // For example, user "u1" under base "dc=example,dc=com" binds as
            // "uid=u1,dc=example,dc=com".
            return "uid=" + user + "," + ConnectionString;
        }

        private void checkGroupMembership(LdapConnection connection)
        {
            string user = UserName;
            // Matches the name against uid, sAMAccountName or cn in one filter. Escaping keeps
            // characters such as * or ( in the name from changing the filter.
            string filter = string.Format("(|(uid={0})(sAMAccountName={0})(cn={0}))", escape(user));
            // Searches the whole subtree under the base and requests only the memberOf attribute.
            var response = (SearchResponse)connection.SendRequest(new SearchRequest(ConnectionString, filter, SearchScope.Subtree, "memberOf"));
            // The user counts as a member when any matching entry has a memberOf value that equals
            // Group or starts with "cn=<Group>,", ignoring case. For example, Group "editors"
            // matches "CN=editors,OU=x,DC=example,DC=com".
            bool member = response.Entries.Cast<SearchResultEntry>().Any(entry =>
                entry.Attributes.Contains("memberOf") && entry.Attributes["memberOf"].GetValues(typeof(string)).Cast<string>()
                    .Any(dn => dn.StartsWith("cn=" + Group + ",", StringComparison.OrdinalIgnoreCase) || string.Equals(dn, Group, StringComparison.OrdinalIgnoreCase)));
            // No matching entry, or entries without memberOf, count as not a member.
            if (!member)
            {
                throw new LoginUserNotFoundInGroupException("The user is not a member of the group " + Group + ".",
                    string.Format(WLStrings.MESSAGE_ERROR_LOGIN_USER_NOT_IN_GROUP, user, Group));
            }
        }

        private static string escape(string value)
        {
            // Escapes the filter's special characters, backslash first so the backslashes added
            // for the others are not escaped again. For example, "a*(b)" becomes "a\2a\28b\29".
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
    }
}
