/*
 * Stores uploaded image, firmware and Android package files in the database in resumable chunks
 * and reads them back as streams. A client first calls BeginUpload, which registers or finds the
 * file row and its type-specific row, then reports either the finished file's name or the offset
 * to resume from. UploadChunk then appends bytes at that offset and, once the stored content
 * reaches the declared size, verifies the hash and marks the file completed. OpenFile builds a
 * forward-only reader over the stored content, and UploadChunk also uses it for hash verification.
 * Overloads without a connection argument take one from Database.Connection; the upload ones also
 * open a transaction and commit it.
 */
using System;
using System.Linq;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.SpeechAir.Common;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using System.Data;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    /// <summary>
    /// Holds no state; every method works only through the connection and transaction it is given
    /// or obtains.
    /// </summary>
    internal static class ServerFileManager
	{
        private const string TRACE_ASSEMBLY = "ServerFileManager";

        /// <summary>
        /// Compared in OpenFile against the firmware Type joined to the file, and the outcome is
        /// passed as the last flag to SqlBinaryReaderStream.
        /// </summary>
        private const int AblFirmwareType = 200;

        public static BeginUploadResult BeginUpload(BeginUploadFileParameter parameter)
        {
            const string TRACE_METHOD_NAME = "BeginUpload";

            Trace.LogEnter(TRACE_ASSEMBLY, TRACE_METHOD_NAME);

            // Database must be configured when this method is called.
            Database.CheckConfigured();

            // If the inner call throws, Commit is skipped and disposing the uncommitted
            // SqlTransaction rolls back everything the call wrote.
            using (var cn = Database.Connection)
            {
                using (var tran = cn.BeginTransaction())
                {
                    var result = BeginUpload(cn, tran, parameter);
                    tran.Commit();
                    return result;
                }
            }
        }

        public static BeginUploadResult BeginUpload(SqlConnection cn, SqlTransaction tran, BeginUploadFileParameter parameter)
        {
            const string TRACE_METHOD_NAME = "BeginUpload";

            // The hash is logged as uppercase hex, so bytes 0x0A, 0xFF appear as "0AFF".
            Trace.LogEnter(TRACE_ASSEMBLY, TRACE_METHOD_NAME, null, parameter.FileType, parameter.Size,
                String.Join("", parameter.Hash.Select(b => b.ToString("X2"))));

            var files_ta = new FileTableAdapter();
            files_ta.SetConnection(cn, tran);

            // SingleOrDefault throws if the query yields more than one row.
            var newFileRow = /*ReSharper disable once PossibleNullReferenceException*/
                files_ta.BeginUpload(parameter.FileType, parameter.OriginalName, parameter.Hash, parameter.Size, DateTime.Now).SingleOrDefault();

            // Look up or create entries in specific file tables
            Action<BeginUploadResult> updateMoreFields;

            // Each case stores a callback that copies its type-specific row id into the result
            // once the result exists. An unknown type throws here, so the wrapping overload never
            // commits the file row.
            switch (parameter.FileType)
            {
                case "IMG":
                    {
                        var dataset = new PRDM2Config();

                        var images_ta = new ImageTableAdapter();
                        images_ta.SetConnection(cn, tran);

                        // Looking up by file id first lets a repeated BeginUpload for the same
                        // file reuse its Image row instead of inserting a second one.
                        images_ta.FillByFileId(dataset.Image, newFileRow.Id);
                        var entry = /*ReSharper disable once PossibleNullReferenceException*/
                            dataset.Image.SingleOrDefault();
                        if (entry == null)
                        {
                            entry = dataset.Image.NewImageRow();
                            entry.Type = parameter.ImageType;
                            entry.FileId = newFileRow.Id;

                            dataset.Image.AddImageRow(entry);

                            images_ta.Update(dataset.Image);
                        }

                        // The lambda captures the row, not its Id, so Id is read only when it
                        // runs, after Update has saved the row.
                        updateMoreFields = res => res.ImageId = entry.Id;
                    }
                    break;

                case "FW":
                    {
                        var dataset = new PRDM2Config();

                        var firmwares_ta = new FirmwareTableAdapter();
                        firmwares_ta.SetConnection(cn, tran);

                        // Type and Version are written only when the row is first created; a later
                        // BeginUpload for the same file leaves the stored values unchanged.
                        firmwares_ta.FillByFileId(dataset.Firmware, newFileRow.Id);
                        var entry = /*ReSharper disable once PossibleNullReferenceException*/
                            dataset.Firmware.SingleOrDefault();
                        if (entry == null)
                        {
                            entry = dataset.Firmware.NewFirmwareRow();
                            entry.Type = parameter.FirmwareType;
                            entry.FileId = newFileRow.Id;
                            entry.Version = parameter.FirmwareVersion;

                            dataset.Firmware.AddFirmwareRow(entry);

                            firmwares_ta.Update(dataset.Firmware);
                        }

                        updateMoreFields = res => res.FirmwareId = entry.Id;
                    }
                    break;

                case "APK":
                    {
                        var dataset = new PRDM2Config();

                        var launchers_ta = new AndroidAppTableAdapter();
                        launchers_ta.SetConnection(cn, tran);

                        // Rows are loaded by package name, not by file id, so both branches below
                        // search the same set.
                        launchers_ta.FillByPackageName(dataset.AndroidApp, parameter.AndroidApp.PackageName);
                        var entry = /*ReSharper disable once PossibleNullReferenceException*/
                            dataset.AndroidApp.SingleOrDefault(app => app.Type == AndroidAppType.Uninstallable);
                        if (entry != null)
                        {
                            // Existing Launcher APKs may be updated without deleting their existsing data.
                            UpdateAndroidAppRow(entry, newFileRow.Id, parameter);

                            // UpdateAndroidAppRow has switched this row to Installable and pointed
                            // it at the new file, so it no longer matches the Uninstallable
                            // filter.
                            launchers_ta.Update(dataset.AndroidApp);
                        }
                        else
                        {
                            // Find new/partial TaskReplacement app by fileId
                            entry = dataset.AndroidApp.SingleOrDefault(app => !app.IsFileIdNull() && app.FileId == newFileRow.Id);
                            if (entry == null)
                            {
                                entry = dataset.AndroidApp.NewAndroidAppRow();
                                UpdateAndroidAppRow(entry, newFileRow.Id, parameter);

                                // Existing TaskReplacement APKs may not be updated without deleting their existsing data.
                                dataset.AndroidApp.AddAndroidAppRow(entry);

                                launchers_ta.Update(dataset.AndroidApp);
                            }
                        }

                        updateMoreFields = res => res.AndroidAppId = entry.Id;
                    }
                    break;

                default:
                    throw new NotImplementedException("INTERNAL ERROR: not supported file type '" + parameter.FileType + "'");
            }

            BeginUploadResult result;

            // For example, with Size 1000 and ContentSize 400 stored, the client is told to
            // continue at offset 400. A completed file returns its name and no start position.
            if (newFileRow.Completed)
            {
                result = new BeginUploadResult
                {
                    FileId = newFileRow.Id,
                    CompletedFileName = newFileRow.OriginalName
                };
            }
            else
            {
                result = new BeginUploadResult
                {
                    FileId = newFileRow.Id,
                    StartPosition = newFileRow.ContentSize
                };
            }
            updateMoreFields(result);

            return result;
        }

        /// <summary>
        /// Always sets Type to Installable, whatever the row held before. It only changes the
        /// in-memory row; callers must call Update to save it.
        /// </summary>
        private static void UpdateAndroidAppRow(PRDM2Config.AndroidAppRow androidAppRow, int newFileRowId, BeginUploadFileParameter parameter)
        {
            androidAppRow.FileId = newFileRowId;
            androidAppRow.Type = AndroidAppType.Installable;
            androidAppRow.PackageName = parameter.AndroidApp.PackageName;
            androidAppRow.DisplayName = parameter.AndroidApp.DisplayName;
            androidAppRow.VersionName = parameter.AndroidApp.VersionName;
            androidAppRow.VersionCode = parameter.AndroidApp.VersionCode;
        }

        public static void UploadChunk(int fileId, long startPosition, byte[] buffer)
        {
            const string TRACE_METHOD_NAME = "UploadChunk";

            Trace.LogEnter(TRACE_ASSEMBLY, TRACE_METHOD_NAME);

            using (var cn = Database.Connection)
            {
                using (var tran = cn.BeginTransaction())
                {
                    // Commit is reached only if the inner call returns, so a missing row or a hash
                    // mismatch rolls back the chunk.
                    UploadChunk(cn, tran, fileId, startPosition, buffer);
                    tran.Commit();
                }
            }
        }

        public static FileRow UploadChunk(SqlConnection cn, SqlTransaction tran, int fileId, long startPosition, byte[] buffer)
        {
            const string TRACE_METHOD_NAME = "UploadChunk";

            Trace.LogEnter(TRACE_ASSEMBLY, TRACE_METHOD_NAME, null, fileId, startPosition, (long)buffer.Length);

            FileRow row;

            var files_ta = new FileTableAdapter();
            files_ta.SetConnection(cn, tran);

            DateTime now = DateTime.Now;

            row = files_ta.AddChunk(fileId, startPosition, buffer, now).SingleOrDefault();

            // An empty result from AddChunk for this fileId and startPosition is treated as a
            // failure.
            if (row == null)
            {
                throw new RemoteDeviceManagementInternalException(Res.FileUpload_ExactMatchNotFound);
            }

            // For example, a row with Size 1000 is checked only once its ContentSize reads 1000.
            // At 600 it is returned as it is, still not completed.
            if (row.ContentSize == row.Size)
            {
                // All data has been transferred;
                // check that hash matches, and if so, mark the file as 'comleted'.

                // Open the file, so we may read it and simultaneously calculate hash from its content
                using (var fileStream = OpenFile(cn, tran, row.Id, row.Type, false, false))
                {
                    // OpenFile is called with completed false because the row is not flagged yet,
                    // and with closeConnection false so that disposing the stream leaves the
                    // transaction's connection open.
                    var calculatedHash = HashGenerator.CalculateHashFromStream(fileStream);

                    if (!calculatedHash.SequenceEqual(row.Hash))
                    {
                        throw new RemoteDeviceManagementInternalException(Res.FileUpload_HashMismatch);
                    }
                }

                // File transfer completed.
                // Get the whole row.
                row = files_ta.GetDataById(row.Id).Single();
                // Completed is set on the freshly reloaded row and written back within the same
                // transaction; that reloaded row is what gets returned.
                row.Completed = true;
                files_ta.Update(row);
            }

            return row;
        }

        public static SqlBinaryReaderStream OpenFile(int fileId, string fileType, bool completed)
        {
            const string TRACE_METHOD_NAME = "OpenFile";

            Trace.LogEnter(TRACE_ASSEMBLY, TRACE_METHOD_NAME);

            // Passes closeConnection true with no transaction, so disposing the returned stream's
            // reader also closes this connection.
            return OpenFile(Database.Connection, null, fileId, fileType, completed, true);
        }

        public static SqlBinaryReaderStream OpenFile(SqlConnection cn, SqlTransaction tran, int fileId, string fileType, bool completed, bool closeConnection)
        {
            const string TRACE_METHOD_NAME = "OpenFile";

            Trace.LogEnter(TRACE_ASSEMBLY, TRACE_METHOD_NAME, null, fileId, fileType, completed);

            // The LEFT JOIN still returns a row for files without a firmware entry, with
            // FirmwareType null. Column order matters: SequentialAccess requires reading columns 0
            // to 2 before the Content column at ordinal 3.
            var sql = @"SELECT [dbo].[PRDM2_File].[OriginalName], [dbo].[PRDM2_File].[Size], [dbo].[PRDM2_Firmware].[Type] AS [FirmwareType], [dbo].[PRDM2_File].[Content]
FROM [dbo].[PRDM2_File]
LEFT JOIN [dbo].[PRDM2_Firmware] ON [dbo].[PRDM2_File].[Id] = [dbo].[PRDM2_Firmware].[FileId]
WHERE [dbo].[PRDM2_File].[Id] = @Id AND [dbo].[PRDM2_File].[Type] = @Type AND [dbo].[PRDM2_File].[Completed] = @Completed";

            var cmd = new SqlCommand(sql, cn, tran)
            {
                Parameters =
                {
                    new SqlParameter("Id", fileId),
                    new SqlParameter("Type", fileType)
                }
            };
            // Completed is passed as the string "1" or "0", which SQL Server converts to the bit
            // column when comparing.
            cmd.Parameters.Add(new SqlParameter("Completed", completed ? "1" : "0"));

            // Zero is CommandBehavior.Default, so nothing is added when the caller keeps ownership
            // of the connection.
            var closeCon = closeConnection ? CommandBehavior.CloseConnection : 0;
            var rdr = cmd.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.SingleRow | CommandBehavior.SequentialAccess | closeCon);

            if (!rdr.Read())
            {
                rdr.Dispose();
                // The connection is closed only when this call owns it; a caller's connection and
                // transaction stay open for the caller to roll back.
                if (closeConnection)
                {
                    cn.Close();
                }
                throw new RemoteDeviceManagementInternalException(Res.FileUpload_ExactMatchNotFound);
            }

            // Name, size and the firmware type are read in ordinal order before the reader is
            // handed over with the content ordinal 3. The flag is true only when a firmware row
            // exists and its Type equals AblFirmwareType.
            return new SqlBinaryReaderStream(rdr, 3, rdr.GetString(0), rdr.GetInt64(1), !rdr.IsDBNull(2) && rdr.GetInt32(2) == AblFirmwareType);
        }
    }
}
