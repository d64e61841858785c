namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
    /// <summary>
    /// One setting that a device refused during an upload or download: the configuration column,
    /// the message shown to the user and the control's error code.
    /// </summary>
    public class DeviceError
    {
        public DeviceError(string propertyName, string message, int errorCode)
        {
            PropertyName = propertyName;
            Message = message;
            ErrorCode = errorCode;
        }

        public string PropertyName { get; }
        public string Message { get; }
        public int ErrorCode { get; }

        public override string ToString()
        {
            return string.Format("{0}: {1} (0x{2:X8})", PropertyName, Message, ErrorCode);
        }
    }
}
