/*
 * A typed DataSet with one table, MODE, whose rows hold a single string column M_MANUAL_DLL_NAME.
 * The table overrides make every row created through it a MODERow, so the typed property is
 * available on it.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Worklist.Helpers.LotusNotesInterop
{
    /// <summary>The XML beside the Lotus Notes interop assemblies (typed DataSet): MODE names the interop DLL to load.</summary>
    public class DSLOTUSDLL : DataSet
    {
        public DSLOTUSDLL()
        {
            DataSetName = "DSLOTUSDLL";
            Tables.Add(new MODEDataTable());
        }

        public MODEDataTable MODE => (MODEDataTable)Tables["MODE"];

        public class MODEDataTable : DataTable
        {
            public MODEDataTable()
                : base("MODE")
            {
                Columns.Add("M_MANUAL_DLL_NAME", typeof(string));
            }

            /// <summary>
            /// Lets Clone and Copy of the table produce a MODEDataTable again instead of a plain
            /// DataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new MODEDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MODERow(builder);

            protected override Type GetRowType() => typeof(MODERow);
        }

        public class MODERow : DataRow
        {
            internal MODERow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The getter casts the raw value, so a DBNull cell throws InvalidCastException; call
            /// IsM_MANUAL_DLL_NAMENull first.
            /// </summary>
            public string M_MANUAL_DLL_NAME { get => (string)this["M_MANUAL_DLL_NAME"]; set => this["M_MANUAL_DLL_NAME"] = value; }

            public bool IsM_MANUAL_DLL_NAMENull() => IsNull("M_MANUAL_DLL_NAME");
        }
    }
}
