/*
 * Holds an integer setting parsed from its stored string, keeping the parsed int and the string
 * form in step. The constructor parses the row's value and falls back to the definition's default
 * when parsing fails. Setting IntValue updates both fields.
 */
using System;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    public class IntSettingItem : SettingItemBase
    {
        protected int m_iValue;

        public IntSettingItem(DSSYSSETT.SETTINGRow row)
            : base(row)
        {
            // Example: a stored value of "abc" with default "5" gives 5. If the default also fails
            // to parse, the result is 0.
            m_iValue = convertValueFromString(m_sValueAsString);
        }

        public int IntValue
        {
            get { return m_iValue; }
            set
            {
                m_iValue = value;
                // Rewrites the string form as well, so Value always matches IntValue after an
                // assignment.
                m_sValueAsString = convertValueToString(value);
            }
        }

        protected override SettingDataType AcceptedDataType => SettingDataType.INT;

        protected string convertValueToString(int iValue)
        {
            return NumberHelper.intToInnerString(iValue);
        }

        protected int convertValueFromString(string sValue)
        {
            bool bOK = false;
            int iRes = -1;
            try
            {
                bOK = TryParseInt(sValue, out iRes);
            }
            catch
            {
                bOK = false;
            }


            if (!bOK)
                iRes = DefaultValueAsInt;

            return iRes;
        }

        protected bool TryParseInt(string sValue, out int intResult)
        {
            // Parsing uses the invariant culture and integer style, so surrounding whitespace and
            // a leading sign are accepted. Thousands separators and values outside the Int32 range
            // fail.
            return int.TryParse(sValue, System.Globalization.NumberStyles.Integer,
                                System.Globalization.NumberFormatInfo.InvariantInfo, out intResult);
        }

        protected int DefaultValueAsInt
        {
            get
            {
                var intResult = -1;
                try
                {
                    // The return value is not checked. On failure TryParse sets intResult to 0, so
                    // this getter returns 0, never the -1 it starts with.
                    TryParseInt(DefaultValueAsString, out intResult);
                }
                catch (Exception ex)
                {
                    Trace.LogWarning(ex.ToString());
                    throw;
                }

                return intResult;
            }
        }
    }
}
