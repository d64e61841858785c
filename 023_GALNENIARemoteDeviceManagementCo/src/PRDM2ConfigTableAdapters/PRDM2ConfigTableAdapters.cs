// The TableAdapters of the PRDM2Config DataSet: each reads and writes one table of the SQL Server database (see
// PRDM2TableAdapter), with the queries the server and web service run.
namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    using System.Data;
    using System.Data.SqlClient;

    public partial class SystemInfoTableAdapter : PRDM2TableAdapter<PRDM2Config.SystemInfoDataTable> {
        public SystemInfoTableAdapter() : base("PRDM2_SystemInfo", null) {
        }
    }

    public partial class OrganizationalUnitTableAdapter : PRDM2TableAdapter<PRDM2Config.OrganizationalUnitDataTable> {
        public OrganizationalUnitTableAdapter() : base("PRDM2_OrganizationalUnit", null) {
        }
    }

    public partial class OrganizationalUnit_AuthorPINLinkingTableAdapter : PRDM2TableAdapter<PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable> {
        public OrganizationalUnit_AuthorPINLinkingTableAdapter() : base("PRDM2_OrganizationalUnit_AuthorPINLinking", null) {
        }
    }

    public partial class ConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.ConfigurationDataTable> {
        public ConfigurationTableAdapter() : base("PRDM2_Configuration", null) {
        }
    }

    public partial class ConfigurationDisplayListTableAdapter : PRDM2TableAdapter<PRDM2Config.ConfigurationDisplayListDataTable> {
        public ConfigurationDisplayListTableAdapter() : base("PRDM2_ConfigurationDisplayList", null) {
        }
    }

    public partial class TemplateTableAdapter : PRDM2TableAdapter<PRDM2Config.TemplateDataTable> {
        public TemplateTableAdapter() : base("PRDM2_Template", null) {
        }
    }

    public partial class DPMConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.DPMConfigurationDataTable> {
        public DPMConfigurationTableAdapter() : base("PRDM2_DPMConfiguration", null) {
        }
    }

    public partial class DPMConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.DPMConfiguration_LastKnownValueDataTable> {
        public DPMConfiguration_LastKnownValueTableAdapter() : base("PRDM2_DPMConfiguration_LastKnownValue", null) {
        }
    }

    public partial class DPM4ConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.DPM4ConfigurationDataTable> {
        public DPM4ConfigurationTableAdapter() : base("PRDM2_DPM4Configuration", null) {
        }
    }

    public partial class DPM4Configuration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.DPM4Configuration_LastKnownValueDataTable> {
        public DPM4Configuration_LastKnownValueTableAdapter() : base("PRDM2_DPM4Configuration_LastKnownValue", null) {
        }
    }

    public partial class SpeechMikeConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechMikeConfigurationDataTable> {
        public SpeechMikeConfigurationTableAdapter() : base("PRDM2_SpeechMikeConfiguration", null) {
        }
    }

    public partial class SpeechMikeConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechMikeConfiguration_LastKnownValueDataTable> {
        public SpeechMikeConfiguration_LastKnownValueTableAdapter() : base("PRDM2_SpeechMikeConfiguration_LastKnownValue", null) {
        }
    }

    public partial class FootControlConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.FootControlConfigurationDataTable> {
        public FootControlConfigurationTableAdapter() : base("PRDM2_FootControlConfiguration", null) {
        }
    }

    public partial class FootControlConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.FootControlConfiguration_LastKnownValueDataTable> {
        public FootControlConfiguration_LastKnownValueTableAdapter() : base("PRDM2_FootControlConfiguration_LastKnownValue", null) {
        }
    }

    public partial class SpeechAirPDRConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationDataTable> {
        public SpeechAirPDRConfigurationTableAdapter() : base("PRDM2_SpeechAirPDRConfiguration", null) {
        }
    }

    public partial class SpeechAirPDRConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfiguration_LastKnownValueDataTable> {
        public SpeechAirPDRConfiguration_LastKnownValueTableAdapter() : base("PRDM2_SpeechAirPDRConfiguration_LastKnownValue", null) {
        }
    }

    public partial class SpeechAirPDRConfigurationWLANTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationWLANDataTable> {
        public SpeechAirPDRConfigurationWLANTableAdapter() : base("PRDM2_SpeechAirPDRConfigurationWLAN", null) {
        }
    }

    public partial class SpeechAirPDRConfigurationInstallAppTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationInstallAppDataTable> {
        public SpeechAirPDRConfigurationInstallAppTableAdapter() : base("PRDM2_SpeechAirPDRConfigurationInstallApp", null) {
        }
    }

    public partial class SpeechAirPDRConfigurationUninstallAppTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationUninstallAppDataTable> {
        public SpeechAirPDRConfigurationUninstallAppTableAdapter() : base("PRDM2_SpeechAirPDRConfigurationUninstallApp", null) {
        }
    }

    public partial class WLANTableAdapter : PRDM2TableAdapter<PRDM2Config.WLANDataTable> {
        public WLANTableAdapter() : base("PRDM2_WLAN", null) {
        }
    }

    public partial class FileTableAdapter : PRDM2TableAdapter<PRDM2Config.FileDataTable> {
        public FileTableAdapter() : base("PRDM2_File", null) {
        }
    }

    public partial class ImageTableAdapter : PRDM2TableAdapter<PRDM2Config.ImageDataTable> {
        public ImageTableAdapter() : base("PRDM2_Image", null) {
        }
    }

    public partial class ImageWithFileTableAdapter : PRDM2TableAdapter<PRDM2Config.ImageWithFileDataTable> {
        public ImageWithFileTableAdapter() : base("PRDM2_ImageWithFile", @"SELECT i.[Id], i.[Type], i.[FileId], i.[Name], f.[OriginalName], f.[Size], f.[Hash] FROM [PRDM2_Image] i JOIN [PRDM2_File] f ON f.[Id] = i.[FileId]") {
        }
    }

    public partial class BitmapTableAdapter : PRDM2TableAdapter<PRDM2Config.BitmapDataTable> {
        public BitmapTableAdapter() : base("PRDM2_Bitmap", null) {
        }
    }

    public partial class FirmwareTableAdapter : PRDM2TableAdapter<PRDM2Config.FirmwareDataTable> {
        public FirmwareTableAdapter() : base("PRDM2_Firmware", null) {
        }
    }

    public partial class FirmwareWithFileTableAdapter : PRDM2TableAdapter<PRDM2Config.FirmwareWithFileDataTable> {
        public FirmwareWithFileTableAdapter() : base("PRDM2_FirmwareWithFile", @"SELECT w.[Id], w.[Type], w.[Version], w.[FileId], f.[OriginalName], f.[Size], f.[Hash] FROM [PRDM2_Firmware] w JOIN [PRDM2_File] f ON f.[Id] = w.[FileId]") {
        }
    }

    public partial class FirmwareFileTableAdapter : PRDM2TableAdapter<PRDM2Config.FirmwareFileDataTable> {
        public FirmwareFileTableAdapter() : base("PRDM2_FirmwareFile", null) {
        }
    }

    public partial class AndroidAppTableAdapter : PRDM2TableAdapter<PRDM2Config.AndroidAppDataTable> {
        public AndroidAppTableAdapter() : base("PRDM2_AndroidApp", null) {
        }
    }

    public partial class AndroidAppWithFileTableAdapter : PRDM2TableAdapter<PRDM2Config.AndroidAppWithFileDataTable> {
        public AndroidAppWithFileTableAdapter() : base("PRDM2_AndroidAppWithFile", @"SELECT a.[Id], a.[Type], a.[PackageName], a.[VersionCode], a.[VersionName], a.[DisplayName], a.[FileId], f.[OriginalName], f.[Size], f.[Hash] FROM [PRDM2_AndroidApp] a LEFT JOIN [PRDM2_File] f ON f.[Id] = a.[FileId]") {
        }
    }
}
