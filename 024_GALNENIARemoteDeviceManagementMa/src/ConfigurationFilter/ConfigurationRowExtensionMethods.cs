/*
 * Extension methods that derive display information from a device configuration row: its
 * classification as group, new, unassigned or assigned, its group and device names, the name of
 * the configuration unit it belongs to, and a semicolon-separated export line.
 * GetConfigurationUnitName builds on GetConfigurationUnitType. Both it and ToCSV look up
 * organizational unit names in the shared ConfigurationManager.ConfigDS data set. Every method
 * first logs its entry through the trace logger.
 */
namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using System.Linq;
    using System.Text;

    using Common;
    using Common.Device;
    using static Common.PRDM2Config;

    using global::GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;

    /// <summary>
    /// Erweiterungsmethoden für <see cref="ConfigurationRow"/> Instanzen.
    /// </summary>
    internal static class ConfigurationRowExtensionMethods
    {
        #region Methods

        /// <summary>
        /// Liefert den Konfigurationstyp des spezifischen <see cref="ConfigurationRow"/>.
        /// </summary>
        /// <param name="configRow">
        /// The config row.
        /// </param>
        /// <returns>
        /// Der Konfigurationstyp (ConfigurationType)
        /// </returns>
        public static ConfigurationType GetConfigurationUnitType(this ConfigurationRow configRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationRowExtensionMethods", "GetConfigurationUnitType");

            // A row with neither serial nor login stands for a device group rather than a device.
            // This check runs first, so such rows are classified as Group whatever their status or
            // unit.
            if (configRow.IsSerialNull() && configRow.IsLoginNull())
            {
                return ConfigurationType.Group;
            }

            // Only device rows reach this point. New status wins over unit membership, so a new
            // device that already has an organizational unit id is still New.
            if (configRow.Status == (int)ConfigurationState.New)
            {
                return ConfigurationType.New;
            }

            // Devices that are not New and carry no unit id count as Unassigned. Every remaining
            // device is Assigned.
            if (configRow.IsOrganizationalUnitIdNull())
            {
                return ConfigurationType.Unassigned;
            }

            return ConfigurationType.Assigned;
        }

        /// <summary>
        /// Liefert den Gruppenname des spezifischen <see cref="ConfigurationRow"/>.
        /// </summary>
        /// <param name="configRow">
        /// The config row.
        /// </param>
        /// <returns>
        /// Der Gruppenname.
        /// </returns>
        public static string GetDeviceGroupName(this ConfigurationRow configRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationRowExtensionMethods", "GetDeviceGroupName");
            // The group name depends only on the LFH, so every row with the same LFH gets the same
            // name.
            return DeviceInfo.GetDeviceTypeNameWithLFH(configRow.LFH);
        }

        /// <summary>
        /// Liefert den Geräte-Namen des spezifischen <see cref="ConfigurationRow"/>.
        /// </summary>
        /// <param name="configRow">
        /// The config row.
        /// </param>
        /// <returns>
        /// Ein Geräte-Name.
        /// </returns>
        public static string GetDeviceName(this ConfigurationRow configRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationRowExtensionMethods", "GetDeviceName");
            // Login is preferred; the serial is used only when login is null.
            return configRow.IsLoginNull() ? configRow.Serial : configRow.Login;
        }

        /// <summary>
        /// Liefert den Namen der Konfigurationseinheit des spezifischen <see cref="ConfigurationRow"/>.
        /// </summary>
        /// <param name="configRow">
        /// The config row.
        /// </param>
        /// <returns>
        /// Den Namen der Konfigurationseinheit.
        /// </returns>
        public static string GetConfigurationUnitName(this ConfigurationRow configRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationRowExtensionMethods", "GetConfigurationUnitName");

            // Group and Assigned rows both fall through to the default branch, so for them the
            // name comes from their organizational unit id.
            var configurationUnitType = configRow.GetConfigurationUnitType();

            switch (configurationUnitType)
            {
                case ConfigurationType.New:
                    return Res.ManagementConsole_ConfigurationPage_NewDevices;

                case ConfigurationType.Unassigned:
                    return Res.ManagementConsole_ConfigurationPage_UnassignedDevices;

                default:
                    // The unit is found by a DataTable select on the row's unit id, and the Name
                    // column of the first match is taken. The call expects the row to have a unit
                    // id that exists in the OrganizationalUnit table.
                    return ConfigurationManager.ConfigDS.OrganizationalUnit.Select(string.Format("Id = {0}", configRow.OrganizationalUnitId))[0]["Name"].ToString();
            }
        }

        /// <summary>
        /// Konvertiert das <see cref="ConfigurationRow"/> in ein CSV-Zeile.
        /// </summary>
        /// <param name="configRow">
        /// The config row.
        /// </param>
        /// <returns>
        /// Die CSV-Zeile.
        /// </returns>
        public static string ToCSV(this ConfigurationRow configRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ConfigurationRowExtensionMethods", "ToCSV");

            // Nine fields are written in a fixed order: device type name, LFH, serial, login,
            // confirmation state, update status, last modified, unit name and comment. Null
            // optional columns become empty strings, so every line has eight delimiters.
            const char COLUMN_DELIMITER = ';';
            var csvLine = new StringBuilder();
            csvLine.Append(configRow.DeviceTypeName);
            csvLine.Append(COLUMN_DELIMITER);
            csvLine.Append(configRow.LFH.ToString());
            csvLine.Append(COLUMN_DELIMITER);
            csvLine.Append(configRow.IsSerialNull() ? string.Empty : configRow.Serial.ToString());
            csvLine.Append(COLUMN_DELIMITER);
            csvLine.Append(configRow.IsLoginNull() ? string.Empty : configRow.Login.ToString());
            csvLine.Append(COLUMN_DELIMITER);
            // Only Confirmed rows get the confirmed label. Every other status, including
            // Unassigned, is written with the New label.
            var confirmationState = configRow.Status == (int)ConfigurationState.Confirmed ?
                Res.ManagementConsole_ConfigurationPage_ConfigStateConfirmed :
                Res.ManagementConsole_ConfigurationPage_ConfigStateNew;
            csvLine.Append(confirmationState);
            csvLine.Append(COLUMN_DELIMITER);
            csvLine.Append(configRow.UpdateStatusDisplay);
            csvLine.Append(COLUMN_DELIMITER);
            csvLine.Append(configRow.LastModified);
            csvLine.Append(COLUMN_DELIMITER);
            // This looks the unit up with LINQ Single over typed rows, so exactly one unit must
            // match the id. A row without a unit id gets an empty column.
            var groupName = configRow.IsOrganizationalUnitIdNull() ? 
                string.Empty : 
                ConfigurationManager.ConfigDS.OrganizationalUnit.Cast<OrganizationalUnitRow>().Single(o => o.Id == configRow.OrganizationalUnitId).Name;
            csvLine.Append(groupName);
            csvLine.Append(COLUMN_DELIMITER);
            var comment = configRow.IsCommentNull() ? string.Empty : configRow.Comment;
            csvLine.Append(comment);

            return csvLine.ToString();
        }
        #endregion
    }
}
