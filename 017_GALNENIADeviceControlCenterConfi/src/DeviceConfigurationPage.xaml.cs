/*
 * WPF code-behind for a page that edits the settings of the active device, held in one shared
 * DeviceSettings resource, and shows its button assignments. OnActiveDeviceChanged is the main
 * entry point. It stores the device and EditorMode flags and shows or hides tabs and setting
 * groups from those flags and the device's capabilities. It then downloads the settings and passes
 * them to the device image manager and ApplicationControlConfigurationPage. Two routed commands
 * run download, upload, factory defaults and tab navigation, and both are enabled only while the
 * page is active. Selection is kept in sync both ways between ButtonConfigList and the device
 * image, and tab and expander state is saved through Config.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl;
using GALNENIA.DeviceControlCenter.Configuration.Properties;

#endregion

namespace GALNENIA.DeviceControlCenter.Configuration
{
	/// <summary>
	/// Page to configure devices and view their button assignments
	/// </summary>
	public partial class DeviceConfigurationPage : PageBase
	{
    #region Fields
    
    /// <summary>
    /// These timer lists are resource instances that are passed to DownloadFromDevice on every
    /// download, both from the Download command and on a device change.
    /// </summary>
    TimerSettingList _SleepModeTimeList;
    TimerSettingList _SwitchOffTimeList;
    TimerSettingList _OORDisconnectTimeoutList;
    /// <summary>
    /// A null value means no device is active; every command case and ResetDevice check it before
    /// touching the device or the settings.
    /// </summary>
    DeviceInfo _ActiveDevice;
    /// <summary>
    /// This is the same instance held in the page's resources, so this code and any XAML that
    /// refers to the EditorDeviceSettings resource work on one object.
    /// </summary>
    DeviceSettings _EditorDeviceSettings;
    /// <summary>
    /// These are bit flags. Every test uses the form (mode &amp; flag) == flag, which requires all
    /// bits of that flag; only the Disabled check compares the whole value.
    /// </summary>
    EditorMode _EditorMode;
    /// <summary>
    /// Backing field for the DeviceTestPage property, whose setter also refreshes the data
    /// provider.
    /// </summary>
    DeviceTestPage _DeviceTestPage;

		/// <summary>
		/// Own main window.
		/// </summary>
		/// <remarks>
		/// Used to unregister the CanChangeActiveDevice event. Cannot do this in Dispose () because the
		/// main window may already have been disposed when the page is being disposed.
		/// </remarks>
		ConfigurationMainWindow _MainWindow;

    #endregion

    #region Construction

		/// <summary>
		/// Public constructor
		/// </summary>
		public DeviceConfigurationPage ()
		{
			InitializeComponent ();
			// The provider's ObjectInstance is this page. The DeviceTestPage setter calls Refresh
			// on the provider so that bindings through it are evaluated again after a new test
			// page is assigned.
			var deviceTestPageProvider = (ObjectDataProvider)FindResource ("DeviceTestPageProvider");
			deviceTestPageProvider.ObjectInstance = this;
			_ActiveDevice = null;
			_EditorDeviceSettings = (DeviceSettings)FindResource ("EditorDeviceSettings");
			_SleepModeTimeList = (TimerSettingList)FindResource("SleepModeTimeList");
			_SwitchOffTimeList = (TimerSettingList)FindResource("SwitchOffTimeList");
			_OORDisconnectTimeoutList = (TimerSettingList)FindResource("OORDisconnectTimeoutList");
			// This must run after InitializeComponent, because LoadState reads ContentTabControl
			// and both settings stack panels.
			LoadState ();
		}

    #endregion

    #region Methods

		/// <summary>
		/// Event dispatached by its parent when it is closing
		/// </summary>
		public override void PageClosing ()
		{
			// SaveState casts ContentTabControl.SelectedItem to TabItem, so a tab must be selected
			// at this point.
			SaveState ();
			// Unregister eventhandler
			if(_MainWindow != null)
			{
				_MainWindow.CanChangeActiveDevice -= MainWindow_CanChangeActiveDevice;
			}
			// This forwards the close to the test page, which must already have been assigned
			// through DeviceTestPage.
			DeviceTestPage.PageClosing ();
		}

		/// <summary>
		/// Upload, download or load the bare firmware defaults
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Command parameter decides which operation is executed</param>
		void OperationsCommand_Executed (object sender, ExecutedRoutedEventArgs e)
		{
			Trace.LogEnter ("DeviceConfigurationPage", "OperationsCommand_Executed", "CommandParameter='{0}'", new object[] { (string)e.Parameter });
			// The parameter is cast to string. Values other than the three names below fall
			// through with Handled left unset.
			switch ((string)e.Parameter)
			{
				case "Download":
					if (_ActiveDevice != null)
					{
						// Confirmation is asked only when unsaved edits exist that the download
						// would replace; answering "no" ends the command with Handled set.
						if (_EditorDeviceSettings.IsModified)
						{
							if (TaskWindow.Show (TaskWindows.ConfirmDownloadSettings, GetParentWindow ()) == "no")
							{
								e.Handled = true;
								return;
							}
						}
						_EditorDeviceSettings.DownloadFromDevice (_ActiveDevice, _EditorMode,
							_SleepModeTimeList, _SwitchOffTimeList,
							_OORDisconnectTimeoutList);
						// After the download, the application control page is told about the
						// refreshed settings object and the current mode.
						ApplicationControlConfigurationPage.OnActiveDeviceSettingsChanged (_EditorDeviceSettings, _EditorMode);
					}
					e.Handled = true;
					break;
				case "Upload":
					if (_ActiveDevice != null)
					{
						// ValidateEditor has already shown its message and moved focus, so this
						// branch only stops the upload.
						if (!ValidateEditor ())
						{
							e.Handled = true;
							return;
						}
						_EditorDeviceSettings.UploadToDevice (_ActiveDevice, _EditorMode);
						ApplicationControlConfigurationPage.OnActiveDeviceSettingsChanged (_EditorDeviceSettings, _EditorMode);
					}
					e.Handled = true;
					break;
				// This case only replaces the editor's values; this code sends nothing to the
				// device until Upload runs. ResetDevice is the path that does both.
				case "LoadDefaults":
					if (_ActiveDevice != null)
					{
						if (_EditorDeviceSettings.IsModified)
						{
							if (TaskWindow.Show (TaskWindows.ConfirmLoadDefaults, GetParentWindow ()) == "no")
							{
								return;
							}
						}
						_EditorDeviceSettings.LoadFactoryDefaults ();
					}
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Only SpeechMikeAir devices are checked; every other device passes. The method reads
		/// _ActiveDevice without a null check, so callers must make sure a device is active.
		/// </summary>
		bool ValidateEditor ()
		{
			if (_ActiveDevice.IsSpeechMikeAir)
			{
				// UpdateValue runs before the HasValue test. When no value is present, the
				// Advanced tab is selected and the edit box focused so the user lands on the
				// missing field.
				PickAndDropTimeEdit.UpdateValue ();
				if (!_EditorDeviceSettings.PickAndDropTime.HasValue)
				{
					AdvancedSettingsTab.IsSelected = true;
					PickAndDropTimeEdit.Focus ();
					MessageBox.Show (GetParentWindow (), Properties.Resources.DeviceConfig_MissingPickAndDropTime,
						Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
					return false;
				}
			}
			return true;
		}

    /// <summary>
    /// Command validator
    /// </summary>
    /// <param name="sender">Not used</param>
    /// <param name="e">Not used</param>
    /// <remarks>
    /// Allow upload only if the Configuration page is active
    /// </remarks>
    void OperationsCommand_CanExecute (object sender, CanExecuteRoutedEventArgs e)
    {
      Trace.LogEnter ("DeviceConfigurationPage", "OperationsCommand_CanExecute", "CommandParameter='{0}'", new object[] { (string)e.Parameter });
      // Both conditions must hold. For example, a mode carrying AllowButtonConfig but not the
      // AllowChangingConfig bit disables Download, Upload and LoadDefaults together.
      e.CanExecute = IsActivePage && ((_EditorMode & EditorMode.AllowChangingConfig) == EditorMode.AllowChangingConfig);
      e.Handled = true;
    }

    /// <summary>
    /// Navigate to the page denoted by the command parameter.
    /// </summary>
    /// <param name="sender">Not used</param>
    /// <param name="e">Command parameter must be a valid page name</param>
    void NavigationCommand_Executed (object sender, ExecutedRoutedEventArgs e)
    {
      Trace.LogEnter ("DeviceConfigurationPage", "NavigationCommand_Executed", "CommandParameter='{0}'", new object[] { (string)e.Parameter });
			// If no tab matches the parameter, the selection is left unchanged.
			var tabPage = Helpers.FindTabPageByName (ContentTabControl, (string)e.Parameter, true);
      if (tabPage != null)
      {
        ContentTabControl.SelectedItem = tabPage;
      }
    }

		/// <summary>
		/// Command validator.
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Command parameter contains the name of the target tab page</param>
		/// <remarks>Only enabled if this instance is the active tab page</remarks>
		void NavigationCommand_CanExecute (object sender, CanExecuteRoutedEventArgs e)
		{
			Trace.LogEnter ("DeviceConfigurationPage", "NavigationCommand_CanExecute", "CommandParameter='{0}'", new object[] { (string)e.Parameter });
			// This uses the same lookup as the Executed handler, so the command is enabled exactly
			// when the target tab can be found.
			e.CanExecute = IsActivePage && Helpers.FindTabPageByName (ContentTabControl, (string)e.Parameter, true) != null;
			e.Handled = true;
		}

    internal void OnActiveDeviceChanged (DeviceInfo newDevice, EditorMode editorMode)
    {
			Trace.LogEnter ("DeviceConfigurationPage", "OnActiveDeviceChanged", null, new object[] { newDevice });
			// close all TaskWindows owned by MainWindow
			var mainWindow = Application.Current.MainWindow;
			if (mainWindow != null)
			{
				foreach (var taskWindow in mainWindow.OwnedWindows.OfType<TaskWindow> ())
				{
					taskWindow.Close ();
				}
			}

			_ActiveDevice = newDevice;
			_EditorMode = editorMode;

			// update visibility for tab pages
			BasicSettingsTab.Visibility = ((_EditorMode & EditorMode.AllowDeviceSettings) == EditorMode.AllowDeviceSettings) ? Visibility.Visible : Visibility.Collapsed;
			AdvancedSettingsTab.Visibility = ((_EditorMode & EditorMode.AllowDeviceSettings) == EditorMode.AllowDeviceSettings) ? Visibility.Visible : Visibility.Collapsed;
			ButtonConfigTab.Visibility = ((_EditorMode & EditorMode.AllowButtonConfig) == EditorMode.AllowButtonConfig) ? Visibility.Visible : Visibility.Collapsed;
			// The firmware tab needs a device, firmware upgrade support and the AllowButtonConfig
			// bit; the Basic and Advanced tabs above depend only on AllowDeviceSettings.
			FirmwareUpgradeTab.Visibility = _ActiveDevice != null && _ActiveDevice.IsFirmwareUpgradeSupported
				&& ((_EditorMode & EditorMode.AllowButtonConfig) == EditorMode.AllowButtonConfig)
				? Visibility.Visible : Visibility.Collapsed;
			var firmwareUpgradePage = (FirmwareUpgradePage)FindResource ("FirmwareUpgradePage");
			// The firmware page receives null whenever its tab is hidden, so it never holds a
			// device the user cannot see.
			firmwareUpgradePage.OnActiveDeviceChanged (FirmwareUpgradeTab.Visibility == Visibility.Visible ? newDevice : null, editorMode);
			// A visible tab is chosen after the visibility changes, in case the selected tab was
			// just collapsed; the call is repeated after the controls are updated below.
			Helpers.SelectVisibleTab (ContentTabControl);

			if (_EditorMode == EditorMode.Disabled)
			{
				// Disabled mode passes 1 with no button list, as the hidden-image branch does; the
				// branch with no device passes 0 instead.
				DeviceImageControl.DeviceImageControl.Manager.SetDevice (1, null);
				ApplicationControlConfigurationPage.OnActiveDeviceSettingsChanged (null, _EditorMode);
				// Clearing the modified flag means later device-change or download prompts do not
				// fire for this disabled state.
				_EditorDeviceSettings.ClearModified ();
			}
			else if (_ActiveDevice != null)
			{
				Trace.LogInfo ("Downloading settings from the active device");
				// The event list is rebuilt before the download and reads _ActiveDevice, so the
				// assignment above must come first.
				BuildEventList ();
				_EditorDeviceSettings.DownloadFromDevice (_ActiveDevice, _EditorMode,
					_SleepModeTimeList, _SwitchOffTimeList, _OORDisconnectTimeoutList);
				// These two flags are copied after DownloadFromDevice has run.
				_EditorDeviceSettings.IsBarcodeDevice = _ActiveDevice.IsBarcodeDevice;
				_EditorDeviceSettings.IsPlayStopToggleDevice = _ActiveDevice.IsPlayStopToggleDevice;
				if ((_EditorMode & EditorMode.ShowDeviceImage) == EditorMode.ShowDeviceImage)
				{
					// The image receives the button list of the settings just downloaded, which is
					// the same list that ButtonConfigList selection and
					// DeviceImageControl_ButtonClick work with.
					DeviceImageControl.DeviceImageControl.Manager.SetDevice (newDevice.LFH, _EditorDeviceSettings.ButtonEventList);
				}
				else
				{
					DeviceImageControl.DeviceImageControl.Manager.SetDevice (1, null);
				}

				ApplicationControlConfigurationPage.OnActiveDeviceSettingsChanged (_EditorDeviceSettings, _EditorMode);
				#region update controls
				// update controls

				MouseSettingsGroup.Visibility = ((_EditorMode & EditorMode.AllowButtonConfig) == EditorMode.AllowButtonConfig) ? Visibility.Visible : Visibility.Collapsed;
				DynamicTrackballCheck.Visibility = _ActiveDevice.IsSpeechMikeAir ? Visibility.Visible : Visibility.Collapsed;
				TrackballVolumeCheck.Visibility = _ActiveDevice.IsTrackballVolumeControlSupported ? Visibility.Visible : Visibility.Collapsed;
				TriggerButtonSettingsGroup.Visibility = ((_EditorMode & EditorMode.AllowButtonConfig) == EditorMode.AllowButtonConfig) ? Visibility.Visible : Visibility.Collapsed;
				// The scroll wheel group needs both the hardware and the AllowLocalOnlySettings
				// bit.
				ScrollWheelSettingsGroup.Visibility = _ActiveDevice.HasScrollWheel && ((_EditorMode & EditorMode.AllowLocalOnlySettings) == EditorMode.AllowLocalOnlySettings) ? Visibility.Visible : Visibility.Collapsed;
				PickAndDropSettingsGroup.Visibility = _ActiveDevice.IsPickAndDropSupported ? Visibility.Visible : Visibility.Collapsed;
				WarningsSettingsGroup.Visibility = _ActiveDevice.IsSpeechMikeAir ? Visibility.Visible : Visibility.Collapsed;
				OORDisconnectTimeoutSettingsGroup.Visibility = _ActiveDevice.IsSpeechMikeAir ? Visibility.Visible : Visibility.Collapsed;
				// For power mode, the device test is the reverse of the Air-only groups: it
				// applies to non-Air devices, and only when AllowLocalOnlySettings is set.
				PowerModeSettingsGroup.Visibility = !_ActiveDevice.IsSpeechMikeAir && ((_EditorMode & EditorMode.AllowLocalOnlySettings) == EditorMode.AllowLocalOnlySettings) ? Visibility.Visible : Visibility.Collapsed;
				InactivityTimersSettingsGroup.Visibility = _ActiveDevice.IsSpeechMikeAir ? Visibility.Visible : Visibility.Collapsed;
				// This reads the editorMode parameter, which holds the same value as _EditorMode
				// at this point.
				BarcodeModeSettingsGroup.Visibility = _ActiveDevice.IsBarcodeDevice && ((editorMode & EditorMode.AllowLocalOnlySettings) == EditorMode.AllowLocalOnlySettings) ? Visibility.Visible : Visibility.Collapsed;
				// The USB gap detection group is collapsed for every device and mode.
				USBGapDetectionSettingsGroup.Visibility = Visibility.Collapsed;
				if (ButtonConfigTab.IsSelected)
				{
					try
					{
						// A NullReferenceException from ScrollToTop is logged and otherwise
						// ignored; any other exception propagates.
						Helpers.ScrollToTop (ButtonConfigList);
					}
					catch (NullReferenceException)
					{
						GALNENIA.Common.Logger.Trace.LogInfo ("ignoring NullReferenceException in ButtonConfigList.ScrollToTop ()");
					}
				}
				// Column index 2 is shown only for barcode devices, so this depends on the column
				// order declared in XAML.
				ButtonConfigList.Columns[2].Visibility = _ActiveDevice.IsBarcodeDevice ? Visibility.Visible : Visibility.Collapsed;

				Helpers.SelectVisibleTab (ContentTabControl);

				#endregion
			}
			else
			{
				// This branch is reached when the mode is not Disabled but no device is active.
				DeviceImageControl.DeviceImageControl.Manager.SetDevice (0, null);
			}
    }

    void BuildEventList ()
    {
			Trace.LogEnter ("DeviceConfigurationPage", "BuildEventList");
			// If the device matches none of the three families, idList stays null and is passed to
			// ReplaceContent as it is.
			NameIdList idList = null;
			if (_ActiveDevice.IsSpeechMikeAir)
			{
				idList = NameIdList.SpeechMikeAirEventList;
			}
			else if (_ActiveDevice.IsSpeechMike)
			{
				idList = NameIdList.SpeechMikeEventList;
			}
			else if (_ActiveDevice.IsFootControl)
			{
				idList = NameIdList.FootControlEventList;
			}
			// The NameIdList instance behind the provider is filled again in place rather than
			// replaced, so anything bound to that provider keeps the same list object.
			var eventNameIdListProvider = (ObjectDataProvider)FindResource ("EventNameIdList");
			var eventNameIdList = (NameIdList)eventNameIdListProvider.Data;
			eventNameIdList.ReplaceContent (idList);
    }

    void EnableAllMouseFunctionalityCheck_Click (object sender, RoutedEventArgs e)
    {
			Trace.LogEnter ("DeviceConfigurationPage", "EnableAllMouseFunctionalityCheck_Click");
			try
			{
				// The flag stays true for the whole handler and is reset in finally, even on the
				// early return after cancel.
				_EditorDeviceSettings.EnableAllMouseFunctionalityCheckClicked = true;
				// Null is a third state that needs confirmation. For example, when the value is
				// null and the prompt is confirmed, the right-handed radio is set and the box
				// becomes checked; otherwise a true value becomes false and a false value becomes
				// true.
				if (_EditorDeviceSettings.EnableAllMouseFunctionality == null)
				{
					EnableAllMouseFunctionalityCheck.IsChecked = null;
					if (TaskWindow.Show (TaskWindows.ConfirmIrreversibleMouseState, GetParentWindow ()) == "cancel")
					{
						// On cancel the box stays indeterminate and UpdateSource is skipped, so
						// the settings object keeps its value.
						return;      // don't change anything
					}
					// toggle state depends on current settings
					MouseSettingRightHandedRadio.IsChecked = true;
					EnableAllMouseFunctionalityCheck.IsChecked = true;
				}
				else
				{
					EnableAllMouseFunctionalityCheck.IsChecked = !_EditorDeviceSettings.EnableAllMouseFunctionality.Value;
				}
				// The checked state set here is pushed explicitly into the binding source.
				var bindingExpression = EnableAllMouseFunctionalityCheck.GetBindingExpression (ToggleButton.IsCheckedProperty);
				bindingExpression.UpdateSource ();
			}
			finally
			{
				_EditorDeviceSettings.EnableAllMouseFunctionalityCheckClicked = false;
			}
		}

		void MainWindow_CanChangeActiveDevice (object sender, CancelEventArgs e)
		{
			Trace.LogEnter ("DeviceConfigurationPage", "MainWindow_CanChangeActiveDevice");
			// The prompt appears only if the active device is still in SpeechMike.DeviceList by Id
			// and has unsaved edits. Short-circuit evaluation keeps the dialog as the last check,
			// and answering "no" cancels the device change.
			if (_ActiveDevice != null && SpeechMike.DeviceList.Any (d => d.Id == _ActiveDevice.Id)
				&& _EditorDeviceSettings.IsModified && TaskWindow.Show (TaskWindows.ConfirmChangeDevice, GetParentWindow ()) == "no")
			{
				e.Cancel = true;
			}
		}

    #region State
    
		void LoadState ()
    {
			Trace.LogEnter ("DeviceConfigurationPage", "LoadState");
			// If no key is stored, the default is an empty string; when no tab matches the stored
			// name, the XAML default selection stays.
			string lastTabId = Config.GetValue<string> ("LastDeviceConfigPage", "");
			var tabPage = Helpers.FindTabPageByName (ContentTabControl, lastTabId, true);
			if (tabPage != null)
			{
				ContentTabControl.SelectedItem = tabPage;
			}
			// Expanders from both panels are merged, and Union drops any duplicates. Each expander
			// is expanded unless a value of 0 was saved, because the default is 1.
			var controls = BasicSettingsStackPanel.Children.OfType<Expander> ().Union (AdvancedSettingsStackPanel.Children.OfType<Expander> ());
			foreach (var group in controls)
			{
				group.IsExpanded = Convert.ToBoolean (Config.GetValue<int> (group.Name + ".IsExpanded", 1));
			}
    }

    /// <summary>
    /// Tab and expander state is written under the same keys that LoadState reads, so the two
    /// methods must stay in step.
    /// </summary>
    void SaveState ()
    {
			Trace.LogEnter ("DeviceConfigurationPage", "SaveState");
      // LastDeviceConfigPage
			string selectedTabId = ((TabItem)ContentTabControl.SelectedItem).Name;
			Config.SetValue<string> ("LastDeviceConfigPage", selectedTabId);
			var controls = BasicSettingsStackPanel.Children.OfType<Expander> ().Union (AdvancedSettingsStackPanel.Children.OfType<Expander> ());
			foreach (var group in controls)
			{
				// The key is the expander's Name plus ".IsExpanded"; expanders with the same name
				// would share one stored value.
				Config.SetValue<int> (group.Name + ".IsExpanded", Convert.ToInt32 (group.IsExpanded));
			}
    }

    #endregion

		void ButtonConfigList_SelectionChanged (object sender, SelectionChangedEventArgs e)
		{
			Trace.LogEnter ("DeviceConfigurationPage", "ButtonConfigList_SelectionChanged");
			// Only the first removed item and the first added item are used, which matches single
			// selection.
			if (e.RemovedItems.Count > 0)
			{
				var button = e.RemovedItems[0] as DeviceButtonSetting;
				if (button != null)
				{
					DeviceImageControl.DeviceImageControl.Manager.SetButtonState (button.ButtonId, false);
				}
			}
			if (e.AddedItems.Count > 0)
			{
				var button = e.AddedItems[0] as DeviceButtonSetting;
				if (button != null)
				{
					// The image selection is cleared before the new button is highlighted, so at
					// most one button stays highlighted after a list selection.
					DeviceImageControl.DeviceImageControl.Manager.ClearButtonSelection ();
					DeviceImageControl.DeviceImageControl.Manager.SetButtonState (button.ButtonId, true);
				}
			}
		}

		/// <summary>
		/// Forwarding of DeviceImage control events
		/// </summary>
		/// <param name="sender">DeviceImageControl</param>
		/// <param name="e">Not used</param>
		public void DeviceImageControl_ButtonClick (object sender, ButtonClickEventArgs e)
		{
			Trace.LogEnter ("DeviceConfigurationPage", "DeviceImageControl_ButtonClick");
			// Single throws when zero or more than one button carries the clicked id, so ButtonId
			// must be unique within ButtonEventList.
			var button = _EditorDeviceSettings.ButtonEventList.Single (b => b.ButtonId == e.ButtonId);
			ButtonConfigList.SelectedItem = button;
			// The current column is kept if one exists; otherwise the first column is used.
			ButtonConfigList.CurrentCell = new Microsoft.Windows.Controls.DataGridCellInfo (button, ButtonConfigList.CurrentCell.Column ?? ButtonConfigList.Columns[0]);
		}

		/// <summary>
		/// Device tester page is kept active permanently in order to avoid interference between DAD operations
		/// and the SpeechMike Config Tool.
		/// </summary>
		public DeviceTestPage DeviceTestPage
		{
			get { return _DeviceTestPage; }
			set
			{
				_DeviceTestPage = value;
				// update binding and replace DataContext
				var deviceTestPageProvider = (ObjectDataProvider)FindResource ("DeviceTestPageProvider");
				// Refresh makes the provider evaluate again, and its ObjectInstance is this page.
				deviceTestPageProvider.Refresh ();
			}
		}

		/// <summary>
		/// Get device test page.
		/// </summary>
		/// <returns>Device test page</returns>
		/// <remarks>Required by ApplicationControlConfigurationPage, not implemented in XAML</remarks>
		public DeviceTestPage GetDeviceTestPage ()
		{
			return DeviceTestPage;
		}

		/// <summary>
		/// Get configuration page.
		/// </summary>
		/// <returns>Device configuration page</returns>
		/// <remarks>Required by DAD, not implemented in XAML</remarks>
		public ApplicationControlConfigurationPage ApplicationControlConfigurationPage { get; set; }

    #endregion

		void PageBase_Loaded (object sender, RoutedEventArgs e)
		{
			Trace.LogEnter ("DeviceConfigurationPage", "PageBase_Loaded");
			// Register eventhandler
			if (_MainWindow != null)
			{
				// On a repeated Loaded event, the handler moves to the new parent window if the
				// page was moved, so only one window keeps the subscription.
				var mainWindow = (ConfigurationMainWindow)GetParentWindow ();
				if (_MainWindow != mainWindow)
				{
					_MainWindow.CanChangeActiveDevice -= MainWindow_CanChangeActiveDevice;
					_MainWindow = mainWindow;
					_MainWindow.CanChangeActiveDevice += MainWindow_CanChangeActiveDevice;
				}
			}
			else
			{
				// On the first load the parent window must be a ConfigurationMainWindow, or the
				// cast throws.
				_MainWindow = (ConfigurationMainWindow)GetParentWindow ();
				_MainWindow.CanChangeActiveDevice += MainWindow_CanChangeActiveDevice;
			}

			// The image highlight is rebuilt from the list selection by EventId, whereas
			// ButtonConfigList_SelectionChanged works by ButtonId.
			DeviceImageControl.DeviceImageControl.Manager.ClearButtonSelection ();
			var button = ButtonConfigList.SelectedItem as DeviceButtonSetting;
			if (button != null)
			{
				DeviceImageControl.DeviceImageControl.Manager.SetButtonStateByEventId (button.EventId, true);
			}
			ButtonConfigList.Items.Refresh ();
			e.Handled = true;
		}

		/// <summary>
		/// finalize this instance and release any resources it holds.
		/// </summary>
		~DeviceConfigurationPage ()
		{
			Trace.LogEnter ("DeviceConfigurationPage", "~DeviceConfigurationPage");
			// Unregister eventhandler
			if (_MainWindow != null)
			{
				// The finalizer repeats the unsubscribe that PageClosing performs.
				_MainWindow.CanChangeActiveDevice -= MainWindow_CanChangeActiveDevice;
			}
		}

		/// <summary>
		/// Load factory defaults for the current device and transmit them
		/// </summary>
		/// <remarks>Used by xml plugins</remarks>
		public void ResetDevice ()
		{
			Trace.LogEnter ("DeviceConfigurationPage", "ResetDevice");
			if (_ActiveDevice != null)
			{
				// Defaults are loaded and sent right away, with no confirmation and no
				// ValidateEditor step; nothing happens when no device is active.
				_EditorDeviceSettings.LoadFactoryDefaults ();
				_EditorDeviceSettings.UploadToDevice (_ActiveDevice, _EditorMode);
			}
		}

		/// <summary>
		/// Operations command
		/// </summary>
		/// <remarks>
		/// This command invokes upload, download and defaults loading by means of its parameter
		/// </remarks>
		public static RoutedCommand OperationsCommand =
      new RoutedCommand ("DeviceConfigurationPage_OperationsCommand", typeof (DeviceConfigurationPage));

    /// <summary>
    /// Navigation command
    /// </summary>
    /// <remarks>
    /// This command navigates within the tab control by means of its parameter
    /// </remarks>
    public static RoutedCommand NavigationCommand =
      new RoutedCommand ("DeviceConfigurationPage_NavigationCommand", typeof (DeviceConfigurationPage));
  }
}
