/*
 * String-typed setting item whose Value can be assigned, unlike the base type where assigning
 * Value throws.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    public class StringSettingItem : SettingItemBase
    {
        public StringSettingItem(DSSYSSETT.SETTINGRow row)
            : base(row)
        {
        }

        public StringSettingItem(SettingID id, string sValueAsString, bool bSysOnly, bool bSysOverride, bool bUserLocked)
            : base(id, sValueAsString, bSysOnly, bSysOverride, bUserLocked)
        {
        }

        public override string Value
        {
            get { return base.Value; }
            // Stores the text as given, with no conversion and no check of the lock flags.
            set { m_sValueAsString = value; }
        }

        protected override SettingDataType AcceptedDataType => SettingDataType.STRING;
    }
}
