/*
 * Holds one settings file as four typed tables: the settings type, settings, folders and hotkeys.
 * Settings and folders are keyed by ID and role, and hotkeys by function and role, each through a
 * primary key. Each entry can therefore exist once per role, and the FindBy methods look it up
 * with Rows.Find. The typed properties, Count and column accessors serve the code that reads and
 * writes these files. The nullable columns come with IsNull checks that callers use before reading
 * the typed values.
 */
using System;
using System.Data;
using ValdeZa.SpeechExec.Common.Data;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// Typed data set of a settings file (system defaults, user settings, EM settings): the settings
	/// type, the settings, folders and hotkeys per role. Written without a namespace and with the
	/// columns as attributes, except the FOLDERS texts, which are subelements; SettingsXMLHelper
	/// reads and writes the same layout line by line, and SettingsValidator checks files against the
	/// schema of this class.
	/// </summary>
	public class DSSYSSETT : DataSet
	{
		public DSSYSSETT()
		{
			DataSetName = "DSSYSSETT";
			// Files list the settings first and then the folders, as SettingsXMLHelper expects.
			Tables.Add(new SETTINGDataTable());
			Tables.Add(new FOLDERSDataTable());
			Tables.Add(new HOTKEYSDataTable());
			// SETTINGSTYPE is added last, so when the set is written its rows come after those of
			// the other tables.
			Tables.Add(new SETTINGSTYPEDataTable());
		}

		public SETTINGSTYPEDataTable SETTINGSTYPE { get { return (SETTINGSTYPEDataTable)Tables["SETTINGSTYPE"]; } }
		public SETTINGDataTable SETTING { get { return (SETTINGDataTable)Tables["SETTING"]; } }
		public FOLDERSDataTable FOLDERS { get { return (FOLDERSDataTable)Tables["FOLDERS"]; } }
		public HOTKEYSDataTable HOTKEYS { get { return (HOTKEYSDataTable)Tables["HOTKEYS"]; } }

		public class SETTINGSTYPEDataTable : TypedTableBase<SETTINGSTYPERow>
		{
			public SETTINGSTYPEDataTable()
			{
				TableName = "SETTINGSTYPE";
				TypedTables.AddColumn(this, "TYPE", typeof(int), MappingType.Attribute, false);
			}

			/// <summary>
			/// Adds a row each time it is called. The table has no key, so repeated calls leave
			/// several type rows.
			/// </summary>
			public SETTINGSTYPERow AddSETTINGSTYPERow(int TYPE)
			{
				SETTINGSTYPERow row = (SETTINGSTYPERow)NewRow();
				row.TYPE = TYPE;
				Rows.Add(row);
				return row;
			}

			/// <summary>
			/// The overrides tie the table to its row class. NewRow returns the typed row through
			/// NewRowFromBuilder, Clone and Copy build the typed table through CreateInstance, and
			/// GetRowType sets the element type of arrays the table creates.
			/// </summary>
			protected override DataTable CreateInstance() { return new SETTINGSTYPEDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SETTINGSTYPERow(builder); }
			protected override Type GetRowType() { return typeof(SETTINGSTYPERow); }
		}

		public class SETTINGSTYPERow : DataRow
		{
			internal SETTINGSTYPERow(DataRowBuilder builder) : base(builder) { }

			public int TYPE { get { return TypedTables.Get<int>(this, "TYPE"); } set { this["TYPE"] = value; } }
		}

		public class SETTINGDataTable : TypedTableBase<SETTINGRow>
		{
			public SETTINGDataTable()
			{
				TableName = "SETTING";
				// ID and ROLE together form the primary key declared at the end, so one setting ID
				// can have one row per role. Adding the same pair twice throws a
				// ConstraintException.
				DataColumn id = TypedTables.AddColumn(this, "ID", typeof(string), MappingType.Attribute, false);
				DataColumn role = TypedTables.AddColumn(this, "ROLE", typeof(int), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "VALUE", typeof(string), MappingType.Attribute, true);
				TypedTables.AddColumn(this, "USR_LOCKED", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "SYS_ONLY", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "SYS_OVERRIDE", typeof(bool), MappingType.Attribute, false, false);
				Constraints.Add(new UniqueConstraint("SETTINGKey", new[] { id, role }, true));
			}

			public int Count { get { return Rows.Count; } }

			public SETTINGRow NewSETTINGRow() { return (SETTINGRow)NewRow(); }
			public void AddSETTINGRow(SETTINGRow row) { Rows.Add(row); }
			/// <summary>
			/// Rows.Remove drops the row outright rather than marking it deleted, so it will not
			/// appear in a later GetChanges.
			/// </summary>
			public void RemoveSETTINGRow(SETTINGRow row) { Rows.Remove(row); }
			/// <summary>
			/// Returns null when no row has this ID and role. The lookup needs the primary key set
			/// in the constructor.
			/// </summary>
			public SETTINGRow FindByIDROLE(string ID, int ROLE) { return (SETTINGRow)Rows.Find(new object[] { ID, ROLE }); }

			protected override DataTable CreateInstance() { return new SETTINGDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SETTINGRow(builder); }
			protected override Type GetRowType() { return typeof(SETTINGRow); }
		}

		public class SETTINGRow : DataRow
		{
			internal SETTINGRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// ID and ROLE are key columns. Changing them on a row already in the table is checked
			/// against the primary key and throws on a clash.
			/// </summary>
			public string ID { get { return TypedTables.Get<string>(this, "ID"); } set { this["ID"] = value; } }
			public int ROLE { get { return TypedTables.Get<int>(this, "ROLE"); } set { this["ROLE"] = value; } }
			public string VALUE { get { return TypedTables.Get<string>(this, "VALUE"); } set { this["VALUE"] = value; } }
			public bool USR_LOCKED { get { return TypedTables.Get<bool>(this, "USR_LOCKED"); } set { this["USR_LOCKED"] = value; } }
			public bool SYS_ONLY { get { return TypedTables.Get<bool>(this, "SYS_ONLY"); } set { this["SYS_ONLY"] = value; } }
			public bool SYS_OVERRIDE { get { return TypedTables.Get<bool>(this, "SYS_OVERRIDE"); } set { this["SYS_OVERRIDE"] = value; } }

			public bool IsVALUENull() { return IsNull("VALUE"); }
		}

		public class FOLDERSDataTable : TypedTableBase<FOLDERSRow>
		{
			public FOLDERSDataTable()
			{
				TableName = "FOLDERS";
				// Same ID-and-role key as SETTING, so each folder can be configured once per role.
				DataColumn id = TypedTables.AddColumn(this, "ID", typeof(string), MappingType.Attribute, false);
				DataColumn role = TypedTables.AddColumn(this, "ROLE", typeof(int), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "VISIBLE", typeof(bool), MappingType.Attribute, false, true);
				TypedTables.AddColumn(this, "ALLOW_SUBDIRS_IN_TREE", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "ALLOW_SUBFILES_IN_LIST", typeof(bool), MappingType.Attribute, false, false);
				// The three lock flags, LAST_MODIFIED and CREATED_BY_ADMIN each have an IsNull
				// check on the row. That check tells an absent value apart from false, a date or
				// zero.
				TypedTables.AddColumn(this, "LOCKED_BY_ADMIN_FOR_NEW_USER", typeof(bool), MappingType.Attribute, true);
				TypedTables.AddColumn(this, "LOCKED_BY_ADMIN_FOR_EXISTING_USER", typeof(bool), MappingType.Attribute, true);
				TypedTables.AddColumn(this, "LOCKED_FOR_CURRENT_USER", typeof(bool), MappingType.Attribute, true);
				TypedTables.AddColumn(this, "LAST_MODIFIED", typeof(DateTime), MappingType.Attribute, true);
				// From here on the columns are written as child elements rather than attributes,
				// which gives the subelement layout of FOLDERS.
				TypedTables.AddColumn(this, "DISPLAY_NAME", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "PATH", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "TYPE", typeof(string), MappingType.Element, false);
				TypedTables.AddColumn(this, "CREATED_BY_ADMIN", typeof(int), MappingType.Element, true);
				Constraints.Add(new UniqueConstraint("FOLDERSKey", new[] { id, role }, true));
			}

			public int Count { get { return Rows.Count; } }
			/// <summary>
			/// Each accessor returns its column by name on every call, so callers can work with
			/// DataColumn objects without spelling the names.
			/// </summary>
			public DataColumn IDColumn { get { return Columns["ID"]; } }
			public DataColumn ROLEColumn { get { return Columns["ROLE"]; } }
			public DataColumn VISIBLEColumn { get { return Columns["VISIBLE"]; } }
			public DataColumn ALLOW_SUBDIRS_IN_TREEColumn { get { return Columns["ALLOW_SUBDIRS_IN_TREE"]; } }
			public DataColumn ALLOW_SUBFILES_IN_LISTColumn { get { return Columns["ALLOW_SUBFILES_IN_LIST"]; } }
			public DataColumn LOCKED_BY_ADMIN_FOR_NEW_USERColumn { get { return Columns["LOCKED_BY_ADMIN_FOR_NEW_USER"]; } }
			public DataColumn LOCKED_BY_ADMIN_FOR_EXISTING_USERColumn { get { return Columns["LOCKED_BY_ADMIN_FOR_EXISTING_USER"]; } }
			public DataColumn LOCKED_FOR_CURRENT_USERColumn { get { return Columns["LOCKED_FOR_CURRENT_USER"]; } }
			public DataColumn DISPLAY_NAMEColumn { get { return Columns["DISPLAY_NAME"]; } }
			public DataColumn PATHColumn { get { return Columns["PATH"]; } }
			public DataColumn TYPEColumn { get { return Columns["TYPE"]; } }
			public DataColumn CREATED_BY_ADMINColumn { get { return Columns["CREATED_BY_ADMIN"]; } }

			public FOLDERSRow NewFOLDERSRow() { return (FOLDERSRow)NewRow(); }
			public void AddFOLDERSRow(FOLDERSRow row) { Rows.Add(row); }
			public void RemoveFOLDERSRow(FOLDERSRow row) { Rows.Remove(row); }
			/// <summary>
			/// Returns null when no folder has this ID and role.
			/// </summary>
			public FOLDERSRow FindByIDROLE(string ID, int ROLE) { return (FOLDERSRow)Rows.Find(new object[] { ID, ROLE }); }

			protected override DataTable CreateInstance() { return new FOLDERSDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FOLDERSRow(builder); }
			protected override Type GetRowType() { return typeof(FOLDERSRow); }
		}

		public class FOLDERSRow : DataRow
		{
			internal FOLDERSRow(DataRowBuilder builder) : base(builder) { }

			public string ID { get { return TypedTables.Get<string>(this, "ID"); } set { this["ID"] = value; } }
			public int ROLE { get { return TypedTables.Get<int>(this, "ROLE"); } set { this["ROLE"] = value; } }
			public bool VISIBLE { get { return TypedTables.Get<bool>(this, "VISIBLE"); } set { this["VISIBLE"] = value; } }
			public bool ALLOW_SUBDIRS_IN_TREE { get { return TypedTables.Get<bool>(this, "ALLOW_SUBDIRS_IN_TREE"); } set { this["ALLOW_SUBDIRS_IN_TREE"] = value; } }
			public bool ALLOW_SUBFILES_IN_LIST { get { return TypedTables.Get<bool>(this, "ALLOW_SUBFILES_IN_LIST"); } set { this["ALLOW_SUBFILES_IN_LIST"] = value; } }
			public bool LOCKED_BY_ADMIN_FOR_NEW_USER { get { return TypedTables.Get<bool>(this, "LOCKED_BY_ADMIN_FOR_NEW_USER"); } set { this["LOCKED_BY_ADMIN_FOR_NEW_USER"] = value; } }
			public bool LOCKED_BY_ADMIN_FOR_EXISTING_USER { get { return TypedTables.Get<bool>(this, "LOCKED_BY_ADMIN_FOR_EXISTING_USER"); } set { this["LOCKED_BY_ADMIN_FOR_EXISTING_USER"] = value; } }
			public bool LOCKED_FOR_CURRENT_USER { get { return TypedTables.Get<bool>(this, "LOCKED_FOR_CURRENT_USER"); } set { this["LOCKED_FOR_CURRENT_USER"] = value; } }
			/// <summary>
			/// Check IsLAST_MODIFIEDNull before reading this on a row where the value may be unset.
			/// </summary>
			public DateTime LAST_MODIFIED { get { return TypedTables.Get<DateTime>(this, "LAST_MODIFIED"); } set { this["LAST_MODIFIED"] = value; } }
			public string DISPLAY_NAME { get { return TypedTables.Get<string>(this, "DISPLAY_NAME"); } set { this["DISPLAY_NAME"] = value; } }
			public string PATH { get { return TypedTables.Get<string>(this, "PATH"); } set { this["PATH"] = value; } }
			public string TYPE { get { return TypedTables.Get<string>(this, "TYPE"); } set { this["TYPE"] = value; } }
			public int CREATED_BY_ADMIN { get { return TypedTables.Get<int>(this, "CREATED_BY_ADMIN"); } set { this["CREATED_BY_ADMIN"] = value; } }

			/// <summary>
			/// These checks let callers tell a missing attribute or element from a stored value
			/// before using the typed getters.
			/// </summary>
			public bool IsLOCKED_BY_ADMIN_FOR_NEW_USERNull() { return IsNull("LOCKED_BY_ADMIN_FOR_NEW_USER"); }
			public bool IsLOCKED_BY_ADMIN_FOR_EXISTING_USERNull() { return IsNull("LOCKED_BY_ADMIN_FOR_EXISTING_USER"); }
			public bool IsLOCKED_FOR_CURRENT_USERNull() { return IsNull("LOCKED_FOR_CURRENT_USER"); }
			public bool IsLAST_MODIFIEDNull() { return IsNull("LAST_MODIFIED"); }
			public bool IsCREATED_BY_ADMINNull() { return IsNull("CREATED_BY_ADMIN"); }
		}

		public class HOTKEYSDataTable : TypedTableBase<HOTKEYSRow>
		{
			public HOTKEYSDataTable()
			{
				TableName = "HOTKEYS";
				// FUNCTION and ROLE together are the primary key declared at the end, so each
				// function has at most one hotkey per role and FindByFUNCTIONROLE can use
				// Rows.Find.
				DataColumn function = TypedTables.AddColumn(this, "FUNCTION", typeof(int), MappingType.Attribute, false);
				DataColumn role = TypedTables.AddColumn(this, "ROLE", typeof(int), MappingType.Attribute, false);
				TypedTables.AddColumn(this, "SCANCODE", typeof(int), MappingType.Attribute, false, 0);
				TypedTables.AddColumn(this, "CTRL", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "ALT", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "SHIFT", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "ISSPMIKEBUTTON", typeof(bool), MappingType.Attribute, false, false);
				TypedTables.AddColumn(this, "SPMIKEBUTTONKEYCODE", typeof(int), MappingType.Attribute, false, 0);
				Constraints.Add(new UniqueConstraint("HOTKEYSKey", new[] { function, role }, true));
			}

			public int Count { get { return Rows.Count; } }

			public HOTKEYSRow NewHOTKEYSRow() { return (HOTKEYSRow)NewRow(); }
			public void AddHOTKEYSRow(HOTKEYSRow row) { Rows.Add(row); }
			/// <summary>
			/// Null when the function has no hotkey for the role.
			/// </summary>
			public HOTKEYSRow FindByFUNCTIONROLE(int FUNCTION, int ROLE) { return (HOTKEYSRow)Rows.Find(new object[] { FUNCTION, ROLE }); }

			/// <summary>
			/// Adds a new row holding the values of a row from another HOTKEYS table.
			/// </summary>
			public HOTKEYSRow AddClone(HOTKEYSRow source)
			{
				HOTKEYSRow row = NewHOTKEYSRow();
				// Copying ItemArray assumes the source has the same columns in the same order,
				// which holds for any HOTKEYSDataTable. The copy gets its own row state in this
				// table.
				row.ItemArray = source.ItemArray;
				// Throws a ConstraintException when this table already has a row for the source's
				// function and role.
				Rows.Add(row);
				return row;
			}

			/// <summary>
			/// CreateInstance and NewRowFromBuilder make clones and new rows of this table typed.
			/// The casts in NewHOTKEYSRow and FindByFUNCTIONROLE depend on this.
			/// </summary>
			protected override DataTable CreateInstance() { return new HOTKEYSDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HOTKEYSRow(builder); }
			protected override Type GetRowType() { return typeof(HOTKEYSRow); }
		}

		public class HOTKEYSRow : DataRow
		{
			internal HOTKEYSRow(DataRowBuilder builder) : base(builder) { }

			public int FUNCTION { get { return TypedTables.Get<int>(this, "FUNCTION"); } set { this["FUNCTION"] = value; } }
			public int ROLE { get { return TypedTables.Get<int>(this, "ROLE"); } set { this["ROLE"] = value; } }
			public int SCANCODE { get { return TypedTables.Get<int>(this, "SCANCODE"); } set { this["SCANCODE"] = value; } }
			public bool CTRL { get { return TypedTables.Get<bool>(this, "CTRL"); } set { this["CTRL"] = value; } }
			public bool ALT { get { return TypedTables.Get<bool>(this, "ALT"); } set { this["ALT"] = value; } }
			public bool SHIFT { get { return TypedTables.Get<bool>(this, "SHIFT"); } set { this["SHIFT"] = value; } }
			public bool ISSPMIKEBUTTON { get { return TypedTables.Get<bool>(this, "ISSPMIKEBUTTON"); } set { this["ISSPMIKEBUTTON"] = value; } }
			public int SPMIKEBUTTONKEYCODE { get { return TypedTables.Get<int>(this, "SPMIKEBUTTONKEYCODE"); } set { this["SPMIKEBUTTONKEYCODE"] = value; } }
		}
	}
}
