using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// .NET representation of one configuration setting
    /// contains settings name, overwrite-flag, original and modified values
    /// </summary>
    public class ConfigEditRow : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Given name of the family of settings this setting belongs to.
        /// </summary>
        public string SettingName { get; set; }

        /// <summary>
        /// name of the Section within the xml config file
        /// </summary>
        public string SectionId { get; set; }

        /// <summary>
        /// for easier reading of settings
        /// </summary>
        public string SettingDisplayName { get; set; }

        /// <summary>
        /// type of the setting
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// When null, values are never validated and IsValid keeps its last value.
        /// </summary>
        public string RegexRule { get; set; }

        public bool IsValid
        {
            // Valid only if the regex check and the mandatory-pair check both pass.
            get { return _isValid && _IsMandatoryPairValid; }
            set { SetValue(ref _isValid, value, "IsValid"); }
        }

        public string ErrorToolTip
        {
            get
            {
                if (_IsMandatoryPairValid)
                {
                    return _ErrorToolTip;
                }
                else
                {
                    // A broken mandatory pair takes precedence over the regex error text.
                    return MandatoryPairErrorTooltip;
                }
            }
            set { SetValue(ref _ErrorToolTip, value, "ErrorToolTip"); }
        }

        /// <summary>
        /// for string setting types: maximum lenght of the string
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// original setting
        /// </summary>
        public object LastKnownValue { get; set; }

        /// <summary>
        /// original overwrite
        /// </summary>
        public bool OriginalOverwrite { get; set; }

        /// <summary>
        /// original value
        /// </summary>
        public object OriginalValue { get; set; }

        private bool _Overwrite;
        /// <summary>
        /// overwrite flag
        /// </summary>
        public bool Overwrite
        {
            get { return _Overwrite; }
            set
            {
                // Only a real change updates the modified flags and rechecks the pair.
                if (SetValue(ref _Overwrite, value, "Overwrite"))
                {
                    OverwriteModified = OriginalOverwrite != value;
                    // Any overwrite toggle marks the value as modified, even when toggling back to
                    // the original.
                    ValueModified = true;

                    if (MandatoryPairRow != null)
                    {
                        CheckMandatoryPair();
                        // Both sides are rechecked so each row shows the same pair state.
                        MandatoryPairRow.CheckMandatoryPair();
                    }
                }
            }
        }

        private bool _isValid = true;

        private bool _IsMandatoryPairValid = true;

        private void CheckMandatoryPair()
        {
            var old = _IsMandatoryPairValid;
            // The pair is valid only when both rows have the same overwrite setting, both on or
            // both off.
            _IsMandatoryPairValid = Overwrite == MandatoryPairRow.Overwrite;

            if (old != _IsMandatoryPairValid)
            {
                // cause Update of Binding-Mechanism
                RaisePropertyChangedEvent("IsValid");
                RaisePropertyChangedEvent("ErrorToolTip");
            }
        }

        /// <summary>
        /// default value
        /// </summary>
        public object FactoryDefaultValue { get; set; }

        private object _Value;
        /// <summary>
        /// setting value
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set
            {
                if (SetValue(ref _Value, value, "Value"))
                {
                    ValueModified = true;
                    // Validation runs after the value is stored, since validate reads Value.
                    validate();
                    // DisplayValue is computed from Value, so its change is raised by hand.
                    RaisePropertyChangedEvent("DisplayValue");
                }
            }
        }

        private void validate()
        {
            if (RegexRule == null) { return; }

            // A null value counts as valid.
            if (Value == null)
            {
                IsValid = true;
                return;
            }

            // The cast assumes a string value whenever a regex rule is set; another type throws.
            IsValid = Regex.Match((string)Value, RegexRule).Success;
        }

        private string GetDisplayValueFromValue(object value)
        {
            // Null is shown as "n.a." for every type.
            if (value == null) { return "n.a."; }

            switch (Type)
            {
                case "bool":
                    return !(bool)value ? "No" : "Yes";

                case "enum:bool":
                case "enum:int32":
                case "config:Group":
                case "enum:custom":
                case "enum:firmware":
                case "enum:image_file":
                    switch (SettingName)
                    {
                        case "RecordingMode":
                        case "ProMode":
                            // If the value is not yet in the list, the list is refilled from the
                            // configuration before the lookup below.
                            if (!ItemList.Any(c => c.Id.Equals(value)))
                            {
                                XMLConfigurator.FillValueList(ItemList, SectionId, SettingName, Type, EnumId, new object[0]);
                            }
                            break;
                        case "SleepModeTime":
                        case "OORDisconnectTimeout":
                        case "SwitchOffTime":
                            // Time settings show the first entry whose id is at least the value,
                            // e.g. 45 with entries 30, 60, 120 shows the 60 entry; a value above
                            // all entries shows the raw value.
                            return ItemList.Where(c => (int)c.Id >= (int)value).FirstOrDefault()?.Name ?? value.ToString();
                    }
                    // Single throws unless exactly one list entry has this id.
                    return ItemList.Where(c => c.Id.Equals(value)).Single().Name;

                case "string":
                case "config:Serial":
                case "config:UserName":
                    return (string)value;
                case "spec:KeywordInputOptions":
                    return XMLConfigurator.GetString("KeywordInputOptions.Editor");
                default:
                    return "?";
            }
        }

        /// <summary>
        /// shown as setting value for the user
        /// </summary>
        public string DisplayValue
        {
            get
            {
                // Rows with editor type "None" show no values at all.
                if (EditorType == "None") { return string.Empty; }

                return GetDisplayValueFromValue(Value);
            }
        }

        /// <summary>
        /// for ReadOnly Disply, shown as original setting value for the user
        /// </summary>
        public string LastKnownDisplayValue
        {
            get
            {
                if (EditorType == "None") { return string.Empty; }

                // These settings display the raw stored value rather than a list name.
                if (SettingName == "FirmwareId" || SettingName == "WelcomeScreenImageId")
                {
                    if (LastKnownValue == null)
                    { return "n.a."; }

                    return LastKnownValue.ToString();
                }

                return GetDisplayValueFromValue(LastKnownValue);
            }
        }

        /// <summary>
        /// shown as overwrite setting for the user
        /// </summary>
        public string OverwriteDisplayValue
        {
            get
            {
                if (EditorType == "None") { return string.Empty; }

                // The text comes from a resource key such as "bool.True".
                return XMLConfigurator.GetString("bool." + Overwrite.ToString());
            }
        }

        public string EditorType { get; set; }

        /// <summary>
        /// Liste für nicht-boolsche Einstellungen
        /// </summary>
        public NameIdList ItemList { get; private set; }

        private bool _IsGroupLocked;
        public bool IsGroupLocked
        {
            get { return _IsGroupLocked; }
            set { SetValue(ref _IsGroupLocked, value, "IsGroupLocked"); }
        }

        private bool _OverwriteModified;
        private bool _ValueModified;

        public bool OverwriteModified
        {
            get { return _OverwriteModified; }
            set { SetValue(ref _OverwriteModified, value, "OverwriteModified"); }
        }

        public bool ValueModified
        {
            get { return _ValueModified; }
            set { SetValue(ref _ValueModified, value, "ValueModified"); }
        }

        public override void ClearModified()
        {
            OverwriteModified = false;
            ValueModified = false;
            base.ClearModified();
        }

        public ConfigEditRow()
        {
            SettingName = "newSetting";
            Type = "string";
            // Enum-like settings need a non-null list for GetDisplayValueFromValue.
            ItemList = new NameIdList();
        }

        public override string ToString() => base.ToString() + " SettingName:" + SettingName;

        /// <summary>
        /// id of the enumeration used to fill the value list
        /// </summary>
        public string EnumId { get; set; }

        public string TooltipText { get; set; }

        /// <summary>
        /// if not NULL, MandatoryPair setting
        /// it is allowed to turn some settings on/off (like internet dictionaries or internet WEB service client)
        /// but it is NOT allowed to *only* turn on client or *only* turn on the server. 
        /// They belong to each other like salt and paper.
        /// </summary>
        public ConfigEditRow MandatoryPairRow { get; set; }

        public string MandatoryPairErrorTooltip { get; set; }


        private object _ValueToolTip;
        public object ValueToolTip
        {
            get { return _ValueToolTip; }
            set { SetValue(ref _ValueToolTip, value, "ValueToolTip"); }
        }

        private string _ErrorToolTip;
    }
}
