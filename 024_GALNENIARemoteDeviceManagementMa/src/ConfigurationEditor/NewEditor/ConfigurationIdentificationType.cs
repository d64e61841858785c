/*
 * Ways a configuration is identified: by login, serial, group or template.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal enum ConfigurationIdentificationType
    {
        Login,
        Serial,
        Group,
        Template
    }
}
