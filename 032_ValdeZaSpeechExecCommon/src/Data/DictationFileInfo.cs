/*
 * Holds the dictation files listed from a DPM in one typed table, DPMFILES, so callers read name,
 * path, creation time, length and encryption through typed row properties rather than column
 * strings. The data set adds the table in its constructor, and the table builds its five columns,
 * all written as XML elements. The table's overrides make NewRow and copies return the typed table
 * and row classes, which the casts in the accessors depend on.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Common.Data
{
	/// <summary>
	/// Dictation files found on a DPM (IDpmAccessor.GetSuitableDictationsForDragonTraining): name,
	/// path, creation time, length and encryption.
	/// </summary>
	public class DictationFileInfo : DataSet
	{
		public DictationFileInfo()
		{
			DataSetName = "DictationFileInfo";
			Tables.Add(new DPMFILESDataTable());
		}

		public DPMFILESDataTable DPMFILES { get { return (DPMFILESDataTable)Tables["DPMFILES"]; } }

		public class DPMFILESDataTable : TypedTableBase<DPMFILESRow>
		{
			public DPMFILESDataTable()
			{
				TableName = "DPMFILES";
				TypedTables.AddColumn(this, "DPMDL_FILENAME", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "DPMDL_FILESPEC", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "DPMDL_CREATIONDATETIME", typeof(DateTime), MappingType.Element, true);
				TypedTables.AddColumn(this, "DPMDL_DICTLENGTH", typeof(TimeSpan), MappingType.Element, true);
				TypedTables.AddColumn(this, "DPMDL_ISENCRYPTED", typeof(bool), MappingType.Element, false, false);
			}

			public DataColumn DPMDL_FILESPECColumn { get { return Columns["DPMDL_FILESPEC"]; } }
			public DataColumn DPMDL_CREATIONDATETIMEColumn { get { return Columns["DPMDL_CREATIONDATETIME"]; } }
			public DataColumn DPMDL_DICTLENGTHColumn { get { return Columns["DPMDL_DICTLENGTH"]; } }
			public DataColumn DPMDL_ISENCRYPTEDColumn { get { return Columns["DPMDL_ISENCRYPTED"]; } }

			/// <summary>
			/// The cast holds because NewRowFromBuilder below makes every new row a DPMFILESRow.
			/// The row stays detached until AddDPMFILESRow adds it.
			/// </summary>
			public DPMFILESRow NewDPMFILESRow() { return (DPMFILESRow)NewRow(); }
			public void AddDPMFILESRow(DPMFILESRow row) { Rows.Add(row); }

			/// <summary>
			/// CreateInstance lets Clone and Copy of this table produce a DPMFILESDataTable again.
			/// GetRowType gives arrays built by the table, such as Select results, the DPMFILESRow
			/// element type.
			/// </summary>
			protected override DataTable CreateInstance() { return new DPMFILESDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DPMFILESRow(builder); }
			protected override Type GetRowType() { return typeof(DPMFILESRow); }
		}

		public class DPMFILESRow : DataRow
		{
			internal DPMFILESRow(DataRowBuilder builder) : base(builder) { }

			public string DPMDL_FILENAME { get { return TypedTables.Get<string>(this, "DPMDL_FILENAME"); } set { this["DPMDL_FILENAME"] = value; } }
			public string DPMDL_FILESPEC { get { return TypedTables.Get<string>(this, "DPMDL_FILESPEC"); } set { this["DPMDL_FILESPEC"] = value; } }
			public DateTime DPMDL_CREATIONDATETIME { get { return TypedTables.Get<DateTime>(this, "DPMDL_CREATIONDATETIME"); } set { this["DPMDL_CREATIONDATETIME"] = value; } }
			public TimeSpan DPMDL_DICTLENGTH { get { return TypedTables.Get<TimeSpan>(this, "DPMDL_DICTLENGTH"); } set { this["DPMDL_DICTLENGTH"] = value; } }
			public bool DPMDL_ISENCRYPTED { get { return TypedTables.Get<bool>(this, "DPMDL_ISENCRYPTED"); } set { this["DPMDL_ISENCRYPTED"] = value; } }
		}
	}
}
