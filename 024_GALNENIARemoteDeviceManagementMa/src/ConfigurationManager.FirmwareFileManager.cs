/*
 * Links a firmware-file page to one shared routed command, whose string parameter picks one of
 * three actions: add a file, delete the selected file, or assign it to all configurations. The
 * manager exposes a DataView over the shared firmware-file table. It points that view at
 * ConfigDS's current table again after every configuration refresh. Adding parses the chosen file
 * locally, sends a one-row dataset to the web service and merges the reply into ConfigDS. Deleting
 * marks the row deleted, sends only the pending changes, then accepts them or rolls them back. The
 * constructor reads ConfigurationPage.ConfigManager, so that object must exist before the manager
 * is built.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
	public class FirmwareFileManager
	{
		private FirmwareFilesPage _Page;

		/// <summary>
		/// One static instance serves every manager; Command returns it so XAML can reach it
		/// through the DataContext, with the CommandParameter string choosing the action.
		/// </summary>
		public static RoutedCommand StaticCommand = new RoutedCommand();
		
		public RoutedCommand Command
		{
			get
			{
				return StaticCommand;
			}
		}

		public CommandBinding CommandBinding { get; private set; }

		public DataView FirmwareFileView
		{
			get; 
			private set;
		}

		public FirmwareFileManager(FirmwareFilesPage page)
		{
			Trace.LogEnter("FirmwareFileManager", "FirmwareFileManager");
			_Page = page;
			CommandBinding = new CommandBinding(Command);
			CommandBinding.CanExecute += CommandBinding_CanExecute;
			CommandBinding.Executed += CommandBinding_Executed;
			// The view wraps whichever table ConfigDS holds now; ConfigManager_Refreshed assigns
			// the table again after each refresh so the grid follows the reloaded data.
			FirmwareFileView = new DataView(ConfigurationManager.ConfigDS.FirmwareFile);
            // The subscription throws if ConfigManager is still null; FirmwareFilesPage creates it
            // before constructing this manager.
            ConfigurationPage.ConfigManager.Refreshed += ConfigManager_Refreshed;
		}

        void ConfigManager_Refreshed()
        {
            Trace.LogEnter("FirmwareFileManager", "ConfigManager_Refreshed");
            FirmwareFileView.Table = ConfigurationManager.ConfigDS.FirmwareFile;
        }

		private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Disabled by default and whenever the page is not active. Adding needs no selection.
			// The other actions need a selected grid row, checked only when the page is the
			// sender.
			e.CanExecute = false;
            if (!_Page.IsActivePage) return;

			if (e.Parameter as string == "AddFirmwareFile")
			{
				e.CanExecute = true;
				return;
			}

			if (sender is FirmwareFilesPage)
			{
				e.CanExecute = ((FirmwareFilesPage)sender).FirmwareFileListGrid.SelectedIndex > -1;
			}

		}

		private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
		{
		    // Unknown parameters do nothing. For delete and set-all, the selected row is taken
		    // from the grid when either the grid or the page raised the command; any other source
		    // falls through to break.
		    switch (e.Parameter as string)
			{
				case "AddFirmwareFile":
					{
						var page = sender as FirmwareFilesPage;
						AddFirmwareFile(page);
					}
					break;
				case "DeleteFirmwareFile":
					{
						if (e.Source == ((FirmwareFilesPage)sender).FirmwareFileListGrid)
						{
							DeleteFirmwareFile((DataRowView)((ListView)e.Source).SelectedItem);
							return;
						}

						if (e.Source is FirmwareFilesPage)
						{
							DeleteFirmwareFile((DataRowView)((FirmwareFilesPage)e.Source).FirmwareFileListGrid.SelectedItem);
							return;
						}
					}
					break;
				case "SetToAllConfigurations":
				{
					if (e.Source == ((FirmwareFilesPage)sender).FirmwareFileListGrid)
					{
						SetToAllConfigurations((DataRowView) ((ListView) e.Source).SelectedItem);
						return;
					}

					if (e.Source is FirmwareFilesPage)
					{
						SetToAllConfigurations((DataRowView)((FirmwareFilesPage)e.Source).FirmwareFileListGrid.SelectedItem);
						return;
					}
				}
					break;
			}
		}

		private void SetToAllConfigurations(DataRowView dataRowView)
		{
			// Only a "cancel" answer aborts; any other result from the task window goes ahead.
			if (TaskWindow.Show(TaskWindows.ConfirmSettingFirmwareFileToAllConfig, Application.Current.MainWindow) == "cancel")
				return;

			try
			{
                Mouse.OverrideCursor = Cursors.Wait;

				var config = (PRDM2Config.FirmwareFileRow) dataRowView.Row;

                
                // Casting to the enum makes the URL segment the member's name. The server performs
                // the assignment, and Refresh reloads the local dataset so the change shows.
                WebServiceClient.Call($"api/ManagementConsole/SetFirmwareToAllDevices/{(FirmwareFileDeviceType)config.DeviceType}/{config.Id}");

				ConfigurationPage.ConfigManager.Refresh();
			}
			finally 
			{
                // The cursor is reset even when the call throws; the exception still propagates.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
		}

		
		private void DeleteFirmwareFile(DataRowView dataRowView)
		{
			Trace.LogEnter("FirmwareFileManager", "DeleteFirmwareFile");

			var firmwareFileId = ((PRDM2Config.FirmwareFileRow)dataRowView.Row).Id;

			// Deletion is refused while any DPM or SpeechMike configuration row references this
			// file id. Rows whose FirmwareFileId is null are ignored.
			if (ConfigurationManager.ConfigDS.DPMConfiguration.Rows.Cast<PRDM2Config.DPMConfigurationRow>().Any(d => !d.IsFirmwareFileIdNull() && d.FirmwareFileId == firmwareFileId) ||
				ConfigurationManager.ConfigDS.SpeechMikeConfiguration.Rows.Cast<PRDM2Config.SpeechMikeConfigurationRow>().Any(d => !d.IsFirmwareFileIdNull() && d.FirmwareFileId == firmwareFileId))
			{
				Helpers.ShowError(Common.Res.ERROR_DeleteFirmwareFile);
				return;
			}

			if (TaskWindow.Show(TaskWindows.ConfirmDeletingFirmwareFile, Application.Current.MainWindow) == "cancel")
				return;

			DeleteFirmwareFileRow(dataRowView);
		}

		private void DeleteFirmwareFileRow(DataRowView dataRowView)
		{
			Trace.LogEnter("FirmwareFileManager", "DeleteFirmwareFileRow");
		    try
		    {
                Mouse.OverrideCursor = Cursors.Wait;
                // Delete only marks the row Deleted, so GetChanges can send it. On success
                // AcceptChanges removes the row for good. On any failure RejectChanges restores it
                // and the exception is rethrown.
                dataRowView.Delete();

                // save changes to firmware file
                WebServiceClient.Call<PRDM2Config, PRDM2Config>("api/ManagementConsole/SaveFirmwareFile", (PRDM2Config)ConfigurationManager.ConfigDS.GetChanges());
                ConfigurationManager.ConfigDS.AcceptChanges();
            }
            catch
            {
                ConfigurationManager.ConfigDS.RejectChanges();
                throw;
            }
            finally 
            {
                Mouse.OverrideCursor = null;
            }
            
		}

        private void AddFirmwareFile(FirmwareFilesPage page)
		{
			Trace.LogEnter("FirmwareFileManager", "AddFirmwareFile");
			var firmwareFilePath = GetFirmwareFileName();
		    Trace.LogInfo("Firmware file path : {0}", firmwareFilePath);

			// Null means the dialog was cancelled; focus simply returns to the grid.
			if (firmwareFilePath == null)
			{
                Helpers.SetFocus((UIElement)page.Grid);
				return;
			}

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // SelectDeviceType throws InvalidFirmwareFileException when the page has no entry
                // for the file's device type. The user then sees an error and nothing is merged.
                var config = GetFirmwareFileRow(firmwareFilePath, page);

                // Merge folds the service's returned rows into ConfigDS. AcceptChanges marks them
                // unchanged, so a later GetChanges during a delete will not resend them.
                ConfigurationManager.ConfigDS.Merge(config);
                ConfigurationManager.ConfigDS.AcceptChanges();
                Trace.LogInfo("FirmwareFileManager.AddFirmwareFile: ConfigurationManager.ConfigDS.FirmwareFile.Count={0}", ConfigurationManager.ConfigDS.FirmwareFile.Count);
                if (page != null) 
                {
                    Trace.LogInfo("FirmwareFileManager.AddFirmwareFile/Refresh");
                    page.FirmwareFileListGrid.Items.Refresh();
                }
            }
            catch (InvalidFirmwareFileException)
            {
                Helpers.ShowError(Common.Res.ERROR_InvalidFirmwareFile);
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                Helpers.SetFocus((UIElement)page.Grid);
            }

        }

		private string GetFirmwareFileName()
		{
			Trace.LogEnter("FirmwareFileManager", "GetFirmwareFileName");
            var dlg = new System.Windows.Forms.OpenFileDialog
                          {
                              Filter = Common.Res.ManagementConsole_ConfigurationPage_FirmwareFileExtensionFilter,
                              FilterIndex = Config.GetValue<int>("FirmwareFileFilterIndex", 2)
                          };

		    // The filter index is saved only after OK; it defaults to 2 when no value is stored.
		    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return null;
            Config.SetValue("FirmwareFileFilterIndex", dlg.FilterIndex);
			return dlg.FileName;
		}

		private PRDM2Config GetFirmwareFileRow(string firmwareFilePath, FirmwareFilesPage page)
		{
			Trace.LogEnter("FirmwareFileManager", "GetFirmwareFileRow");

			FirmwareInfo fileInfo;

			// The comparison ignores case, so ".dpm" also selects the DPM parser. Any other
			// extension, including none, is parsed as a SpeechMike file.
			if (string.Compare(Path.GetExtension(firmwareFilePath), ".DPM", true) == 0)
			{
                fileInfo = new DPMFirmwareInfo(firmwareFilePath);
			}
			else 
			{
                fileInfo = new SpeechMikeFirmwareInfo(firmwareFilePath);
			}

            if (page != null)
            {
                // Switching the device list to the file's type brings the new row into the current
                // filter; this throws when no list entry matches.
                page.SelectDeviceType(fileInfo.TargetDeviceType);
            }

			// The row is built in a fresh dataset, not in ConfigDS, so only this row is sent.
			var config = new PRDM2Config();
			var firmwareRow = config.FirmwareFile.NewFirmwareFileRow();
			firmwareRow.Id = -1;
			firmwareRow.DeviceType = fileInfo.TargetDeviceType;
			firmwareRow.Version = fileInfo.Version;
			firmwareRow.FirmwareFile = fileInfo.Firmware;
			firmwareRow.FileName = Path.GetFileName(firmwareFilePath);
			config.FirmwareFile.AddFirmwareFileRow(firmwareRow);
            Trace.LogInfo("FirmwareFileManager.GetFirmwareFileRow: config.FirmwareFile.Count={0}", config.FirmwareFile.Count);
            // The service's reply replaces the local dataset, and the caller merges that reply.
            config = WebServiceClient.Call<PRDM2Config, PRDM2Config>("api/ManagementConsole/SaveFirmwareFile", config);
            Trace.LogInfo("FirmwareFileManager.GetFirmwareFileRow: config.FirmwareFile.Count={0}", config.FirmwareFile.Count);
            return config;
		}
		
	}
}
