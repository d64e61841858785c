using System;
using System.Data;

namespace ValdeZa.SpeechExec.Common.Data
{
	/// <summary>
	/// The SpeechKit languages and topics a user may dictate in, kept as XML in Base64 in the
	/// SR_SpeechKit_LanguageAndTopicsList setting. The ID joins language code and topic ID with '_'.
	/// </summary>
	public class DSSKLanguageAndTopics : DataSet
	{
		public DSSKLanguageAndTopics()
		{
			DataSetName = "DSSKLanguageAndTopics";
			Tables.Add(new SKLanguageAndTopicsDataTable());
		}

		public SKLanguageAndTopicsDataTable SKLanguageAndTopics { get { return (SKLanguageAndTopicsDataTable)Tables["SKLanguageAndTopics"]; } }

		public class SKLanguageAndTopicsDataTable : TypedTableBase<SKLanguageAndTopicsRow>
		{
			public SKLanguageAndTopicsDataTable()
			{
				TableName = "SKLanguageAndTopics";
				DataColumn id = TypedTables.AddColumn(this, "ID", typeof(string), MappingType.Element, false);
				TypedTables.AddColumn(this, "LanguageCodeIETF", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "LanguageDisplayedName", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "TopicID", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "TopicName", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "ShortKeywordForRecorders", typeof(string), MappingType.Element, false, "");
				TypedTables.AddColumn(this, "IsAllowed", typeof(bool), MappingType.Element, false, true);
				TypedTables.AddColumn(this, "IsDefaultForSRServer", typeof(bool), MappingType.Element, false, false);
				TypedTables.AddColumn(this, "DefiningLevel", typeof(int), MappingType.Element, true);
				Constraints.Add(new UniqueConstraint("SKLanguageAndTopicsKey", new[] { id }, true));
			}

			public DataColumn IDColumn { get { return Columns["ID"]; } }
			public DataColumn ShortKeywordForRecordersColumn { get { return Columns["ShortKeywordForRecorders"]; } }
			public DataColumn IsAllowedColumn { get { return Columns["IsAllowed"]; } }
			public DataColumn IsDefaultForSRServerColumn { get { return Columns["IsDefaultForSRServer"]; } }
			public DataColumn DefiningLevelColumn { get { return Columns["DefiningLevel"]; } }

			public SKLanguageAndTopicsRow NewSKLanguageAndTopicsRow() { return (SKLanguageAndTopicsRow)NewRow(); }
			public void AddSKLanguageAndTopicsRow(SKLanguageAndTopicsRow row) { Rows.Add(row); }

			protected override DataTable CreateInstance() { return new SKLanguageAndTopicsDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SKLanguageAndTopicsRow(builder); }
			protected override Type GetRowType() { return typeof(SKLanguageAndTopicsRow); }
		}

		public class SKLanguageAndTopicsRow : DataRow
		{
			internal SKLanguageAndTopicsRow(DataRowBuilder builder) : base(builder) { }

			public string ID { get { return TypedTables.Get<string>(this, "ID"); } set { this["ID"] = value; } }
			public string LanguageCodeIETF { get { return TypedTables.Get<string>(this, "LanguageCodeIETF"); } set { this["LanguageCodeIETF"] = value; } }
			public string LanguageDisplayedName { get { return TypedTables.Get<string>(this, "LanguageDisplayedName"); } set { this["LanguageDisplayedName"] = value; } }
			public string TopicID { get { return TypedTables.Get<string>(this, "TopicID"); } set { this["TopicID"] = value; } }
			public string TopicName { get { return TypedTables.Get<string>(this, "TopicName"); } set { this["TopicName"] = value; } }
			public string ShortKeywordForRecorders { get { return TypedTables.Get<string>(this, "ShortKeywordForRecorders"); } set { this["ShortKeywordForRecorders"] = value; } }
			public bool IsAllowed { get { return TypedTables.Get<bool>(this, "IsAllowed"); } set { this["IsAllowed"] = value; } }
			public bool IsDefaultForSRServer { get { return TypedTables.Get<bool>(this, "IsDefaultForSRServer"); } set { this["IsDefaultForSRServer"] = value; } }
		}
	}
}
