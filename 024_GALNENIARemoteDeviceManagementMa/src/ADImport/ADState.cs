/*
 * Change states that AD import assigns to groups, users and devices.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public enum ADState
    {
        None,
        New,
        ChangedUser,
        ChangedOrgUnit
    }
}
