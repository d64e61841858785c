/*
 * Turns an embedded XML description of configuration sections and settings into rows for a
 * configuration editor grid, and into value lists for its enum-style settings. The XML is loaded
 * from the assembly's resources on first use and cached, and every query runs against that root.
 * Captions, tooltips and value names come from a resource table under a "ConfigurationEditor."
 * prefix. Which sections, settings and values appear depends on the device LFH given to the
 * constructor, the server settings and the caller's flags. The LFH is held in a static field
 * shared with the static value-list methods, so the most recently constructed instance decides it.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;
using GALNENIA.RemoteDeviceManagement.Common;
using System.Xml.Linq;
using System.Reflection;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.ConfigurationEditor;
using GALNENIA.ConfigurationEditor.Configuration;
using System.Windows.Forms;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor;
using Res = GALNENIA.RemoteDeviceManagement.Common.Res;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    internal class XMLConfigurator
    {
        public XMLConfigurator(int LFH)
        {
            // _LFH is static, so this assignment also changes the LFH seen by other instances and
            // by FillValueList, which takes no LFH parameter.
            _LFH = LFH;
        }

        private static XElement ConfigurationRoot
        {
            get
            {
                // Loaded from the embedded resource on first access and cached in
                // _ConfigurationDocRoot for all later queries.
                if (_ConfigurationDocRoot == null)
                {
                    Assembly thisExe = Assembly.GetAssembly(typeof(XMLConfigurator));
                    _ConfigurationDocRoot = XDocument.Load(thisExe.GetManifestResourceStream("GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.EditorConfiguration.xml")).Root;
                }

                return _ConfigurationDocRoot;
            }
        }


        internal static string QueryConfigurationAttributeValue(string attributeName, string expression, params object[] args)
        {
            // Returns the named attribute of the matching element, or an empty string when the
            // query matches nothing.
            var result = ConfigurationRoot.XPathQuery(expression, args);

            if (result.Any())
            {
                var first = result.SingleOrDefault();

                if(result != null)
                {
                    return first.Attribute(attributeName).Value;
                    
                }
                
                throw new RemoteDeviceManagementInternalException("Multiple results in QueryConfigurationValue");
                
            }

            return string.Empty;
           
        }


        public static string GetString(string id)
        {
            // Keys are looked up under a "ConfigurationEditor." prefix; a missing key yields a
            // visible placeholder instead of null, e.g. id "Section.Audio" with no entry returns
            // "##Section.Audio##".
            string result = Res.ResourceManager.GetString("ConfigurationEditor."+id);

            if (result == null)
            {
                result = String.Format("##{0}##", id);
            }

            return result; 
        }


        private string GetSettingCaption(XElement currentSetting, string propertyName, int _LFH)
        {
            string actualPropertyName;

            // A MapBarcode variant shares the caption of its base property: "FooMapBarcode" loses
            // its last 10 characters and becomes "Foo".
            if (propertyName.EndsWith("MapBarcode"))
            {
                // cut off "MapBarcode"
                actualPropertyName = propertyName.Substring(0, propertyName.Length - 10);
            }
            else
            {
                actualPropertyName = propertyName;
            }
                

            // Only the presence of the attribute counts, not its value; with LFH 12 the key
            // becomes "Foo.12", looked up as "ConfigurationEditor.Foo.12". The _LFH parameter here
            // hides the static field of the same name.
            if(currentSetting.Attribute("captionDependsOnLFH") != null)
            {
                return GetString(String.Format("{0}.{1}", actualPropertyName, _LFH));
            }
            else
            {
                return GetString(actualPropertyName);
            }
        }
        
        /// <summary>
        /// Clears valueList before filling it; an empty valueFilterList keeps every value that is
        /// not excluded for the current LFH.
        /// </summary>
        public static void FillValueList(NameIdList valueList, string sectionId, string propertyName, string propertyType, string enumId, object[] valueFilterList)
        {
            Internal_FillValueList(valueList, true, sectionId, propertyName, propertyType, enumId, valueFilterList);
        }

        private static void Internal_FillValueList(NameIdList valueList, bool clearList, string sectionId, string propertyName, string propertyType, string enumId, object[] valueFilterList)
        {
            Trace.LogEnter("ConfigurationEditorControl", "Internal_FillValueList", "clearList={1}, propertyName={0}", propertyName, clearList);


            // A null list is ignored after the trace entry, so a caller without a target list gets
            // no error.
            if (valueList == null)
            {
                return;
            }
            

            if (clearList)
            {
                valueList.Clear();
            }

            // Single requires exactly one matching Setting for the section and property; none or
            // several throw InvalidOperationException.
            var setting = ConfigurationRoot.XPathQuery("Sections/Section[@id='{0}']/Setting[@propertyName='{1}']", sectionId, propertyName).Single();


            bool isCustomListValue = propertyType == "enum:custom";

            // list value from <Setting> element?
            var vals = setting.XPathQuery("Value");
            // Values listed under the Setting take precedence; only enum:custom settings without
            // their own values fall back to the shared Enum definition named by enumId.
            if (!vals.Any() && isCustomListValue)
            {
                // default: search in Enums definition
                vals = ConfigurationRoot.XPathQuery("Enums/Enum[@id='{0}']/Value", enumId);
            }

            
            foreach (XElement val in vals)
            {
                string dataValue = val.SafeAttributeValue("value", "");


                // Uses the static _LFH set by the latest constructor, since this static method
                // receives no LFH.
                if (!val.XPathQuery("Exclude/Device[@LFH='{0}']", _LFH).Any())
                {
                    object typeConvertedValue;
                    // The raw value string is parsed per type; a missing value attribute yields an
                    // empty string, which Convert.ToInt32 and Convert.ToBoolean reject with
                    // FormatException. An unknown type throws only once a non-excluded value is
                    // reached.
                    switch (propertyType)
                    {
                        case "enum:int32":
                        case "enum:custom":
                            typeConvertedValue = Convert.ToInt32(dataValue);
                            break;

                        case "enum:bool":
                            typeConvertedValue = Convert.ToBoolean(dataValue);
                            break;

                        default:
                            throw new Common.RemoteDeviceManagementInternalException("unknown propertyType");
                    }

                    bool useValue = false;
                    if (valueFilterList.Length > 0)
                    {
                        // Matching calls the filter element's Equals on boxed values, so a filter
                        // entry must be an Int32 or Boolean to match; a long 2 does not match an
                        // int 2.
                        foreach (object filterValue in valueFilterList)
                        {
                            if (filterValue.Equals(typeConvertedValue))
                            {
                                useValue = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        useValue = true;
                    }

                    if (useValue)
                    {
                        // The display-name key joins enumId (for enum:custom) or propertyName with
                        // the raw string, e.g. property "Mode" and value "2" give
                        // GetString("Mode.2"), while the stored id is the converted value.
                        valueList.Add(new NameId(typeConvertedValue, GetString(string.Format("{0}.{1}", isCustomListValue ? enumId : propertyName, dataValue))));
                    }
                }
            }
        }
        
        public ConfigEditList BuildEditorGrid(bool _HideConfigSection, bool _UserConfig)
        {
            // Rows are appended in XML order: one header row per visible section, followed by that
            // section's visible settings.
            ConfigEditList resultList = new ConfigEditList();

            // this method must be called within PRDM client or server!
            DeviceType deviceType = DeviceInfo.GetDeviceType(_LFH);
            PRDM2Config serverSettings = Globals.GetServerSettings(true);

            // Computed once, then used to drop settings marked securitySettings while security
            // settings are off.
            bool securitySettingsEnabled = ConfigurationManager.IsSecuritySettingsEnabled(serverSettings);

            foreach (XElement section in ConfigurationRoot.XPathQuery("Sections/Section"))
            {
                // check the different version section
                var sectionId = section.SafeAttributeValue("id", "");

                DeviceType sectionTargetDeviceCategory = GALNENIA.RemoteDeviceManagement.Common.Device.DeviceInfo.GetDeviceType(_LFH);
                string sectionDeviceCategory = section.SafeAttributeValue("deviceCategory", "");
                // "config" sections apply to every device and the device-specific categories only
                // to matching devices, while SpeechMike2 sections cover four SpeechMike types; a
                // missing or unknown category throws rather than being skipped.
                switch (sectionDeviceCategory)
                {
                    case "DPM3":
                        if (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.Dpm3)
                            continue;
                        break;

                    case "DPM4":
                        if (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.Dpm4)
                            continue;
                        break;
                    case "SpeechMike2":
                        if ((sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.SpeechMike2) &&
                             (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.SpeechMikeAir) &&
                             (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.MiniSpeechMike2_1MFH) &&
                             (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.ExMiniSpeechMike2_1MFH))
                            continue;
                        break;
                    case "SpeechMikeAir":
                        if (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.SpeechMikeAir)
                            continue;
                        break;
                    case "FootControl":
                        if (sectionTargetDeviceCategory != GALNENIA.RemoteDeviceManagement.Common.Device.DeviceType.FootControl)
                            continue;
                        break;

                    case "config":
                        break;
                        
                    default:
                        throw new GALNENIA.RemoteDeviceManagement.Common.RemoteDeviceManagementInternalException("unknown section device category " + sectionDeviceCategory);
                }


                string hideWhenAuthorPINLinkingEnabled = section.SafeAttributeValue("hideWhenAuthorPINLinkingEnabled", "");
                // Convert.ToBoolean throws on text other than true or false in any letter case;
                // SystemInfo.Single() below requires exactly one SystemInfo entry.
                if (string.IsNullOrWhiteSpace(hideWhenAuthorPINLinkingEnabled) == false && Convert.ToBoolean(hideWhenAuthorPINLinkingEnabled))
                {
                    // skip this section if AuthroPIN Master Client Management is enabled
                    if (serverSettings.SystemInfo.Single().AuthorPINLinkingMode == 1)
                    {
                        continue;
                    }
                }

                string hideWhenKeywordListDistributionEnabled = section.SafeAttributeValue("hideWhenKeywordListDistributionEnabled", "");
                if (string.IsNullOrWhiteSpace(hideWhenKeywordListDistributionEnabled) == false && Convert.ToBoolean(hideWhenKeywordListDistributionEnabled))
                {
                    // skip this section if Keyword Distribution is enabled
                    if (serverSettings.SystemInfo.Single().KeywordListDistributionMode == 1)
                    {
                        continue;
                    }
                }

                // sectionId="Configuration" is hidden when HideConfigSection is true
                if (_HideConfigSection && sectionId == "Configuration")
                    continue;

                // excluded for the given device?
                if (section.XPathQuery("Exclude/Device[@LFH='{0}']", _LFH).Any())
                    continue;
                
                // The header row uses the localized section caption for both names, has no
                // SectionId, and gets editor type "None".
                ConfigEditRow sectionRow = new ConfigEditRow();
                sectionRow.SettingName = GetString("Section." + sectionId);
                sectionRow.SettingDisplayName = GetString("Section." + sectionId);
                sectionRow.EditorType = "None";

                resultList.Add(sectionRow);


                foreach (XElement setting in section.XPathQuery("Setting"))
                {
                    string propertyName = setting.SafeAttributeValue("propertyName", "");

                    if (_UserConfig == false)
                    {
                        // some properties are only set for NEW devices
                        if (propertyName == "UserName" || propertyName == "GroupId")
                        {
                            continue;
                        }
                    }

                    // excluded for the given device?
                    if (setting.XPathQuery("Exclude/Device[@LFH='{0}']", _LFH).Any())
                    {
                        continue;
                    }

                    // setting belongs to legacy security, that is disabled right now
                    string securitySettings = setting.SafeAttributeValue("securitySettings", "");
                    // A securitySettings attribute must parse as Boolean; a true value hides the
                    // setting only while security settings are disabled.
                    if(securitySettingsEnabled == false && string.IsNullOrEmpty(securitySettings) == false && Convert.ToBoolean(securitySettings))
                    {
                        continue;
                    }

                    sectionRow = new ConfigEditRow();
                    sectionRow.SectionId = sectionId;

                    
                    //FIRST - Get the setting name(whole names in DPM4 and SpeechMike SDK because this names are not unique, so strip the first 3 or 5 letters)
                    switch (deviceType)
                    {
                        // The trim follows the target device type, not the section category, so it
                        // also applies to settings in "config" sections; a propertyName shorter
                        // than the cut makes Remove throw ArgumentOutOfRangeException. Example: on
                        // a Dpm4 device "abcdeVolume" becomes "Volume", while the caption is still
                        // looked up from the untrimmed name.
                        case DeviceType.Dpm4:
                            sectionRow.SettingName = propertyName.Remove(0, 5);
                            break;

                        case DeviceType.FootControl:
                        case DeviceType.SpeechMike2:
                        case DeviceType.SpeechMikeAir:
                        case DeviceType.MiniSpeechMike2_1MFH:
                        case DeviceType.ExMiniSpeechMike2_1MFH:
                            sectionRow.SettingName = propertyName.Remove(0, 3);
                            break;

                        default:
                            sectionRow.SettingName = propertyName;
                            break;
                    }

                    //SECOND - Get the caption (Res)
                    sectionRow.SettingDisplayName = GetSettingCaption(setting, propertyName, _LFH);

                    //THIRD - Get the type of Editor (int32, string, ..)
                    sectionRow.Type = setting.SafeAttributeValue("propertyType", "");
                    sectionRow.EnumId = setting.SafeAttributeValue("enumId", "");

                    var settingTooltip = setting.SafeAttributeValue("tooltip", "");
                    // The tooltip attribute holds a resource id, not text; it is resolved through
                    // GetString, so a missing id shows as "##id##".
                    if (string.IsNullOrEmpty(settingTooltip) == false)
                    {
                        sectionRow.TooltipText = GetString(settingTooltip);
                    }

                    resultList.Add(sectionRow);
                }
            }

            // Links PIN and EncryptionPassword as a mandatory pair when both are present;
            // SingleOrDefault throws if either name occurs on more than one row.
            ConfigEditRow pinRow = resultList.SingleOrDefault(r => r.SettingName == "PIN");
            ConfigEditRow encryptionPasswordRow = resultList.SingleOrDefault(r => r.SettingName == "EncryptionPassword");
            if(pinRow != null && encryptionPasswordRow != null)
            {
                pinRow.MandatoryPairRow = encryptionPasswordRow;
                pinRow.MandatoryPairErrorTooltip = GetString("PINAndEncryptionPasswordMandatoryError");

                encryptionPasswordRow.MandatoryPairRow = pinRow;
                encryptionPasswordRow.MandatoryPairErrorTooltip = GetString("PINAndEncryptionPasswordMandatoryError");
            }


            return resultList;
        }

        /// <summary>
        /// Cached XML root shared by all instances; null until ConfigurationRoot is first read.
        /// </summary>
        private static XElement _ConfigurationDocRoot = null;

        /// <summary>
        /// Static, so it is shared by every instance and the static methods, and holds the LFH of
        /// the most recently constructed XMLConfigurator.
        /// </summary>
        private static int _LFH;
    }
}
