/*
 * Base for SpeechAir SDK editor configurations, with helpers for subclasses that validate a value
 * through the shared ConfigurationSettingValidator instance and look up display text for an enum
 * value.
 */
using System;
using GALNENIA.ConfigurationEditor;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal abstract class SpeechAirSDKEditorConfigurationBase : RemoteDeviceManagerEditorConfigurationBase
    {
        public SpeechAirSDKEditorConfigurationBase(int LFH, DisplayMode displayMode) : base(LFH, displayMode)
        {
        }

        protected static string ValidateInSDK<DATATYPE>(string propertyId, DATATYPE value)
        {
            return ConfigurationSettingValidator.I.Validate(propertyId, value).ToString();
        }
        protected abstract string ResourcePrefixText{get;}

        protected string GetEnumDisplayText<ENUMTYPE>(Object value)
        {
            // The key is built from Settings, the subclass's ResourcePrefixText, the enum type
            // name and the value's name, so each subclass has its own set of texts.
            return GALNENIA.ConfigurationEditor.Res.GetString("Settings", this.ResourcePrefixText, typeof(ENUMTYPE).Name, value.ToString());
        }
    }
}
