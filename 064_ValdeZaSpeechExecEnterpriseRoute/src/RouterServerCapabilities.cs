/*
 * Records which optional features a router server supports, worked out once in the constructor
 * from the server's version; the parameterless constructor reports every feature as unsupported.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin
{
    public sealed class RouterServerCapabilities
    {
        public RouterServerCapabilities()
        {
            // IsOfflineLicenseSupported is not set here, so it keeps the bool default of false.
            IsOrOperatorSupported = false;
            IsNotificationRecipientsSupported = false;
            EmailWarningAction_IsBodyTextSelectiveContentConstructionSupported = false;
            MoveAction_IsInheritDestinationFolderPermissionsSupported = false;
        }

        public RouterServerCapabilities(Version serverVersion)
        {
            IsOrOperatorSupported = true;
            // These two need a major version other than 1, or major 1 with minor above 720: 1.720
            // gives false, while 1.721 and 2.0 give true.
            IsNotificationRecipientsSupported = serverVersion.Major != 1 || serverVersion.Minor > 720;
            IsOfflineLicenseSupported = serverVersion.Major != 1 || serverVersion.Minor > 720;
            // BodyText attribute now for selective content construction in Email Warning action.
            bool isBodyTextSelectiveContentConstructionSupported = serverVersion.Major > 108 || (serverVersion.Major == 108 && serverVersion.Minor >= 1);
            // Body-text selection starts at 108.1 and inherited folder permissions start at 108.7,
            // so 108.5 enables only the first. serverVersion must not be null.
            EmailWarningAction_IsBodyTextSelectiveContentConstructionSupported = isBodyTextSelectiveContentConstructionSupported;
            // Inherit destination folder permissions now supported for Move action.
            MoveAction_IsInheritDestinationFolderPermissionsSupported = serverVersion.Major > 108 || (serverVersion.Major == 108 && serverVersion.Minor >= 7);
        }

        public bool IsOrOperatorSupported
        {
            get;
        }

        public bool IsNotificationRecipientsSupported
        {
            get;
        }

        public bool EmailWarningAction_IsBodyTextSelectiveContentConstructionSupported
        {
            get;
        }

        public bool MoveAction_IsInheritDestinationFolderPermissionsSupported
        {
            get;
        }

        public bool IsOfflineLicenseSupported
        {
            get;
            private set;
        }
    }
}
