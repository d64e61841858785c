/*
 * Typed DataSet holding one DPMFILES table, one row per file. Each row stores name, directory,
 * spec, special-instruction file name, creation time, length, four flags and a destination folder.
 * Rows are keyed by an auto-increment int. They are built with NewDPMFILESRow, filled through
 * DPMFILESRow's properties and added with AddDPMFILESRow. The row getters turn DBNull into the
 * type's default, so unset cells read as empty values.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The dictations offered for download or import (typed DataSet): one DPMFILES row per file with its name,
    /// folder, special instruction, length, encryption and what the download does with it.
    /// </summary>
    public class DSDPMDL : DataSet
    {
        public DSDPMDL()
        {
            DataSetName = "DSDPMDL";
            Tables.Add(new DPMFILESDataTable());
        }

        public DPMFILESDataTable DPMFILES => (DPMFILESDataTable)Tables["DPMFILES"];

        public class DPMFILESDataTable : DataTable
        {
            public DPMFILESDataTable()
                : base("DPMFILES")
            {
                // The auto-increment column numbers rows from the default seed 0 in steps of 1 and
                // serves as the primary key, so two files with the same name can still be separate
                // rows.
                var auto = Columns.Add("DPMDL_AUTOINCREMENT", typeof(int));
                auto.AutoIncrement = true;
                // String columns default to "", so a new row holds empty strings rather than
                // DBNull until they are filled.
                Columns.Add("DPMDL_FILENAME", typeof(string)).DefaultValue = "";
                Columns.Add("DPMDL_FILEDIRECTORY", typeof(string)).DefaultValue = "";
                Columns.Add("DPMDL_FILESPEC", typeof(string)).DefaultValue = "";
                Columns.Add("DPMDL_SPECINSTR_FILENAME", typeof(string)).DefaultValue = "";
                // Creation time and length have no default and stay DBNull until set; the row
                // getters then read DateTime.MinValue and TimeSpan.Zero.
                Columns.Add("DPMDL_CREATIONDATETIME", typeof(DateTime));
                Columns.Add("DPMDL_DICTLENGTH", typeof(TimeSpan));
                Columns.Add("DPMDL_ISENCRYPTED", typeof(bool)).DefaultValue = false;
                // A new row is marked for download unless the flag is cleared; the other flags
                // start false.
                Columns.Add("DPMDL_TODOWNLOAD", typeof(bool)).DefaultValue = true;
                Columns.Add("DPMDL_ISFILELONGERTHANMAX", typeof(bool)).DefaultValue = false;
                Columns.Add("DPMDL_SENDTOSR", typeof(bool)).DefaultValue = false;
                Columns.Add("DPMDL_DESTINATIONFOLDER", typeof(string)).DefaultValue = "";
                PrimaryKey = new[] { auto };
            }

            public DataColumn DPMDL_AUTOINCREMENTColumn => Columns["DPMDL_AUTOINCREMENT"];
            public DataColumn DPMDL_FILENAMEColumn => Columns["DPMDL_FILENAME"];
            public DataColumn DPMDL_FILEDIRECTORYColumn => Columns["DPMDL_FILEDIRECTORY"];
            public DataColumn DPMDL_FILESPECColumn => Columns["DPMDL_FILESPEC"];
            public DataColumn DPMDL_SPECINSTR_FILENAMEColumn => Columns["DPMDL_SPECINSTR_FILENAME"];
            public DataColumn DPMDL_CREATIONDATETIMEColumn => Columns["DPMDL_CREATIONDATETIME"];
            public DataColumn DPMDL_DICTLENGTHColumn => Columns["DPMDL_DICTLENGTH"];
            public DataColumn DPMDL_ISENCRYPTEDColumn => Columns["DPMDL_ISENCRYPTED"];
            public DataColumn DPMDL_TODOWNLOADColumn => Columns["DPMDL_TODOWNLOAD"];
            public DataColumn DPMDL_ISFILELONGERTHANMAXColumn => Columns["DPMDL_ISFILELONGERTHANMAX"];
            public DataColumn DPMDL_SENDTOSRColumn => Columns["DPMDL_SENDTOSR"];
            public DataColumn DPMDL_DESTINATIONFOLDERColumn => Columns["DPMDL_DESTINATIONFOLDER"];

            /// <summary>
            /// NewRow only creates a detached row with the column defaults; the row joins the table
            /// only through AddDPMFILESRow.
            /// </summary>
            public DPMFILESRow NewDPMFILESRow() => (DPMFILESRow)NewRow();

            public void AddDPMFILESRow(DPMFILESRow row) => Rows.Add(row);

            /// <summary>
            /// CreateInstance, NewRowFromBuilder and GetRowType keep copies, clones and new rows
            /// typed as DPMFILESDataTable and DPMFILESRow. The cast in NewDPMFILESRow depends on
            /// NewRowFromBuilder.
            /// </summary>
            protected override DataTable CreateInstance() => new DPMFILESDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DPMFILESRow(builder);

            protected override Type GetRowType() => typeof(DPMFILESRow);
        }

        public class DPMFILESRow : DataRow
        {
            internal DPMFILESRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Returns the cell if it holds a T, otherwise default(T). DBNull therefore gives null
            /// for strings, false for bools, DateTime.MinValue for times and TimeSpan.Zero for
            /// lengths.
            /// </summary>
            private T Get<T>(string column) => this[column] is T value ? value : default(T);

            public string DPMDL_FILENAME { get => Get<string>("DPMDL_FILENAME"); set => this["DPMDL_FILENAME"] = value; }
            public string DPMDL_FILEDIRECTORY { get => Get<string>("DPMDL_FILEDIRECTORY"); set => this["DPMDL_FILEDIRECTORY"] = value; }
            public string DPMDL_FILESPEC { get => Get<string>("DPMDL_FILESPEC"); set => this["DPMDL_FILESPEC"] = value; }
            public string DPMDL_SPECINSTR_FILENAME { get => Get<string>("DPMDL_SPECINSTR_FILENAME"); set => this["DPMDL_SPECINSTR_FILENAME"] = value; }
            public DateTime DPMDL_CREATIONDATETIME { get => Get<DateTime>("DPMDL_CREATIONDATETIME"); set => this["DPMDL_CREATIONDATETIME"] = value; }
            public TimeSpan DPMDL_DICTLENGTH { get => Get<TimeSpan>("DPMDL_DICTLENGTH"); set => this["DPMDL_DICTLENGTH"] = value; }
            public bool DPMDL_ISENCRYPTED { get => Get<bool>("DPMDL_ISENCRYPTED"); set => this["DPMDL_ISENCRYPTED"] = value; }
            public bool DPMDL_TODOWNLOAD { get => Get<bool>("DPMDL_TODOWNLOAD"); set => this["DPMDL_TODOWNLOAD"] = value; }
            public bool DPMDL_ISFILELONGERTHANMAX { get => Get<bool>("DPMDL_ISFILELONGERTHANMAX"); set => this["DPMDL_ISFILELONGERTHANMAX"] = value; }
            public bool DPMDL_SENDTOSR { get => Get<bool>("DPMDL_SENDTOSR"); set => this["DPMDL_SENDTOSR"] = value; }
            public string DPMDL_DESTINATIONFOLDER { get => Get<string>("DPMDL_DESTINATIONFOLDER"); set => this["DPMDL_DESTINATIONFOLDER"] = value; }
        }
    }
}
