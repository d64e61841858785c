using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Threading;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Exports device configurations to the LAN folder used by the LAN adapter.
    /// </summary>
    internal static class LANAdapterExporter
    {
        /// <summary>
        /// Each retried operation runs at most this many times in total; the last failure is
        /// rethrown to the caller.
        /// </summary>
        private const int c_RetryCount = 3;
        /// <summary>
        /// Pause in milliseconds between attempts, so three attempts add at most 200 ms of waiting.
        /// </summary>
        private const int c_RetryWaittime = 100;

        #region export functions

        /// <summary>
        /// Exports all configurations.
        /// </summary>
        /// <param name="rootPath"></param>
        public static string ExportAll(string rootPath)
        {
            // Shows a modal progress window and returns the collected error text, or null when
            // every file was written.
            Trace.LogEnter(nameof(LANAdapterExporter), nameof(ExportAll), null, rootPath);
            // create view model
            var viewModel = new ProgressViewModel(rootPath)
            {
                Title = Common.Res.LANAdapterExport_ProgressWindowTitle,
            };
            // subscribe to "start background processing"
            viewModel.Worker.DoWork += BackgroundWorker_ExportAll;
            // show the parent window on top of the popup window
            var progressWindow = new ProgressWindow
            {
                DataContext = viewModel,
            };
            // ShowDialog blocks until the window closes, so by the next line the worker has
            // finished and set its result.
            progressWindow.ShowDialog(System.Windows.Application.Current.MainWindow);
            // backgroung process is finished when we arrive here
            return (string)viewModel.Result;
        }

        /// <summary>
        /// Exports the given configurations.
        /// </summary>
        /// <param name="changesDS"></param>
        public static void Export(PRDM2Config changesDS)
        {
            // Only configurations that have an organizational unit and a saved DPM or DPM4 row are
            // passed on; rows without a serial are filtered out later.
            Trace.LogEnter(nameof(LANAdapterExporter), "Export (DS)");
            // get a list of config IDs to export
            var configIdList = changesDS.Configuration
                .Where(config =>
                    !config.IsOrganizationalUnitIdNull() &&
                    (!config.IsDPMConfigurationIdNull() || !config.IsDPM4ConfigurationIdNull())) // both DPM and DPM4 is null if the configuration is not yet saved
                .Select(config => config.Id).ToList();
            // Returns without opening a progress window when nothing qualifies.
            if (configIdList.Count == 0)
            {
                Trace.LogInfo("LANAdapter export: no configuration to export");
                return;
            }
            Export(configIdList.ToArray());
        }

        /// <summary>
        /// Exports the given configurations.
        /// </summary>
        /// <param name="configIdList"></param>
        public static void Export(int[] configIdList)
        {
            // Unlike ExportAll, the window stays open when errors occur, and the export path comes
            // from the server settings instead of a caller argument.
            Trace.LogEnter(nameof(LANAdapterExporter), "Export (list)");
            // create view model
            var viewModel = new ProgressViewModel(configIdList)
            {
                Title = Common.Res.LANAdapterExport_ProgressWindowTitle,
                StayOpenWhenFinishedWithError = true
            };
            // subscribe to "start background processing"
            viewModel.Worker.DoWork += BackgroundWorker_ExportByConfigIdList;
            // show the parent window on top of the popup window
            var progressWindow = new ProgressWindow
            {
                DataContext = viewModel,
            };
            progressWindow.ShowDialog(System.Windows.Application.Current.MainWindow);
        }
        #endregion

        #region Do export processes

        #region Worker_DoWork

        /// <summary>
        /// Called when the background worker is launched - exports all configurations
        /// </summary>
        static void BackgroundWorker_ExportAll(object sender, DoWorkEventArgs e)
        {
            Trace.LogEnter(nameof(LANAdapterExporter), nameof(BackgroundWorker_ExportAll));
            BackgroundWorker_DoExport(
                (BackgroundWorker)sender,
                e,
                () => (string)e.Argument,           // rootpath provided by the view model
                Globals.Server_GetConfigList);      // get all configurations
        }
        /// <summary>
        /// Called when the background worker is launched - export by configuration IDs
        /// </summary>
        static void BackgroundWorker_ExportByConfigIdList(object sender, DoWorkEventArgs e)
        {
            Trace.LogEnter(nameof(LANAdapterExporter), nameof(BackgroundWorker_ExportByConfigIdList));
            // The root path is read on the worker thread; a null path means export is disabled and
            // the worker ends with no result.
            BackgroundWorker_DoExport(
                (BackgroundWorker)sender,
                e,
                () =>
                {
                    // load root path from the config
                    var sysInfo = Globals.GetServerSettings(false).SystemInfo.Single();
                    if (sysInfo.IsLANAdapterExportPathNull())
                    {
                        Trace.LogInfo("LANAdapter export is disabled");
                        return null;
                    }
                    return sysInfo.LANAdapterExportPath;
                },
                () =>
                {
                    var configIdList = (int[])e.Argument;       // config IDs provided by the Export method
                    // Loads only the requested configurations; group rows must also come back, or
                    // no group values are merged.
                    return WebServiceClient.Call<int[], PRDM2Config>("api/ManagementConsole/LoadDPMConfigurationsForExport", configIdList);
                });
        }

        /// <summary>
        /// Finds the configuration to export, checks if the export path is available, and exports the configuration.
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        /// <param name="getRootPath"></param>
        /// <param name="loadDataToExport"></param>
        static private void BackgroundWorker_DoExport(BackgroundWorker worker, DoWorkEventArgs e, Func<string> getRootPath, Func<PRDM2Config> loadDataToExport)
        {
            Trace.LogEnter(nameof(LANAdapterExporter), nameof(BackgroundWorker_DoExport));
            // update progress report: checking ExportPath
            worker.ReportProgress(
                    0,
                    new ProgressViewModel.ProgressReport
                    {
                        ProgressValue = null,
                        DisplayText = Common.Res.LANAdapterExport_ProgressCheckPath,
                    });

            // A null or empty path ends the work quietly with a null result, so the caller sees no
            // error.
            string rootPath = getRootPath();
            Trace.LogInfo("LAN Adapter export rootPath = {0}", rootPath);
            if (string.IsNullOrEmpty(rootPath))
            {
                Trace.LogInfo("LANAdapter export is disabled");
                return;
            }
            // ping the path:
            if (!Retry(() => Directory.Exists(rootPath)))
            {
                e.Result = Common.Res.LANAdapterExport_PathAccessError;
                return;
            }

            // check if cancel is requested before beginning heavy work
            if (worker.CancellationPending)
            {
                e.Result = Common.Res.LANAdapterExport_CancelledByUser;
                return;
            }

            // update progress report: loading DB
            worker.ReportProgress(
                    0,
                    new ProgressViewModel.ProgressReport
                    {
                        ProgressValue = null,
                        DisplayText = Common.Res.LANAdapterExport_ProgressDatabase,
                    });

            // load configurations to export:
            var loadedDataSet = loadDataToExport();

            // get a list of configs
            var configList = loadedDataSet.Configuration
                .Where(config =>
                    !config.IsSerialNull() &&
                    !config.IsOrganizationalUnitIdNull() &&
                    (!config.IsDPMConfigurationIdNull() || !config.IsDPM4ConfigurationIdNull())) // both DPM and DPM4 is null if the configuration is not yet saved
                .Select(config => new { config.LFH, config.Serial, config.DPMConfigurationRow, config.DPM4ConfigurationRow, config.OrganizationalUnitId })
                .ToList();
            // Kept as a double so the progress percentage uses floating-point division; with 4
            // files, the progress after the second file is 2 / 4 * 100 = 50.
            double numOfFiles = configList.Count;
            int currentIndex = 0;
            var errorTextList = new List<string>();
            foreach (var currentConfig in configList)
            {
                string currentPath = Path.Combine(rootPath, currentConfig.Serial);
                string currentFileName = Path.Combine(currentPath, string.Format("{0}.cfg.xml", currentConfig.Serial));
                // check if cancel is requested
                if (worker.CancellationPending)
                {
                    errorTextList.Add(Common.Res.LANAdapterExport_CancelledByUser);
                    e.Result = ErrorListToResult(errorTextList);
                    return;
                }
                // update progress report
                worker.ReportProgress(
                        0,
                        new ProgressViewModel.ProgressReport
                        {
                            ProgressValue = (double)currentIndex / (double)numOfFiles * 100d,
                            DisplayText = currentFileName,
                            ErrorText = ErrorListToResult(errorTextList)
                        });
                // Incremented before the file work, so the report in the finally block shows this
                // file as done even when it fails.
                currentIndex++;
                var exportDataset = new PRDM2Config();
                // get the DPM or DPM4 configuration row
                string dpmConfigName;
                DataRow dpmConfigRow;
                if (currentConfig.DPMConfigurationRow != null)
                {
                    dpmConfigName = nameof(PRDM2Config.DPMConfiguration);
                    dpmConfigRow = currentConfig.DPMConfigurationRow;
                }
                else if (currentConfig.DPM4ConfigurationRow != null)
                {
                    dpmConfigName = nameof(PRDM2Config.DPM4Configuration);
                    dpmConfigRow = currentConfig.DPM4ConfigurationRow;
                }
                else
                {
                    // Cannot happen for rows that passed the filter above, which requires at least
                    // one of the two IDs.
                    throw new InvalidOperationException("INTERNAL ERROR: unknown configuration type");
                }
                // find the group configuration
                var groupRow = loadedDataSet.Configuration
                    .Where(config =>
                        !config.IsOrganizationalUnitIdNull() &&
                        config.OrganizationalUnitId == currentConfig.OrganizationalUnitId &&
                        config.LFH == currentConfig.LFH &&
                        config.IsSerialNull())
                    .Select(config =>
                        new
                        {
                            GroupConfigRow = config.DPMConfigurationRow == null ? (DataRow)config.DPM4ConfigurationRow : config.DPMConfigurationRow,
                        })
                    .SingleOrDefault();
                var groupConfigRow = groupRow != null ? groupRow.GroupConfigRow : null;
                // copy the DPM(4) configuration, the group configuration values take precedence
                var dpmConfigRowToExport = exportDataset.Tables[dpmConfigName].NewRow();
                // Group values override the device's own values for every column except Id, which
                // always comes from the device row. A column that is null in both rows stays
                // unset.
                foreach (var columnName in exportDataset.Tables[dpmConfigName].Columns.Cast<DataColumn>().Select(c => c.ColumnName))
                {
                    if (columnName != "Id" && groupConfigRow != null && !groupConfigRow.IsNull(columnName))
                    {
                        dpmConfigRowToExport[columnName] = groupConfigRow[columnName];
                    }
                    else if (!dpmConfigRow.IsNull(columnName))
                    {
                        dpmConfigRowToExport[columnName] = dpmConfigRow[columnName];
                    }
                }
                exportDataset.Tables[dpmConfigName].Rows.Add(dpmConfigRowToExport);
                // The finally block reports progress even when a continue skips the rest of the
                // iteration.
                try
                {
                    // create folder
                    Trace.LogInfo("create folder: {0}", currentPath);
                    try
                    {
                        // The return value is discarded; if every attempt fails, the exception is
                        // caught below.
                        Retry(() => Directory.CreateDirectory(currentPath));    // CreateDirectory has no effect when folder already exists
                    }
                    catch (Exception exc)
                    {
                        AddErrorToList(string.Format(Common.Res.LANAdapterExport_CreateFolderError, currentPath), exc, errorTextList);
                        // Skips the file for this device and goes on with the next one.
                        continue;
                    }
                    // create file
                    Trace.LogInfo("export file: {0}", currentFileName);
                    try
                    {
                        // FileMode.Create overwrites an existing file. FileShare.None makes the
                        // open fail while another process holds the file, and that failure is
                        // retried.
                        using (var file = Retry(() => new FileStream(currentFileName, FileMode.Create, FileAccess.Write, FileShare.None)))
                        {
                            // Each attempt empties the stream first, so a retry after a partial
                            // write starts the document again from the beginning.
                            Retry(() =>
                            {
                                file.SetLength(0);
                                file.Position = 0;
                                exportDataset.WriteXml(file);
                                return 0;
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        AddErrorToList(string.Format(Common.Res.LANAdapterExport_CreateFileError, currentFileName), exc, errorTextList);
                        continue;
                    }
                }
                finally
                {
                    // update progress report
                    worker.ReportProgress(
                            0,
                            new ProgressViewModel.ProgressReport
                            {
                                ProgressValue = (double)currentIndex / (double)numOfFiles * 100d,
                                DisplayText = currentFileName,
                                ErrorText = ErrorListToResult(errorTextList)
                            });
                }
            }
            // Null when no error was collected.
            e.Result = ErrorListToResult(errorTextList);
        }
        #endregion

        #region helper functions
        private static void AddErrorToList(string textFormat, Exception ex, List<string> errorList)
        {
            Trace.LogEnter(nameof(LANAdapterExporter), nameof(AddErrorToList), null, textFormat, ex.Message);
            // textFormat is a resource string whose {0} placeholder receives the exception
            // message.
            errorList.Add(string.Format(textFormat, ex.Message));
        }
        private static string ErrorListToResult(List<string> errorList)
        {
            // Error lines are joined with CRLF. An empty list gives null, not an empty string, so
            // callers can test for null.
            var result = string.Join("\r\n", errorList.ToArray());
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the operation, retrying on any exception up to c_RetryCount times with
        /// c_RetryWaittime between attempts, and returns the first successful result.
        /// </summary>
        private static T Retry<T>(Func<T> operation)
        {
            Trace.LogEnter(nameof(LANAdapterExporter), "Retry<T>");
            int currentTry = 1;
            while (true)
            {
                try
                {
                    return operation();
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex, "retry #{0} failed", currentTry);
                    if (currentTry == c_RetryCount)
                    {
                        throw;
                    }
                    currentTry++;
                    Thread.Sleep(c_RetryWaittime);
                    continue;
                }
            }
        }
        #endregion
        #endregion
    }
}
