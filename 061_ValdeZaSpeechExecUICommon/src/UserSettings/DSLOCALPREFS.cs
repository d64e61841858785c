/*
 * Defines a DataSet of ten keyed preference tables, each built on the generic PrefsTable base that
 * turns a flat list of name/type pairs into columns and a leading primary key. Each concrete table
 * adds a FindBy lookup over its key columns. For adding rows it offers either an Add method that
 * takes every value in column order, or a NewRow/Add pair for callers that fill properties first.
 * Row classes expose typed accessors that cast the stored value directly, so a column left as
 * DBNull throws when read through them.
 */
using System;
using System.Data;
using System.Reflection;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// Typed DataSet of the local preferences file (LocalPreferencesManager): window states, grid columns and the
	/// per-role tables of the managers beside it. Written to and read from the file with WriteXml/ReadXml.
	/// </summary>
	[System.ComponentModel.DesignerCategory( "code" )]
	public class DSLOCALPREFS : DataSet
	{
		/// <summary>
		/// Creates and registers each table once; the properties are get-only, so these instances
		/// remain the ones reachable for the life of the DataSet, and each table's name becomes its
		/// element name in the XML that WriteXml produces.
		/// </summary>
		public DSLOCALPREFS()
		{
			DataSetName = "DSLOCALPREFS";
			Tables.Add( WINDOWSTATES = new WINDOWSTATESDataTable() );
			Tables.Add( GRIDCOLUMNS = new GRIDCOLUMNSDataTable() );
			Tables.Add( SELECTED_FOLDERS = new SELECTED_FOLDERSDataTable() );
			Tables.Add( AUTO_SELECT_FORM = new AUTO_SELECT_FORMDataTable() );
			Tables.Add( LAST_FILE = new LAST_FILEDataTable() );
			Tables.Add( UPDATER = new UPDATERDataTable() );
			Tables.Add( HIDDEN_DICTPROPS = new HIDDEN_DICTPROPSDataTable() );
			Tables.Add( FILTERING = new FILTERINGDataTable() );
			Tables.Add( UIITEMINFO = new UIITEMINFODataTable() );
			Tables.Add( FOLDEREXPSTATE = new FOLDEREXPSTATEDataTable() );
		}

		public WINDOWSTATESDataTable WINDOWSTATES { get; }
		public GRIDCOLUMNSDataTable GRIDCOLUMNS { get; }
		public SELECTED_FOLDERSDataTable SELECTED_FOLDERS { get; }
		public AUTO_SELECT_FORMDataTable AUTO_SELECT_FORM { get; }
		public LAST_FILEDataTable LAST_FILE { get; }
		public UPDATERDataTable UPDATER { get; }
		public HIDDEN_DICTPROPSDataTable HIDDEN_DICTPROPS { get; }
		public FILTERINGDataTable FILTERING { get; }
		public UIITEMINFODataTable UIITEMINFO { get; }
		public FOLDEREXPSTATEDataTable FOLDEREXPSTATE { get; }

		/// <summary>
		/// A table whose columns are given as name/type pairs, the first <c>keyCount</c> of them forming its primary key.
		/// </summary>
		public abstract class PrefsTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
		{
			/// <summary>
			/// The columns array must alternate a string name and a Type, so WINDOWSTATES passes 14
			/// items to get 7 columns; a swapped pair fails the casts below.
			/// </summary>
			protected PrefsTable( string name, int keyCount, params object[] columns )
			{
				TableName = name;
				for( int i = 0; i < columns.Length; i += 2 )
				{
					Columns.Add( (string)columns[i], (Type)columns[i + 1] );
				}
				// Key columns are taken from the front in the order declared, so keyCount 2 on
				// WINDOWSTATES keys EXECUTABLE_NAME then FORM_NAME, and Find must receive its
				// values in that same order.
				DataColumn[] key = new DataColumn[keyCount];
				for( int i = 0; i < keyCount; i++ )
				{
					key[i] = Columns[i];
				}
				// Setting PrimaryKey makes the key columns unique and non-null, which Rows.Find
				// needs; adding a second row with the same key, or one with a null key value,
				// throws.
				PrimaryKey = key;
			}

			/// <summary>
			/// Rows.Count includes rows marked deleted until their changes are accepted.
			/// </summary>
			public int Count
			{
				get { return Rows.Count; }
			}

			/// <summary>
			/// Rows.Find returns null when no row matches, so every FindBy wrapper returns null for
			/// an unknown key instead of throwing.
			/// </summary>
			protected TRow Find( params object[] keys )
			{
				return (TRow)Rows.Find( keys );
			}

			/// <summary>
			/// Values fill columns by position through ItemArray, so callers must pass them in the
			/// constructor's column order; the row is added at once, so a duplicate key fails here
			/// rather than later.
			/// </summary>
			protected TRow Add( params object[] values )
			{
				TRow row = (TRow)NewRow();
				row.ItemArray = values;
				Rows.Add( row );
				return row;
			}

			protected override Type GetRowType()
			{
				return typeof( TRow );
			}

			/// <summary>
			/// Row constructors are internal, so reflection with NonPublic binding is needed to
			/// reach them; this makes NewRow hand back a TRow, which is what lets the casts in Find
			/// and Add succeed.
			/// </summary>
			protected override DataRow NewRowFromBuilder( DataRowBuilder builder )
			{
				return (DataRow)Activator.CreateInstance( typeof( TRow ), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
														  null, new object[] { builder }, null );
			}
		}

		public class WINDOWSTATESDataTable : PrefsTable<WINDOWSTATESRow>
		{
			public WINDOWSTATESDataTable()
				: base( "WINDOWSTATES", 2, "EXECUTABLE_NAME", typeof( string ), "FORM_NAME", typeof( string ), "FORM_LEFT", typeof( int ),
						"FORM_TOP", typeof( int ), "FORM_WINDOWSTATE", typeof( int ), "FORM_WIDTH", typeof( int ), "FORM_HEIGHT", typeof( int ) ) { }
			/// <summary>
			/// Arguments follow the key order: executable name, then form name.
			/// </summary>
			public WINDOWSTATESRow FindByEXECUTABLE_NAMEFORM_NAME( string exe, string form ) { return Find( exe, form ); }
			public WINDOWSTATESRow AddWINDOWSTATESRow( string exe, string form, int left, int top, int windowState, int width, int height )
			{
				return Add( exe, form, left, top, windowState, width, height );
			}
		}

		/// <summary>
		/// Only the position, size and state columns have typed accessors; the two key columns are
		/// reachable only through the column-name indexer.
		/// </summary>
		public class WINDOWSTATESRow : DataRow
		{
			internal WINDOWSTATESRow( DataRowBuilder builder ) : base( builder ) { }
			public int FORM_LEFT { get { return (int)this["FORM_LEFT"]; } set { this["FORM_LEFT"] = value; } }
			public int FORM_TOP { get { return (int)this["FORM_TOP"]; } set { this["FORM_TOP"] = value; } }
			public int FORM_WINDOWSTATE { get { return (int)this["FORM_WINDOWSTATE"]; } set { this["FORM_WINDOWSTATE"] = value; } }
			public int FORM_WIDTH { get { return (int)this["FORM_WIDTH"]; } set { this["FORM_WIDTH"] = value; } }
			public int FORM_HEIGHT { get { return (int)this["FORM_HEIGHT"]; } set { this["FORM_HEIGHT"] = value; } }
		}

		public class GRIDCOLUMNSDataTable : PrefsTable<GRIDCOLUMNSRow>
		{
			/// <summary>
			/// The first five columns form the key, so one row stands for one named column within
			/// one band of one grid on one form of one executable.
			/// </summary>
			public GRIDCOLUMNSDataTable()
				: base( "GRIDCOLUMNS", 5, "EXECUTABLE_NAME", typeof( string ), "FORM_NAME", typeof( string ), "GRID_NAME", typeof( string ),
						"GRID_BAND_INDEX", typeof( int ), "GRID_COLUMN_NAME", typeof( string ), "GRID_COLUMN_VISIBLE", typeof( bool ),
						"GRID_COLUMN_VISIBLEPOSITION", typeof( int ), "GRID_COLUMN_WIDTH", typeof( int ), "GRID_COLUMN_SORT_TYPE", typeof( int ),
						"GRID_COLUMN_SORT_POS", typeof( int ) ) { }
			public GRIDCOLUMNSRow FindByEXECUTABLE_NAMEFORM_NAMEGRID_NAMEGRID_BAND_INDEXGRID_COLUMN_NAME( string exe, string form, string grid, int band, string column )
			{
				return Find( exe, form, grid, band, column );
			}
			/// <summary>
			/// Unlike the value-list Add, the caller sets properties on a detached row and then
			/// adds it; all five key columns must be set before AddGRIDCOLUMNSRow, and any column
			/// read later must have been set, since the getters cast and DBNull throws.
			/// </summary>
			public GRIDCOLUMNSRow NewGRIDCOLUMNSRow() { return (GRIDCOLUMNSRow)NewRow(); }
			public void AddGRIDCOLUMNSRow( GRIDCOLUMNSRow row ) { Rows.Add( row ); }
		}

		public class GRIDCOLUMNSRow : DataRow
		{
			internal GRIDCOLUMNSRow( DataRowBuilder builder ) : base( builder ) { }
			public string EXECUTABLE_NAME { get { return (string)this["EXECUTABLE_NAME"]; } set { this["EXECUTABLE_NAME"] = value; } }
			public string FORM_NAME { get { return (string)this["FORM_NAME"]; } set { this["FORM_NAME"] = value; } }
			public string GRID_NAME { get { return (string)this["GRID_NAME"]; } set { this["GRID_NAME"] = value; } }
			public int GRID_BAND_INDEX { get { return (int)this["GRID_BAND_INDEX"]; } set { this["GRID_BAND_INDEX"] = value; } }
			public string GRID_COLUMN_NAME { get { return (string)this["GRID_COLUMN_NAME"]; } set { this["GRID_COLUMN_NAME"] = value; } }
			public bool GRID_COLUMN_VISIBLE { get { return (bool)this["GRID_COLUMN_VISIBLE"]; } set { this["GRID_COLUMN_VISIBLE"] = value; } }
			public int GRID_COLUMN_VISIBLEPOSITION { get { return (int)this["GRID_COLUMN_VISIBLEPOSITION"]; } set { this["GRID_COLUMN_VISIBLEPOSITION"] = value; } }
			public int GRID_COLUMN_WIDTH { get { return (int)this["GRID_COLUMN_WIDTH"]; } set { this["GRID_COLUMN_WIDTH"] = value; } }
			public int GRID_COLUMN_SORT_TYPE { get { return (int)this["GRID_COLUMN_SORT_TYPE"]; } set { this["GRID_COLUMN_SORT_TYPE"] = value; } }
			public int GRID_COLUMN_SORT_POS { get { return (int)this["GRID_COLUMN_SORT_POS"]; } set { this["GRID_COLUMN_SORT_POS"] = value; } }
		}

		public class SELECTED_FOLDERSDataTable : PrefsTable<SELECTED_FOLDERSRow>
		{
			/// <summary>
			/// Keyed by role alone, so each role holds at most one selected folder.
			/// </summary>
			public SELECTED_FOLDERSDataTable()
				: base( "SELECTED_FOLDERS", 1, "FLD_USERROLE", typeof( int ), "FLD_TYPE", typeof( string ), "FLD_PATH", typeof( string ) ) { }
			public SELECTED_FOLDERSRow FindByFLD_USERROLE( int role ) { return Find( role ); }
			public SELECTED_FOLDERSRow AddSELECTED_FOLDERSRow( int role, string type, string path ) { return Add( role, type, path ); }
		}

		public class SELECTED_FOLDERSRow : DataRow
		{
			internal SELECTED_FOLDERSRow( DataRowBuilder builder ) : base( builder ) { }
			public string FLD_TYPE { get { return (string)this["FLD_TYPE"]; } set { this["FLD_TYPE"] = value; } }
			public string FLD_PATH { get { return (string)this["FLD_PATH"]; } set { this["FLD_PATH"] = value; } }
		}

		public class AUTO_SELECT_FORMDataTable : PrefsTable<AUTO_SELECT_FORMRow>
		{
			/// <summary>
			/// Keyed by role plus form name, so each role keeps one display flag and value per
			/// form.
			/// </summary>
			public AUTO_SELECT_FORMDataTable()
				: base( "AUTO_SELECT_FORM", 2, "ASF_USERROLE", typeof( int ), "ASF_FORM_NAME", typeof( string ), "ASF_DISPLAY", typeof( bool ),
						"ASF_VALUE", typeof( int ) ) { }
			public AUTO_SELECT_FORMRow FindByASF_USERROLEASF_FORM_NAME( int role, string form ) { return Find( role, form ); }
			public AUTO_SELECT_FORMRow AddAUTO_SELECT_FORMRow( int role, string form, bool display, int value ) { return Add( role, form, display, value ); }
		}

		public class AUTO_SELECT_FORMRow : DataRow
		{
			internal AUTO_SELECT_FORMRow( DataRowBuilder builder ) : base( builder ) { }
			/// <summary>
			/// Like the other key accessors in this file it has no setter, so a key value can only
			/// be changed through the untyped column indexer.
			/// </summary>
			public string ASF_FORM_NAME { get { return (string)this["ASF_FORM_NAME"]; } }
			public bool ASF_DISPLAY { get { return (bool)this["ASF_DISPLAY"]; } set { this["ASF_DISPLAY"] = value; } }
			public int ASF_VALUE { get { return (int)this["ASF_VALUE"]; } set { this["ASF_VALUE"] = value; } }
		}

		public class LAST_FILEDataTable : PrefsTable<LAST_FILERow>
		{
			public LAST_FILEDataTable()
				: base( "LAST_FILE", 1, "LF_USERROLE", typeof( int ), "LF_WORK_FILESPEC", typeof( string ), "LF_ORIG_FILESPEC", typeof( string ) ) { }
			public LAST_FILERow FindByLF_USERROLE( int role ) { return Find( role ); }
			public LAST_FILERow AddLAST_FILERow( int role, string work, string orig ) { return Add( role, work, orig ); }
		}

		public class LAST_FILERow : DataRow
		{
			internal LAST_FILERow( DataRowBuilder builder ) : base( builder ) { }
			public string LF_WORK_FILESPEC { get { return (string)this["LF_WORK_FILESPEC"]; } set { this["LF_WORK_FILESPEC"] = value; } }
			public string LF_ORIG_FILESPEC { get { return (string)this["LF_ORIG_FILESPEC"]; } set { this["LF_ORIG_FILESPEC"] = value; } }
		}

		public class UPDATERDataTable : PrefsTable<UPDATERRow>
		{
			public UPDATERDataTable()
				: base( "UPDATER", 2, "UPD_USERROLE", typeof( int ), "UPD_UPDATE_METHOD_ID", typeof( string ), "UPD_LAST_RUN", typeof( string ) ) { }
			public UPDATERRow FindByUPD_USERROLEUPD_UPDATE_METHOD_ID( int role, string method ) { return Find( role, method ); }
			public UPDATERRow AddUPDATERRow( int role, string method, string lastRun ) { return Add( role, method, lastRun ); }
		}

		public class UPDATERRow : DataRow
		{
			internal UPDATERRow( DataRowBuilder builder ) : base( builder ) { }
			public string UPD_LAST_RUN { get { return (string)this["UPD_LAST_RUN"]; } set { this["UPD_LAST_RUN"] = value; } }
		}

		public class HIDDEN_DICTPROPSDataTable : PrefsTable<HIDDEN_DICTPROPSRow>
		{
			public HIDDEN_DICTPROPSDataTable()
				: base( "HIDDEN_DICTPROPS", 1, "HDP_USERROLE", typeof( int ), "HDP_DICTPROP_IDS", typeof( string ) ) { }
			public HIDDEN_DICTPROPSRow FindByHDP_USERROLE( int role ) { return Find( role ); }
			public HIDDEN_DICTPROPSRow AddHIDDEN_DICTPROPSRow( int role, string ids ) { return Add( role, ids ); }
		}

		public class HIDDEN_DICTPROPSRow : DataRow
		{
			internal HIDDEN_DICTPROPSRow( DataRowBuilder builder ) : base( builder ) { }
			public string HDP_DICTPROP_IDS { get { return (string)this["HDP_DICTPROP_IDS"]; } set { this["HDP_DICTPROP_IDS"] = value; } }
		}

		public class FILTERINGDataTable : PrefsTable<FILTERINGRow>
		{
			public FILTERINGDataTable()
				: base( "FILTERING", 1, "FLT_USERROLE", typeof( int ), "FLT_FILTER_B64", typeof( string ), "FLT_FILTER_ACTIVE", typeof( bool ) ) { }
			public FILTERINGRow FindByFLT_USERROLE( int role ) { return Find( role ); }
			public FILTERINGRow AddFILTERINGRow( int role, string filter, bool active ) { return Add( role, filter, active ); }
		}

		public class FILTERINGRow : DataRow
		{
			internal FILTERINGRow( DataRowBuilder builder ) : base( builder ) { }
			public string FLT_FILTER_B64 { get { return (string)this["FLT_FILTER_B64"]; } set { this["FLT_FILTER_B64"] = value; } }
			public bool FLT_FILTER_ACTIVE { get { return (bool)this["FLT_FILTER_ACTIVE"]; } set { this["FLT_FILTER_ACTIVE"] = value; } }
		}

		public class UIITEMINFODataTable : PrefsTable<UIITEMINFORow>
		{
			/// <summary>
			/// Keyed by role plus item ID; rows are built with the NewRow/Add pair below, and since
			/// these row accessors include setters for both key columns, they must be set before
			/// the row is added.
			/// </summary>
			public UIITEMINFODataTable()
				: base( "UIITEMINFO", 2, "UII_USERROLE", typeof( int ), "UII_ITEM_ID", typeof( string ), "UII_VISIBLE", typeof( bool ),
						"UII_WIDTH", typeof( int ) ) { }
			public UIITEMINFORow FindByUII_USERROLEUII_ITEM_ID( int role, string item ) { return Find( role, item ); }
			public UIITEMINFORow NewUIITEMINFORow() { return (UIITEMINFORow)NewRow(); }
			public void AddUIITEMINFORow( UIITEMINFORow row ) { Rows.Add( row ); }
		}

		public class UIITEMINFORow : DataRow
		{
			internal UIITEMINFORow( DataRowBuilder builder ) : base( builder ) { }
			public int UII_USERROLE { get { return (int)this["UII_USERROLE"]; } set { this["UII_USERROLE"] = value; } }
			public string UII_ITEM_ID { get { return (string)this["UII_ITEM_ID"]; } set { this["UII_ITEM_ID"] = value; } }
			public bool UII_VISIBLE { get { return (bool)this["UII_VISIBLE"]; } set { this["UII_VISIBLE"] = value; } }
			public int UII_WIDTH { get { return (int)this["UII_WIDTH"]; } set { this["UII_WIDTH"] = value; } }
		}

		public class FOLDEREXPSTATEDataTable : PrefsTable<FOLDEREXPSTATERow>
		{
			/// <summary>
			/// Three key columns, so the same folder ID can carry a separate expanded flag for each
			/// app type and role.
			/// </summary>
			public FOLDEREXPSTATEDataTable()
				: base( "FOLDEREXPSTATE", 3, "FES_APPTYPE", typeof( int ), "FES_USERRROLE", typeof( int ), "FES_FOLDER_ID", typeof( string ),
						"FES_EXPANDED", typeof( bool ) ) { }
			public FOLDEREXPSTATERow FindByFES_APPTYPEFES_USERRROLEFES_FOLDER_ID( int appType, int role, string folder ) { return Find( appType, role, folder ); }
			public FOLDEREXPSTATERow AddFOLDEREXPSTATERow( int appType, int role, string folder, bool expanded ) { return Add( appType, role, folder, expanded ); }
		}

		public class FOLDEREXPSTATERow : DataRow
		{
			internal FOLDEREXPSTATERow( DataRowBuilder builder ) : base( builder ) { }
			/// <summary>
			/// The two integer key columns are readable here but have no setters; FES_FOLDER_ID has
			/// no typed accessor at all.
			/// </summary>
			public int FES_APPTYPE { get { return (int)this["FES_APPTYPE"]; } }
			public int FES_USERRROLE { get { return (int)this["FES_USERRROLE"]; } }
			public bool FES_EXPANDED { get { return (bool)this["FES_EXPANDED"]; } set { this["FES_EXPANDED"] = value; } }
		}
	}
}
