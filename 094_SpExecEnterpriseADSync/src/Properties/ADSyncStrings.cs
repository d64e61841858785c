/*
 * Looks up localized texts through a ResourceManager over this assembly's ADSyncStrings resources.
 * Each property fetches its key on every read, so the text follows the current UI culture.
 */
namespace SpExec.Enterprise.ADSync.Properties
{
    using System.Resources;

    /// <summary>
    /// The texts of the synchronization wizard's buttons and messages.
    /// </summary>
    internal static class ADSyncStrings
    {
        /// <summary>
        /// The base name must match the full name of the embedded resource, or every lookup throws
        /// MissingManifestResourceException. A key that is missing gives null.
        /// </summary>
        private static readonly ResourceManager Manager = new ResourceManager("SpExec.Enterprise.ADSync.Properties.ADSyncStrings", typeof(ADSyncStrings).Assembly);

        internal static string BUTTON_NEXT { get { return Manager.GetString("BUTTON_NEXT"); } }

        internal static string BUTTON_SYNCHRONIZE { get { return Manager.GetString("BUTTON_SYNCHRONIZE"); } }

        internal static string BUTTON_CANCEL { get { return Manager.GetString("BUTTON_CANCEL"); } }

        internal static string BUTTON_CLOSE { get { return Manager.GetString("BUTTON_CLOSE"); } }

        internal static string ERROR_AD_ROOT_INVALID { get { return Manager.GetString("ERROR_AD_ROOT_INVALID"); } }
    }
}
