/*
 * Actions and item kinds that tag existing database items during AD import.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public enum DatabaseItemAction
    {
        None = 0,
        Delete = 1,
        Update = 2
    }

    public enum DBItemType
    {
        GroupConfiguration,
        DeviceConfiguration,
        OrganizationalUnit,
    }
}
