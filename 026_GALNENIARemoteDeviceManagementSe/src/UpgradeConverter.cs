/*
 * Upgrade conversion that moves legacy blob rows into the file store. Each stored bitmap becomes
 * an image entity and each stored firmware file becomes a firmware entity, both created through
 * `ServerFileManager`, and the device configuration rows that referenced the old rows are
 * repointed to the new ones. Each method opens its own connection and transaction and binds every
 * table adapter to both. It fills typed dataset tables, changes the rows in memory, then writes
 * the changes back and commits. An exception before `Commit` leaves the transaction uncommitted,
 * so disposing it rolls back all work, including the uploads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System.IO;
using PRDM2ConfigTableAdapters = GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    class UpgradeConverter
    {
        /// <summary>
        /// Each Bitmap row is uploaded whole as a single chunk at offset 0, its new File and Image
        /// rows are loaded into the dataset, every DPM4 configuration using that bitmap is switched
        /// to the image, and the bitmap row is marked deleted.
        /// </summary>
        public static void BitmapsToImages(DatabaseConnectionInfo dci)
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(UpgradeConverter), nameof(BitmapsToImages));

            // All adapters and `ServerFileManager` calls share `conn` and `trans`, so the reads,
            // uploads and updates succeed or fail together.
            using (SqlConnection conn = OpenConnection(dci))
            using (SqlTransaction trans = conn.BeginTransaction())
            {
                PRDM2Config config = new PRDM2Config();

                //update config tables
                PRDM2ConfigTableAdapters.BitmapTableAdapter bitmapAdapter = new PRDM2ConfigTableAdapters.BitmapTableAdapter();
                bitmapAdapter.SetConnection(conn, trans);
                bitmapAdapter.Fill(config.Bitmap);

                PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter dpm4cfgAdapter = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                dpm4cfgAdapter.SetConnection(conn, trans);
                dpm4cfgAdapter.Fill(config.DPM4Configuration);

                //update file tables
                PRDM2ConfigTableAdapters.FileTableAdapter fileAdapter = new PRDM2ConfigTableAdapters.FileTableAdapter
                {
                    ClearBeforeFill = false
                };
                fileAdapter.SetConnection(conn, trans);

                // Both this adapter and `fileAdapter` have `ClearBeforeFill` set to false, so each
                // `FillById` in the loop adds one row instead of clearing the rows loaded in
                // earlier passes, which may already be linked to configurations.
                PRDM2ConfigTableAdapters.ImageTableAdapter imageAdapter = new PRDM2ConfigTableAdapters.ImageTableAdapter
                {
                    ClearBeforeFill = false
                };
                imageAdapter.SetConnection(conn, trans);

                //synthesize additional meta data for bitmap files
                SHA256Managed hashProvider = new SHA256Managed();
                // Filled rows are Unchanged, so `Delete` inside the loop only marks them Deleted
                // and does not remove them from the collection being enumerated.
                foreach (PRDM2Config.BitmapRow currentBitmap in config.Bitmap) //bitmaps should be in files now
                {
                    // `Size` is the blob's byte length and `Hash` is its SHA-256 digest; one hash
                    // provider is reused for every row.
                    BeginUploadResult fileInfo = ServerFileManager.BeginUpload(conn, trans, new BeginUploadFileParameter
                    {
                        FileType = "IMG",
                        OriginalName = currentBitmap.FileName,
                        Size = currentBitmap.FileContent.Length,
                        Hash = hashProvider.ComputeHash(currentBitmap.FileContent),
                        ImageType = ImageType.DPM4WelcomeScreen
                    });
                    // A fresh entry should come back incomplete with a start position of 0. Any
                    // other result is treated as fatal and aborts the whole transaction.
                    if (fileInfo.IsCompleted || fileInfo.StartPosition != 0)
                    {
                        throw new InvalidOperationException("INTERNAL ERROR: file table already contains image"); //this shouldn't happen in converter, as we have just created empty file tables...
                    }
                    //upload
                    ServerFileManager.UploadChunk(conn, trans, fileInfo.FileId, 0, currentBitmap.FileContent);

                    //now need file and image entities in config
                    fileAdapter.FillById(config.File, fileInfo.FileId);
                    PRDM2Config.FileRow file = config.File.FindById(fileInfo.FileId); //this is the image's file entity

                    imageAdapter.FillById(config.Image, fileInfo.ImageId);
                    // `Single` throws unless `FillById` loaded exactly one image with the returned
                    // Id.
                    PRDM2Config.ImageRow img = config.Image.Single(x => x.Id == fileInfo.ImageId); //this is the image entity

                    // `ToList` takes a snapshot of the matches first, because reassigning the
                    // relations below changes the column the `Where` filter tests.
                    foreach (PRDM2Config.DPM4ConfigurationRow config4 in config.DPM4Configuration.Where(cfg => !cfg.IsWelcomeScreenBitmapIdNull() && cfg.WelcomeScreenBitmapId == currentBitmap.Id).ToList())
                    {
                        // Clearing `BitmapRow` nulls the bitmap foreign key; assigning `ImageRow`
                        // writes `img`'s key into the image relation's child columns.
                        config4.BitmapRow = null;
                        config4.ImageRow = img;
                    }

                    currentBitmap.Delete(); //don't throw away, but set number to null -> see PRDM_Upgrade.sql
                }
                // because the FK constraints and relations don't refer to Bitmap and Firmware anymore, so recreate them
                ReplaceRelation(config.DPM4Configuration, "FK_DPM4Configuration_Image");

                // Writes go parent first: images, then the configurations pointing to them, and
                // the bitmap deletions last, once no configuration refers to those bitmaps.
                imageAdapter.Update(config.Image);
                dpm4cfgAdapter.Update(config.DPM4Configuration);

                bitmapAdapter.Update(config.Bitmap);
                
                // Reached only if every step succeeded; otherwise the using block disposes the
                // uncommitted transaction.
                trans.Commit();
            }
        }

        /// <summary>
        /// Does the same as `BitmapsToImages` for firmware files. The upload also carries the
        /// device type, cast to `FirmwareFileDeviceType`, and the version, and three configuration
        /// tables are repointed instead of one.
        /// </summary>
        public static void FirmwareFilesToFirmwares(DatabaseConnectionInfo dci)
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(UpgradeConverter), nameof(FirmwareFilesToFirmwares));

            using (SqlConnection conn = OpenConnection(dci))
            using (SqlTransaction trans = conn.BeginTransaction())
            {
                PRDM2Config config = new PRDM2Config();

                //update config tables
                PRDM2ConfigTableAdapters.FirmwareFileTableAdapter ffileAdapter = new PRDM2ConfigTableAdapters.FirmwareFileTableAdapter();
                ffileAdapter.SetConnection(conn, trans);
                ffileAdapter.Fill(config.FirmwareFile);

                PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter smikecfgAdapter = new PRDM2ConfigTableAdapters.SpeechMikeConfigurationTableAdapter();
                smikecfgAdapter.SetConnection(conn, trans);
                smikecfgAdapter.Fill(config.SpeechMikeConfiguration);

                PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter dpmcfgAdapter = new PRDM2ConfigTableAdapters.DPMConfigurationTableAdapter();
                dpmcfgAdapter.SetConnection(conn, trans);
                dpmcfgAdapter.Fill(config.DPMConfiguration);

                PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter dpm4cfgAdapter = new PRDM2ConfigTableAdapters.DPM4ConfigurationTableAdapter();
                dpm4cfgAdapter.SetConnection(conn, trans);
                dpm4cfgAdapter.Fill(config.DPM4Configuration);

                //update file tables
                PRDM2ConfigTableAdapters.FileTableAdapter fileAdapter = new PRDM2ConfigTableAdapters.FileTableAdapter
                {
                    ClearBeforeFill = false
                };
                fileAdapter.SetConnection(conn, trans);

                PRDM2ConfigTableAdapters.FirmwareTableAdapter firmwareAdapter = new PRDM2ConfigTableAdapters.FirmwareTableAdapter
                {
                    ClearBeforeFill = false
                };
                firmwareAdapter.SetConnection(conn, trans);

                //synthesize additional meta data for firmware files
                SHA256Managed hashProvider = new SHA256Managed();
                foreach (PRDM2Config.FirmwareFileRow currentFirmwareFile in config.FirmwareFile) //bitmaps should be in files/images now
                {
                    // `FileType` "FW" together with `FirmwareType` and `FirmwareVersion` gives
                    // `BeginUpload` the metadata for the firmware entity whose Id comes back in
                    // `FirmwareId`.
                    BeginUploadResult fileInfo = ServerFileManager.BeginUpload(conn, trans, new BeginUploadFileParameter
                    {
                        FileType = "FW",
                        OriginalName = currentFirmwareFile.FileName,
                        Size = currentFirmwareFile.FirmwareFile.Length,
                        Hash = hashProvider.ComputeHash(currentFirmwareFile.FirmwareFile),
                        FirmwareType = (Common.Device.FirmwareFileDeviceType)currentFirmwareFile.DeviceType,
                        FirmwareVersion = currentFirmwareFile.Version
                    });
                    if (fileInfo.IsCompleted || fileInfo.StartPosition != 0)
                    {
                        throw new InvalidOperationException("INTERNAL ERROR: file table already contains firmware"); //this shouldn't happen in converter, as we have just created empty file tables...
                    }
                    //upload
                    ServerFileManager.UploadChunk(conn, trans, fileInfo.FileId, 0, currentFirmwareFile.FirmwareFile);

                    //now need file and firmware entities in config
                    fileAdapter.FillById(config.File, fileInfo.FileId);
                    PRDM2Config.FileRow file = config.File.FindById(fileInfo.FileId); //this is the firmware's file entity

                    firmwareAdapter.FillById(config.Firmware, fileInfo.FirmwareId);
                    // `Single` throws unless exactly one firmware row with the returned Id was
                    // loaded.
                    PRDM2Config.FirmwareRow fw = config.Firmware.Single(x => x.Id == fileInfo.FirmwareId); //this is the firmware entity

                    // The same repointing is done for SpeechMike, DPM and DPM4 configurations;
                    // each query is snapshotted with `ToList` because the assignments change
                    // `FirmwareFileId`.
                    foreach (PRDM2Config.SpeechMikeConfigurationRow config1 in config.SpeechMikeConfiguration.Where(cfg => !cfg.IsFirmwareFileIdNull() && cfg.FirmwareFileId == currentFirmwareFile.Id).ToList())
                    {
                        config1.FirmwareFileRow = null;
                        config1.FirmwareRow = fw;
                    }
                    foreach (PRDM2Config.DPMConfigurationRow config2 in config.DPMConfiguration.Where(cfg => !cfg.IsFirmwareFileIdNull() && cfg.FirmwareFileId == currentFirmwareFile.Id).ToList())
                    {
                        config2.FirmwareFileRow = null;
                        config2.FirmwareRow = fw;
                    }
                    foreach (PRDM2Config.DPM4ConfigurationRow config4 in config.DPM4Configuration.Where(cfg => !cfg.IsFirmwareFileIdNull() && cfg.FirmwareFileId == currentFirmwareFile.Id).ToList())
                    {
                        config4.FirmwareFileRow = null;
                        config4.FirmwareRow = fw;
                    }

                    currentFirmwareFile.Delete(); //don't throw away, but set number to null -> see PRDM_Upgrade.sql
                }
                // because the FK constraints and relations don't refer to firmwarefile and firmware anymore, so recreate them
                ReplaceRelation(config.SpeechMikeConfiguration, "FK_SpeechMikeConfiguration_FirmwareFile");
                // Each configuration table that referenced FirmwareFile gets its relation
                // replaced, not only DPM4.
                ReplaceRelation(config.DPMConfiguration, "FK_DPMConfiguration_FirmwareFile");
                ReplaceRelation(config.DPM4Configuration, "FK_DPM4Configuration_FirmwareFile");

                // The firmware rows are saved before the three configuration tables that reference
                // them.
                firmwareAdapter.Update(config.Firmware);
                smikecfgAdapter.Update(config.SpeechMikeConfiguration);
                dpmcfgAdapter.Update(config.DPMConfiguration);
                dpm4cfgAdapter.Update(config.DPM4Configuration);

                // Deleted firmware-file rows are written last, after no configuration row points
                // to them.
                ffileAdapter.Update(config.FirmwareFile);
                
                trans.Commit();
            }
        }

        /// <summary>
        /// Delete and re-create the given relation with a CascadeUpdate rule for its ChildKeyConstraint
        /// </summary>
        private static void ReplaceRelation(DataTable table, string relationName)
        {
            // The old relation is captured before it is removed, because its parent and child
            // columns are needed to build the replacement.
            DataRelation relation = table.ParentRelations[relationName];
            table.ParentRelations.Remove(relationName);
            // Passing true creates a foreign key constraint on the child table; the new relation
            // takes the old name plus a "_CascadeUpdate" suffix.
            var newCst = table.ParentRelations.Add(relationName + "_CascadeUpdate", relation.ParentColumns, relation.ChildColumns, true).ChildKeyConstraint;
            // When a parent key value changes in the dataset, it is copied into the child rows'
            // foreign key columns.
            newCst.UpdateRule = Rule.Cascade;
        }

        private static SqlConnection OpenConnection(DatabaseConnectionInfo dci)
        {
            // The connection is returned already open, and the caller owns and disposes it through
            // its using block.
            SqlConnection conn = new SqlConnection(Database.GetConnectionString(dci));
            conn.Open();
            return conn;
        }
    }
}
