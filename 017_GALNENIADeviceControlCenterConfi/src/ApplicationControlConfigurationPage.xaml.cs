/*
 * Runs the page for editing per-application control profiles, where each profile maps device
 * button events and modifier keys to operations, and a default profile with no target application
 * is added whenever a configuration is assigned. The page edits a clone of the engine's
 * configuration held in EditorConfiguration. Apply hands a further clone back to the engine, Test
 * runs a clone without applying it, and import and export move configurations to and from files.
 * Assigning EditorConfiguration, or selecting a profile, rebuilds an OperationListBindingFormatter
 * over that profile's operations, which two ObjectDataProviders expose to the XAML. Device
 * settings sent from other pages decide which events count as available and whether the
 * device-only filter applies. Selection in the event grid is kept in step with the highlighted
 * buttons on the device image.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using Microsoft.Windows.Controls;
using PIA.SpMikeCtrl;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;
using GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl;
using GALNENIA.Common.Logger;
using Config = GALNENIA.DeviceControlCenter.Common.Config;
using Path = System.IO.Path;
using File = System.IO.File;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridCellInfo = Microsoft.Windows.Controls.DataGridCellInfo;

namespace GALNENIA.DeviceControlCenter.Configuration
   {
   /// <summary>
   /// Interaction logic for ApplicationControlConfigurationPage.xaml
   /// </summary>
   public partial class ApplicationControlConfigurationPage :PageBase
      {
      #region Fields
      /// <summary>
      /// True between starting and stopping a test run; while it is set, Apply cannot execute.
      /// </summary>
      private bool _IsTestingConfiguration;
      /// <summary>
      /// Set by any edit, import or profile change and cleared only by SetConfigToEngine; Apply is
      /// enabled only while it is true.
      /// </summary>
      private bool _IsConfigurationModified;
      /// <summary>
      /// The working copy being edited, always a clone or a freshly loaded object, so edits never
      /// touch the engine's instance directly.
      /// </summary>
      private ApplicationControlConfiguration _EditorConfiguration;
      /// <summary>
      /// Wraps the operation list of the currently shown profile; null until the first
      /// configuration is assigned, and replaced on every profile selection.
      /// </summary>
      private OperationListBindingFormatter _OperationListBindingFormatter;
      /// <summary>
      /// A single routed command shared by all toolbar actions; the command parameter string
      /// selects the action in OperationsCommand_Executed.
      /// </summary>
      public static RoutedCommand OperationsCommand = new RoutedCommand("ApplicationControlConfiguration_OperationsCommand", typeof(ApplicationControlConfigurationPage));
      /// <summary>
      /// Null until OnActiveDeviceSettingsChanged runs, so availability updates are skipped before
      /// that.
      /// </summary>
      private DeviceSettings _ActiveDeviceSettings;
      /// <summary>
      /// True when the editor mode allows button configuration; it shows the mode panel and allows
      /// the device-only filter.
      /// </summary>
      private bool _ButtonConfigEnabled;
      /// <summary>
      /// The event DataGrid, captured in its Loaded handler; null until the grid has loaded.
      /// </summary>
      private DataGrid _EventList;
      #endregion Fields

      #region Construction and Destruction
         public ApplicationControlConfigurationPage()
         {
         // InitializeComponent must run before the resources are looked up, and LoadState must run
         // after it, because the checkboxes it sets are created by it.
         Trace.LogEnter("ApplicationControlConfigurationPage", "ApplicationControlConfigurationPage");

         InitializeComponent();

         ObjectDataProvider provider = (ObjectDataProvider)FindResource("ProfileListProvider");
         // Pointing both providers at this page makes their Refresh calls re-query this instance,
         // which is how the profile and event lists pick up a new configuration.
         provider.ObjectInstance = this; // This binds this object to our ObjectDataProvider, which in turn 
                                         // relays to the XAML

         ObjectDataProvider provider2 = (ObjectDataProvider)FindResource("OperationListFormatterProvider");
         provider2.ObjectInstance = this;

         LoadState();
         }
      #endregion Construction and Destruction

      #region Navigation
      /// <summary>
      /// Persists the filter choice when navigating away, so the next page instance restores it
      /// through LoadState.
      /// </summary>
      public override void PageClosing()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "PageClosing");
         SaveState();
         }
      #endregion Navigation

      #region Save and restore state
      private void LoadState()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "LoadState");

         // The stored value defaults to 1, so on first use the device-only filter is checked and
         // the all-events box is not.
         bool isDeviceOnlyChecked = Convert.ToBoolean(Config.GetValue("ApplicationControlConfiguration.FilterOperations", 1));
         AllEventsCheckbox.IsChecked = !isDeviceOnlyChecked;
         DeviceOnlyEventsCheckbox.IsChecked = isDeviceOnlyChecked;
         }

      private void SaveState()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "SaveState");

         // Stores 1 when the device-only box is checked and 0 otherwise, including when IsChecked
         // is null.
         Config.SetValue("ApplicationControlConfiguration.FilterOperations", Convert.ToInt32(DeviceOnlyEventsCheckbox.IsChecked == true));
         }
      #endregion Save and restore state

      #region Event handling

      /// <summary>
      /// The parameter must be a string, since it is cast directly; an unknown command is logged
      /// and left unhandled so the event can keep routing.
      /// </summary>
      private void OperationsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "OperationsCommand_Executed", "Parameter={0}", e.Parameter);
         string Command = (string)e.Parameter;

         switch (Command)
            {
            case "ApplyConfig":
               SetConfigToEngine();
               e.Handled = true;
               break;
            case "ReloadConfig":
               LoadConfigFromEngine();
               e.Handled = true;
               break;
            case "TestConfig":
               StartStopTesting();
               e.Handled = true;
               break;
            case "ExportConfig":
               SaveConfigToFile();
               e.Handled = true;
               break;
            case "ImportConfig":
               LoadConfigFromFile();
               e.Handled = true;
               break;
            case "AddProfile":
               AddProfile();
               e.Handled = true;
               break;
            case "RemoveProfile":
               RemoveProfile();
               e.Handled = true;
               break;
            default:
               Trace.LogError("INTERNAL ERROR: unknown command in ApplicationControlConfigurationPage.OperationsCommand_Executed: {0}", e.Parameter);
               break;
            }
         }

      /// <summary>
      /// Every command needs the page to be active. RemoveProfile also needs a selected profile.
      /// ApplyConfig also needs an unsaved modification and no running test. TestConfig falls under
      /// the default, so it stays enabled during a test and can stop it.
      /// </summary>
      private void OperationsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "OperationsCommand_CanExecute", "Parameter={0}", e.Parameter);

         switch ((string)e.Parameter)
            {
            case "RemoveProfile":
               e.CanExecute = IsActivePage && (ProfileList.SelectedItems.Count > 0);
               break;
            case "ApplyConfig":
               e.CanExecute = IsActivePage && !_IsTestingConfiguration && _IsConfigurationModified;
               break;
            default:
               e.CanExecute = IsActivePage;
               break;
            }

         e.Handled = true;
         }
      #endregion Event handling

      #region Properties & methods

      /// <summary>
      /// Backing store for Engine, kept private so that all assignments go through the public
      /// setter and its reload.
      /// </summary>
      private IEngineOperation _Engine { get; set; }
      public IEngineOperation Engine
         {
         get
            {
            return _Engine;
            }
         // Assigning a non-null engine immediately replaces the editor copy with a clone of the
         // engine's current configuration; assigning null leaves the editor copy as it was.
         set
            {
            Trace.LogEnter("ApplicationControlConfigurationPage", "set_Engine");
            _Engine = value;

            if (_Engine != null)
               LoadConfigFromEngine();
            }
         }

      private void SetConfigToEngine()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "SetConfigToEngine");
         // A clone is handed over so that later edits in the page do not change the configuration
         // the engine is now using; clearing the flag disables Apply until the next edit.
         Engine.CurrentApplicationControlConfiguration = (ApplicationControlConfiguration)EditorConfiguration.Clone();
         _IsConfigurationModified = false;
         }

      /// <summary>
      /// Goes through the EditorConfiguration setter, which ensures the default profile, rebuilds
      /// the formatter and refreshes the bound lists.
      /// </summary>
      private void LoadConfigFromEngine()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "LoadConfigFromEngine");
         // A clone is edited so changes do not reach the engine's object until Apply replaces it;
         // Apply stays disabled until something sets the modified flag.
         EditorConfiguration = (ApplicationControlConfiguration)Engine.CurrentApplicationControlConfiguration.Clone();
         }

      private void StartStopTesting()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "StartStopTesting");
         // The toolbar toggle's state decides the direction: checked starts a test with a clone of
         // the current edits, unchecked stops it. Value throws if the toggle is ever in the
         // indeterminate state.
         if (TestToolbarCheck.IsChecked.Value)
            {
            Trace.LogInfo("Starting test");
            Engine.StartTest((ApplicationControlConfiguration)EditorConfiguration.Clone());
            _IsTestingConfiguration = true;
            }
         else
            {
            Trace.LogInfo("Stopping test");
            Engine.StopTest();
            _IsTestingConfiguration = false;
            }
         }

      private void ActiveProfileCheck_CheckChanged(object sender, RoutedEventArgs e)
         {
         _IsConfigurationModified = true;
         }

      /// <summary>
      /// Called through ProfileListProvider; returns null before any configuration has been loaded,
      /// which leaves the profile list empty.
      /// </summary>
      public ObservableCollection<ApplicationProfile> GetProfileList()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "GetProfileList");
         if (EditorConfiguration == null)
            return null;

         return EditorConfiguration.ApplicationProfileList;
         }

      private ApplicationControlConfiguration EditorConfiguration
         {
         get
            {
            Trace.LogEnter("ApplicationControlConfigurationPage", "get_EditorConfiguration");
            return _EditorConfiguration;
            }
         set
            {
            Trace.LogEnter("ApplicationControlConfigurationPage", "set_EditorConfiguration");
            // The value must not be null, since its profile list is read immediately.
            _EditorConfiguration = value;

            // Make certain that the configuration has a default profile
            if (!_EditorConfiguration.ApplicationProfileList.Any(p => string.IsNullOrEmpty(p.TargetApplication)))
               {
               Trace.LogInfo("Adding default profile to configuration");
               _EditorConfiguration.ApplicationProfileList.Add(new ApplicationProfile { TargetApplication = null, Active = true });
               }

            // Single throws if two default profiles exist, for example one with a null target and
            // one with an empty target, and duplicates of that kind are not removed above. The
            // event grid therefore starts on the default profile's operations.
            _OperationListBindingFormatter = new OperationListBindingFormatter(_EditorConfiguration.ApplicationProfileList.Single(a => (string.IsNullOrEmpty(a.TargetApplication))).OperationList);
            // Availability can only be computed once device settings have arrived; otherwise the
            // formatter stays as built until OnActiveDeviceSettingsChanged.
            if (_ActiveDeviceSettings != null)
               _OperationListBindingFormatter.UpdateAvailability(_ActiveDeviceSettings, !_ButtonConfigEnabled);

            EnableDragonReRecordingWithMicrophoneMuteCheck.DataContext = _EditorConfiguration;

            // The formatter must be rebuilt before these refreshes, because the provider re-reads
            // it; the filter is reapplied because the refreshed view has no filter.
            RefreshProfileList();
            RefreshOperationListFormatter();
            SetOperationListFilter();
            }
         }

      private void LoadConfigFromFile()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "LoadConfigFromFile");

         System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
         dlg.CheckFileExists = true;
         dlg.CheckPathExists = true;
         dlg.DefaultExt = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.AppControlConfigFile_Extension;
         dlg.Filter = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.AppControlConfigFile_Filter;

         if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            return;

         string FileName = dlg.FileName;
         Trace.LogInfo("import source selected: {0}", FileName);

         // The task window returns the label of the chosen button; any label other than the three
         // handled here throws.
         string ImportMode = TaskWindow.Show(TaskWindows.ImportApplicationControlConfigType, GetParentWindow());
         Trace.LogInfo("import mode selected: {0}", ImportMode);
         switch (ImportMode)
            {
            // Merge keeps the current formatter and profile objects, changing their lists in
            // place, so only availability and the filter are refreshed here.
            case "Merge":
               {
               ApplicationControlConfiguration LoadedConfig = new ApplicationControlConfiguration();
               LoadedConfig.Load(FileName);

               MergeProfile(LoadedConfig);

               if (_ActiveDeviceSettings != null)
                  _OperationListBindingFormatter.UpdateAvailability(_ActiveDeviceSettings, !_ButtonConfigEnabled);
               SetOperationListFilter();
               _IsConfigurationModified = true;
               }
               break;
            // Replace goes through the EditorConfiguration setter, which adds a default profile if
            // the file has none and rebuilds every view.
            case "Replace":
               {
               ApplicationControlConfiguration LoadedConfig = new ApplicationControlConfiguration();
               LoadedConfig.Load(FileName);

               EditorConfiguration = LoadedConfig;
               _IsConfigurationModified = true;
               }
               break;
            case "Cancel":
               // Do nothing if cancel gets selected - cancel means cancel, doesn't it?
               break;
            default:
               throw new InvalidOperationException("INTERNAL ERROR: invalid task window result: " + ImportMode);
            }
         }

      /// <summary>
      /// Profiles are matched by target application, with null and empty treated alike. For
      /// example, a loaded default profile with a null target merges into an existing default
      /// profile whose target is empty. Unmatched profiles are added as they are, by reference.
      /// SingleOrDefault throws if the current configuration holds two profiles with the same
      /// target.
      /// </summary>
      private void MergeProfile(ApplicationControlConfiguration newConfig)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "MergeProfile");

         var CurrentConfig = EditorConfiguration;

         // Walk over all loaded profiles
         foreach (var newProfile in newConfig.ApplicationProfileList)
            {
            // Search for a profile with the same target application as the imported profile in the currently loaded
            // profiles
            var oldProfile = CurrentConfig.ApplicationProfileList.SingleOrDefault(p => (p.TargetApplication ?? string.Empty) == (newProfile.TargetApplication ?? string.Empty));
            if (oldProfile != null)
               {
               Trace.LogInfo("MergeProfile: merge profile {0}", newProfile.TargetApplication ?? "(default)");

               // Merge all Operations
               oldProfile.Active = newProfile.Active;

               // Walk over all Operations in the new Profile
               foreach (var newOperation in newProfile.OperationList)
                  {
                     // Search for an operation with the same event and the same modifier key in the modified list
                  var oldOperation = oldProfile.OperationList.SingleOrDefault(o => (o.Event == newOperation.Event) && o.ModifierKey == newOperation.ModifierKey);
                  // Operations are keyed by event and modifier key together. A matching old
                  // operation is removed and the new one appended, so a replaced operation moves
                  // to the end of the list. Operations present only in the current profile are
                  // kept.
                  if (oldOperation != null)
                     {
                     Trace.LogInfo("MergeProfile: delete operation {0} {1}", newOperation.Event, newOperation.ModifierKey);

                        // An operation with the same event and the same modifier key has been found, delete it
                     oldProfile.OperationList.Remove(oldOperation);
                     }

                  Trace.LogInfo("MergeProfile: add operation {0} {1}", newOperation.Event, newOperation.ModifierKey);
                     // Add the newOperation form the loaded list
                  oldProfile.OperationList.Add(newOperation);
                  }
               }
            else
               {
               Trace.LogInfo("MergeProfile: add profile {0}", newProfile.TargetApplication ?? "(default)");

               // No profile found - add the loaded profile completely
               CurrentConfig.ApplicationProfileList.Add(newProfile);
               }
            }
         }

      private void SaveConfigToFile()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "SaveConfigToFile");

         // Stays false when no profile is selected, so in that case the whole configuration is
         // exported without asking.
         bool saveProfileIfSelected = false;

         ApplicationProfile _SelectedProfile = ProfileList.SelectedItem as ApplicationProfile;
         if (_SelectedProfile != null)
         {
            string ExportMode = TaskWindow.Show(TaskWindows.ExportApplicationControlConfigType, GetParentWindow());
            Trace.LogInfo("export mode: {0}", ExportMode);
            switch (ExportMode)
               {
               case "Full":
                  saveProfileIfSelected = false;
                  break;
               case "Profile":
                  saveProfileIfSelected = true;
                  break;
               case "Cancel":
                  // Return immediately
                  return;
               default:
                  throw new InvalidOperationException("INTERNAL ERROR: unknown export mode: " + ExportMode);
               }
         }

         System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
         dlg.OverwritePrompt = true;
         dlg.CheckPathExists = true;
         dlg.DefaultExt = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.AppControlConfigFile_Extension;
         dlg.Filter = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.AppControlConfigFile_Filter;

         if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            return;

         string FileName = dlg.FileName;
         Trace.LogInfo("export destination selected: {0}", FileName);

         if (saveProfileIfSelected)
            {
            // Profile export writes a new configuration that holds only this profile object, which
            // is shared with the editor configuration rather than copied.
            ApplicationProfile SelectedProfile = (ApplicationProfile)ProfileList.Items.CurrentItem;

            ApplicationControlConfiguration saveConfig = new ApplicationControlConfiguration();
            saveConfig.ApplicationProfileList.Add(SelectedProfile);
            saveConfig.Save(FileName);
            }
         else
            {
            EditorConfiguration.Save(FileName);
            }
         }

      /// <summary>
      /// Any click on the checkbox counts as an edit, even one that restores the earlier value.
      /// </summary>
      private void EnableDragonReRecordingWithMicrophoneMuteCheck_Click(object sender, RoutedEventArgs e)
      {
          _IsConfigurationModified = true;
      }
      #endregion Properties & methods

      #region Profile Handling
      private void AddProfile()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "AddProfile");

         // Select the program ('ExecutableName') to add
         System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
         // With both checks off, a name typed into the dialog is accepted even if no such file
         // exists; only the file name is used.
         dlg.CheckFileExists = false; // For the CURRENT version, it is equivalent to need a check in the code for the existence of the file
         dlg.CheckPathExists = false; // For the CURRENT version, it is equivalent to need a check in the code for the existence of the file
         dlg.Multiselect = false;

         // Default setting of mandatory data
         dlg.Filter = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.ExecutableFilterList;
         dlg.Title = GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.FindTargetApplicationTitle;
         dlg.ValidateNames = true;

         if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            // Make nothing if user canceled
            return;
         // The flag is set as soon as a file is chosen, before the duplicate and invalid-name
         // checks below.
         _IsConfigurationModified = true;

         // SafeFileName holds only the file name, so for example choosing a path ending in
         // notepad.exe yields the profile name notepad.
         string profileName = Path.GetFileNameWithoutExtension(dlg.SafeFileName);
         Trace.LogInfo("AddProfile: {0}", profileName);

         // Reject this entry if it is already in the list
         if (EditorConfiguration.ApplicationProfileList.Any(p => p.TargetApplication == profileName))
            {
            Trace.LogInfo("AddProfile: target profile already exists ({0})", profileName);
            MessageBox.Show(GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.ApplicationControlConfig_DuplicateProfile, GALNENIA.DeviceControlCenter.Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
            return;
            }

         // The engine supplies the application names that may not get a profile; a match is
         // rejected with an error message.
         if (Engine.GetInvalidApplicationNames().Any(a => a == profileName))
            {
            Trace.LogInfo("AddProfile: target profile is invalid ({0})", profileName);
            MessageBox.Show(GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.ApplicationControlConfig_DisabledTargetApplication, GALNENIA.DeviceControlCenter.Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
            return;
            }

         ApplicationProfile newProfile = new ApplicationProfile();
         newProfile.TargetApplication = profileName;
         // Active has to be true
         newProfile.Active = true;

         EditorConfiguration.ApplicationProfileList.Add(newProfile);
         // Selecting the new profile raises ProfileList_SelectionChanged, which switches the event
         // grid to its still empty operation list.
         ProfileList.SelectedItem = newProfile;
         }

      private void RemoveProfile()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "RemoveProfile");

         // Guarded here as well as in CanExecute, since the command can be invoked without a
         // selection check.
         if (ProfileList.SelectedItems.Count == 0)
            return;

         // Confirm deleting the profile
         ApplicationProfile SelectedProfile = (ApplicationProfile)ProfileList.Items.CurrentItem;
         // The default profile, the one with no target application, gets its own confirmation
         // dialog.
         TaskWindowParams WindowParams = !string.IsNullOrEmpty(SelectedProfile.TargetApplication) ? TaskWindows.DeleteApplicationControlProfileConfirmation : TaskWindows.DeleteApplicationControlDefaultProfileConfirmation;
         string result = TaskWindow.Show(WindowParams, Application.Current.MainWindow);
         switch (result)
            {
            case "Delete":
               {
               // Removal goes through the ListCollectionView so the bound list updates;
               // ItemsSource must be a ListCollectionView or the cast throws.
               ListCollectionView Profiles = (ListCollectionView)ProfileList.ItemsSource;
               Profiles.Remove(ProfileList.Items.CurrentItem);
               _IsConfigurationModified = true;
               }
               break;
            // Deactivating keeps the profile and its operations in the configuration and only
            // clears Active.
            case "Deactivate":
               {
               ApplicationProfile SelectProfile = (ApplicationProfile)ProfileList.Items.CurrentItem;
               SelectProfile.Active = false;
               _IsConfigurationModified = true;
               }
               break;
            case "Cancel":
               // Don't do anything
               break;
            default:
               throw new InvalidOperationException("INTERNAL ERROR: unknown command in DeleteApplicationControlProfileConfirmation");
            }
         }
      #endregion Profile Handling

      #region OperationListFormatter provider
      /// <summary>
      /// Called through OperationListFormatterProvider; returns null until a configuration has
      /// built a formatter.
      /// </summary>
      public ObservableCollection<OperationListBindingFormatterEventItem> GetOperationListFormatter()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "GetOperationListFormatter");

         if (_OperationListBindingFormatter == null)
            return null;

         return _OperationListBindingFormatter.EventList;
         }
      #endregion OperationListFormatter provider

      #region Button event handling

      private void PressedEventButton_Click(object sender, RoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "PressedEventButton_Click");
         // Each button's Tag carries the grid row's formatter item, which holds both the pressed
         // and the released operation for one event and modifier.
         OperationListBindingFormatterEventItem formatterItem = (OperationListBindingFormatterEventItem)((Button)sender).Tag;

         EditOperation(formatterItem, true);
         }

      private void ReleasedEventButton_Click(object sender, RoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "ReleasedEventButton_Click");
         OperationListBindingFormatterEventItem formatterItem = (OperationListBindingFormatterEventItem)((Button)sender).Tag;

         EditOperation(formatterItem, false);
         }

      /// <summary>
      /// A pair counts as erroneous when the pressed operation has a mouse-grid click,
      /// double-click, hold or drag, a left click or an undefined Dragon command, and the released
      /// operation has no MouseGridHoldEnd. For example, pressed MouseGridDrag with released null
      /// returns true, while pressed MouseGridDrag with released MouseGridHoldEnd returns false.
      /// </summary>
      private bool IsOperationErroneous(Operation pressed, Operation released)
      {
          bool isPressedStepErroneous = (pressed != null) && pressed.Steps.OfType<OperationElementDragonCommand>().Any(d =>
              (d.DragonCommand == DragonCommand.MouseGridSingleClick) ||
              (d.DragonCommand == DragonCommand.MouseGridDoubleClick) ||
              (d.DragonCommand == DragonCommand.MouseGridDoubleClickHold) ||
              (d.DragonCommand == DragonCommand.MouseGridDrag) ||
              (d.DragonCommand == DragonCommand.LeftClick) ||
              (d.DragonCommand == DragonCommand.Undefined));

          bool isReleasedStepValid = (released != null) && released.Steps.OfType<OperationElementDragonCommand>().Any(d =>
              (d.DragonCommand == DragonCommand.MouseGridHoldEnd));

          return (isPressedStepErroneous && !isReleasedStepValid);
      }

      private void EditOperation(OperationListBindingFormatterEventItem formatterItem, bool pressedEvent)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "EditOperation", "EventId={0}; Modifier={1}; Pressed={2}", formatterItem.EventId, formatterItem.Modifier, pressedEvent);
         // For an empty slot a blank operation is created, and it is attached to the item only if
         // the dialog is confirmed.
         Operation operation = pressedEvent ? formatterItem.Pressed : formatterItem.Released;
         if (operation == null)
            operation = new Operation();            // Create a new operation if there is none yet

          // The state is taken before editing, so the warning below appears only when this edit
          // turns a valid pair into an erroneous one.
          bool wasSourceOperationErroneous = IsOperationErroneous(formatterItem.Pressed, formatterItem.Released);

          ApplicationControlOperationEditorWindow opDialog = new ApplicationControlOperationEditorWindow(operation);
         if (opDialog.ShowDialog(GetParentWindow()).Value)
            {
            _IsConfigurationModified = true;

            if ((pressedEvent ? formatterItem.Pressed : formatterItem.Released) == null)  // Operation has been created newly
               {
               // The enum member name is built from the event id and the direction; for example,
               // EventId Play on the pressed button gives spmPlayPressed. Enum.Parse throws if no
               // member has that name.
               spmControlDeviceEvent Event = (spmControlDeviceEvent)Enum.Parse(typeof(spmControlDeviceEvent), string.Format("spm{0}{1}", formatterItem.EventId, (pressedEvent) ? "Pressed" : "Released"));

               operation.Event = Event;
               operation.ModifierKey = formatterItem.Modifier;

               if (pressedEvent)
                  formatterItem.Pressed = operation;
               else
                  formatterItem.Released = operation;
               }
            else
                {
                // Force state update in format item
                operation.FireDescriptionModified();
                }

            // Check if the result of the operation editing is erroneous
            bool isConfigurationErroneous = IsOperationErroneous(formatterItem.Pressed, formatterItem.Released);
            if (isConfigurationErroneous && !wasSourceOperationErroneous)
                {
                // Not erroneous before, erroneous now - show warning
                MessageBox.Show(GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.DragonContinousCommandCombinationWarning, GALNENIA.DeviceControlCenter.Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
         }
      #endregion Button event handling

      #region Handle "active device" change
      /// <summary>
      /// Called by PageBase when the active device configuration changes in another page
      /// </summary>
      /// <param name="deviceSettings"></param>
      internal void OnActiveDeviceSettingsChanged(DeviceSettings deviceSettings, EditorMode editorMode)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "OnActiveDeviceSettingsChanged");

         _ActiveDeviceSettings = deviceSettings;
         // Either flag grants button configuration. For example, a mode carrying only
         // AllowButtonConfigInApplicationControl still sets the field to true.
         _ButtonConfigEnabled = (editorMode & EditorMode.AllowButtonConfig) == EditorMode.AllowButtonConfig || (editorMode & EditorMode.AllowButtonConfigInApplicationControl) == EditorMode.AllowButtonConfigInApplicationControl;

         if (_OperationListBindingFormatter != null)
            _OperationListBindingFormatter.UpdateAvailability(_ActiveDeviceSettings, !_ButtonConfigEnabled);

         // Without button configuration the filter checkboxes are hidden, and
         // SetOperationListFilter turns the filter off regardless of their state.
         ModeSelectionPanel.Visibility = _ButtonConfigEnabled ? Visibility.Visible : Visibility.Collapsed;
         SetOperationListFilter();
         }
      #endregion Handle "active device" change

      #region Handle operation filters
      private void AllEventsCheckbox_Click(object sender, RoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "AllEventsCheckbox_Click");
         SetOperationListFilter();
         }
      
      private void DeviceOnlyEventsCheckbox_Click(object sender, RoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "DeviceOnlyEventsCheckbox_Click");
         SetOperationListFilter();
         }

      private void SetOperationListFilter()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "SetOperationListFilter");
         // Filtering needs both button configuration and the device-only box; in every other case
         // the filter is removed.
         bool applyFilter = _ButtonConfigEnabled && (DeviceOnlyEventsCheckbox.IsChecked == true);

         CollectionViewSource source = (CollectionViewSource)FindResource("OperationListFormatterSource");
         // The view is null until the collection source has been bound to data, so early calls
         // such as those from the setter do nothing.
         if (source.View != null)
            source.View.Filter = applyFilter ? new Predicate<object>(OperationListAvailableOnlyFilter) : null;
         }

      private bool OperationListAvailableOnlyFilter(object o)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "EventListFilter");
         OperationListBindingFormatterEventItem item = o as OperationListBindingFormatterEventItem;
         // Objects that are not formatter items pass the filter; items pass only when marked
         // available on the active device.
         return (item == null) || item.AvailableOnActiveDevice;
         }
      #endregion Handle operation filters

      #region Handle device click events
      public void DeviceImageControl_ButtonClick(object sender, ButtonClickEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "DeviceImageControl_ButtonClick", null, e.ButtonId, e.EventId);

         string eventId = e.EventId;
         // On play/stop toggle devices the Play button is shown in the list as the PlayStopToggle
         // event, so the id is translated before the lookup.
         if (_ActiveDeviceSettings != null &&_ActiveDeviceSettings.IsPlayStopToggleDevice  && eventId == "Play")
            {
            Trace.LogInfo("replacing Play to PlayStopToggle");
            eventId = "PlayStopToggle";
            }

         // Only the row without a modifier key is selected; this method expects a formatter to
         // exist already.
         OperationListBindingFormatterEventItem item = _OperationListBindingFormatter.EventList.SingleOrDefault(o => o.EventId == eventId && o.Modifier == ModifierKeys.None);
         if (item != null)
            {
            _EventList.SelectedItem = item;
            // The current column is kept when there is one; otherwise the first column is used so
            // that the grid has a valid current cell.
            _EventList.CurrentCell = new DataGridCellInfo(item, _EventList.CurrentCell.Column != null ? _EventList.CurrentCell.Column : _EventList.Columns[0]);
            }
         }

      private void EventList_Loaded(object sender, RoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "EventList_Loaded");

         // The grid can raise Loaded more than once, for example when the page is shown again, so
         // the earlier subscription is removed to avoid handling each change twice.
         if (_EventList != null)
            _EventList.SelectionChanged -=new SelectionChangedEventHandler(EventList_SelectionChanged);

         _EventList = (DataGrid)sender;
         _EventList.SelectionChanged += new SelectionChangedEventHandler(EventList_SelectionChanged);
         }

      private void EventList_SelectionChanged(object sender, SelectionChangedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "EventList_SelectionChanged");
         // The row that lost selection has its button un-highlighted on the device image.
         if (e.RemovedItems.Count > 0)
            {
            OperationListBindingFormatterEventItem item = e.RemovedItems[0] as OperationListBindingFormatterEventItem;
            if (item != null)
               {
               string eventId = item.EventId;
               // This reverses the mapping in DeviceImageControl_ButtonClick: on toggle devices
               // the list's Play row maps to the empty id, which matches no button, and
               // PlayStopToggle maps to the physical Play button.
               if (_ActiveDeviceSettings != null && _ActiveDeviceSettings.IsPlayStopToggleDevice)
                  {
                  switch (eventId)
                  {
                     case "Play":
                        eventId = "";
                        break;
                     case "PlayStopToggle":
                        eventId = "Play";
                        break;
                  }
                  }

               DeviceImageControl.DeviceImageControl.Manager.SetButtonStateByEventId(eventId, false);
               }
            }

         if (e.AddedItems.Count > 0)
            {
            OperationListBindingFormatterEventItem item = e.AddedItems[0] as OperationListBindingFormatterEventItem;
            if (item != null)
               {
               string eventId = item.EventId;
               if (_ActiveDeviceSettings != null && _ActiveDeviceSettings.IsPlayStopToggleDevice)
                  {
                  switch (eventId)
                  {
                     case "Play":
                        eventId = "";
                        break;
                     case "PlayStopToggle":
                        eventId = "Play";
                        break;
                  }
                  }

               // All highlights are cleared first, so that exactly one button shows the new
               // selection.
               DeviceImageControl.DeviceImageControl.Manager.ClearButtonSelection();
               DeviceImageControl.DeviceImageControl.Manager.SetButtonStateByEventId(eventId, true);
               }
            }
         }

      private void PageBase_Loaded(object sender, RoutedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "PageBase_Loaded");

         // Returning to the page resets the device image to match the grid's current row; the
         // event id is used as it is, without the toggle-device translation.
         DeviceImageControl.DeviceImageControl.Manager.ClearButtonSelection();
         if (_EventList != null)
            {
            OperationListBindingFormatterEventItem item = _EventList.SelectedItem as OperationListBindingFormatterEventItem;
            if (item != null)
               DeviceImageControl.DeviceImageControl.Manager.SetButtonStateByEventId(item.EventId, true);
            }

         e.Handled = true;
         }
      #endregion Handle device click events

      #region handle profile selection change
      /// <summary>
      /// Only a newly selected profile rebuilds the formatter; clearing the selection leaves the
      /// event grid on the profile shown before.
      /// </summary>
      private void ProfileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "ProfileList_SelectionChanged");

         if (e.AddedItems.Count > 0)
            {
            ApplicationProfile newProfile = e.AddedItems[0] as ApplicationProfile;
            if (newProfile != null)
               {
               // The new formatter must be built before the refresh, because the provider reads
               // it; the filter is reapplied afterwards because the refreshed view starts
               // unfiltered.
               _OperationListBindingFormatter = new OperationListBindingFormatter(newProfile.OperationList);
               if (_ActiveDeviceSettings != null)
                  _OperationListBindingFormatter.UpdateAvailability(_ActiveDeviceSettings, !_ButtonConfigEnabled);

               RefreshOperationListFormatter();
               SetOperationListFilter();
               }
            }
         }
      #endregion Handle profile selection change

      #region Object Refresh Methods
      private void RefreshProfileList()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "RefreshProfileList");
         ObjectDataProvider provider = (ObjectDataProvider)FindResource("ProfileListProvider");
         // Refresh makes the provider call this page again, so the profile list reflects the
         // current EditorConfiguration.
         provider.Refresh();
         }
      private void RefreshOperationListFormatter()
         {
         Trace.LogEnter("ApplicationControlConfigurationPage", "RefreshOperationListFormatter");
         ObjectDataProvider provider = (ObjectDataProvider)FindResource("OperationListFormatterProvider");
         // Refresh makes the provider fetch the current formatter's event list, which is needed
         // each time the formatter object is replaced.
         provider.Refresh();
         }
      #endregion
      }
   }
