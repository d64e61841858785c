/*
 * Lists the recording formats a DPM3 device type offers, as display entries pairing a
 * dpmCompressionMode value with a localized name. The five entries are built once as static
 * fields, and the same instances go into every collection returned. Which entries appear, and in
 * which order, depends on the device type. For some models it also depends on the DSS Pro flag,
 * the PCM flag, or connection state and firmware version.
 */
using System;
using System.Collections.Generic;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.Helpers
{
    public class RecordingFormatFactoryHelper
    {
        private static readonly EnumValue StandardPlayEnumValue = new EnumValue((int)dpmCompressionMode.dpmCompressionModeStandardPlay, DPMStrings.RECORDING_FORMAT_STANDARD_PLAY);
        private static readonly EnumValue QualityPlayEnumValue = new EnumValue((int)dpmCompressionMode.dpmCompressionModeQualityPlay, DPMStrings.RECORDING_FORMAT_QUALITY_PLAY);
        private static readonly EnumValue HighQualityEnumValue = new EnumValue((int)dpmCompressionMode.dpmCompressionModeHighQuality, DPMStrings.RECORDING_FORMAT_HIGH_QUALITY);
        private static readonly EnumValue ExtraHighQualityEnumValue = new EnumValue((int)dpmCompressionMode.dpmCompressionModeExtraHighQuality, DPMStrings.RECORDING_FORMAT_EXTRA_HIGH_QUALITY);
        private static readonly EnumValue UncompressedEnumValue = new EnumValue((int)dpmCompressionMode.dpmCompressionModeUncompressed, DPMStrings.RECORDING_FORMAT_UNCOMPRESSED);
        /// <summary>
        /// Keyed by compression mode so each case can pick its entries by mode.
        /// </summary>
        private static readonly Dictionary<dpmCompressionMode, EnumValue> _DpmCompressionEnumValues = new Dictionary<dpmCompressionMode, EnumValue>()
        {
            { dpmCompressionMode.dpmCompressionModeStandardPlay, StandardPlayEnumValue },
            { dpmCompressionMode.dpmCompressionModeQualityPlay, QualityPlayEnumValue },
            { dpmCompressionMode.dpmCompressionModeHighQuality, HighQualityEnumValue },
            { dpmCompressionMode.dpmCompressionModeExtraHighQuality, ExtraHighQualityEnumValue },
            { dpmCompressionMode.dpmCompressionModeUncompressed, UncompressedEnumValue }
        };

        public virtual EnumValueCollection GetRecordingFormats(enDpmDeviceType deviceType, bool dssProModeEnabled, bool pcmEnabled, bool isDpmConnected, double firmwareVersion)
        {
            // Non-DPM3 types are rejected with ArgumentException before the switch is reached.
            if (!Dpm3Helper.IsDpm3Device(deviceType))
            {
                throw new ArgumentException("Invalid device type (device type must be Dpm3).");
            }

            switch (deviceType)
            {
                // Firmware narrows the list only when a device is connected: a connected device
                // with 1.08 gets Standard Play alone, while a disconnected device reporting 1.08
                // still gets Standard and Quality Play. The DSS Pro and PCM flags are not
                // consulted for these models.
                case enDpmDeviceType.DPM3_9370:
                case enDpmDeviceType.DPM3_9500:
                case enDpmDeviceType.DPM3_9520:
                case enDpmDeviceType.DPM3_9380:
                case enDpmDeviceType.DPM3_9390:
                    //Dsspro encoding is disabled for older firmware version (< 1.09), due to an error when enabling dss pro encoding for these particular firmware versions
                    return (isDpmConnected && firmwareVersion < 1.09) ? new EnumValueCollection()
                    {
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeStandardPlay]
                    } :
                    new EnumValueCollection()
                    {
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeStandardPlay],
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeQualityPlay]
                    };
                case enDpmDeviceType.DPM3_9620:
                case enDpmDeviceType.DPM3_9600:
                    // For these two models only dssProModeEnabled matters: true gives Standard and
                    // Quality Play, and false gives Standard Play alone.
                    return (dssProModeEnabled) ? new EnumValueCollection()
                    {
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeStandardPlay],
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeQualityPlay]
                    } :
                    new EnumValueCollection()
                    {
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeStandardPlay]
                    };
                // Entries are added in a fixed order: Standard, Quality, High, Extra High,
                // Uncompressed. Quality appears only under DSS Pro and Uncompressed only with PCM.
                // For example, DSS Pro off and PCM on gives four entries: Standard, High, Extra
                // High and Uncompressed.
                case enDpmDeviceType.DPM3_955:
                    {
                        EnumValueCollection enums = new EnumValueCollection()
                        {
                            _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeStandardPlay]
                        };
                        if (dssProModeEnabled)
                            enums.Add(_DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeQualityPlay]);

                        enums.Add(_DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeHighQuality]);
                        enums.Add(_DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeExtraHighQuality]);

                        if (pcmEnabled)
                        {
                            enums.Add(_DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeUncompressed]);
                        }

                        return enums;
                    }
                // This model always gets the same four formats, whatever the flag, connection or
                // firmware values.
                case enDpmDeviceType.DPM3_9375_SemiPro:
                    return new EnumValueCollection()
                    {
                         _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeStandardPlay],
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeQualityPlay],
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeHighQuality],
                        _DpmCompressionEnumValues[dpmCompressionMode.dpmCompressionModeExtraHighQuality]
                    };
                // A type in the DPM3 list that has no case here lands in this branch and yields
                // null rather than an empty collection.
                default:
                    {
                        return null;
                    }
            }


        }
    }
}
