/*
 * Limit and Current are plain integers with no checks between them.
 */
namespace GALNENIA.RemoteDeviceManagement.Common
{
    public class LicenseStatus
    {
        public int Limit { get; set; }

        public int Current { get; set; }
    }
}
