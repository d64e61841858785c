/*
 * Holds the dictation properties XML file as a typed DataSet whose single table,
 * DictationProperties, has two string columns, PropertyIdentifier and PropertyValue. The table
 * overrides GetRowType and NewRowFromBuilder, so every row it creates is a DictationPropertiesRow.
 * That is what lets NewDictationPropertiesRow and the enumerator cast rows without failing. The
 * rows expose both columns as typed string properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ValdeZa.SpeechExec.DictController.Data
{
    /// <summary>
    /// How the dictation properties XML file is held in memory (see DictationPropertiesXMLFileFactory).
    /// </summary>
    public enum DictPropXmlFileDSType
    {
        TYPED_DATASET,
        GENERIC_DICTIONARY
    }

    /// <summary>
    /// Typed DataSet of the dictation properties XML file: one table DictationProperties of
    /// identifier/value pairs.
    /// </summary>
    [Serializable]
    public class NewDataSet : DataSet
    {
        public NewDataSet()
        {
            DataSetName = "NewDataSet";
            // The table must be added to Tables, or the DataSet's XML reading and writing would
            // not include it. DataSetName becomes the root element name when the set is written as
            // XML.
            DictationProperties = new DictationPropertiesDataTable();
            Tables.Add(DictationProperties);
        }

        public DictationPropertiesDataTable DictationProperties { get; }

        public class DictationPropertiesDataTable : DataTable, IEnumerable<DictationPropertiesRow>
        {
            public DictationPropertiesDataTable() : base("DictationProperties")
            {
                // The row properties below look these columns up by name, so renaming a column
                // here means renaming it there too.
                Columns.Add("PropertyIdentifier", typeof(string));
                Columns.Add("PropertyValue", typeof(string));
            }

            public DictationPropertiesRow NewDictationPropertiesRow()
            {
                // This cast holds because NewRowFromBuilder always builds a
                // DictationPropertiesRow.
                return (DictationPropertiesRow)NewRow();
            }

            /// <summary>
            /// GetRowType and NewRowFromBuilder work together: the table creates its rows through
            /// them, so both must name the same row class.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DictationPropertiesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DictationPropertiesRow(builder);
            }

            public IEnumerator<DictationPropertiesRow> GetEnumerator()
            {
                // Rows still holds rows in the Deleted state, and they are yielded too. Reading
                // their columns throws until AcceptChanges removes them.
                foreach (DataRow row in Rows) yield return (DictationPropertiesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        public class DictationPropertiesRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside the assembly can only get rows from the
            /// table's own factory methods.
            /// </summary>
            internal DictationPropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string PropertyIdentifier
            {
                // The "as string" turns DBNull, which an unset column holds, into null, so this
                // getter returns null instead of throwing.
                get { return this["PropertyIdentifier"] as string; }
                set { this["PropertyIdentifier"] = value; }
            }

            public string PropertyValue
            {
                get { return this["PropertyValue"] as string; }
                set { this["PropertyValue"] = value; }
            }
        }
    }
}
