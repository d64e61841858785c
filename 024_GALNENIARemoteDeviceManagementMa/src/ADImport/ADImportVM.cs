/*
 * Builds the state behind an AD import dialog by comparing the AD groups and users of two
 * top-level categories with configuration rows from the database. The constructor first loads the
 * AD tree, then turns database rows into DatabaseItems and links each one to the AD user whose
 * name matches its login, setting its pending Action. DatabaseItems, each user's
 * LinkedDatabaseItems and each user's ManuallyAddedDevices are shared state. Every edit reruns
 * UpdateLinksAndStates or UpdateUserAndGroupStates, so actions, states and the filtered view stay
 * consistent. Save requires every AD user to have a device, fills in friendly names and hands
 * everything to SaveADImport; on failure it rebuilds the items from the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
	public class ADImportVM : NotifyPropertyChangedObjectBase, IClosableViewModel
	{
		public RelayCommand SaveCommand { get; set; }
		/// <summary>
		/// Raised with true only after a successful save.
		/// </summary>
		public event Action<bool?> CloseRequested;

		/// <summary>
		/// Yields the two top-level categories in a fixed order: authors first, then
		/// transcriptionists.
		/// </summary>
		public IEnumerable<ADMainGroup> MainGroups
		{
			get
			{
				yield return AllAuthors;
				yield return AllTranscriptionists;
			}
		}

		public ICollectionView DatabaseItemsView { get; private set; }

		public ADMainGroup AllAuthors { get; private set; } = new ADMainGroup { Name = Res.ManagementConsole_ADImport_AllAuthorOrgUnits };
		public ADMainGroup AllTranscriptionists { get; private set; } = new ADMainGroup { Name = Res.ManagementConsole_ADImport_AllTranscriptionistOrgUnits };

		public ObservableCollection<DatabaseItem> DatabaseItems { get; private set; } = new ObservableCollection<DatabaseItem>();

		public ADImportVM()
		{
			// The wait cursor is reset in the finally block even when reading AD or the database
			// throws.
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				DatabaseItemsView = CollectionViewSource.GetDefaultView(DatabaseItems);
				// By default only items with a pending change (Action other than None) are shown;
				// ShowUnchangedDatabasItems swaps this filter.
				DatabaseItemsView.Filter = d => ((DatabaseItem)d).Action != DatabaseItemAction.None;

				AllAuthors.DeviceSelector.AddButtonText = Res.ManagementConsole_ADImport_AddDeviceToAll;
				AllTranscriptionists.DeviceSelector.AddButtonText = Res.ManagementConsole_ADImport_AddDeviceToAll;

				// The AD tree must be loaded first, because linking database items looks up AD
				// groups and users by name.
				ReadADTree();
				PopulateDatabaseItems();

				SaveCommand = new RelayCommand(Save);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		private void ReadADTree()
		{
			ADReader.Fill(AllAuthors, AllTranscriptionists);

			// Connect device remove commands to ADGroups
			foreach (var group in AllAuthors.Groups.Union(AllTranscriptionists.Groups))
				foreach (var user in group.Users)
				{
					// Each AD user's add button routes to AddDevicePressed. Subscribing to
					// DeviceRemoved lets a removed serial device's database item be relinked or
					// marked for deletion.
					user.DeviceSelector.AddDeviceCommand = new RelayCommand<ADUser>(AddDevicePressed);
					user.DeviceRemoved += DeviceRemoved;
				}
		}

		private void PopulateDatabaseItems()
		{
			// The configuration manager is refreshed before its data set is read.
			ConfigurationPage.ConfigManager.Refresh();
			// Device rows (serial or login set) that have no organizational unit are listed first:
			// New ones under the new-state label, then Confirmed ones under the unassigned label,
			// both flagged as new or unassigned.
			foreach (var configRow in ConfigurationManager.ConfigDS.Configuration.Where(c => (!c.IsSerialNull() || !c.IsLoginNull()) && c.IsOrganizationalUnitIdNull() && c.Status == (int)ConfigurationState.New))
                AddDeviceDatabaseItem(configRow, $"<{Res.ManagementConsole_ConfigurationPage_ConfigStateNew}>", true);
			foreach (var configRow in ConfigurationManager.ConfigDS.Configuration.Where(c => (!c.IsSerialNull() || !c.IsLoginNull()) && c.IsOrganizationalUnitIdNull() && c.Status == (int)ConfigurationState.Confirmed))
                AddDeviceDatabaseItem(configRow, $"<{Res.ManagementConsole_ConfigurationPage_UnassignedDevices}>", true);

			// Each organizational unit adds its own item, then one item per group configuration
			// row in it (no serial and no login). Each of those is followed by that unit's device
			// rows with the same LFH. A device row whose LFH has no group row in its unit is not
			// listed.
			foreach (OrganizationalUnitRow orgUnitRow in ConfigurationManager.ConfigDS.OrganizationalUnit.Select())
			{
				DatabaseItems.Add(new DatabaseItem { ItemType = DBItemType.OrganizationalUnit, Id = orgUnitRow.Id, Name = orgUnitRow.Name });
				foreach (var groupConfigRow in ConfigurationManager.ConfigDS.Configuration.Where(c => c.IsSerialNull() && c.IsLoginNull() && c.OrganizationalUnitId == orgUnitRow.Id))
				{
					DatabaseItems.Add(new DatabaseItem { ItemType = DBItemType.GroupConfiguration, Id = groupConfigRow.Id, CurrentOrganizationalUnit = orgUnitRow.Name, NewOrganizationalUnit = orgUnitRow.Name, LFH = groupConfigRow.LFH });
					foreach (var deviceConfigRow in ConfigurationManager.ConfigDS.Configuration.Where(c =>
						(!c.IsSerialNull() || !c.IsLoginNull()) && (!c.IsOrganizationalUnitIdNull() && c.OrganizationalUnitId == orgUnitRow.Id)
						&& c.LFH == groupConfigRow.LFH))
					{
						AddDeviceDatabaseItem(deviceConfigRow, orgUnitRow.Name, false);
					}
				}
			}

			// Runs only after all items exist, because linking and state calculation search the
			// whole DatabaseItems list.
			UpdateLinksAndStates();
		}

		private void AddDeviceDatabaseItem(ConfigurationRow deviceConfigRow, string orgUnitName, bool isNewOrUnassigned)
		{
            string login;
            // Rows without a serial are identified by their Login. Serial rows use ADUser, or an
            // empty string when that is null.
            if (deviceConfigRow.IsSerialNull())
            {
                login = deviceConfigRow.Login;
            }
            else
            {
                login = deviceConfigRow.IsADUserNull() ? "" : deviceConfigRow.ADUser; // ADUser is null only at devices with undefined owner
            }

            DatabaseItems.Add(new DatabaseItem
			{
				ItemType = DBItemType.DeviceConfiguration,
				Id = deviceConfigRow.Id,
				CurrentOrganizationalUnit = orgUnitName,
				Serial = ADNameLFH.IsSerialDevice(deviceConfigRow.LFH) ? deviceConfigRow.Serial : "",
				CurrentADUser = login,
				LFH = deviceConfigRow.LFH,
				IsNewOrUnassigned = isNewOrUnassigned
			});
		}

		private void DeviceRemoved(ADDevice device)
		{
			// Only serial device types are handled here, since their database item is found by LFH
			// plus serial.
			if (!device.DeviceType.IsSerialNeeded)
				return;

			// Find DatabaseItem
			var dbItem = DatabaseItems.FirstOrDefault(d => d.LFH == device.DeviceType.LFH && d.Serial == device.Serial);
			if (dbItem != null)
			{
				// Find another user we can link it to
				foreach (var group in AllGroups)
					foreach (var user in group.Users)
						if (dbItem.CurrentADUser == user.Name)
						{
							dbItem.NewADUser = user.Name;
							dbItem.NewOrganizationalUnit = group.Name;
							if (dbItem.NewADUser != dbItem.CurrentADUser || dbItem.CurrentOrganizationalUnit != dbItem.NewOrganizationalUnit)
								dbItem.Action = DatabaseItemAction.Update;
							else
								dbItem.Action = DatabaseItemAction.None;
							user.DeviceSelector.LinkedDatabaseItems.Add(dbItem);

							UpdateUserAndGroupStates();
							return;
						}

				// No other user to link it to
				dbItem.NewADUser = "";
				dbItem.NewOrganizationalUnit = "";
				dbItem.Action = DatabaseItemAction.Delete;
			}

			UpdateUserAndGroupStates();
		}

		/// <summary>
		/// Decides the Action of every item. Organizational units and group configurations are kept
		/// (None) when an AD group has the same name, otherwise deleted. Device items are compared
		/// against manually added devices and then linked.
		/// </summary>
		private void UpdateLinksAndStates()
		{
			// Find / create / link DatabaseItems
			foreach (var databaseItem in DatabaseItems)
				switch (databaseItem.ItemType)
				{
					case DBItemType.OrganizationalUnit:
						{
							var group = AllGroups.FirstOrDefault(g => g.Name == databaseItem.Name);
							if (group == null)
								databaseItem.Action = DatabaseItemAction.Delete;
							else
								databaseItem.Action = DatabaseItemAction.None;
						}
						break;

					case DBItemType.GroupConfiguration:
						{
							var group = AllGroups.FirstOrDefault(g => g.Name == databaseItem.CurrentOrganizationalUnit);
							if (group == null)
								databaseItem.Action = DatabaseItemAction.Delete;
							else
								databaseItem.Action = DatabaseItemAction.None;
						}
						break;

					case DBItemType.DeviceConfiguration:
						{
							// Find user / device that has been added manually
							ADUser manuallyAddedUser = null;
							ADDevice manuallyAddedDevice = null;
							ADGroup manuallyAddedGroup = null;
							GetManuallyAddedUserAndDeviceForDatabaseItem(databaseItem, ref manuallyAddedUser, ref manuallyAddedDevice, ref manuallyAddedGroup);

							// A manually added device matches this row, so the row may be taking
							// over that device.
							if (manuallyAddedUser != null)
							{
								// It was added manually
								if (manuallyAddedUser.Name == databaseItem.CurrentADUser && manuallyAddedGroup.Name == databaseItem.CurrentOrganizationalUnit)
								{
									// AD didn't change
									manuallyAddedUser.DeviceSelector.ManuallyAddedDevices.Remove(manuallyAddedDevice);
									LinkDatabaseItem(databaseItem);
								}
								else
								{
									// AD changed
									UnlinkDatabaseItem(databaseItem);
									databaseItem.NewADUser = manuallyAddedUser.Name;
									databaseItem.NewOrganizationalUnit = manuallyAddedGroup.Name;
									databaseItem.Action = DatabaseItemAction.Update;
									manuallyAddedDevice.State = ADState.ChangedUser;
								}
							}
							else
							{
								// Link to user
								LinkDatabaseItem(databaseItem);
							}
						}
						break;

					default:
						// Any other item type is not expected and aborts the update.
						throw new InvalidOperationException();
				}

			UpdateUserAndGroupStates();
		}

		/// <summary>
		/// Links the item to the first user in AllGroups order whose name equals its current user.
		/// If it is already linked there, nothing changes. If no user matches, the item keeps its
		/// previous Action and targets.
		/// </summary>
		private void LinkDatabaseItem(DatabaseItem databaseItem)
		{
			foreach (var group in AllGroups)
				foreach (var user in group.Users)
					if (user.Name == databaseItem.CurrentADUser)
					{
						if (!user.DeviceSelector.LinkedDatabaseItems.Contains(databaseItem))
						{
							user.DeviceSelector.LinkedDatabaseItems.Add(databaseItem);
							databaseItem.Action = DatabaseItemAction.None;
							databaseItem.NewADUser = user.Name;
							databaseItem.NewOrganizationalUnit = group.Name;
						}
						return;
					}
		}

		/// <summary>
		/// Finds the first manually added device for the item, scanning groups, then users, then
		/// devices. The ref arguments are left unchanged when there is no match, so callers pass
		/// them in as null.
		/// </summary>
		private void GetManuallyAddedUserAndDeviceForDatabaseItem(DatabaseItem databaseItem, ref ADUser manuallyAddedUser, ref ADDevice manuallyAddedDevice, ref ADGroup manuallyAddedGroup)
		{
			foreach (var group in AllGroups)
				foreach (var user in group.Users)
					foreach (var device in user.DeviceSelector.ManuallyAddedDevices)
					{
						bool deviceMatch = false;
						// Match same serial-LFH-user for serial devices, same LFH-user for non-serial devices
						if (ADNameLFH.IsSerialDevice(databaseItem.LFH))
						{
							if (databaseItem.LFH == device.DeviceType.LFH && databaseItem.Serial == device.Serial)
								deviceMatch = true;
						}
						else
						{
							if (databaseItem.LFH == device.DeviceType.LFH && databaseItem.CurrentADUser == user.Name)
								deviceMatch = true;
						}

						if (deviceMatch)
						{
							manuallyAddedUser = user;
							manuallyAddedDevice = device;
							manuallyAddedGroup = group;
							return;
						}
					}
		}

		/// <summary>
		/// Removes the item from the first user holding it; an item is expected to be linked to at
		/// most one user.
		/// </summary>
		private void UnlinkDatabaseItem(DatabaseItem databaseItem)
		{
			foreach (var group in AllGroups)
				foreach (var user in group.Users)
					if (user.DeviceSelector.LinkedDatabaseItems.Contains(databaseItem))
					{
						user.DeviceSelector.LinkedDatabaseItems.Remove(databaseItem);
						return;
					}
		}

		/// <summary>
		/// Recomputes states from DatabaseItems and then refreshes the filtered view.
		/// </summary>
		private void UpdateUserAndGroupStates()
		{
			// Find states of groups
			foreach (var group in AllGroups)
			{
				var g = DatabaseItems.FirstOrDefault(d => d.ItemType == DBItemType.OrganizationalUnit && d.Name == group.Name);
				if (g != null)
				{
					// Group exists in DB
					if (DatabaseItems.Any(d => d.NewOrganizationalUnit == group.Name && d.CurrentOrganizationalUnit != group.Name)
						|| DatabaseItems.Any(d => d.CurrentOrganizationalUnit == group.Name && d.NewOrganizationalUnit != group.Name))
						group.State = ADState.ChangedOrgUnit;
					g.Action = DatabaseItemAction.None;
				}
				else
				{
					// Group doesn't exist in DB
					group.State = ADState.New;
				}
			}

			// Find states of users
			foreach (var group in AllGroups)
				foreach (var user in group.Users)
				{
					bool isInDB = false;
					bool isChanged = false;
					// A user is ChangedUser if any item naming them as current or new user changes
					// user or unit. The user is None if only unchanged items name them, and New if
					// no item does.
					foreach (var d in DatabaseItems.Where(d => d.CurrentADUser == user.Name || d.NewADUser == user.Name))
					{
						isInDB = true;
						isChanged = (d.NewADUser != d.CurrentADUser) || (d.NewOrganizationalUnit != d.CurrentOrganizationalUnit);
						if (isChanged)
							break;
					}

					if (isChanged)
						user.State = ADState.ChangedUser;
					else if (isInDB)
						user.State = ADState.None;
					else
						user.State = ADState.New;
				}

			// Reapplies the filter, since Actions may have changed.
			DatabaseItemsView.Refresh();
		}

		private IEnumerable<ADGroup> AllGroups
		{
			get
			{
				// Enumerated lazily on every use, so it reflects the current Groups; Union skips a
				// group instance present in both categories.
				foreach (var group in AllAuthors.Groups.Union(AllTranscriptionists.Groups))
					yield return group;
			}
		}

		/// <summary>
		/// Write-only; true shows every item, false restores the default filter.
		/// </summary>
		public bool ShowUnchangedDatabasItems
		{
			set
			{
				if (value)
					DatabaseItemsView.Filter = null;
				else
					DatabaseItemsView.Filter = d => ((DatabaseItem)d).Action != DatabaseItemAction.None;
			}
		}

		/// <summary>
		/// True when any AD user has no device, which blocks saving.
		/// </summary>
		private bool HasError()
		{
			foreach (var group in AllGroups)
				foreach (var user in group.Users)
					if (!user.DeviceSelector.HasDevice) return true;

			return false;
		}

		private void Save()
		{
			// Saving needs every AD user to have at least one device; otherwise an error is shown
			// and nothing is saved.
			if (HasError())
			{
				MessageBox.Show(Res.ManagementConsole_ADImport_Error_AddDeviceToAllUsers, Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			if (MessageBox.Show(Res.ManagementConsole_ADImport_SaveChangesQuestion, Res.MessageBoxCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{
			    PRDMTelemetry.TrackEvent("AD import");
				try
				{
					// Find friendly names
					foreach (var databaseItem in DatabaseItems)
					{
						// Uses the new user when one is set, otherwise the current user. Items
						// marked Delete (blank new user) therefore keep their current user's
						// friendly name.
						string login = string.IsNullOrEmpty(databaseItem.NewADUser) ? databaseItem.CurrentADUser : databaseItem.NewADUser;
						// Logins with no matching AD user get an empty friendly name.
						databaseItem.FinalADUserFriendlyName = GetFriendlyNameOfLogin(login) ?? "";
					}

                    new SaveADImport(DatabaseItems, AllAuthors, AllTranscriptionists).GenerateAndUpload();

					CloseRequested?.Invoke(true);
				}
				catch (Exception ex)
				{
					Trace.LogException(ex);
					Globals.ShowError(ex);

					// After a failed upload, every link is cleared and items are rebuilt from the
					// database; manually added devices stay on their users.
					foreach (var group in AllGroups)
						foreach (var user in group.Users)
							user.DeviceSelector.LinkedDatabaseItems.Clear();

					DatabaseItems.Clear();
					PopulateDatabaseItems();
				}
			}
		}

		/// <summary>
		/// Returns null when no AD user has this login.
		/// </summary>
		private string GetFriendlyNameOfLogin(string userLogin)
		{
			foreach (var group in AllGroups)
				foreach (var user in group.Users)
					if (user.Name == userLogin)
						return user.FriendlyName;

			return null;
		}

		private void AddDevicePressed(ADUser user)
		{
			AddDeviceWindow wndAddDevice = new AddDeviceWindow();
			// Non-serial types the user already has, linked or manually added, are left out of the
			// list, so a user cannot get the same non-serial type twice. Serial types are always
			// offered.
			var linkedLFHs = from d in user.DeviceSelector.LinkedDatabaseItems where !ADNameLFH.IsSerialDevice(d.LFH) select d.LFH;
			var manuallyAddedLFHs = from d in user.DeviceSelector.ManuallyAddedDevices where !d.DeviceType.IsSerialNeeded select d.DeviceType.LFH;
			var excludedLFHs = from lfh in linkedLFHs.Union(manuallyAddedLFHs) select lfh;

			var vm = new AddDeviceVM();
			vm.Text = string.Format(Res.ManagementConsole_ADImport_SelectDeviceToAdd_User, user.FriendlyName, user.Name);
			foreach (var device in AddDeviceVM.AllDevices)
			{
				if (!excludedLFHs.Contains(device.LFH))
					vm.DeviceList.Add(device);
			}
			vm.SetLastSelectedDevice();

			wndAddDevice.DataContext = vm;
			if (wndAddDevice.ShowDialog(Application.Current.MainWindow) == true)
			{
				// Check for existing ordata
				if (vm.SelectedDevice.IsSerialNeeded)
				{
					foreach (var group in AllGroups)
						foreach (var u in group.Users)
						{
							// Search for serial-LFH match in linked items
							var linkedDatabaseItem = u.DeviceSelector.LinkedDatabaseItems.FirstOrDefault(d => d.LFH == vm.SelectedDevice.LFH && d.Serial == vm.Serial);
							if (linkedDatabaseItem != null)
							{
								// Found
								if (u == user)
								{
									MessageBox.Show(string.Format(Res.ManagementConsole_ADImport_DeviceIsAlreadyAdded, u.FriendlyName, u.Name, group.Name), Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
									return;
								}
								else
								{
									// Ask to move it
									if (MessageBox.Show(string.Format(Res.ManagementConsole_ADImport_DeviceIsAlreadyAdded, u.FriendlyName, u.Name, group.Name) + " " + Res.ManagementConsole_ADImport_MoveDeviceQuestion, Res.MessageBoxCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
									{
										u.DeviceSelector.LinkedDatabaseItems.Remove(linkedDatabaseItem);
										linkedDatabaseItem.NewADUser = user.Name;
										linkedDatabaseItem.NewOrganizationalUnit = group.Name;
										break;
									}
									else
										return;
								}
							}
							else
							{
								// Check manually added devices
								var manuallyAddedDevice = u.DeviceSelector.ManuallyAddedDevices.FirstOrDefault(d => d.DeviceType.LFH == vm.SelectedDevice.LFH && d.Serial == vm.Serial);
								if (manuallyAddedDevice != null)
								{
									// Found
									if (u == user)
									{
										MessageBox.Show(string.Format(Res.ManagementConsole_ADImport_DeviceIsAlreadyAdded, u.FriendlyName, u.Name, group.Name), Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
										return;
									}
									else
									{
										// Ask to move it
										if (MessageBox.Show(string.Format(Res.ManagementConsole_ADImport_DeviceIsAlreadyAdded, u.FriendlyName, u.Name, group.Name) + " " + Res.ManagementConsole_ADImport_MoveDeviceQuestion, Res.MessageBoxCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
										{
											u.DeviceSelector.ManuallyAddedDevices.Remove(manuallyAddedDevice);
											// After moving a manual device, a database item with
											// the same LFH, name and serial is retargeted to this
											// user and group.
											linkedDatabaseItem = DatabaseItems.FirstOrDefault(d => d.LFH == manuallyAddedDevice.DeviceType.LFH && d.Name == manuallyAddedDevice.DeviceType.Name && d.Serial == manuallyAddedDevice.Serial);
											if (linkedDatabaseItem != null)
											{
												linkedDatabaseItem.NewADUser = user.Name;
												linkedDatabaseItem.NewOrganizationalUnit = group.Name;
											}
											break;
										}
										else
											return;
									}
								}
							}
						}
				}

				// The full relink then runs, so the new device may replace a manual entry with its
				// database row or mark that row for update.
				user.AddDevice(vm.SelectedADDevice);
				UpdateLinksAndStates();
			}
		}
	}
}
