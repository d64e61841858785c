/*
 * Pairs a serial string with an LFH integer as plain public fields.
 */
namespace GALNENIA.RemoteDeviceManagement.Common
{
    public class SerialConfigID
    {
        public string Serial;
        public int LFH;
    }
}
