/*
 * Manages the firmware page, which lists uploaded firmware files from the configuration dataset
 * and filters them by a device-type selector. Several selector entries share stored file types:
 * SpeechMike1 and SpeechMike2 show SpeechMiPro files, and WirelessDevice and WirelessReceiver show
 * WirelessCombined files. Adding a firmware reads the chosen file, selects the matching device
 * type, uploads the file and refreshes the configuration. Deleting is refused while any device
 * configuration references the firmware. Every configuration refresh rebuilds the list and
 * reapplies the current selection through SetFirmwareListFilter.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using static GALNENIA.RemoteDeviceManagement.Common.Globals;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.Common.UI;
using System.Linq;
using System.Windows.Data;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;
using GALNENIA.SpeechAir.Common;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class FirmwareListViewModel : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Sets the order of the device-type selector.
        /// </summary>
        private static readonly FirmwareFileDeviceType[] OrderedFirmwareTypeList = new FirmwareFileDeviceType[]
        {
            FirmwareFileDeviceType.SpeechMike1,
            FirmwareFileDeviceType.SpeechMike2,
            FirmwareFileDeviceType.SpeechMiPro,
            FirmwareFileDeviceType.WirelessDevice,
            FirmwareFileDeviceType.WirelessReceiver,
            FirmwareFileDeviceType.WirelessCombined,
            FirmwareFileDeviceType.Dpm,
            FirmwareFileDeviceType.Dpm4,
            FirmwareFileDeviceType.SpeechAirPDR
        };
        /// <summary>
        /// The stored file type the list currently shows, derived from the selector in
        /// SetFirmwareListFilter. It can differ from SelectedDeviceType.
        /// </summary>
        private FirmwareFileDeviceType _FilterDeviceType;
        /// <summary>
        /// Recreated on each configuration refresh; SetFirmwareListFilter updates the display
        /// version of every item in it.
        /// </summary>
        private List<FirmwareListItemViewModel> _ListSource;

        public FirmwareListViewModel()
        {
            AddFirmwareCommand = new RelayCommand(AddFirmware);

            // Enabled only while a firmware row is current in the list.
            DeleteFirmwareCommand = new RelayCommand(
                () => DeleteFirmware(SelectedFirmware),
                () => SelectedFirmware != null
            );

            // Requires a selected device type and a fully uploaded firmware. The comparison with
            // true also covers a null selection.
            SetFirmwareToAllCommand = new RelayCommand(
                () => SetFirmwareToAll(SelectedFirmware, SelectedDeviceType.Value),
                () => SelectedDeviceType.HasValue && SelectedFirmware?.Completed == true
            );

            // Display names and tooltips come from resource keys built from the enum name, for
            // example FirmwareFileDeviceType_Dpm4 and FirmwareFileDeviceType_ToolTip_Dpm4.
            DeviceTypeList = OrderedFirmwareTypeList.Select(type =>
                new NameIdTooltip(type,
                        Res.ResourceManager.GetString($"FirmwareFileDeviceType_{type}"),
                        Res.ResourceManager.GetString($"FirmwareFileDeviceType_ToolTip_{type}")
                    ));

            DeviceTypeView = CollectionViewSource.GetDefaultView(DeviceTypeList);

            DeviceTypeView.CurrentChanged += DeviceTypeView_CurrentChanged;

            // Until the first refresh, FirmwareListView is null and selection changes only record
            // SelectedDeviceType.
            ConfigurationPage.ConfigManager.Refreshed += Configuration_Refreshed;
        }

        public System.ComponentModel.ICollectionView DeviceTypeView { get; private set; }
        public System.Collections.Generic.IEnumerable<NameIdTooltip> DeviceTypeList { get; private set; }

        public FirmwareFileDeviceType? SelectedDeviceType { get; private set; }
        /// <summary>
        /// With no current item, SelectedDeviceType becomes null and the filter is left as it was.
        /// </summary>
        void DeviceTypeView_CurrentChanged(object sender, System.EventArgs e)
        {
            var selectState = DeviceTypeView?.CurrentItem as NameIdTooltip;
            var selectedType = selectState?.Id;

            SelectedDeviceType = (selectedType != null)
                ? (FirmwareFileDeviceType?)selectedType
                : null;

            SetFirmwareListFilter();
        }

        /// <summary>
        /// Builds new item view models and a new view from the refreshed dataset. It then sorts,
        /// filters and reapplies the selector before clearing the current firmware.
        /// </summary>
        void Configuration_Refreshed()
        {
            Trace.LogEnter("ImageListViewModel", "Configuration_Refreshed");

            _ListSource = ConfigurationManager.ConfigDS.FirmwareWithFile.Select(r => new FirmwareListItemViewModel(r)).ToList();
            
            FirmwareListView = CollectionViewSource.GetDefaultView(_ListSource);
            // Sorts by the item's Version property, the text set by SetDisplayType, not by the raw
            // row version.
            FirmwareListView.SortDescriptions.Add(new System.ComponentModel.SortDescription(nameof(FirmwareListItemViewModel.Version), System.ComponentModel.ListSortDirection.Ascending));
            FirmwareListView.Filter = o => FirmwareListView_Filter((FirmwareListItemViewModel)o);

            SetFirmwareListFilter();

            SelectedFirmware = null;
        }

        /// <summary>
        /// Compares against the mapped stored type, not the selector value, so selecting
        /// WirelessReceiver matches WirelessCombined rows.
        /// </summary>
        bool FirmwareListView_Filter(FirmwareListItemViewModel item)
        {
            if(item == null)
                return false;

            return item.Row.Type == _FilterDeviceType;
        }

        /// <summary>
        /// Does nothing before the first refresh or without a selected device type.
        /// </summary>
        void SetFirmwareListFilter()
        {
            if (FirmwareListView == null)
                return;

            if (!SelectedDeviceType.HasValue)
                return;

            FirmwareFileDeviceType result;

            switch (SelectedDeviceType)
            {
                case FirmwareFileDeviceType.SpeechMike1:
                case FirmwareFileDeviceType.SpeechMike2:
                    result = FirmwareFileDeviceType.SpeechMiPro;
                    break;

                case FirmwareFileDeviceType.WirelessDevice:
                case FirmwareFileDeviceType.WirelessReceiver:
                    result = FirmwareFileDeviceType.WirelessCombined;
                    break;

                default:
                    result = SelectedDeviceType.Value;
                    break;
            }

            _FilterDeviceType = result;
            // Display versions must be updated before Refresh, so the sort uses the text for the
            // newly selected type.
            _ListSource.ForEach(x => x.SetDisplayType(SelectedDeviceType.Value));

            FirmwareListView.Refresh();
        }

        private System.ComponentModel.ICollectionView _storageof_FirmwareListView = default (System.ComponentModel.ICollectionView);
        /// <summary>
        /// Replaced on every refresh, so the setter notifies bindings of the new view.
        /// </summary>
        public System.ComponentModel.ICollectionView FirmwareListView { get { return _storageof_FirmwareListView; } set { SetValue(ref _storageof_FirmwareListView, value, "FirmwareListView"); } }

        /// <summary>
        /// The getter returns the row of the view's current item, or null. Configuration_Refreshed
        /// sets it to null to clear the current item.
        /// </summary>
        public FirmwareWithFileRow SelectedFirmware
        {
            get { return (FirmwareListView?.CurrentItem as FirmwareListItemViewModel)?.Row; }
            set { FirmwareListView.MoveCurrentTo(value); }
        }

        public RelayCommand AddFirmwareCommand { get; private set; }
        public RelayCommand DeleteFirmwareCommand { get; private set; }
        public RelayCommand SetFirmwareToAllCommand { get; private set; }

        /// <summary>
        /// Runs from the command as async void, so only the InvalidFirmwareFileException caught
        /// below is handled here.
        /// </summary>
        private async void AddFirmware()
        {
            Trace.LogEnter("FirmwareListViewModel", "AddFirmware");

            OpenFileDialog fd = new OpenFileDialog
            {
                Filter = Res.ManagementConsole_FirmwareListPage_OpenFilter,
                CheckFileExists = true,
                Title = Res.ManagementConsole_FirmwareListPage_OpenTitle,
            };

            if (fd.ShowDialog(Application.Current.MainWindow) != true)
                return;

            Trace.LogInfo(fd.FileName + " selected in AddFirmware");

            try
            {
                FirmwareFileDeviceType firmwareType;
                string firmwareVersion;

                // The file type is decided by its extension, compared without regard to case;
                // other extensions are shown as an invalid firmware file by the catch here.
                if (string.Compare(System.IO.Path.GetExtension(fd.FileName), ".DPM", true) == 0)
                {
                    // The target device type read from the file is cast directly to the firmware
                    // enum.
                    DPMFirmwareInfo dpmFirmwareInfo = new DPMFirmwareInfo(fd.FileName);
                    firmwareType = (FirmwareFileDeviceType)dpmFirmwareInfo.TargetDeviceType;
                    firmwareVersion = dpmFirmwareInfo.Version;
                }
                else if (string.Compare(System.IO.Path.GetExtension(fd.FileName), ".BIN", true) == 0)
                {
                    SpeechMikeFirmwareInfo smFirmwareInfo = new SpeechMikeFirmwareInfo(fd.FileName);
                    firmwareType = (FirmwareFileDeviceType)smFirmwareInfo.TargetDeviceType;
                    firmwareVersion = smFirmwareInfo.Version;
                }
                else if (string.Compare(System.IO.Path.GetExtension(fd.FileName), ".SAFW", true) == 0)
                {
                    FirmwareFile firmware = new FirmwareFile(fd.FileName);
                    // SAFW files always count as SpeechAirPDR firmware.
                    firmwareType = FirmwareFileDeviceType.SpeechAirPDR;
                    firmwareVersion = firmware.Version;
                }
                else throw new InvalidFirmwareFileException();

                FirmwareFileDeviceType deviceTypeToSelect;

                // Single SpeechMike and single wireless files are refused, with a warning that
                // combined files are needed. Combined files select an entry whose list shows them:
                // WirelessCombined picks WirelessDevice and SpeechMiPro picks SpeechMike2,
                // mirroring SetFirmwareListFilter.
                switch (firmwareType)
                {
                    case FirmwareFileDeviceType.SpeechMike1:
                    case FirmwareFileDeviceType.SpeechMike2:
                    case FirmwareFileDeviceType.WirelessDevice:
                    case FirmwareFileDeviceType.WirelessReceiver:
                        Trace.LogWarn($"Only combined firmware file is supported: {firmwareType}");
                        MessageBox.Show(Res.FirmwareUseCombinedWarning, Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;

                    case FirmwareFileDeviceType.WirelessCombined:
                        deviceTypeToSelect = FirmwareFileDeviceType.WirelessDevice;
                        break;

                    case FirmwareFileDeviceType.SpeechMiPro:
                        deviceTypeToSelect = FirmwareFileDeviceType.SpeechMike2;
                        break;

                    default:
                        deviceTypeToSelect = firmwareType;
                        break;
                }

                Trace.LogInfo($"file firmware type: {firmwareType} | display type: {deviceTypeToSelect}");

                // Null when the type is not one of OrderedFirmwareTypeList's entries, which is
                // reported as an unsupported type.
                var deviceTypeViewItem = DeviceTypeView.Cast<NameIdTooltip>().SingleOrDefault(x => x.Id.Equals(deviceTypeToSelect));

                if (deviceTypeViewItem == null)
                {
                    Trace.LogError($"Not supported device type selected: {deviceTypeToSelect}");
                    MessageBox.Show(Res.FirmwareInvalidType, Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Moving the selector raises CurrentChanged, so after upload and refresh the list
                // shows this firmware's type.
                DeviceTypeView.MoveCurrentTo(deviceTypeViewItem);

                // The callback sets the firmware fields before FileUploader sends BeginUploadFile;
                // the file type is marked with "FW".
                await FileUploader.UploadFileAsync(fd.FileName,
                    upload =>
                    {
                        upload.FileType = "FW";
                        upload.FirmwareType = firmwareType;
                        upload.FirmwareVersion = firmwareVersion;
                    });

                // Reached even when the upload failed or was cancelled, because UploadFileAsync
                // shows errors from its try block itself.
                ConfigurationPage.ConfigManager.Refresh();
            }
            catch (InvalidFirmwareFileException)
            {
                // Covers the unknown-extension case thrown above and any
                // InvalidFirmwareFileException raised while reading the file.
                Helpers.ShowError(Res.ERROR_InvalidFirmwareFile);
                return;
            }
        }

        private static async void DeleteFirmware(FirmwareWithFileRow firmware)
        {
            Trace.LogEnter("FirmwareListViewModel", "AddFirmware", null,
                firmware.Id, firmware.Type, firmware.OriginalName);

            // Deleting is refused if any DPM, DPM4, SpeechMike or SpeechAirPDR configuration row
            // points at this firmware id. IsFirmwareIdNull is checked before FirmwareId in each
            // lambda.
            bool deny = ConfigurationManager.ConfigDS.DPMConfiguration.Cast<DPMConfigurationRow>().Any(
                d => !d.IsFirmwareIdNull() && d.FirmwareId == firmware.Id
                ) || ConfigurationManager.ConfigDS.DPM4Configuration.Cast<DPM4ConfigurationRow>().Any(
                d => !d.IsFirmwareIdNull() && d.FirmwareId == firmware.Id
                ) || ConfigurationManager.ConfigDS.SpeechMikeConfiguration.Cast<SpeechMikeConfigurationRow>().Any(
                d => !d.IsFirmwareIdNull() && d.FirmwareId == firmware.Id
                ) || ConfigurationManager.ConfigDS.SpeechAirPDRConfiguration.Cast<SpeechAirPDRConfigurationRow>().Any(
                d => !d.IsFirmwareIdNull() && d.FirmwareId == firmware.Id
                );

            if (deny)
            {
                Helpers.ShowError(Res.ERROR_DeleteFirmwareFile);
                return;
            }

            // Only the answer "yes" proceeds; any other response leaves the firmware in place.
            string resp = TaskWindow.Show(TaskWindows.ConfirmDeletingFirmwareFile, Application.Current.MainWindow);

            if (resp == "yes")
            {
                // The main window is blocked while the server deletes; the refresh then rebuilds
                // the list without the row.
                await BlockingProgress.BlockMainWindow(WebServiceClient.CallAsync($"api/ManagementConsole/DeleteFirmware/{firmware.Id}"));

                ConfigurationPage.ConfigManager.Refresh();
            }
        }

        /// <summary>
        /// deviceType is the selector entry, such as WirelessReceiver, not the file's stored type.
        /// It is sent by enum name in the URL, followed by the firmware id.
        /// </summary>
        private static async void SetFirmwareToAll(FirmwareWithFileRow firmware, FirmwareFileDeviceType deviceType)
        {
            Trace.LogEnter("FirmwareListViewModel", "SetFirmwareToAll", null, firmware.Id, firmware.Type, firmware.OriginalName);

            string resp = TaskWindow.Show(TaskWindows.ConfirmSettingFirmwareFileToAllConfig, Application.Current.MainWindow);

            if (resp == "yes")
            {
                await BlockingProgress.BlockMainWindow(WebServiceClient.CallAsync($"api/ManagementConsole/SetFirmwareToAllDevices/{deviceType}/{firmware.Id}"));
                ConfigurationPage.ConfigManager.Refresh();
            }
        }
    }
}
