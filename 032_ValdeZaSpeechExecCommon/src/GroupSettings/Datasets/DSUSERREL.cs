/*
 * Holds the author–transcriptionist relationship rows in one typed table of seven string columns,
 * written as attributes, and finds the rows in which a given user or group takes part.
 * GetRelations picks the author or the transcriptionist side by the role. It then matches both
 * name and participant type on that side, trimmed and without case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Datasets
{
	/// <summary>
	/// Author/transcriptionist relationships of the user relationship file
	/// (SystemConfiguration\UserRelationships): which transcriptionist or group gets a linked
	/// folder of which author, and where.
	/// </summary>
	public class DSUSERREL : DataSet
	{
		public DSUSERREL()
		{
			DataSetName = "DSUSERREL";
			Tables.Add(new USERRELDataTable());
		}

		public USERRELDataTable USERREL { get { return (USERRELDataTable)Tables["USERREL"]; } }

		/// <summary>
		/// The relationships in which the named user or group takes part in the given role: as
		/// author (Author) or as transcriptionist (Transcriptionist). Names compare without case.
		/// </summary>
		public USERRELRow[] GetRelations(string name, RelationshipParticipantType participantType, enWorklistUserRoleEnum role)
		{
			// Only Author selects the author columns; every other role, Undefined included,
			// searches the transcriptionist columns.
			bool asAuthor = role == enWorklistUserRoleEnum.Author;
			List<USERRELRow> rows = new List<USERRELRow>();
			foreach (USERRELRow row in USERREL)
			{
				string rowName = asAuthor ? row.USERREL_AUTH_NAME : row.USERREL_TRAN_NAME;
				string rowType = asAuthor ? row.USERREL_AUTH_TYPE : row.USERREL_TRAN_TYPE;
				// The participant type is compared through its enum member name. Example: name "
				// Typist1 " matches a row holding "typist1" whose type text equals that member
				// name in any case. A null name searches for an empty one.
				if (string.Compare(rowName.Trim(), (name ?? "").Trim(), StringComparison.OrdinalIgnoreCase) == 0
					&& string.Compare(rowType.Trim(), participantType.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
				{
					rows.Add(row);
				}
			}
			// Returns an empty array, never null, when nothing matches.
			return rows.ToArray();
		}

		public class USERRELDataTable : TypedTableBase<USERRELRow>
		{
			public USERRELDataTable()
			{
				TableName = "USERREL";
				// All seven columns are created alike as strings, so the row properties below read
				// and write plain text, including the participant types and the folder ID.
				foreach (string column in new[] { "USERREL_AUTH_NAME", "USERREL_AUTH_TYPE", "USERREL_TRAN_NAME", "USERREL_TRAN_TYPE", "USERREL_FOLDERTYPE", "USERREL_FOLDER_ID", "USERREL_TRAN_PATH" })
					TypedTables.AddColumn(this, column, typeof(string), MappingType.Attribute, false, "");
			}

			public USERRELRow NewUSERRELRow() { return (USERRELRow)NewRow(); }
			public void AddUSERRELRow(USERRELRow row) { Rows.Add(row); }

			protected override DataTable CreateInstance() { return new USERRELDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new USERRELRow(builder); }
			protected override Type GetRowType() { return typeof(USERRELRow); }
		}

		public class USERRELRow : DataRow
		{
			internal USERRELRow(DataRowBuilder builder) : base(builder) { }

			public string USERREL_AUTH_NAME { get { return TypedTables.Get<string>(this, "USERREL_AUTH_NAME"); } set { this["USERREL_AUTH_NAME"] = value; } }
			public string USERREL_AUTH_TYPE { get { return TypedTables.Get<string>(this, "USERREL_AUTH_TYPE"); } set { this["USERREL_AUTH_TYPE"] = value; } }
			public string USERREL_TRAN_NAME { get { return TypedTables.Get<string>(this, "USERREL_TRAN_NAME"); } set { this["USERREL_TRAN_NAME"] = value; } }
			public string USERREL_TRAN_TYPE { get { return TypedTables.Get<string>(this, "USERREL_TRAN_TYPE"); } set { this["USERREL_TRAN_TYPE"] = value; } }
			public string USERREL_FOLDERTYPE { get { return TypedTables.Get<string>(this, "USERREL_FOLDERTYPE"); } set { this["USERREL_FOLDERTYPE"] = value; } }
			public string USERREL_FOLDER_ID { get { return TypedTables.Get<string>(this, "USERREL_FOLDER_ID"); } set { this["USERREL_FOLDER_ID"] = value; } }
			public string USERREL_TRAN_PATH { get { return TypedTables.Get<string>(this, "USERREL_TRAN_PATH"); } set { this["USERREL_TRAN_PATH"] = value; } }
		}
	}
}
