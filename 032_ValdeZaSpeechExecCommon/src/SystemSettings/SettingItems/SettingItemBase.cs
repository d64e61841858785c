/*
 * Base for typed setting items. It pairs a definition looked up by ID with the stored string value
 * and three lock flags. Each constructor compares the definition's data type with
 * AcceptedDataType, which derived types override, and throws ExUnsupportedSettingDataType on a
 * mismatch. The base itself accepts only UNSUPPORTED.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    public class SettingItemBase : SettingItemDefinition
    {
        protected string m_sValueAsString;

        protected bool m_bSysOnly;
        protected bool m_bSysOverride;
        protected bool m_bUserLocked;

        public SettingItemBase(DSSYSSETT.SETTINGRow row)
            : this((SettingID) row.ID, row.VALUE, row.SYS_ONLY, row.SYS_OVERRIDE, row.USR_LOCKED)
        {
        }

        public SettingItemBase(SettingID id, string sValueAsString, bool bSysOnly, bool bSysOverride, bool bUserLocked)
            : base(id)
        {
            // The check runs before the fields are assigned. It calls the virtual
            // AcceptedDataType, so the derived override decides even though the derived
            // constructor has not run yet.
            typeValidatorEx();
            m_sValueAsString = sValueAsString;
            m_bSysOnly = bSysOnly;
            m_bSysOverride = bSysOverride;
            m_bUserLocked = bUserLocked;
        }

        public virtual string Value
        {
            get { return m_sValueAsString; }
            // Assigning fails on this base type. StringSettingItem overrides the setter, and
            // IntSettingItem changes its value through IntValue.
            set { throw new System.ApplicationException("Setting the Value property is prohibited through base class!"); }
        }

        public bool SysOnly
        {
            get { return m_bSysOnly; }
        }

        public bool SysOverride
        {
            get { return m_bSysOverride; }
        }

        public bool UserLocked
        {
            get { return m_bUserLocked; }
        }

        public bool Locked
        {
            // An item counts as locked when either the system override or the user lock is set;
            // SysOnly does not count.
            get { return SysOverride || UserLocked; }
        }

        protected virtual SettingDataType AcceptedDataType
        {
            get { return SettingDataType.UNSUPPORTED; }
        }

        protected bool typeValidator()
        {
            return (AcceptedDataType == DataType);
        }

        protected void typeValidatorEx()
        {
            if (!typeValidator())
            {
                throw new ExUnsupportedSettingDataType(ID.ID + " " + DataType);
            }
        }

        public void setSysOverride(bool bSysOverride)
        {
            m_bSysOverride = bSysOverride;
        }

        public void setUserLocked(bool bUserLocked)
        {
            m_bUserLocked = bUserLocked;
        }
    }
}
