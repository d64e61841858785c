//------------------------------------------------------------------------------
// The SQL scripts of the RDM database that Database runs: CreateDatabase (the database name is put in with
// string.Format), CreateObjects_PRDM2_V1 (the schema at version 47) and the upgrades from older schema versions.
//------------------------------------------------------------------------------

namespace GALNENIA.RemoteDeviceManagement.Server.Properties {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GALNENIA.RemoteDeviceManagement.Server.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }


        internal static string CreateDatabase {
            get {
                return ResourceManager.GetString("CreateDatabase", Culture);
            }
        }

        internal static string CreateObjects_PRDM2_V1 {
            get {
                return ResourceManager.GetString("CreateObjects_PRDM2_V1", Culture);
            }
        }

        internal static string Upgrade_V1_V2 {
            get {
                return ResourceManager.GetString("Upgrade_V1_V2", Culture);
            }
        }

        internal static string Upgrade_V26_V28 {
            get {
                return ResourceManager.GetString("Upgrade_V26_V28", Culture);
            }
        }

        internal static string Upgrade_V32_V33 {
            get {
                return ResourceManager.GetString("Upgrade_V32_V33", Culture);
            }
        }

        internal static string Upgrade_V33_V35 {
            get {
                return ResourceManager.GetString("Upgrade_V33_V35", Culture);
            }
        }

        internal static string Upgrade_V35_V37 {
            get {
                return ResourceManager.GetString("Upgrade_V35_V37", Culture);
            }
        }

        internal static string Upgrade_V37_V39 {
            get {
                return ResourceManager.GetString("Upgrade_V37_V39", Culture);
            }
        }

        internal static string Upgrade_V39_V41 {
            get {
                return ResourceManager.GetString("Upgrade_V39_V41", Culture);
            }
        }

        internal static string Upgrade_V41_V42 {
            get {
                return ResourceManager.GetString("Upgrade_V41_V42", Culture);
            }
        }

        internal static string Upgrade_V42_V44 {
            get {
                return ResourceManager.GetString("Upgrade_V42_V44", Culture);
            }
        }

        internal static string Upgrade_V44_V45 {
            get {
                return ResourceManager.GetString("Upgrade_V44_V45", Culture);
            }
        }

        internal static string Upgrade_V45_V46 {
            get {
                return ResourceManager.GetString("Upgrade_V45_V46", Culture);
            }
        }

        internal static string Upgrade_V46_V47 {
            get {
                return ResourceManager.GetString("Upgrade_V46_V47", Culture);
            }
        }
    }
}
