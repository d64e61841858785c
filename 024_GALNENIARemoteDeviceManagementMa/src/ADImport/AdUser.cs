/*
 * Holds one AD user's login name, display name, state and device selector, and lets devices be
 * attached to that user. AddDevice stores a new ADDevice that copies the given device's type and
 * serial, and binds that copy's remove command back to this user. Running that command takes the
 * copy out of ManuallyAddedDevices and then raises DeviceRemoved. AddCopyOfLoginBasedDevice adds
 * through AddDevice only when the device type's LFH is not already listed. LevelToIndentConverter
 * turns a nesting level into a left margin.
 */
using GALNENIA.Common.UI;
using System;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class ADUser : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        private ADState _State;
        public ADState State

        {
            get
            {
                return _State;
            }

            set
            {
                SetValue(ref _State, value);
            }
        }
        #region Public properties

        public string Name { get; set; }

        public string FriendlyName { get; set; }

        public ADUserDeviceSelector DeviceSelector { get; set; } = new ADUserDeviceSelector();

        #endregion Public properties

        #region Public methods

        public void AddDevice(ADDevice device)
        {
            // A fresh instance is stored, so the caller's own device object never enters this
            // user's list.
            ADDevice dev = new ADDevice()
            {
                DeviceType = device.DeviceType,
                Serial = device.Serial
            };

            dev.RemoveDeviceCommand = new RelayCommand<ADDevice>(RemoveDevice);

            DeviceSelector.ManuallyAddedDevices.Add(dev);
        }

        /// <summary>
        /// Returns without adding when either the manual list or the linked database items already
        /// hold the same LFH.
        /// </summary>
        public void AddCopyOfLoginBasedDevice(ADDevice device)
        {
            // if same LFH is already added that must be updated then update that
            if (DeviceSelector.ManuallyAddedDevices.Any(d => d.DeviceType.LFH == device.DeviceType.LFH) || DeviceSelector.LinkedDatabaseItems.Any(d => d.LFH == device.DeviceType.LFH))
                return;
            else
                AddDevice(device);
        }

        /// <summary>
        /// The device leaves the list before DeviceRemoved fires, so handlers already see the
        /// updated collection.
        /// </summary>
        private void RemoveDevice(ADDevice device)
        {
            DeviceSelector.ManuallyAddedDevices.Remove(device);
            DeviceRemoved?.Invoke(device);
        }

        #endregion Public methods
        public event Action<ADDevice> DeviceRemoved;

    }

    public class LevelToIndentConverter : System.Windows.Data.IValueConverter
    {
        private const double c_IndentSize = 19.0;

        public object Convert(object o, Type type,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Level 2 gives a left margin of 2 * 19 = 38; a value that is not a boxed int throws
            // on the cast.
            return new System.Windows.Thickness((int)o * c_IndentSize, 0, 0, 0);
        }

        public object ConvertBack(object o, Type type,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: margins are never turned back into levels.
            throw new NotSupportedException();
        }
    }
}
