/*
 * Carries roaming settings in a DataSet with one table of four typed columns. The constructor
 * creates that table and adds it to Tables, so RoamingOptions and the entry in Tables are the same
 * object. The column properties keep each DataColumn returned by Columns.Add for typed access to
 * the cells.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Recognition.Data
{
    /// <summary>
    /// Dragon roaming settings as handed to the configuration tool: enabled, the roaming folder (display name and
    /// path) and the local cache folder.
    /// </summary>
    public class DSRoamingOptions : DataSet
    {
        public DSRoamingOptions()
        {
            DataSetName = "DSRoamingOptions";
            // The table must be added to Tables to be part of the DataSet and be included when it
            // is copied or serialized.
            RoamingOptions = new RoamingOptionsDataTable();
            Tables.Add(RoamingOptions);
        }

        public RoamingOptionsDataTable RoamingOptions { get; private set; }

        public class RoamingOptionsDataTable : DataTable
        {
            public RoamingOptionsDataTable()
                : base("RoamingOptions")
            {
                IsRoamingEnabledColumn = Columns.Add("IsRoamingEnabled", typeof(bool));
                RoamingDirDisplayNameColumn = Columns.Add("RoamingDirDisplayName", typeof(string));
                RoamingDirPathColumn = Columns.Add("RoamingDirPath", typeof(string));
                RoamingLocalCachePathColumn = Columns.Add("RoamingLocalCachePath", typeof(string));
            }

            public DataColumn IsRoamingEnabledColumn { get; private set; }
            public DataColumn RoamingDirDisplayNameColumn { get; private set; }
            public DataColumn RoamingDirPathColumn { get; private set; }
            public DataColumn RoamingLocalCachePathColumn { get; private set; }

            public DataRow AddRoamingOptionsRow(bool isRoamingEnabled, string roamingDirDisplayName, string roamingDirPath, string roamingLocalCachePath)
            {
                // Rows.Add maps its values by position, so the argument order must follow the
                // column order above.
                return Rows.Add(isRoamingEnabled, roamingDirDisplayName, roamingDirPath, roamingLocalCachePath);
            }
        }
    }
}
