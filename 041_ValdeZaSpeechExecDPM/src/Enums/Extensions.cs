using System;
using System.Runtime.InteropServices;
using PIA.DpmCtrlLib;
using GALNENIA.SpeechAir.SDK;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.DPM.Properties;

namespace ValdeZa.SpeechExec.DPM.Enums
{
    /// <summary>
    /// Provides conversions between the configuration enumerations and those of the device control library.
    /// </summary>
    public static class DpmConfigurationEnumItemsExtensions
    {
        /// <summary>
        /// Converts a device microphone directivity.
        /// </summary>
        public static MicrophoneDirectivity ToMicrophoneDirectivity(this dpmMicrophoneDirectivity mode)
        {
            // These conversions are plain casts and depend on both enums sharing numeric values; a
            // value with no matching member passes through unchanged.
            return (MicrophoneDirectivity)mode;
        }

        /// <summary>
        /// Converts a microphone directivity for the device.
        /// </summary>
        public static dpmMicrophoneDirectivity TodpmMicrophoneDirectivity(this MicrophoneDirectivity mode)
        {
            return (dpmMicrophoneDirectivity)mode;
        }

        /// <summary>
        /// Converts a device microphone sensitivity.
        /// </summary>
        public static MicrophoneSensitivity ToMicrophoneSensitivity(this dpmMicrophoneSensitivity mode)
        {
            return (MicrophoneSensitivity)mode;
        }

        /// <summary>
        /// Converts a microphone sensitivity for the device.
        /// </summary>
        public static dpmMicrophoneSensitivity TodpmMicrophoneSensitivity(this MicrophoneSensitivity mode)
        {
            return (dpmMicrophoneSensitivity)mode;
        }

        /// <summary>
        /// Converts a device compression mode into a DPM 4 recording format.
        /// Unsupported modes result in DSS SP.
        /// </summary>
        public static Dpm4RecordingFormat ToDpm4RecordingFormat(this dpmCompressionMode mode)
        {
            // Only the listed formats survive; any other compression value maps to DssSp, so this
            // direction loses information while TodpmCompressionMode does not.
            Dpm4RecordingFormat format = (Dpm4RecordingFormat)mode;
            switch (format)
            {
                case Dpm4RecordingFormat.Mp3Stereo:
                case Dpm4RecordingFormat.PcmStereo:
                case Dpm4RecordingFormat.PcmMono:
                case Dpm4RecordingFormat.DssQp:
                    return format;
                default:
                    return Dpm4RecordingFormat.DssSp;
            }
        }

        /// <summary>
        /// Converts a DPM 4 recording format into a device compression mode.
        /// </summary>
        public static dpmCompressionMode TodpmCompressionMode(this Dpm4RecordingFormat format)
        {
            return (dpmCompressionMode)format;
        }

        /// <summary>
        /// Converts a smart button id for the device.
        /// </summary>
        public static dpmSmartButtons TodpmSmartButtons(this SmartButtonId smartButton)
        {
            return (dpmSmartButtons)smartButton;
        }

        /// <summary>
        /// Converts a device smart button.
        /// </summary>
        public static SmartButtonId ToSmartButtonId(this dpmSmartButtons smartButton)
        {
            return (SmartButtonId)smartButton;
        }

        /// <summary>
        /// Converts a smart button mode into a device recording state.
        /// </summary>
        public static dpmRecordingState TodpmRecordingState(this SmartButtonMode mode)
        {
            return (dpmRecordingState)mode;
        }

        /// <summary>
        /// Converts a device recording state into a smart button mode.
        /// </summary>
        public static SmartButtonMode ToSmartButtonMode(this dpmRecordingState state)
        {
            return (SmartButtonMode)state;
        }

        /// <summary>
        /// Converts a smart button behaviour for the device.
        /// </summary>
        public static dpmSmartButtonConfiguration TodpmSmartButtonConfiguration(this SmartButtonBehaviour behaviour)
        {
            return (dpmSmartButtonConfiguration)behaviour;
        }

        /// <summary>
        /// Converts a device smart button configuration.
        /// </summary>
        public static SmartButtonBehaviour ToSmartButtonBehaviour(this dpmSmartButtonConfiguration config)
        {
            return (SmartButtonBehaviour)config;
        }
    }

    /// <summary>
    /// Provides extension methods for the enDpmDeviceType enumeration.
    /// </summary>
    public static class enDpmDeviceTypeExtensions
    {
        /// <summary>
        /// Determines if both device types belong to the same DPM 4 series.
        /// </summary>
        /// <param name="type">The device type being checked.</param>
        /// <param name="otherType">The device type to compare with.</param>
        /// <returns>true if both devices are of the same DPM 4 series.</returns>
        public static bool IsTheSameDpm4Series(this enDpmDeviceType type, enDpmDeviceType otherType)
        {
            // Settings match within a series: 8000, 8200 and 8500 form one group, 7000 and 7200
            // another, and 6000 stands alone.
            if ((type == enDpmDeviceType.DPM4_8000 || type == enDpmDeviceType.DPM4_8200 || type == enDpmDeviceType.DPM4_8500)
                && (otherType == enDpmDeviceType.DPM4_8000 || otherType == enDpmDeviceType.DPM4_8200 || otherType == enDpmDeviceType.DPM4_8500))
            {
                return true;
            }

            if (type == enDpmDeviceType.DPM4_6000 && otherType == enDpmDeviceType.DPM4_6000)
            {
                return true;
            }

            if ((type == enDpmDeviceType.DPM4_7000 || type == enDpmDeviceType.DPM4_7200)
                && (otherType == enDpmDeviceType.DPM4_7000 || otherType == enDpmDeviceType.DPM4_7200))
            {
                return true;
            }

            // Every non-DPM 4 type, including two equal DPM 3 types, returns false.
            return false;
        }

