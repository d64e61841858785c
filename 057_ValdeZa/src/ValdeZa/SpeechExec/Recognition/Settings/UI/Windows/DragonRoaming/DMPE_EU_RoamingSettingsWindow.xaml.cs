/*
 * Shows roaming user containers from a view model in a WPF dialog and records which one the user
 * picks, exposing it as SelectedUserContainer for the caller. The constructor hooks the list's
 * selection event, sets the view model as DataContext and, if flagged, queues a one-time warning
 * for Loaded. Each selection change rebuilds the container from the selected row and sets the view
 * model's IsOkEnabled. Closing unhooks the selection handler.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using SpExec.Common.Environment;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel.DragonRoaming;

namespace ValdeZa.SpeechExec.Recognition.Settings.UI.Windows.DragonRoaming
{
    public partial class DMPE_EU_RoamingSettingsWindow : WndBaseWithHelp
    {
        /// <summary>
        /// Null until a row is selected and again when the selection clears; each change builds a
        /// new instance.
        /// </summary>
        public DMPEEURoamingUserContainer SelectedUserContainer { get; private set; }

        public DMPE_EU_RoamingSettingsWindow(DMPEEURoamingSettingsVM dmpeEuRoamingSettingsVM, int helpID)
        {
            Trace.LogEnter(nameof(DMPE_EU_RoamingSettingsWindow), "ctor");

            InitializeComponent();
            InitializeUIEvents();

            // The selection handler casts this back to the settings view model; if that fails, the
            // error is only logged.
            DataContext = dmpeEuRoamingSettingsVM;

            if (dmpeEuRoamingSettingsVM.ShowMultipleRoamingNetworkDirectoriesWarning)
            {
                // The handler removes itself, so the warning appears once even if Loaded fires
                // again.
                Loaded += DMPE_EU_RoamingSettingsWindow_ShowMultipleRoamingNetworkDirectoriesWarning;
            }

            this.HelpId = helpID;
        }

        private void DMPE_EU_RoamingSettingsWindow_ShowMultipleRoamingNetworkDirectoriesWarning(object sender, RoutedEventArgs e)
        {
            try
            {
                Loaded -= DMPE_EU_RoamingSettingsWindow_ShowMultipleRoamingNetworkDirectoriesWarning;
            }
            catch { } //don't care. let's show the warning.

            MessageBox.Show(this, UIStrings.DMPE_EU_ROAMING_SETTINGS_MULTIPLE_ROAMING_NETWORK_DIRECTORIES_DETECTED, 
                Common.Resources.CommonStrings.WARNING, 
                MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void InitializeUIEvents()
        {
            Trace.LogEnter(nameof(DMPE_EU_RoamingSettingsWindow), nameof(InitializeUIEvents));

            ucRoamingUserSelectionPage.lvDragonRoamingUserContainers.SelectionChanged += LvDragonRoamingUserContainers_SelectionChanged;
        }

        private void DeInitializeUIEvents()
        {
            Trace.LogEnter(nameof(DMPE_EU_RoamingSettingsWindow), nameof(DeInitializeUIEvents));

            ucRoamingUserSelectionPage.lvDragonRoamingUserContainers.SelectionChanged -= LvDragonRoamingUserContainers_SelectionChanged;
        }

        private void LvDragonRoamingUserContainers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Trace.LogEnter(nameof(DMPE_EU_RoamingSettingsWindow), nameof(LvDragonRoamingUserContainers_SelectionChanged));

            // The "as" cast gives null for an empty selection or a row of another type, and both
            // leave nothing selected.
            DMPEEURoamingUserContainerVM dragonRoamingUserContainerVM = this.ucRoamingUserSelectionPage.lvDragonRoamingUserContainers.SelectedItem as DMPEEURoamingUserContainerVM;
            if (dragonRoamingUserContainerVM == null)
            {
                SelectedUserContainer = null;
            }
            else
            {
                SelectedUserContainer = new DMPEEURoamingUserContainer(dragonRoamingUserContainerVM.ContainerFolderFullPath, dragonRoamingUserContainerVM.Subfolders);
            }

            // OK is enabled exactly when a container was built, so clearing the selection disables
            // it.
            try
            {
                ((DMPEEURoamingSettingsVM)DataContext).IsOkEnabled = SelectedUserContainer != null;
            }
            catch (Exception ex) 
            { 
                Trace.LogError(ex); 
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Detaches from the user control's list before the base closing logic runs.
            DeInitializeUIEvents();

            base.OnClosing(e);
        }
    }
}
