using System;
using System.Data;
using System.Linq;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.Common {

    // Members of the configuration DataSet that the management console (024) reads.
    public partial class PRDM2Config {

        public partial class OrganizationalUnitDataTable {
            /// <summary>Adds a unit with no parent (ParentId null).</summary>
            public OrganizationalUnitRow AddOrganizationalUnitRow(int Id, string Name, byte[] AuthorPINLinkingList) {
                var row = NewOrganizationalUnitRow();
                row.Id = Id;
                row.Name = Name;
                row["AuthorPINLinkingList"] = (object)AuthorPINLinkingList ?? DBNull.Value;
                Rows.Add(row);
                return row;
            }
        }

        public partial class OrganizationalUnit_AuthorPINLinkingDataTable {
            /// <summary>The line of a unit with this PIN (a PIN is linked once per unit); null when there is none.</summary>
            public OrganizationalUnit_AuthorPINLinkingRow FindByOrganizationalUnitIdPIN(int OrganizationalUnitId, string PIN) {
                return this.FirstOrDefault(row => row.RowState != DataRowState.Deleted
                    && !row.IsOrganizationalUnitIdNull() && row.OrganizationalUnitId == OrganizationalUnitId && row.PIN == PIN);
            }
        }

        public partial class ConfigurationRow {
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public bool IsCommentNull() => IsNull("Comment");
            public void SetCommentNull() => this["Comment"] = DBNull.Value;
            public string ADUser { get => Get<string>("ADUser"); set => this["ADUser"] = value; }
            public bool IsADUserNull() => IsNull("ADUser");

            /// <summary>The device type's name (from the LFH).</summary>
            public string DeviceTypeName => DeviceInfo.GetDeviceTypeName(LFH);

            /// <summary>Selected in the console's tree (not a column: the tree's state only).</summary>
            public bool IsSelected { get; set; }

            /// <summary>The updater's last result as shown in the list: empty until a device reported one.</summary>
            public string UpdateStatusDisplay {
                get {
                    if (IsUpdateStatusNull())
                        return string.Empty;
                    switch ((Device.UpdateStatus)UpdateStatus) {
                        case Device.UpdateStatus.Successful: return Res.ManagementConsole_ConfigurationPage_UpdateStatusSuccessful;
                        case Device.UpdateStatus.Failed: return Res.ManagementConsole_ConfigurationPage_UpdateStatusFailed;
                        default: return string.Empty;
                    }
                }
            }

            /// <summary>
            /// For a group configuration (no serial, no login): the devices of its unit and device type.
            /// </summary>
            public DataView View {
                get {
                    var unit = IsOrganizationalUnitIdNull() ? "OrganizationalUnitId IS NULL" : "OrganizationalUnitId = " + OrganizationalUnitId;
                    return new DataView(Table, "(Serial IS NOT NULL OR Login IS NOT NULL) AND " + unit + " AND LFH = " + LFH, "Login, Serial", DataViewRowState.CurrentRows);
                }
            }

            /// <summary>The row of the device type's settings table that belongs to this configuration.</summary>
            public DataRow GetDeviceConfigurationRow() {
                return GetParentRow("FK_Configuration_" + PRDM2Config.GetDeviceConfigurationTableName(LFH));
            }
        }

        public partial class TemplateRow {
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public bool IsCommentNull() => IsNull("Comment");
            public void SetCommentNull() => this["Comment"] = DBNull.Value;

            /// <summary>The row of the device type's settings table that holds the template's values.</summary>
            public DataRow GetDeviceConfigurationRow() {
                return GetParentRow("FK_Template_" + PRDM2Config.GetDeviceConfigurationTableName(LFH));
            }
        }

        public partial class DPM4Configuration_LastKnownValueRow {
            public string PIN { get => Get<string>("PIN"); set => this["PIN"] = value; }
            public string EncryptionPassword { get => Get<string>("EncryptionPassword"); set => this["EncryptionPassword"] = value; }
        }

        public partial class WLANRow {
            public void SetWEPPasswordNull() => this["WEPPasswordText"] = DBNull.Value;
            public void SetWPAPasswordNull() => this["WPAPasswordText"] = DBNull.Value;
        }

        public partial class FirmwareWithFileRow {
            /// <summary>When the file was stored; DateTime.MinValue when the server sent none.</summary>
            public DateTime LastChangeTime => IsNull("LastChangeTime") ? DateTime.MinValue : (DateTime)this["LastChangeTime"];
        }
    }
}
