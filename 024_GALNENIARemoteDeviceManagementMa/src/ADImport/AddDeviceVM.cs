/*
 * Backs the add-device dialog: the caller fills DeviceList, may preselect the last used type,
 * shows the dialog, and on success reads SelectedADDevice. Picking a type clears Serial and
 * refreshes the serial-related properties, while the IDataErrorInfo indexer validates Serial
 * against that type. AddCommand stays disabled until a type is chosen. Running it requests a close
 * with true and remembers the type's LFH in a static shared by every instance.
 */
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class AddDeviceVM : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel, IDataErrorInfo
    {

        #region Constructor

        public AddDeviceVM()
        {
            // Can execute only while a device type is selected.
            AddCommand = new RelayCommand(AddDevice, () => _SelectedDevice != null);
        }

        #endregion Construction

        #region Properties

        private ADNameLFH _SelectedDevice;
        private string _Serial;
        public string Text { get; set; }
        /// <summary>
        /// Static, so the choice carries over to later dialogs in the same process; only AddDevice
        /// sets it.
        /// </summary>
        public static int LastSelectedLFH = -1;

        /// <summary>
        /// Static master list of selectable types; callers copy entries into DeviceList, filtered
        /// and in this order.
        /// </summary>
        public static List<ADNameLFH> AllDevices = new List<ADNameLFH>()
            {
                new ADNameLFH(8000), new ADNameLFH(8200), new ADNameLFH(8500),
                new ADNameLFH(1100), new ADNameLFH(2100), new ADNameLFH(7457), new ADNameLFH(7430), new ADNameLFH(2310), new ADNameLFH(2330),
                new ADNameLFH(6000), new ADNameLFH(4000), new ADNameLFH(4010),
                new ADNameLFH(3700), new ADNameLFH(3710), new ADNameLFH(3720), new ADNameLFH(3800), new ADNameLFH(3810), new ADNameLFH(3820),
                new ADNameLFH(3500), new ADNameLFH(3510), new ADNameLFH(3520), new ADNameLFH(3600), new ADNameLFH(3610),
                new ADNameLFH(3200), new ADNameLFH(3210), new ADNameLFH(3220), new ADNameLFH(3300), new ADNameLFH(3310),
                new ADNameLFH(3000), new ADNameLFH(3010), new ADNameLFH(3020)
            };

        public void SetLastSelectedDevice()
        {
            // No match, such as when the last type was filtered out of this list, leaves the
            // selection unchanged.
            ADNameLFH selected = DeviceList.FirstOrDefault(d => d.LFH == LastSelectedLFH);
            if (selected != null)
            {
                SelectedDevice = selected;
            }
        }

        public ADNameLFH SelectedDevice
        {
            get { return _SelectedDevice; }
            set
            {
                SetValue(ref _SelectedDevice, value);
                // A serial typed for the previous type is discarded; the extra events refresh the
                // bindings that depend on the selection.
                Serial = "";
                RaisePropertyChangedEvent(nameof(IsSelectedDeviceSerialNeeded));
                RaisePropertyChangedEvent(nameof(SerialMaxLength));
                RaisePropertyChangedEvent(nameof(Serial));
            }
        }

        public List<ADNameLFH> DeviceList { get; private set; } = new List<ADNameLFH>();
        public bool IsSelectedDeviceSerialNeeded { get { return _SelectedDevice == null ? false : _SelectedDevice.IsSerialNeeded; } }
        public RelayCommand AddCommand { get; set; }

        public string Serial
        {
            get { return _Serial; }
            set { SetValue(ref _Serial, value); }
        }

        /// <summary>
        /// Length limit for the serial entry by device type: DPM4 allows 8 and SpeechAir 14. With
        /// nothing selected, LFH 0 is looked up, and any unlisted type gives 0.
        /// </summary>
        public int SerialMaxLength
        {
            get
            {
                DeviceType type = DeviceInfo.GetDeviceType(_SelectedDevice?.LFH ?? 0);
                switch (type)
                {
                    case DeviceType.SpeechAir:
                        return 14;
                    case DeviceType.AndroidPDR:
                        return 16;
                    case DeviceType.iOSPDR:
                        return 36;
                    case DeviceType.DPM4:
                        return 8;
                    default:
                        return 0;
                }
            }
        }
        /// <summary>
        /// Builds a new ADDevice on every read from the current type and serial.
        /// </summary>
        public ADDevice SelectedADDevice { get { return new ADDevice() { DeviceType = SelectedDevice, Serial = Serial }; } }

        #endregion Properties

        #region Commands

        public event Action<bool?> CloseRequested;
        private void AddDevice()
        {
            // Requests the close first, then records the LFH for the next dialog's
            // SetLastSelectedDevice.
            CloseRequested?.Invoke(true);
            LastSelectedLFH = _SelectedDevice.LFH;
        }

        #endregion Commands

        #region IDataErrorInfo

        /// <summary>
        /// Null means no object-level error; only Serial is checked, in the indexer below.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(Serial))
                {
                    SerialValidator.Mode validatorMode;
                    // Types without a serial mode report no error, so any Serial passes for them.
                    switch (DeviceInfo.GetDeviceType(_SelectedDevice?.LFH ?? 0))
                    {
                        case DeviceType.SpeechAir:
                            validatorMode = SerialValidator.Mode.SpeechAir;
                            break;
                        case DeviceType.AndroidPDR:
                            validatorMode = SerialValidator.Mode.PDRAndroid;
                            break;
                        case DeviceType.iOSPDR:
                            validatorMode = SerialValidator.Mode.PDRiOS;
                            break;
                        case DeviceType.DPM4:
                            validatorMode = SerialValidator.Mode.DPM;
                            break;
                        default:
                            return null;
                    }
                    // The validator's ErrorMessage becomes the binding error text for Serial, and
                    // null means valid.
                    SerialValidator serialValidator = new SerialValidator(validatorMode, _Serial);
                    return serialValidator.ErrorMessage;
                }
                return null;
            }
        }

        #endregion
    }
}
