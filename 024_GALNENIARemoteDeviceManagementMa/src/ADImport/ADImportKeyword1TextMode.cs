/*
 * Selects which user name text AD import writes into device keyword fields.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public enum ADImportKeyword1TextMode
    {
        FriendlyName = 1,
        LogonName = 2
    }
}
