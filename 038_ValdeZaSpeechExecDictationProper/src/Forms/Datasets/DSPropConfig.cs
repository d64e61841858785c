/*
 * Builds the DataSet behind the property configuration tool from two tables created in the
 * constructor. Enum holds typed rows keyed by identifier, and each row keeps one enum's items as
 * an IEnumDescription array. Property is a plain DataTable whose column names are public
 * constants, so its cells are reached by name, for example row[PropertyDataTable.Label].
 */
using System;
using System.Data;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms.Datasets
{
    /// <summary>
    /// Typed DataSet of the configuration tool: the table Enum of the enum lists being edited
    /// (identifier, single or multi enum, and its items), keyed by identifier, and the table Property
    /// that the main form's grid shows, one row for each property of the configuration.
    /// </summary>
    [Serializable]
    public class DSPropConfig : DataSet
    {
        public DSPropConfig()
        {
            DataSetName = "DSPropConfig";
            Enum = new EnumDataTable();
            Tables.Add(Enum);
            Property = new PropertyDataTable();
            Tables.Add(Property);
        }

        /// <summary>
        /// Both tables are assigned only in the constructor.
        /// </summary>
        public EnumDataTable Enum { get; }

        public PropertyDataTable Property { get; }

        /// <summary>
        /// The grid's rows: the texts and rights shown and edited for each property; Item holds the
        /// property's IDictationPropertyInformation.
        /// </summary>
        public class PropertyDataTable : DataTable
        {
            /// <summary>
            /// These constants serve as the column names in the constructor below and as keys for
            /// reading and writing cells; Item is the only column that is neither string nor bool.
            /// </summary>
            public const string Identifier = "Identifier", Label = "Label", Type = "Type", ValueRange = "ValueRange",
                StringEdit = "StringEdit", AuthorEdit = "AuthorEdit", AuthorInput = "AuthorInput", TransEdit = "TransEdit",
                TransInput = "TransInput", DPMMapping = "DPMMapping", Item = "Item";

            public PropertyDataTable() : base("Property")
            {
                // Adds five string columns, then four bool columns, then DPMMapping and Item. The
                // order fixes the column indexes, so Identifier is 0, AuthorEdit is 5 and Item is
                // 10.
                foreach (string column in new[] { Identifier, Label, Type, ValueRange, StringEdit })
                {
                    Columns.Add(column, typeof(string));
                }
                foreach (string column in new[] { AuthorEdit, AuthorInput, TransEdit, TransInput })
                {
                    Columns.Add(column, typeof(bool));
                }
                Columns.Add(DPMMapping, typeof(string));
                Columns.Add(Item, typeof(IDictationPropertyInformation));
            }
        }

        public class EnumDataTable : DataTable
        {
            public EnumDataTable() : base("Enum")
            {
                DataColumn identifier = Columns.Add("EnumIdentifier", typeof(string));
                Columns.Add("MultiEnum", typeof(bool));
                Columns.Add("EnumValues", typeof(IEnumDescription[]));
                // The primary key makes Rows.Find work by identifier, and it makes Rows.Add throw
                // ConstraintException for a second row with the same identifier.
                PrimaryKey = new[] { identifier };
            }

            public EnumRow FindByEnumIdentifier(string enumIdentifier)
            {
                // Rows.Find returns null when no row has that identifier, and the cast passes the
                // null through.
                return (EnumRow)Rows.Find(enumIdentifier);
            }

            public EnumRow AddEnumRow(string enumIdentifier, bool multiEnum)
            {
                EnumRow row = (EnumRow)NewRow();
                row.EnumIdentifier = enumIdentifier;
                // EnumValues is not set here, so its getter returns null until it is assigned.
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
                // The direct cast throws InvalidCastException on a row where MultiEnum was never
                // set; AddEnumRow always sets it.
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
