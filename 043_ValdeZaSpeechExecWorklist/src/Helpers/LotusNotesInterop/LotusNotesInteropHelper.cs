/*
 * Finds and loads a Lotus Notes interop assembly kept in a sub-folder beside the running
 * executable. The static constructor fixes that folder path once, and every lookup builds its
 * paths from it. loadLotusNotesInterop first asks getLotusNotesInteropDLLNameFromDS for a file
 * name taken from the first row of an XML dataset in that folder, which loadDS reads only when the
 * file exists. An empty name means no usable entry, so the default DLL name in the same folder is
 * used instead. Failures in reading the dataset or loading the assembly are logged or caught and
 * end as null or an empty string, so callers check the result for null.
 */
using System.IO;
using System.Reflection;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;



namespace ValdeZa.SpeechExec.Worklist.Helpers.LotusNotesInterop
{
    /// <summary>
    /// Locates and loads the LotusNotes Interop assembly.
    /// </summary>
    internal sealed class LotusNotesInteropHelper
    {
        #region Constants
        private const string DS_SUB_DIR_NAME = "LotusNotesDLLs";
        private const string DS_FILENAME = "LotusDLL.xml";
        private const string DEFAULT_LOTUS_INTEROP_FILE_NAME = "Interop.LotusNotes.default.dll";
        #endregion

        #region Static Ctor
        static LotusNotesInteropHelper() 
        {
            // Runs once, before the class is first used, so the folder is always the executable's
            // directory with LotusNotesDLLs appended.
            DSSubDirFullSpec = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), DS_SUB_DIR_NAME);
        }
        #endregion


        #region Public Interface
        /// <summary>
        /// Loads assembly with LotusNotes Interop.
        /// </summary>
        /// <returns>Loaded assembly with LotusNotes Interop, null in case of a problem.</returns>
        internal static Assembly loadLotusNotesInterop()
        {
            string sInteropDLLFullSpec = "";
            sInteropDLLFullSpec = getLotusNotesInteropDLLNameFromDS();
            if (sInteropDLLFullSpec == "")
            {
                // The empty string is the only signal that the dataset gave no name; a missing,
                // unreadable or empty dataset all lead here.
                sInteropDLLFullSpec = Path.Combine(DSSubDirFullSpec, DEFAULT_LOTUS_INTEROP_FILE_NAME);
            }

            Assembly DLL = null;
            // If the chosen file does not exist, no load is tried and null is returned.
            if (DirectoryHelper.CommonFastFileExists(sInteropDLLFullSpec, FileExistsCheckMethod.FileExists))
            {
                try
                {
                    // LoadFile loads from this exact path rather than through the usual probing
                    // rules.
                    DLL = Assembly.LoadFile(sInteropDLLFullSpec);
                }
                catch (System.Exception ex)
                {
                    Trace.LogError(string.Format("Failed to load LotusNotes Interop from {0}", sInteropDLLFullSpec), null);
                    Trace.LogError(ex.Message, null);
                    DLL = null;
                }
            }

            return DLL;
        }
        #endregion


        #region Private Methods

        // Tries to retrieve a file name of specific LotusNotes Interop DLL from a dataset.
        // The DS (if present) is always in LotusNotesInteropHelper.DSSubDirFullSpec
        private static string getLotusNotesInteropDLLNameFromDS()
        {
            string sInteropDLLFullSpec = "";
            DSLOTUSDLL ds = null;
            try
            {
                // loadDS already returns null for a missing or unreadable file; any other
                // exception is folded into the same null case.
                ds = loadDS();
            }
            catch (System.Exception)
            {
                ds = null;
            }

            if (ds != null)
            {
                DSLOTUSDLL.MODERow row = null;
                // Only the first MODE row is consulted; further rows are ignored.
                if (ds.MODE.Rows.Count > 0)
                {
                    try
                    {
                        row = ds.MODE.Rows[0] as DSLOTUSDLL.MODERow;
                    }
                    catch (System.Exception)
                    {
                    }
                }

                if (row != null)
                {
                    string sInteropDLLName = "";
                    // Checked first because a typed dataset throws when a null column is read
                    // through its property.
                    if (!row.IsM_MANUAL_DLL_NAMENull())
                    {
                        try
                        {
                            sInteropDLLName = row.M_MANUAL_DLL_NAME;
                        }
                        catch (System.Exception)
                        {
                        }
                    }

                    if (sInteropDLLName != "")
                    {
                        // If the stored name is an absolute path, Path.Combine returns it
                        // unchanged, so the file may sit outside the sub-folder.
                        sInteropDLLFullSpec = Path.Combine(DSSubDirFullSpec, sInteropDLLName);
                    }
                }
            }

            return sInteropDLLFullSpec;
        }

        // Loads DS containing names of Lotus Interop DLL.
        // The DS (if present) is always in LotusNotesInteropHelper.DSSubDirFullSpec
        private static DSLOTUSDLL loadDS()
        {
            string sDSFullSpec = Path.Combine(DSSubDirFullSpec, DS_FILENAME);
            if (!DirectoryHelper.CommonFastFileExists(sDSFullSpec, FileExistsCheckMethod.FileExists))
            {
                return null;
            }

            DSLOTUSDLL ds = new DSLOTUSDLL();
            try
            {
                // A malformed XML file is logged and treated like a missing one.
                ds.ReadXml(sDSFullSpec);
            }
            catch (System.Exception ex)
            {
                Trace.LogError(string.Format("Error when loading XML describing LotusNotes Interop DLLs {0}", sDSFullSpec), null);
                Trace.LogError(ex.Message, null);
                return null;
            }

            return ds;
        }
        #endregion


        #region Attributes

        // The full path of sub-folder holding all PossibleLotusInteropDLLs
        // and optionally the LotusDLL.xml (DS definition file)
        private static readonly string DSSubDirFullSpec;
        #endregion



    } // end of LotusNotesInteropHelper
} // end of namespace ValdeZa.SpeechExec.Worklist.Helpers.LotusNotesInterop
