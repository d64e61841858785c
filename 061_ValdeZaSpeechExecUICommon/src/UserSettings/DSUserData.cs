/*
 * Defines a one-table DataSet whose table creates six columns in its constructor and caches each
 * DataColumn for the row class to use in its typed properties. Callers create a row with
 * NewStartupFoldersRow, fill it and then add it. The table has no primary key, so duplicate rows
 * are allowed and rows are reached only by position.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// Typed DataSet behind the startup folder grid (StartupFolderPanel): one row a folder that the
	/// worklist can open at start. Its string columns default to "" and IsSelected to false, so a
	/// row such as "last used folder" needs no ID or path.
	/// </summary>
	[System.ComponentModel.DesignerCategory( "code" )]
	public class DSUserData : DataSet
	{
		public DSUserData()
		{
			DataSetName = "DSUserData";
			Tables.Add( StartupFolders = new StartupFoldersDataTable() );
		}

		public StartupFoldersDataTable StartupFolders { get; }

		public class StartupFoldersDataTable : TypedTableBase<StartupFoldersRow>
		{
			public StartupFoldersDataTable()
			{
				TableName = "StartupFolders";
				// IsSelected is added first, making it column 0 in every ItemArray; its default
				// keeps the bool cast in the IsSelected getter from meeting DBNull on a new row.
				IsSelectedColumn = Columns.Add( "IsSelected", typeof( bool ) );
				IsSelectedColumn.DefaultValue = false;
				FolderTypeColumn = AddText( "FolderType" );
				FolderNameColumn = AddText( "FolderName" );
				AdditionalInfoColumn = AddText( "AdditionalInfo" );
				FolderPathColumn = AddText( "FolderPath" );
				IDColumn = AddText( "ID" );
			}

			/// <summary>
			/// Giving every text column a default means each string getter can cast a fresh row's
			/// value without throwing, even for a column that was never set.
			/// </summary>
			private DataColumn AddText( string name )
			{
				DataColumn column = Columns.Add( name, typeof( string ) );
				column.DefaultValue = "";
				return column;
			}

			public DataColumn IsSelectedColumn { get; }
			public DataColumn FolderTypeColumn { get; }
			public DataColumn FolderNameColumn { get; }
			public DataColumn AdditionalInfoColumn { get; }
			public DataColumn FolderPathColumn { get; }
			public DataColumn IDColumn { get; }

			/// <summary>
			/// Indexes by position only, since there is no key to search by; an index outside the
			/// rows throws.
			/// </summary>
			public StartupFoldersRow this[int index]
			{
				get { return (StartupFoldersRow)Rows[index]; }
			}

			public StartupFoldersRow NewStartupFoldersRow()
			{
				return (StartupFoldersRow)NewRow();
			}

			public void AddStartupFoldersRow( StartupFoldersRow row )
			{
				Rows.Add( row );
			}

			protected override Type GetRowType()
			{
				return typeof( StartupFoldersRow );
			}

			/// <summary>
			/// Code in the same assembly can call the internal constructor directly, so no
			/// reflection is needed here.
			/// </summary>
			protected override DataRow NewRowFromBuilder( DataRowBuilder builder )
			{
				return new StartupFoldersRow( builder );
			}
		}

		public class StartupFoldersRow : DataRow
		{
			internal StartupFoldersRow( DataRowBuilder builder ) : base( builder )
			{
			}

			/// <summary>
			/// Rows from NewStartupFoldersRow already carry their Table, so these accessors work on
			/// a detached row before it is added, and use the cached columns rather than name
			/// lookups.
			/// </summary>
			private StartupFoldersDataTable StartupFoldersTable
			{
				get { return (StartupFoldersDataTable)Table; }
			}

			public bool IsSelected
			{
				get { return (bool)this[StartupFoldersTable.IsSelectedColumn]; }
				set { this[StartupFoldersTable.IsSelectedColumn] = value; }
			}

			public string FolderType
			{
				get { return (string)this[StartupFoldersTable.FolderTypeColumn]; }
				set { this[StartupFoldersTable.FolderTypeColumn] = value; }
			}

			public string FolderName
			{
				get { return (string)this[StartupFoldersTable.FolderNameColumn]; }
				set { this[StartupFoldersTable.FolderNameColumn] = value; }
			}

			public string AdditionalInfo
			{
				get { return (string)this[StartupFoldersTable.AdditionalInfoColumn]; }
				set { this[StartupFoldersTable.AdditionalInfoColumn] = value; }
			}

			public string FolderPath
			{
				get { return (string)this[StartupFoldersTable.FolderPathColumn]; }
				set { this[StartupFoldersTable.FolderPathColumn] = value; }
			}

			public string ID
			{
				get { return (string)this[StartupFoldersTable.IDColumn]; }
				set { this[StartupFoldersTable.IDColumn] = value; }
			}
		}
	}
}
