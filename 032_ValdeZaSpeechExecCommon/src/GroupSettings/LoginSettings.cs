/*
 * Holds one login configuration: login type, connection string and server, an LDAP parameter and
 * authentication type, a group membership check flag with its group name, and a user role. The
 * shorter constructors fill in defaults and chain down to the eight-argument one, which is the
 * only place fields are assigned; after that every value can be changed through its property.
 * Equality compares all eight values, treating strings case-insensitively, and the hash code mixes
 * the same values with a matching comparer so equal instances hash alike.
 */
using ValdeZa.SpeechExec.Shared;
using System;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    public class LoginSettings
    {
        #region members
        /// <summary>
        /// These initializers run before any constructor body, but every constructor ends in the
        /// eight-argument one, which overwrites all fields, so these defaults never survive
        /// construction.
        /// </summary>
        LoginTypeEnum   m_loginType;
        string          m_loginConnectionString = "";
        string          m_loginServer = "";
        enWorklistUserRoleEnum m_userRole;
        bool            m_groupMembershipCheckEnabled = false;
        string          m_groupName = "";
        string          m_LDAPParam = "";

        LDAPAuthenticationType  m_LDAPAuthenticationType;
        #endregion

        #region ctors
        /// <summary>
        /// Chains through the seven-argument constructor to the eight-argument one, giving NoLogin,
        /// empty strings, no membership check, Undefined role and Basic LDAP authentication.
        /// Chained bodies run first, so the trace reads "8 args", then "7 args", then "no args".
        /// </summary>
        public LoginSettings() :
            this(
                LoginTypeEnum.NoLogin,
                "",
                "",
                false,
                "", 
                enWorklistUserRoleEnum.Undefined,
                "" )
        {
            Trace.LogEnter("LoginSettings", "LoginSettings - no args");
        }

        /// <summary>
        /// Ctor for LDAP
        /// </summary>
        /// <param name="loginType"></param>
        /// <param name="connectionString"></param>
        /// <param name="server"></param>
        public LoginSettings(LoginTypeEnum loginType, string connectionString, string server, string LDAPParam) :
            this(
                loginType,
                connectionString,
                server,
                false,
                LDAPParam,
                enWorklistUserRoleEnum.Undefined,
                "")
        {
            // The membership check stays off, the role is Undefined, the group name is empty, and
            // the LDAP authentication type becomes Basic through the seven-argument constructor.
            Trace.LogEnter("LoginSettings", "LoginSettings - 4 args for LDAP");
        }

        /// <summary>
        /// Ctor for WIN auth
        /// </summary>
        /// <param name="loginType"></param>
        /// <param name="userRole">only used in the Default user list Alph template for Win Auth</param>
        public LoginSettings(
            LoginTypeEnum           loginType,
            enWorklistUserRoleEnum  userRole,
            bool                    groupMembershipCheckEnabled,
            string                  groupName)
            :
            this(
                loginType,
                "",
                "",
                groupMembershipCheckEnabled,
                "",
                userRole,
                groupName)
        {
            // The connection string, server and LDAP parameter are left empty here, and the LDAP
            // authentication type also ends up Basic.
            Trace.LogEnter("LoginSettings", "LoginSettings - 4 args for WIN auth");
        }

        /// <summary>
        /// Adds LDAPAuthenticationType.Basic and forwards, so any other authentication type
        /// requires the eight-argument form.
        /// </summary>
        public LoginSettings(
            LoginTypeEnum           loginType,
            string                  connectionString,
            string                  server,
            bool                    groupMembershipCheckEnabled,
            string                  LDAPParam,
            enWorklistUserRoleEnum  userRole,
            string                  groupName)
            :
            this (
            loginType,
            connectionString,
            server,
            groupMembershipCheckEnabled,
            LDAPParam,
            userRole,
            groupName,
            LDAPAuthenticationType.Basic
            )
        {
            Trace.LogEnter("LoginSettings", "LoginSettings - 7 args");
        }

        public LoginSettings(
            LoginTypeEnum           loginType,
            string                  connectionString,
            string                  server,
            bool                    groupMembershipCheckEnabled,
            string                  LDAPParam,
            enWorklistUserRoleEnum  userRole,
            string                  groupName,
            LDAPAuthenticationType  ldapAuthenticationType)
        {
            Trace.LogEnter("LoginSettings", "LoginSettings - 8 args");

            // Arguments are stored as given with no null checks; a null string stays null and is
            // handled by the null-tolerant comparisons and StringHash below.
            m_loginType = loginType;
            m_loginConnectionString = connectionString;
            m_loginServer = server;
            m_groupMembershipCheckEnabled = groupMembershipCheckEnabled;
            m_userRole = userRole;
            m_groupName = groupName;
            m_LDAPParam = LDAPParam;
            m_LDAPAuthenticationType = ldapAuthenticationType;
        }
        #endregion

        #region properties

        public LoginTypeEnum LoginType
        {
            get { return m_loginType; }
            set { m_loginType = value; }
        }

        public string LoginConnectionString
        {
            get { return m_loginConnectionString; }
            set { m_loginConnectionString = value; }
        }

        public string LoginServer
        {
            get { return m_loginServer; }
            set { m_loginServer = value; }
        }

        /// <summary>
        /// Currently it is only used in the Default user list Alph template for Win Auth
        /// </summary>
        public enWorklistUserRoleEnum UserRole
        {
            get { return m_userRole; }
            set { m_userRole = value; }
        }

        public bool GroupMembershipCheckEnabled
        {
            get { return m_groupMembershipCheckEnabled; }
            set { m_groupMembershipCheckEnabled = value; }
        }

        public string GroupName
        {
            get { return m_groupName; }
            set { m_groupName = value; }
        }

        public string LDAPParam
        {
            get { return m_LDAPParam; }
            set { m_LDAPParam = value; }
        }
        public LDAPAuthenticationType LDAPAuthenticationType
        {
            get { return m_LDAPAuthenticationType; }
            set { m_LDAPAuthenticationType = value; }
        }
        #endregion

        #region operators

        /// <summary>
        /// Enum and bool values must match exactly, while the four strings use string.Compare with
        /// ignoreCase true under the current culture, so "Server1" equals "SERVER1".
        /// </summary>
        public static bool operator ==(LoginSettings a, LoginSettings b)
        {
            if(((object)a == null) && ((object)b == null))
            {
                //This is an exception that Microsoft forces upon itself to allow for this type of equality operator.
                //see http://msdn.microsoft.com/en-us/library/ms173147(v=vs.100).aspx
                return true;
            }

            // Exactly one side is null here, because the both-null case has already returned.
            if(((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // string.Compare treats two nulls as equal but null as unequal to "", so a null
            // GroupName and an empty one compare as different.
            return  (a.LoginType == b.LoginType)  &&
                    (a.GroupMembershipCheckEnabled == b.GroupMembershipCheckEnabled) &&
                    (a.UserRole == b.UserRole) &&
                    (a.LDAPAuthenticationType == b.LDAPAuthenticationType) &&
                    (string.Compare(a.LoginServer, b.LoginServer, true) == 0) &&
                    (string.Compare(a.LoginConnectionString, b.LoginConnectionString, true) == 0) &&
                    (string.Compare(a.LDAPParam, b.LDAPParam, true) == 0) &&
                    (string.Compare(a.GroupName, b.GroupName, true) == 0);
        }

        public static bool operator !=(LoginSettings a, LoginSettings b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Delegates to the operator; a null argument yields false because this instance is never
        /// null.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (this == (LoginSettings)obj);
        }

        /// <summary>
        /// Must stay in step with operator ==: every value compared there is mixed in here, and
        /// strings are hashed case-insensitively with the current culture so instances equal under
        /// the operator get the same hash. unchecked lets the multiply-by-31 steps wrap on overflow
        /// instead of throwing. Because all properties are settable, changing one alters the hash
        /// of an instance already stored in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = LoginType.GetHashCode();
                hash = hash * 31 + GroupMembershipCheckEnabled.GetHashCode();
                hash = hash * 31 + UserRole.GetHashCode();
                hash = hash * 31 + LDAPAuthenticationType.GetHashCode();
                hash = hash * 31 + StringHash(LoginServer);
                hash = hash * 31 + StringHash(LoginConnectionString);
                hash = hash * 31 + StringHash(LDAPParam);
                hash = hash * 31 + StringHash(GroupName);
                return hash;
            }
        }

        /// <summary>
        /// Maps null to 0 because the comparer's GetHashCode throws on a null argument.
        /// </summary>
        private static int StringHash(string s)
        {
            return s == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(s);
        }

        #endregion
    }
}
