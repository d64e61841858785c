using System;
using System.Data;

namespace ValdeZa.SpeechExec.Common.Data
{
	/// <summary>
	/// The languages of the enterprise speech service, one row each, for the grid where the
	/// administrator allows them: allowed flag, displayed name and language code, in this order.
	/// </summary>
	public class DSSPEECHSERVICELANGUAGE : DataSet
	{
		public DSSPEECHSERVICELANGUAGE()
		{
			DataSetName = "DSSPEECHSERVICELANGUAGE";
			Tables.Add(new LANGUAGESDataTable());
		}

		public LANGUAGESDataTable LANGUAGES { get { return (LANGUAGESDataTable)Tables["LANGUAGES"]; } }

		public class LANGUAGESDataTable : TypedTableBase<LANGUAGESRow>
		{
			public LANGUAGESDataTable()
			{
				TableName = "LANGUAGES";
				TypedTables.AddColumn(this, "IsAllowed", typeof(bool), MappingType.Element, false, false);
				TypedTables.AddColumn(this, "LanguageName", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "LanguageCode", typeof(string), MappingType.Element, false, "");
			}

			public LANGUAGESRow AddLANGUAGESRow(bool isAllowed, string languageName, string languageCode)
			{
				LANGUAGESRow row = (LANGUAGESRow)NewRow();
				row.ItemArray = new object[] { isAllowed, languageName, languageCode };
				Rows.Add(row);
				return row;
			}

			protected override DataTable CreateInstance() { return new LANGUAGESDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LANGUAGESRow(builder); }
			protected override Type GetRowType() { return typeof(LANGUAGESRow); }
		}

		public class LANGUAGESRow : DataRow
		{
			internal LANGUAGESRow(DataRowBuilder builder) : base(builder) { }

			public bool IsAllowed { get { return TypedTables.Get<bool>(this, "IsAllowed"); } set { this["IsAllowed"] = value; } }
			public string LanguageName { get { return TypedTables.Get<string>(this, "LanguageName"); } set { this["LanguageName"] = value; } }
			public string LanguageCode { get { return TypedTables.Get<string>(this, "LanguageCode"); } set { this["LanguageCode"] = value; } }
		}
	}
}
