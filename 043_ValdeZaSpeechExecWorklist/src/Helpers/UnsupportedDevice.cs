/*
 * Describes one unsupported device found during device classification and turns it into one line
 * of the warning text.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    class UnsupportedDevice
    {
        #region Public properties

        public UnsupportedDeviceType DeviceType { get; private set; }

        public int LFHNumber { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Used when a device is found without an LFH number; the 0 keeps ToString from printing a
        /// number.
        /// </summary>
        public UnsupportedDevice(UnsupportedDeviceType deviceType)
        {
            DeviceType = deviceType;
            LFHNumber = 0;
        }

        public UnsupportedDevice(UnsupportedDeviceType deviceType, int lfhNumber)
        {
            DeviceType = deviceType;
            LFHNumber = lfhNumber;
        }

        /// <summary>
        /// Builds a line that starts with a dash and ends with a newline, so entries can be joined
        /// directly. For example, DPM3 with 9500 gives "- Pocket Memo (9500)" followed by a
        /// newline. Any type other than VECFootControl and DPM3 gets the SpeechMike name.
        /// </summary>
        public override string ToString()
        {
            string deviceName = "";
            switch(DeviceType)
            {
                case UnsupportedDeviceType.VECFootControl:                    
                    deviceName = "A non-Zentevik foot control";
                    break;
                case UnsupportedDeviceType.DPM3:
                    deviceName = "Pocket Memo";
                    break;
                default:                    
                    deviceName = "SpeechMike";
                    break;
            }
            string res = "- " + deviceName;
            if (LFHNumber != 0)
                res += " (" + LFHNumber.ToString() + ")";
            res += "\n";

            return res;
        }

        #endregion
    }
}
