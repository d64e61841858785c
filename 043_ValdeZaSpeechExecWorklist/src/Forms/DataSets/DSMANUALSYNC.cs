using System;
using System.Data;
using System.IO;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Worklist.Forms.DataSets
{
    /// <summary>The dictations of the local work folder that the user places by hand (typed DataSet): each file, its
    /// author and state, and the folder it goes to ("" while none is chosen).</summary>
    public class DSMANUALSYNC : DataSet
    {
        public DSMANUALSYNC()
        {
            DataSetName = "DSMANUALSYNC";
            var table = new DataTable("SYNCFILES");
            var key = table.Columns.Add("FILESPEC", typeof(string));
            table.Columns.Add("FILENAME", typeof(string));
            table.Columns.Add("AUTHOR", typeof(string));
            table.Columns.Add("STATE", typeof(string));
            table.Columns.Add("DESTINATION", typeof(string));
            table.PrimaryKey = new[] { key };
            Tables.Add(table);
        }

        public DataTable SYNCFILES => Tables["SYNCFILES"];

        /// <summary>Lists the dictation with the folder proposed for it (replaces an earlier entry of the same file).</summary>
        internal void AddFileToSynchronizeManually(IDictationProperty dictProp, string sDestinationFolder)
        {
            string file = dictProp.DictationFileName;
            DataRow row = SYNCFILES.Rows.Find(file) ?? SYNCFILES.NewRow();
            row["FILESPEC"] = file;
            row["FILENAME"] = Path.GetFileName(file);
            row["AUTHOR"] = dictProp.Author ?? "";
            row["STATE"] = Controllers.DictContWrapper.getEnumText("Status", (int)dictProp.State);
            row["DESTINATION"] = sDestinationFolder ?? "";
            if (row.RowState == DataRowState.Detached)
            {
                SYNCFILES.Rows.Add(row);
            }
        }
    }
}
