/*
 * Builds the editor rows for the device's operating-system settings, grouped into collapsible
 * sections, and fills several drop-down lists from the configuration dataset held by
 * ConfigurationManager. The constructor creates the factory-default repository before calling
 * AddSettings, because most rows are built against those defaults. Some rows are added only when
 * security settings are enabled or when LFH equals 2100; otherwise a null element takes their
 * place in that section's array. The uninstall-apps row is kept in a field so
 * UpdateUninstallAppList can later rebuild its drop-down list by merging the dataset's current
 * apps with the apps in the row's last known value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALNENIA.ConfigurationEditor;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.Common.Logger;
using Res = GALNENIA.ConfigurationEditor.Res;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// The editor configuration for OS.
    /// </summary>
    internal class SpeechAirOSEditorConfiguration : SpeechAirSDKEditorConfigurationBase
    {
        /// <summary>
        /// Default values handed to every row built with EditorRowFactory.Create and the true flag.
        /// It is assigned in the constructor before AddSettings runs, so those rows never receive
        /// null here.
        /// </summary>
        SpeechAirSDKDefaultConfigurationRepository _FactoryDefaults;
        /// <summary>
        /// Assigned inside AddSettings, as part of the Apps section array. UpdateUninstallAppList
        /// reads its LastKnownValue and reaches its cell editor through it, so that method must not
        /// run before the constructor has finished.
        /// </summary>
        private EditorRow<UninstallApp[], InstalledAppList> _UninstallAppEditorRow;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpeechAirOSEditorConfiguration" /> class.
        /// </summary>
        /// <param name="LFH">The lfh.</param>
        /// <param name="displayMode">The display mode.</param>
        public SpeechAirOSEditorConfiguration(Int32 LFH, DisplayMode displayMode) : base(LFH, displayMode)
        {
            Trace.LogEnter("SpeechAirOSEditorConfiguration","SpeechAirOSEditorConfiguration");
            // Must come before AddSettings, which passes this repository into most of the rows it
            // creates.
            _FactoryDefaults = new SpeechAirSDKDefaultConfigurationRepository();
            AddSettings();
        }

        /// <summary>
        /// Gets the resource prefix text.
        /// </summary>
        /// <value>
        /// The resource prefix text.
        /// </value>
        protected override string ResourcePrefixText
        {
            // Passed as the first argument to every section and cell editor created in
            // AddSettings.
            get { return "OS"; }
        }

        /// <summary>
        /// Appends eight sections in a fixed order: General, Wireless and Networks, Display, Apps,
        /// Location, Security, Language and System. Rows made with Create plus _FactoryDefaults and
        /// true take their defaults from the repository. Rows made with CreateWithoutLocked, the
        /// wallpaper row and the firmware row (null, false) are built without it. PowerSaving and
        /// DictationMode exist only when LFH is exactly 2100; for any other value those two slots
        /// in the System section are null.
        /// </summary>
        private void AddSettings()
        {
            Trace.LogEnter("SpeechAirOSEditorConfiguration","AddSettings");
            // Read once per construction, so changing the setting later does not add or remove
            // rows in an existing instance. When false, the WLAN list row and the screen-lock
            // mode, PIN and password rows become null elements.
            bool securitySettingsEnabled = ConfigurationManager.IsSecuritySettingsEnabled();

            // Null elements from the conditional rows are passed into each CollapsibleSection
            // unchanged, so the section must tolerate nulls. Inside the arrays, the security-mode,
            // language, time-zone, date-format, refresh-interval and power-saving choices come
            // from enum specs, and text limits are 200, 50 or 16 characters as passed.
            Settings.AddRange(new ISetting[]
            {
                //General Section
                new CollapsibleSection(ResourcePrefixText, "General_Section", new ISetting[]
                {
                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "OS_PRDMServerAddress", 200u, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true)
                        .WithToolTipText(Res.GetString("Settings_PRDMServerAddress_Minimum_Firmware_Version_ToolTip")),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "OS_PRDMServerPollInterval", EnumCellEditor.GetEnumSpec<RefreshInterval>().SetValidator(ValidateInSDK), null),
                        _FactoryDefaults, true)
                        .WithToolTipText(Res.GetString("Settings_PRDMServerAddress_Minimum_Firmware_Version_ToolTip"))
                }),
                //Wireless and Networks section
                new CollapsibleSection(ResourcePrefixText, "WirelessAndNetworks_Section", new ISetting[]
                {
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "WLANEnabled", null, GetWLANEnabledWarningText)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "UserNetworksEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    securitySettingsEnabled ? EditorRowFactory.CreateWithoutLocked<int[], InstalledWLANList>(
                        new WLANCellEditor(ResourcePrefixText, "WLANs", GetWLANs())) : null,
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "BluetoothEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "VPNEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true)
                }),
                //Display section
                new CollapsibleSection(ResourcePrefixText, "Display_Section", new ISetting[]
                {
                    EditorRowFactory.Create<int?, EmptyLastKnownValue>(
                        new NullableIntWithListCellEditor(ResourcePrefixText, "Wallpaper", GetWallpaperIdList(), GetWallpaperDisplayName)),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "AutorotateScreenEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                }),
                //Apps section
                new CollapsibleSection(ResourcePrefixText, "Apps_Section", new ISetting[]
                {
                    _UninstallAppEditorRow = EditorRowFactory.CreateWithoutLocked<UninstallApp[], InstalledAppList>(
                        new UninstallAppsCellEditor(ResourcePrefixText, "UninstallApps", GetUninstallableApps())),
                    EditorRowFactory.CreateWithoutLocked<int[], InstalledAppList>(
                        new InstallAppsCellEditor(ResourcePrefixText, "InstallApps", GetInstallableApps())),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "UninstallAppEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "SmartButtonStartApp", 200u, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                }),
                //Location section
                new CollapsibleSection(ResourcePrefixText, "Location_Section", new ISetting[]
                {
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "LocationAccessEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true)
                }),
                //Security section
                new CollapsibleSection(ResourcePrefixText, "Security_Section", new ISetting[]
                {
                    securitySettingsEnabled ? EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "ScreenLockMode", EnumCellEditor.GetEnumSpec<ScreenLockMode>().SetValidator(ValidateInSDK), null),
                        _FactoryDefaults, true) : null,
                    securitySettingsEnabled ? EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "ScreenLockPIN", 16u, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true) : null,
                    securitySettingsEnabled ? EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "ScreenLockPassword", 16u, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true) : null,
                    EditorRowFactory.Create(new BooleanCellEditor(ResourcePrefixText, "ShowOwnerInfoOnLockscreen", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "OwnerInfo", 50u, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "VisiblePasswordsEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "UnknownSourcesEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "CameraEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true)
                }),
                //Language section
                new CollapsibleSection(ResourcePrefixText, "Language_Section", new ISetting[]
                {
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "Language", EnumCellEditor.GetEnumSpec<Language>().SetValidator(ValidateInSDK), null),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "SpellCheckerEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true)
                }),
                //System section
                new CollapsibleSection(ResourcePrefixText, "System_Section", new ISetting[]
                {
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "AutomaticDateTimeEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new TextCellEditor(ResourcePrefixText, "NTPServerAddress", 200u, null)
                        { HintText = "2.android.pool.ntp.org" }
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "TimeZone", EnumCellEditor.GetEnumSpec<SpeechAirTimeZone>().SetValidator(ValidateInSDK), null),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "Use24HourFormatEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "DateFormat", EnumCellEditor.GetEnumSpec<DateFormat>().SetValidator(ValidateInSDK), null),
                        _FactoryDefaults, true),
                    EditorRowFactory.Create<int?>(
                        new NullableIntWithListCellEditor(ResourcePrefixText, "Firmware", GetFirmwareIdList(), GetFirmwareDisplayName),
                        null, false),
                    EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "DeveloperOptionsEnabled", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true),
                    LFH == 2100 ? EditorRowFactory.Create(
                        new EnumCellEditor(ResourcePrefixText, "PowerSaving", EnumCellEditor.GetEnumSpec<PowerSaving>().SetValidator(ValidateInSDK), null),
                        _FactoryDefaults, true) : null,
                    LFH == 2100 ? EditorRowFactory.Create(
                        new BooleanCellEditor(ResourcePrefixText, "DictationMode", null, null)
                        .SetValidator(ValidateInSDK),
                        _FactoryDefaults, true) : null,
                }),
            });
        }

        /// <summary>
        /// Turns each WLAN row in the dataset into a list item carrying its Id as the value, its
        /// SSID and a localized security-mode label. The Select is deferred, so rows are read when
        /// the editor enumerates the result, not when this method returns.
        /// </summary>
        private IEnumerable<WLANListItem> GetWLANs()
        {
            return ConfigurationManager.ConfigDS.WLAN.Select(
                w =>
                {
                    var wlanListItem = new WLANListItem();
                    wlanListItem.Value = w.Id;
                    wlanListItem.SSID = w.SSID;
                    // The stored integer is cast to SecurityMode and formatted by name into the
                    // resource key. For a member named X the key is
                    // "Settings_OS_WLANNetwork_SecurityMode_X". An integer with no matching member
                    // formats as its number, giving a key ending in digits.
                    wlanListItem.SecurityMode = Res.GetString(string.Format("Settings_OS_WLANNetwork_SecurityMode_{0}", (SecurityMode)w.SecurityMode));
                    return wlanListItem;
                });
        }

        /// <summary>
        /// Offers only application-type apps whose upload is marked completed, in dataset order
        /// with no sorting. Each item carries the app Id as its value plus display name, package
        /// name and version name.
        /// </summary>
        private IEnumerable<InstallAppListItem> GetInstallableApps()
        {
            // IsCompletedNull is tested before Completed is read, so a row with no Completed value
            // is filtered out rather than read.
            return ConfigurationManager.ConfigDS.AndroidAppWithFile
                .Where(app => !app.IsCompletedNull() && app.Completed && app.Type == AndroidAppType.Application)
                .Select(app =>
                {
                    var installAppListItem = new InstallAppListItem();
                    installAppListItem.Value = app.Id;
                    installAppListItem.DisplayName = app.DisplayName;
                    installAppListItem.PackageName = app.PackageName;
                    installAppListItem.VersionName = app.VersionName;
                    return installAppListItem;
                });
        }

        /// <summary>
        /// Offers completed application-type apps plus every base application whatever its
        /// Completed state, sorted by package name. The item value is an UninstallApp holding
        /// package and display name, not the dataset Id.
        /// </summary>
        private IEnumerable<UninstallAppListItem> GetUninstallableApps()
        {
            return ConfigurationManager.ConfigDS.AndroidAppWithFile
                .Where(app => (app.Type == AndroidAppType.Application && !app.IsCompletedNull() && app.Completed) || (app.Type == AndroidAppType.BaseApplication))
                .OrderBy(app => app.PackageName)
                .Select(app =>
                {
                    var uninstallAppListItem = new UninstallAppListItem();
                    uninstallAppListItem.Value = new UninstallApp(app.PackageName, app.DisplayName);
                    return uninstallAppListItem;
                });
        }

        /// <summary>
        /// Updates the Uninstall App List.
        /// </summary>
        internal void UpdateUninstallAppList()
        {
            Trace.LogEnter("SpeechAirOSEditorConfiguration","UpdateUninstallAppList");
            // With no last known value there is nothing to merge, so the drop-down keeps the list
            // built at construction.
            if (_UninstallAppEditorRow.LastKnownValue == null)
            {
                return;
            }
            // Uses the same filter and sort as GetUninstallableApps; the two must stay in step or
            // the list would change after an update.
            var currentlyUninstallableApps = ConfigurationManager.ConfigDS.AndroidAppWithFile
                .Where(app => (app.Type == AndroidAppType.Application && !app.IsCompletedNull() && app.Completed) || (app.Type == AndroidAppType.BaseApplication))
                .OrderBy(app => app.PackageName)
                .Select(app =>  new UninstallApp(app.PackageName, app.DisplayName));

            // Rebuilds each previously reported app as a new UninstallApp from its package and
            // display names, so both sequences hold the same type for Union.
            var earlierUninstallableApps = _UninstallAppEditorRow.LastKnownValue
                .Select(app =>  new UninstallApp(app.PackageName, app.DisplayName));

            // Union yields the current dataset apps first, then the earlier ones. Grouping by
            // package name and taking each group's first element therefore keeps one entry per
            // package, preferring the dataset's display name. Example: dataset has "com.a" named
            // "Alpha 2" and the last known value has "com.a" named "Alpha"; the list gets one
            // item, "Alpha 2". Apps found only in the last known value are kept, and groups are
            // sorted by package name before being set as the drop-down items.
            var allUninstallableApps = currentlyUninstallableApps.Union(earlierUninstallableApps)
                .GroupBy(app => app.PackageName)  //Remove duplicate entries
                .OrderBy(g => g.Key)
                .Select(g =>
                {
                    var uninstallAppListItem = new UninstallAppListItem();
                    uninstallAppListItem.Value = g.First();
                    return uninstallAppListItem;
                });
            (_UninstallAppEditorRow.EditorCell as UninstallAppsCellEditor).SetDropDownItems(allUninstallableApps);
        }

        /// <summary>
        /// Lists ids of completed wallpaper images, sorted by original name ignoring letter case,
        /// so "beach.jpg" sorts before "Forest.png".
        /// </summary>
        private IEnumerable<int> GetWallpaperIdList()
        {
            return ConfigurationManager.ConfigDS.ImageWithFile
                .Where(image => image.Completed && image.Type == ImageType.Wallpaper)
                .OrderBy(image => image.OriginalName.ToLower())
                .Select(image => image.Id);
        }

        /// <summary>
        /// Single throws when no image or more than one image has this id, so the id must come from
        /// the current dataset.
        /// </summary>
        private string GetWallpaperDisplayName(int imageId)
        {
            return ConfigurationManager.ConfigDS.ImageWithFile.Where(image => image.Id == imageId).Select(image => image.OriginalName).Single();
        }

        /// <summary>
        /// Lists ids of completed SpeechAir firmware files, sorted by version as lower-cased text,
        /// not numerically. For example, "10.0" sorts before "9.0" because '1' precedes '9'.
        /// </summary>
        private IEnumerable<int> GetFirmwareIdList()
        {
            return ConfigurationManager.ConfigDS.FirmwareWithFile
                .Where(fw => fw.Completed && fw.Type == Common.Device.FirmwareFileDeviceType.SpeechAir)
                .OrderBy(fw => fw.Version.ToLower())
                .Select(fw => fw.Id);
        }

        /// <summary>
        /// Single throws unless exactly one firmware row has this id.
        /// </summary>
        private string GetFirmwareDisplayName(int firmwareId)
        {
            return ConfigurationManager.ConfigDS.FirmwareWithFile.Where(fw => fw.Id == firmwareId).Select(fw => fw.Version).Single();
        }

        /// <summary>
        /// Supplies the warning for the WLANEnabled row. False yields the resource text for WLAN
        /// being disabled and locked, and true yields null, meaning no warning is shown.
        /// </summary>
        private string GetWLANEnabledWarningText(bool value)
        {
            if (!value)
            {
                return Res.GetString("Editor_Warning_WLANDisabledAndLocked");
            }
            return null;
        }

    }
}
