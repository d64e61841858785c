/*
 * Keeps a group definition in memory as eight typed tables and answers the questions the rest of
 * the program asks of it. Login, security level and operating mode are each kept as a single row;
 * groups have auto-numbered IDs, users map to group IDs, and dictation property values are stored
 * per group. Readers take the first row of a single-row table and fall back to a default when it
 * is empty, while setters clear the table before adding, so there is at most one row. User and
 * group names are matched trimmed and without case by FindUserRows and GetGroupIdByGroupName; only
 * the default group lookup through FindByGRP_NAME compares exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Datasets
{
	/// <summary>
	/// Group, user, login, security and operating-mode entries of a group definition file
	/// (SystemConfiguration\SpeechExecEnterprise.groups). Written without a namespace, one attribute
	/// per column; GroupDefinitionXMLValidator checks files against the schema of this class.
	/// </summary>
	public class DSGROUPSETT : DataSet
	{
		/// <summary>
		/// Name of the group that holds every user who is in no other group.
		/// </summary>
		public const string DEFAULT_GROUP_NAME = "DEFAULT_GROUP_3957284_3105403";

		/// <summary>
		/// Separates the values in DICT_PROP_CUSTOM_VALUES.
		/// </summary>
		public const char CUSTOM_VALUE_SEPARATOR = ',';

		/// <summary>
		/// The table names set in each table's constructor are the keys the typed properties below
		/// look up, so renaming a table means changing both places.
		/// </summary>
		public DSGROUPSETT()
		{
			DataSetName = "DSGROUPSETT";
			Tables.Add(new VERSIONDataTable());
			Tables.Add(new LOGINDataTable());
			Tables.Add(new ROLES_AND_GROUPSDataTable());
			Tables.Add(new SECURITYDataTable());
			Tables.Add(new OPERATING_MODEDataTable());
			Tables.Add(new GROUPDataTable());
			Tables.Add(new USERDataTable());
			Tables.Add(new GROUP_DICTPROPDataTable());
		}

		public VERSIONDataTable VERSION { get { return (VERSIONDataTable)Tables["VERSION"]; } }
		public LOGINDataTable LOGIN { get { return (LOGINDataTable)Tables["LOGIN"]; } }
		public ROLES_AND_GROUPSDataTable ROLES_AND_GROUPS { get { return (ROLES_AND_GROUPSDataTable)Tables["ROLES_AND_GROUPS"]; } }
		public SECURITYDataTable SECURITY { get { return (SECURITYDataTable)Tables["SECURITY"]; } }
		public OPERATING_MODEDataTable OPERATING_MODE { get { return (OPERATING_MODEDataTable)Tables["OPERATING_MODE"]; } }
		public GROUPDataTable GROUP { get { return (GROUPDataTable)Tables["GROUP"]; } }
		public USERDataTable USER { get { return (USERDataTable)Tables["USER"]; } }
		public GROUP_DICTPROPDataTable GROUP_DICTPROP { get { return (GROUP_DICTPROPDataTable)Tables["GROUP_DICTPROP"]; } }

		#region Queries

		/// <summary>
		/// The login settings of the LOGIN row, with the role and group name of the first
		/// ROLES_AND_GROUPS row; null when the file has no LOGIN row.
		/// </summary>
		public LoginSettings GetLoginSettings()
		{
			if (LOGIN.Rows.Count == 0)
				return null;

			// Only the first row counts; SetLoginSettings clears the table before adding, so it
			// keeps one.
			LOGINRow login = (LOGINRow)LOGIN.Rows[0];
			enWorklistUserRoleEnum role = enWorklistUserRoleEnum.Undefined;
			string groupName = "";
			// Without a ROLES_AND_GROUPS row the settings get role Undefined and an empty group
			// name. SetLoginSettings leaves exactly that state when it is given no group name.
			if (ROLES_AND_GROUPS.Rows.Count > 0)
			{
				ROLES_AND_GROUPSRow roleAndGroup = (ROLES_AND_GROUPSRow)ROLES_AND_GROUPS.Rows[0];
				role = (enWorklistUserRoleEnum)roleAndGroup.USER_ROLE;
				groupName = roleAndGroup.GROUP_NAME;
			}

			return new LoginSettings((LoginTypeEnum)login.LOGIN_TYPE, login.LOGIN_CONNECTION_STRING, login.LOGIN_SERVER,
				login.GROUP_MEMBERSHIP_CHECK, login.LDAP_PARAM, role, groupName, (LDAPAuthenticationType)login.LDAP_AUTHENTICATION_TYPE);
		}

		/// <summary>
		/// Throws when the file has no SECURITY row.
		/// </summary>
		public enSecurityLevel GetSecurityLevel()
		{
			if (SECURITY.Rows.Count == 0)
				throw new InvalidOperationException("The group definition has no security level.");
			return (enSecurityLevel)((SECURITYRow)SECURITY.Rows[0]).SECURITY_LEVEL;
		}

		/// <summary>
		/// UNKNOWN when the file has no OPERATING_MODE row.
		/// </summary>
		public enOperatingMode OperatingMode
		{
			get
			{
				if (OPERATING_MODE.Rows.Count == 0)
					return enOperatingMode.UNKNOWN;
				return (enOperatingMode)((OPERATING_MODERow)OPERATING_MODE.Rows[0]).MODE;
			}
			set
			{
				// Clearing first keeps one row, so the getter's Rows[0] always reads the value set
				// last.
				OPERATING_MODE.Clear();
				OPERATING_MODE.AddOPERATING_MODERow((int)value);
			}
		}

		/// <summary>
		/// ID of the group of users who are in no other group; -1 when the file has none.
		/// </summary>
		public int DefaultGroupId
		{
			// Goes through the trimmed, case-insensitive lookup, unlike the exact-name match that
			// GetGroupPropertiesForUser uses to fall back to the same group.
			get { return GetGroupIdByGroupName(DEFAULT_GROUP_NAME); }
		}

		/// <summary>
		/// ID of the group with this name (compared without case and surrounding spaces); -1 when
		/// there is none.
		/// </summary>
		public int GetGroupIdByGroupName(string groupName)
		{
			// A null name is treated as empty. Example: " Sales " and "SALES" both match a row
			// named "sales", and the first matching row in table order wins.
			string name = (groupName ?? "").Trim();
			foreach (GROUPRow row in GROUP)
			{
				if (string.Compare(row.GRP_NAME.Trim(), name, StringComparison.OrdinalIgnoreCase) == 0)
					return row.GRP_ID;
			}
			return -1;
		}

		/// <summary>
		/// Stores the login settings as the one LOGIN row and their role and group as the one
		/// ROLES_AND_GROUPS row (none without a group name).
		/// </summary>
		public void SetLoginSettings(LoginSettings loginSettings)
		{
			LOGIN.Clear();
			// Null strings are stored as empty ones. Enum values go in as their ushort numbers,
			// and GetLoginSettings casts them back.
			LOGIN.AddLOGINRow((ushort)loginSettings.LoginType, loginSettings.LoginConnectionString ?? "", loginSettings.LoginServer ?? "",
				loginSettings.GroupMembershipCheckEnabled, loginSettings.LDAPParam ?? "", (ushort)loginSettings.LDAPAuthenticationType);
			ROLES_AND_GROUPS.Clear();
			// A null or empty group name leaves ROLES_AND_GROUPS empty, so GetLoginSettings later
			// returns role Undefined whatever UserRole was.
			if (!string.IsNullOrEmpty(loginSettings.GroupName))
			{
				ROLES_AND_GROUPSRow row = ROLES_AND_GROUPS.NewROLES_AND_GROUPSRow();
				row.USER_ROLE = (short)loginSettings.UserRole;
				row.GROUP_NAME = loginSettings.GroupName;
				ROLES_AND_GROUPS.AddROLES_AND_GROUPSRow(row);
			}
		}

		public void SetSecurityLevel(enSecurityLevel level)
		{
			// Same clear-then-add pattern as OperatingMode, because GetSecurityLevel reads only
			// the first row.
			SECURITY.Clear();
			SECURITY.AddSECURITYRow((short)level);
		}

		/// <summary>
		/// Makes the group the user's only group.
		/// </summary>
		public void SetUserToOneGroup(string userName, int groupId)
		{
			// FindUserRows returns a separate list, so removing rows from the table inside this
			// loop is allowed. Every row whose trimmed name matches without case is removed,
			// whatever its group.
			foreach (USERRow row in FindUserRows(userName))
				USER.Rows.Remove(row);
			USERRow user = USER.NewUSERRow();
			// The name is stored as given, untrimmed, and the group ID is not checked against
			// GROUP. GetGroupPropertiesForUser skips a row whose group does not exist.
			user.USR_NAME = userName;
			user.USR_GRP_ID = groupId;
			USER.AddUSERRow(user);
		}

		/// <summary>
		/// A copy of the group's own dictation property values.
		/// </summary>
		public GROUP_DICTPROPDataTable GetCustomizableDictationPropertiesForGroup(int groupID)
		{
			// Rows are imported into a new, detached table. Edits to the result do not change this
			// data set until UpdateGroupCustomDictationProperties writes them back.
			GROUP_DICTPROPDataTable table = new GROUP_DICTPROPDataTable();
			foreach (GROUP_DICTPROPRow row in GROUP_DICTPROP)
			{
				if (row.DICT_PROP_GRP_ID == groupID)
					table.ImportRow(row);
			}
			return table;
		}

		/// <summary>
		/// Replaces the group's own dictation property values by those of the given table (as
		/// edited from GetCustomizableDictationPropertiesForGroup).
		/// </summary>
		public void UpdateGroupCustomDictationProperties(int groupID, GROUP_DICTPROPDataTable groupDictPropTable, GROUP_DICTPROPDataTable originalGroupDictPropTable)
		{
			// Select returns an array, so the group's rows can be removed while looping over it.
			// The filter text is built from the integer ID.
			foreach (GROUP_DICTPROPRow row in GROUP_DICTPROP.Select("DICT_PROP_GRP_ID = " + groupID))
				GROUP_DICTPROP.Rows.Remove(row);
			foreach (GROUP_DICTPROPRow row in groupDictPropTable)
			{
				// Rows the caller deleted in the edited table are skipped, because reading
				// ItemArray of a deleted row would throw.
				if (row.RowState == DataRowState.Deleted)
					continue;
				GROUP_DICTPROPRow copy = (GROUP_DICTPROPRow)GROUP_DICTPROP.NewRow();
				// Copying ItemArray needs both tables to have the same columns in the same order,
				// which holds because both are GROUP_DICTPROPDataTable. The group ID is then
				// forced to groupID, so rows of other groups in the input end up under this one.
				copy.ItemArray = row.ItemArray;
				copy.DICT_PROP_GRP_ID = groupID;
				GROUP_DICTPROP.Rows.Add(copy);
			}
		}

		/// <summary>
		/// True when a USER row holds the name, compared without case and surrounding spaces.
		/// </summary>
		public bool UserAlreadyExist(string userName)
		{
			// Uses the same match as SetUserToOneGroup, so a name found here is one that call
			// would replace.
			return FindUserRows(userName).Count > 0;
		}

		/// <summary>
		/// The group of the user; a user who is in no group gets the default group.
		/// </summary>
		public GroupProperties GetGroupPropertiesForUser(string userName)
		{
			// The null roles pick the list overload with no role filter. That overload is the only
			// path that falls back to the default group.
			List<GroupProperties> groups = GetGroupPropertiesForUser(userName, (List<enWorklistUserRoleEnum>)null);
			return groups.Count > 0 ? groups[0] : null;
		}

		/// <summary>
		/// The group of the user whose role (GRP_ROLE) is the given one; a group without a role
		/// serves every role. Null when the user is in no such group.
		/// </summary>
		public GroupProperties GetGroupPropertiesForUser(string userName, enWorklistUserRoleEnum role)
		{
			// A one-element role list means there is no default-group fallback: a user without
			// USER rows gets null here.
			List<GroupProperties> groups = GetGroupPropertiesForUser(userName, new List<enWorklistUserRoleEnum> { role });
			return groups.Count > 0 ? groups[0] : null;
		}

		/// <summary>
		/// The groups of the user for the given roles (null: any role). Only without roles does a
		/// user who is in no group get the default group.
		/// </summary>
		public List<GroupProperties> GetGroupPropertiesForUser(string userName, List<enWorklistUserRoleEnum> roles)
		{
			List<GroupProperties> result = new List<GroupProperties>();
			List<USERRow> users = FindUserRows(userName);
			foreach (USERRow user in users)
			{
				// A USER row pointing at a missing group ID is skipped rather than failing.
				// FindByGRP_ID works through the GROUP table's primary key on GRP_ID.
				GROUPRow group = GROUP.FindByGRP_ID(user.USR_GRP_ID);
				if (group == null)
					continue;
				// A group passes when no filter is given, when its GRP_ROLE is null or negative,
				// or when its role is in the list. Example: with roles {Author}, a group with
				// GRP_ROLE -1 is kept and one whose role is another value is dropped.
				if (roles != null && !group.IsGRP_ROLENull() && group.GRP_ROLE >= 0 && !roles.Contains((enWorklistUserRoleEnum)group.GRP_ROLE))
					continue;
				result.Add(new GroupProperties(group));
			}

			// The fallback depends only on the user having no USER rows at all. A user whose rows
			// all point to missing or filtered-out groups gets an empty list, not the default
			// group.
			if (users.Count == 0 && roles == null)
			{
				// This name lookup compares exactly and untrimmed, unlike DefaultGroupId. If no
				// group carries DEFAULT_GROUP_NAME, the list stays empty.
				GROUPRow defaultGroup = GROUP.FindByGRP_NAME(DEFAULT_GROUP_NAME);
				if (defaultGroup != null)
					result.Add(new GroupProperties(defaultGroup));
			}
			return result;
		}

		/// <summary>
		/// The group's own values for a dictation property and how they combine with the system
		/// values; null and USE_SYSTEM_VALUES_ONLY when the group has none.
		/// </summary>
		public string[] GetCustomizableDictationPropertyValues(int groupID, string propertyID, out UseCustomDictPropValue valueUseMode)
		{
			// Set before the loop so the out value is defined when no row matches and null is
			// returned.
			valueUseMode = UseCustomDictPropValue.USE_SYSTEM_VALUES_ONLY;
			foreach (GROUP_DICTPROPRow row in GROUP_DICTPROP)
			{
				// The first row for the group and property wins, with the property ID compared
				// without case. The table has no key, so any further duplicates are ignored.
				if (row.DICT_PROP_GRP_ID != groupID || string.Compare(row.DICT_PROP_ID, propertyID, StringComparison.OrdinalIgnoreCase) != 0)
					continue;
				valueUseMode = (UseCustomDictPropValue)row.DICT_PROP_USE_VALUES;
				// A matching row with no values returns an empty array rather than null. This
				// tells callers the group has a row for the property, with its use mode, but no
				// own values.
				if (row.IsDICT_PROP_CUSTOM_VALUESNull() || row.DICT_PROP_CUSTOM_VALUES.Length == 0)
					return new string[0];
				// Example: "A,B" gives ["A", "B"]. Values are not trimmed, and "A,,B" gives three
				// entries, the middle one empty.
				return row.DICT_PROP_CUSTOM_VALUES.Split(CUSTOM_VALUE_SEPARATOR);
			}
			return null;
		}

		/// <summary>
		/// Collects every USER row for the name, since a user can be in several groups with one row
		/// each. A null name matches like an empty one.
		/// </summary>
		private List<USERRow> FindUserRows(string userName)
		{
			List<USERRow> rows = new List<USERRow>();
			string name = (userName ?? "").Trim();
			foreach (USERRow row in USER)
			{
				if (string.Compare(row.USR_NAME.Trim(), name, StringComparison.OrdinalIgnoreCase) == 0)
					rows.Add(row);
			}
			return rows;
		}

		#endregion

		#region Tables

		public class VERSIONDataTable : TypedTableBase<VERSIONRow>
		{
			public VERSIONDataTable()
			{
				TableName = "VERSION";
				TypedTables.AddColumn(this, "VERSION_NUMBER", typeof(string), MappingType.Attribute, false);
			}

			public VERSIONRow NewVERSIONRow() { return (VERSIONRow)NewRow(); }
			public void AddVERSIONRow(VERSIONRow row) { Rows.Add(row); }
			public VERSIONRow AddVERSIONRow(string VERSION_NUMBER)
			{
				VERSIONRow row = NewVERSIONRow();
				row.VERSION_NUMBER = VERSION_NUMBER;
				Rows.Add(row);
				return row;
			}

			protected override DataTable CreateInstance() { return new VERSIONDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VERSIONRow(builder); }
			protected override Type GetRowType() { return typeof(VERSIONRow); }
		}

		public class VERSIONRow : DataRow
		{
			internal VERSIONRow(DataRowBuilder builder) : base(builder) { }

			public string VERSION_NUMBER { get { return TypedTables.Get<string>(this, "VERSION_NUMBER"); } set { this["VERSION_NUMBER"] = value; } }
		}

		public class LOGINDataTable : TypedTableBase<LOGINRow>
		{
			public LOGINDataTable()
			{
				TableName = "LOGIN";
				TypedTables.AddColumn(this, "LOGIN_TYPE", typeof(ushort), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "LOGIN_CONNECTION_STRING", typeof(string), MappingType.Attribute, false, "");
				TypedTables.AddColumn(this, "LOGIN_SERVER", typeof(string), MappingType.Attribute, false, "");
				TypedTables.AddColumn(this, "GROUP_MEMBERSHIP_CHECK", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "LDAP_PARAM", typeof(string), MappingType.Attribute, false, "");
				TypedTables.AddColumn(this, "LDAP_AUTHENTICATION_TYPE", typeof(ushort), MappingType.Attribute, false, (ushort)0);
			}

			/// <summary>
			/// The item array order must follow the column order of the constructor above, so a
			/// change to either must change both.
			/// </summary>
			public LOGINRow AddLOGINRow(ushort LOGIN_TYPE, string LOGIN_CONNECTION_STRING, string LOGIN_SERVER, bool GROUP_MEMBERSHIP_CHECK, string LDAP_PARAM, ushort LDAP_AUTHENTICATION_TYPE)
			{
				LOGINRow row = (LOGINRow)NewRow();
				row.ItemArray = new object[] { LOGIN_TYPE, LOGIN_CONNECTION_STRING, LOGIN_SERVER, GROUP_MEMBERSHIP_CHECK, LDAP_PARAM, LDAP_AUTHENTICATION_TYPE };
				Rows.Add(row);
				return row;
			}

			protected override DataTable CreateInstance() { return new LOGINDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOGINRow(builder); }
			protected override Type GetRowType() { return typeof(LOGINRow); }
		}

		public class LOGINRow : DataRow
		{
			internal LOGINRow(DataRowBuilder builder) : base(builder) { }

			public ushort LOGIN_TYPE { get { return TypedTables.Get<ushort>(this, "LOGIN_TYPE"); } set { this["LOGIN_TYPE"] = value; } }
			public string LOGIN_CONNECTION_STRING { get { return TypedTables.Get<string>(this, "LOGIN_CONNECTION_STRING"); } set { this["LOGIN_CONNECTION_STRING"] = value; } }
			public string LOGIN_SERVER { get { return TypedTables.Get<string>(this, "LOGIN_SERVER"); } set { this["LOGIN_SERVER"] = value; } }
			public bool GROUP_MEMBERSHIP_CHECK { get { return TypedTables.Get<bool>(this, "GROUP_MEMBERSHIP_CHECK"); } set { this["GROUP_MEMBERSHIP_CHECK"] = value; } }
			public string LDAP_PARAM { get { return TypedTables.Get<string>(this, "LDAP_PARAM"); } set { this["LDAP_PARAM"] = value; } }
			public ushort LDAP_AUTHENTICATION_TYPE { get { return TypedTables.Get<ushort>(this, "LDAP_AUTHENTICATION_TYPE"); } set { this["LDAP_AUTHENTICATION_TYPE"] = value; } }
		}

		public class ROLES_AND_GROUPSDataTable : TypedTableBase<ROLES_AND_GROUPSRow>
		{
			public ROLES_AND_GROUPSDataTable()
			{
				TableName = "ROLES_AND_GROUPS";
				DataColumn role = TypedTables.AddColumn(this, "USER_ROLE", typeof(short), MappingType.Attribute, false);
				DataColumn group = TypedTables.AddColumn(this, "GROUP_NAME", typeof(string), MappingType.Attribute, false);
				// Declaring the pair as primary key is what lets FindByUSER_ROLEGROUP_NAME use
				// Rows.Find. Adding a second row with the same role and group name throws a
				// ConstraintException.
				Constraints.Add(new UniqueConstraint("ROLES_AND_GROUPSKey", new[] { role, group }, true));
			}

			public ROLES_AND_GROUPSRow NewROLES_AND_GROUPSRow() { return (ROLES_AND_GROUPSRow)NewRow(); }
			public void AddROLES_AND_GROUPSRow(ROLES_AND_GROUPSRow row) { Rows.Add(row); }
			public ROLES_AND_GROUPSRow FindByUSER_ROLEGROUP_NAME(short USER_ROLE, string GROUP_NAME) { return (ROLES_AND_GROUPSRow)Rows.Find(new object[] { USER_ROLE, GROUP_NAME }); }

			protected override DataTable CreateInstance() { return new ROLES_AND_GROUPSDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ROLES_AND_GROUPSRow(builder); }
			protected override Type GetRowType() { return typeof(ROLES_AND_GROUPSRow); }
		}

		public class ROLES_AND_GROUPSRow : DataRow
		{
			internal ROLES_AND_GROUPSRow(DataRowBuilder builder) : base(builder) { }

			public short USER_ROLE { get { return TypedTables.Get<short>(this, "USER_ROLE"); } set { this["USER_ROLE"] = value; } }
			public string GROUP_NAME { get { return TypedTables.Get<string>(this, "GROUP_NAME"); } set { this["GROUP_NAME"] = value; } }
		}

		public class SECURITYDataTable : TypedTableBase<SECURITYRow>
		{
			public SECURITYDataTable()
			{
				TableName = "SECURITY";
				TypedTables.AddColumn(this, "SECURITY_LEVEL", typeof(short), MappingType.Attribute, false);
			}

			public SECURITYRow AddSECURITYRow(short SECURITY_LEVEL)
			{
				SECURITYRow row = (SECURITYRow)NewRow();
				row.SECURITY_LEVEL = SECURITY_LEVEL;
				Rows.Add(row);
				return row;
			}

			protected override DataTable CreateInstance() { return new SECURITYDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SECURITYRow(builder); }
			protected override Type GetRowType() { return typeof(SECURITYRow); }
		}

		public class SECURITYRow : DataRow
		{
			internal SECURITYRow(DataRowBuilder builder) : base(builder) { }

			public short SECURITY_LEVEL { get { return TypedTables.Get<short>(this, "SECURITY_LEVEL"); } set { this["SECURITY_LEVEL"] = value; } }
		}

		public class OPERATING_MODEDataTable : TypedTableBase<OPERATING_MODERow>
		{
			public OPERATING_MODEDataTable()
			{
				TableName = "OPERATING_MODE";
				TypedTables.AddColumn(this, "MODE", typeof(int), MappingType.Attribute, false);
			}

			public OPERATING_MODERow AddOPERATING_MODERow(int MODE)
			{
				OPERATING_MODERow row = (OPERATING_MODERow)NewRow();
				row.MODE = MODE;
				Rows.Add(row);
				return row;
			}

			protected override DataTable CreateInstance() { return new OPERATING_MODEDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OPERATING_MODERow(builder); }
			protected override Type GetRowType() { return typeof(OPERATING_MODERow); }
		}

		public class OPERATING_MODERow : DataRow
		{
			internal OPERATING_MODERow(DataRowBuilder builder) : base(builder) { }

			public int MODE { get { return TypedTables.Get<int>(this, "MODE"); } set { this["MODE"] = value; } }
		}

		public class GROUPDataTable : TypedTableBase<GROUPRow>
		{
			public GROUPDataTable()
			{
				TableName = "GROUP";
				DataColumn id = TypedTables.AddColumn(this, "GRP_ID", typeof(int), MappingType.Attribute, false);
				// Rows added without an ID, as AddGROUPRow adds them, get IDs from 0 upwards in
				// steps of 1. The constraint below makes GRP_ID the primary key for FindByGRP_ID.
				id.AutoIncrement = true;
				id.AutoIncrementSeed = 0;
				id.AutoIncrementStep = 1;
				TypedTables.AddColumn(this, "GRP_NAME", typeof(string), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "GRP_SYSDEFFILENAME", typeof(string), MappingType.Attribute, false);
				// A null or negative GRP_ROLE makes the group match every role in
				// GetGroupPropertiesForUser.
				TypedTables.AddColumn(this, "GRP_ROLE", typeof(sbyte), MappingType.Attribute, true);
				Constraints.Add(new UniqueConstraint("GROUPKey", new[] { id }, true));
			}

			public GROUPRow NewGROUPRow() { return (GROUPRow)NewRow(); }
			public void AddGROUPRow(GROUPRow row) { Rows.Add(row); }
			public GROUPRow AddGROUPRow(string GRP_NAME, string GRP_SYSDEFFILENAME, sbyte GRP_ROLE)
			{
				GROUPRow row = NewGROUPRow();
				row.GRP_NAME = GRP_NAME;
				row.GRP_SYSDEFFILENAME = GRP_SYSDEFFILENAME;
				row.GRP_ROLE = GRP_ROLE;
				Rows.Add(row);
				return row;
			}
			public GROUPRow FindByGRP_ID(int GRP_ID) { return (GROUPRow)Rows.Find(GRP_ID); }

			/// <summary>
			/// All groups except the one with the excluded ID (-1: none), ordered by name.
			/// </summary>
			public GROUPRow[] GetGroupsSorted(int excludedGroupId, SortMode sortMode)
			{
				// Any sort mode other than ASC or DESC gives an empty sort, which leaves rows in
				// table order.
				string order = sortMode == SortMode.ASC ? "GRP_NAME ASC" : sortMode == SortMode.DESC ? "GRP_NAME DESC" : "";
				// Example: excludedGroupId -1 keeps every group, since IDs start at 0. The cast to
				// GROUPRow[] holds because GetRowType makes Select build arrays of that type.
				return (GROUPRow[])Select("GRP_ID <> " + excludedGroupId, order);
			}

			internal GROUPRow FindByGRP_NAME(string name)
			{
				foreach (GROUPRow row in this)
				{
					// Exact, case-sensitive comparison without trimming.
					if (row.GRP_NAME == name)
						return row;
				}
				return null;
			}

			protected override DataTable CreateInstance() { return new GROUPDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GROUPRow(builder); }
			protected override Type GetRowType() { return typeof(GROUPRow); }
		}

		public class GROUPRow : DataRow
		{
			internal GROUPRow(DataRowBuilder builder) : base(builder) { }

			public int GRP_ID { get { return TypedTables.Get<int>(this, "GRP_ID"); } set { this["GRP_ID"] = value; } }
			public string GRP_NAME { get { return TypedTables.Get<string>(this, "GRP_NAME"); } set { this["GRP_NAME"] = value; } }
			public string GRP_SYSDEFFILENAME { get { return TypedTables.Get<string>(this, "GRP_SYSDEFFILENAME"); } set { this["GRP_SYSDEFFILENAME"] = value; } }
			public sbyte GRP_ROLE { get { return TypedTables.Get<sbyte>(this, "GRP_ROLE"); } set { this["GRP_ROLE"] = value; } }

			/// <summary>
			/// The sbyte getter cannot return null, so callers test this first, as
			/// GetGroupPropertiesForUser does.
			/// </summary>
			public bool IsGRP_ROLENull() { return IsNull("GRP_ROLE"); }
			public void SetGRP_ROLENull() { this["GRP_ROLE"] = DBNull.Value; }
		}

		public class USERDataTable : TypedTableBase<USERRow>
		{
			public USERDataTable()
			{
				TableName = "USER";
				TypedTables.AddColumn(this, "USR_NAME", typeof(string), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "USR_GRP_ID", typeof(int), MappingType.Attribute, false);
				// The table has no key, so one user can have several rows, one per group, and
				// exact duplicates are not rejected.
				TypedTables.AddColumn(this, "USR_DISPLAY_NAME", typeof(string), MappingType.Attribute, true);
			}

			public USERRow NewUSERRow() { return (USERRow)NewRow(); }
			public void AddUSERRow(USERRow row) { Rows.Add(row); }
			/// <summary>
			/// Rows.Remove drops the row from the collection outright instead of marking it
			/// deleted, so it will not show up in a later GetChanges.
			/// </summary>
			public void RemoveUSERRow(USERRow row) { Rows.Remove(row); }

			/// <summary>
			/// The names of the users in the table.
			/// </summary>
			public string[] Users
			{
				get
				{
					List<string> users = new List<string>();
					// Names come back as stored, untrimmed and once per row, so a user in two
					// groups appears twice.
					foreach (USERRow row in this)
						users.Add(row.USR_NAME);
					return users.ToArray();
				}
			}

			/// <summary>
			/// The first row of the user (compared without case and surrounding spaces); null when
			/// there is none.
			/// </summary>
			public USERRow GetFirstByUserName(string userName)
			{
				string name = (userName ?? "").Trim();
				// Same match as FindUserRows in the data set, but it stops at the first hit. For a
				// user in several groups, the row that comes first in table order is returned.
				foreach (USERRow row in this)
				{
					if (string.Compare(row.USR_NAME.Trim(), name, StringComparison.OrdinalIgnoreCase) == 0)
						return row;
				}
				return null;
			}

			protected override DataTable CreateInstance() { return new USERDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new USERRow(builder); }
			protected override Type GetRowType() { return typeof(USERRow); }
		}

		public class USERRow : DataRow
		{
			internal USERRow(DataRowBuilder builder) : base(builder) { }

			public string USR_NAME { get { return TypedTables.Get<string>(this, "USR_NAME"); } set { this["USR_NAME"] = value; } }
			public int USR_GRP_ID { get { return TypedTables.Get<int>(this, "USR_GRP_ID"); } set { this["USR_GRP_ID"] = value; } }
			public string USR_DISPLAY_NAME { get { return TypedTables.Get<string>(this, "USR_DISPLAY_NAME"); } set { this["USR_DISPLAY_NAME"] = value; } }
		}

		public class GROUP_DICTPROPDataTable : TypedTableBase<GROUP_DICTPROPRow>
		{
			public GROUP_DICTPROPDataTable()
			{
				TableName = "GROUP_DICTPROP";
				TypedTables.AddColumn(this, "DICT_PROP_GRP_ID", typeof(int), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "DICT_PROP_ID", typeof(string), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "DICT_PROP_CUSTOM_VALUES", typeof(string), MappingType.Attribute, true);
				TypedTables.AddColumn(this, "DICT_PROP_USE_VALUES", typeof(int), MappingType.Attribute, false, 0);
			}

			public DataColumn DICT_PROP_GRP_IDColumn { get { return Columns["DICT_PROP_GRP_ID"]; } }

			protected override DataTable CreateInstance() { return new GROUP_DICTPROPDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GROUP_DICTPROPRow(builder); }
			protected override Type GetRowType() { return typeof(GROUP_DICTPROPRow); }
		}

		public class GROUP_DICTPROPRow : DataRow
		{
			internal GROUP_DICTPROPRow(DataRowBuilder builder) : base(builder) { }

			public int DICT_PROP_GRP_ID { get { return TypedTables.Get<int>(this, "DICT_PROP_GRP_ID"); } set { this["DICT_PROP_GRP_ID"] = value; } }
			public string DICT_PROP_ID { get { return TypedTables.Get<string>(this, "DICT_PROP_ID"); } set { this["DICT_PROP_ID"] = value; } }
			public string DICT_PROP_CUSTOM_VALUES { get { return TypedTables.Get<string>(this, "DICT_PROP_CUSTOM_VALUES"); } set { this["DICT_PROP_CUSTOM_VALUES"] = value; } }
			public int DICT_PROP_USE_VALUES { get { return TypedTables.Get<int>(this, "DICT_PROP_USE_VALUES"); } set { this["DICT_PROP_USE_VALUES"] = value; } }

			/// <summary>
			/// GetCustomizableDictationPropertyValues calls this before reading
			/// DICT_PROP_CUSTOM_VALUES, so a row without values yields an empty array.
			/// </summary>
			public bool IsDICT_PROP_CUSTOM_VALUESNull() { return IsNull("DICT_PROP_CUSTOM_VALUES"); }
		}

		#endregion
	}

	/// <summary>
	/// ID, name and system default settings file of one group.
	/// </summary>
	public class GroupProperties
	{
		public GroupProperties(DSGROUPSETT.GROUPRow row)
		{
			// Values are copied when the object is built, so later changes to the row are not
			// reflected.
			ID = row.GRP_ID;
			Name = row.GRP_NAME;
			GroupSysDefFileName = row.GRP_SYSDEFFILENAME;
		}

		public int ID { get; private set; }
		public string Name { get; private set; }
		public string GroupSysDefFileName { get; private set; }
	}
}
