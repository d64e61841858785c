/*
 * Maps a device, identified by its LFH, to the relative resource URI of its icon. Device and
 * folder icon URIs are exposed as shared static fields.
 */
using System;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    public static class ConfigurationFilterIcons
    {

        public static Uri GetIconPath(int LFH)
        {
            // The LFH is first reduced to a device type, and several types share one icon; for
            // example, DPM3 and DPM4 both return IconDeviceDPM.
            var type = Device.DeviceInfo.GetDeviceType(LFH);
            switch (type)
            {
                case Device.DeviceType.DPM3:
                case Device.DeviceType.DPM4:
                    return ConfigurationFilterIcons.IconDeviceDPM;
                case Device.DeviceType.SpeechMikeII:
                case Device.DeviceType.SpeechMike3:
                case Device.DeviceType.SpeechMikePremium:
                    return ConfigurationFilterIcons.IconDeviceSPM;
                case Device.DeviceType.SpeechMikeAir:
                case Device.DeviceType.SpeechMikePremiumAir:
                    return ConfigurationFilterIcons.IconDeviceSMA;
                case Device.DeviceType.SpeechOne:
                    return ConfigurationFilterIcons.IconDeviceSpeechOne;
                case Device.DeviceType.SpeechAir:
                    return ConfigurationFilterIcons.IconDeviceSA;
                case Device.DeviceType.PDRAndroid:
                    return ConfigurationFilterIcons.IconDevicePDRAndroid;
                case Device.DeviceType.PDRiOS:
                    return ConfigurationFilterIcons.IconDevicePDRiOS;
                default:
                    // Every type not listed above, including FootControl and any unrecognized
                    // type, falls through to this icon.
                    return ConfigurationFilterIcons.IconDeviceFC;
            }
        }

        /// <summary>
        /// These fields are public and writable, so assigning one changes what GetIconPath returns
        /// for every later caller.
        /// </summary>
        public static Uri IconDeviceDPM = new Uri("/;component/Resources/devices_dpm.png", UriKind.Relative);
        public static Uri IconDeviceSPM = new Uri("/;component/Resources/devices_spm.png", UriKind.Relative);
        public static Uri IconDeviceSMA = new Uri("/;component/Resources/devices_sma.png", UriKind.Relative);
        public static Uri IconDeviceSpeechOne = new Uri("/;component/Resources/devices_SpeechOne.png", UriKind.Relative);
        public static Uri IconDeviceFC = new Uri("/;component/Resources/devices_fc.png", UriKind.Relative);
        public static Uri IconDeviceSA = new Uri("/;component/Resources/devices_sa.png", UriKind.Relative);
        public static Uri IconDevicePDRAndroid = new Uri("/;component/Resources/devices_pdr_android.png", UriKind.Relative);
        public static Uri IconDevicePDRiOS = new Uri("/;component/Resources/devices_pdr_iOS.png", UriKind.Relative);

        // Resource paths to other images and icons
        public static Uri IconFolderNew = new Uri("/;component/Resources/folder_new.png", UriKind.Relative);
        public static Uri IconFolderUnassigned = new Uri("/;component/Resources/folder_unassigned.png", UriKind.Relative);
        public static Uri IconFolderOrganizationalUnit = new Uri("/;component/Resources/folder_orgunit.png", UriKind.Relative);
    }
}
