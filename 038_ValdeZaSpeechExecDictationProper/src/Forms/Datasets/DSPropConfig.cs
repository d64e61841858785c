using System;
using System.Data;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms.Datasets
{
    /// <summary>
    /// Typed DataSet of the configuration tool: the table Enum of the enum lists being edited
    /// (identifier, single or multi enum, and its items), keyed by identifier.
    /// </summary>
    [Serializable]
    public class DSPropConfig : DataSet
    {
        public DSPropConfig()
        {
            DataSetName = "DSPropConfig";
            Enum = new EnumDataTable();
            Tables.Add(Enum);
        }

        public EnumDataTable Enum { get; }

        public class EnumDataTable : DataTable
        {
            public EnumDataTable() : base("Enum")
            {
                DataColumn identifier = Columns.Add("EnumIdentifier", typeof(string));
                Columns.Add("MultiEnum", typeof(bool));
                Columns.Add("EnumValues", typeof(IEnumDescription[]));
                PrimaryKey = new[] { identifier };
            }

            public EnumRow FindByEnumIdentifier(string enumIdentifier)
            {
                return (EnumRow)Rows.Find(enumIdentifier);
            }

            public EnumRow AddEnumRow(string enumIdentifier, bool multiEnum)
            {
                EnumRow row = (EnumRow)NewRow();
                row.EnumIdentifier = enumIdentifier;
                row.MultiEnum = multiEnum;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(EnumRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EnumRow(builder);
            }
        }

        public class EnumRow : DataRow
        {
            internal EnumRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string EnumIdentifier
            {
                get { return (string)this["EnumIdentifier"]; }
                set { this["EnumIdentifier"] = value; }
            }

            public bool MultiEnum
            {
                get { return (bool)this["MultiEnum"]; }
                set { this["MultiEnum"] = value; }
            }

            public IEnumDescription[] EnumValues
            {
                get { return this["EnumValues"] as IEnumDescription[]; }
                set { this["EnumValues"] = value; }
            }
        }
    }
}