        /// <summary>
        /// Gets the model number contained in the device type name.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <returns>The model number, or 0 if there is none.</returns>
        public static int ToLfhNumber(this enDpmDeviceType type)
        {
            // The number is read from the enum name after the first underscore, e.g. DPM4_8200
            // gives 8200 and DPM3_9375_SemiPro gives 9375.
            string[] parts = type.ToString().Split('_');
            // A name without an underscore or with a non-numeric part gives 0 through the catch
            // rather than an exception.
            try
            {
                string number = parts[1];
                if (number == string.Empty)
                {
                    return 0;
                }
                return Convert.ToInt32(number);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Determines if a device is DPM 3 or not.
        /// </summary>
        /// <param name="type">The device type being checked.</param>
        /// <returns>true if the device is DPM 3.</returns>
        public static bool IsDpm3(this enDpmDeviceType type)
        {
            return type == enDpmDeviceType.DPM3_9370
                || type == enDpmDeviceType.DPM3_9375_SemiPro
                || type == enDpmDeviceType.DPM3_9380
                || type == enDpmDeviceType.DPM3_9390
                || type == enDpmDeviceType.DPM3_9500
                || type == enDpmDeviceType.DPM3_9520
                || type == enDpmDeviceType.DPM3_955
                || type == enDpmDeviceType.DPM3_9600
                || type == enDpmDeviceType.DPM3_9620;
        }

        /// <summary>
        /// Determines if a device is DPM 4 or not.
        /// </summary>
        /// <param name="type">The device type being checked.</param>
        /// <returns>true if the device is DPM 4.</returns>
        public static bool IsDpm4(this enDpmDeviceType type)
        {
            return type == enDpmDeviceType.DPM4_8000
                || type == enDpmDeviceType.DPM4_8200
                || type == enDpmDeviceType.DPM4_8500
                || type == enDpmDeviceType.DPM4_6000
                || type == enDpmDeviceType.DPM4_7000
                || type == enDpmDeviceType.DPM4_7200;
        }
    }

    /// <summary>
    /// Provides conversions between the wizard enumerations and those of the device libraries.
    /// </summary>
    public static class DpmWizardEnumItemsExtensions
    {
        /// <summary>
        /// Converts a display mode for the device.
        /// </summary>
        public static dpmAppearance TodpmAppearance(this DisplayMode mode)
        {
            return (dpmAppearance)mode;
        }

        /// <summary>
        /// Converts a slide switch mode for the device.
        /// </summary>
        public static dpmFourPosSwitch TodpmFourPosSwitch(this SlideSwitchMode mode)
        {
            return (dpmFourPosSwitch)mode;
        }

        /// <summary>
        /// Converts a main purpose into a device recording profile.
        /// </summary>
        public static dpmRecordingProfile TodpmRecordingProfile(this MainPurposeType type)
        {
            return (dpmRecordingProfile)type;
        }

        /// <summary>
        /// Converts a device recording profile into a main purpose.
        /// </summary>
        public static MainPurposeType ToMainPurposeType(this dpmRecordingProfile type)
        {
            return (MainPurposeType)type;
        }

        /// <summary>
        /// Converts a slide switch mode into a SpeechAir slider configuration.
        /// </summary>
        public static SliderConfiguration ToSliderConfiguration(this SlideSwitchMode mode)
        {
            // Classic and any unlisted mode map to the Classic slider.
            switch (mode)
            {
                case SlideSwitchMode.Zentevik:
                    return SliderConfiguration.Zentevik;
                case SlideSwitchMode.Grundig:
                    return SliderConfiguration.Grundig;
                case SlideSwitchMode.Classic:
                default:
                    return SliderConfiguration.Classic;
            }
        }
    }

    /// <summary>
    /// Provides extensions methods for data transformations within the dpmDeviceType enumeration.
    /// </summary>
    public static class dpmDeviceTypeExtensions
    {
        /// <summary>
        /// Transforms a dpmDeviceType value into it's corresponding LFH number.
        /// </summary>
        /// <param name="type">dpmDeviceType value to be transformed.</param>
        /// <returns>The corresponding LFH number.</returns>
        public static int ToLfhNumber(this dpmDeviceType type)
        {
            // Relies on dpmDeviceType and enDpmDeviceType sharing numeric values, so the enum name
            // used for the number comes from enDpmDeviceType.
            return ((enDpmDeviceType)type).ToLfhNumber();
        }

        /// <summary>
        /// Determines if a device is DPM 4 or not.
        /// </summary>
        /// <param name="type">The device type being checked.</param>
        /// <returns>true if the device is DPM 4.</returns>
        public static bool IsDpm4(this dpmDeviceType type)
        {
            return ((enDpmDeviceType)type).IsDpm4();
        }

        /// <summary>
        /// Determines if a device is DPM 3 or not.
        /// </summary>
        public static bool IsDpm3(this dpmDeviceType type)
        {
            return ((enDpmDeviceType)type).IsDpm3();
        }
    }
}
