using System;

using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Common.Constants
{
    /// <summary>
    /// define var type of a corresponding setting value. 
    /// </summary>
    public sealed class SettingDataType
    {
        /// <summary>
        /// possible value of data type
        /// </summary>
        public static readonly SettingDataType UNSUPPORTED = new SettingDataType("unsupported");
        /// <summary>
        /// possible value of data type
        /// </summary>
        public static readonly SettingDataType STRING = new SettingDataType("str");
        /// <summary>
        /// possible value of data type
        /// </summary>
        public static readonly SettingDataType INT = new SettingDataType("int");
        /// <summary>
        /// possible value of data type
        /// </summary>
        public static readonly SettingDataType BOOL = new SettingDataType("bool");
        /// <summary>
        /// possible value of data type
        /// </summary>
        public static readonly SettingDataType FLOAT = new SettingDataType("float");
        /// <summary>
        /// possible value of data type
        /// </summary>
        public static readonly SettingDataType AUDIO = new SettingDataType("audio");

        private String m_dataTypeToken;

        /// <summary>
        /// This array must stay declared after the static instances above, since static fields
        /// initialise in text order and an earlier declaration would hold nulls. UNSUPPORTED is
        /// left out, so converting its token throws.
        /// </summary>
        private static SettingDataType[] m_arrAllDataTypes = { 
                                                                STRING, 
                                                                INT, 
                                                                BOOL, 
                                                                FLOAT,
                                                                AUDIO 
			                                     };

        /// <summary>
        /// Cast operator
        /// </summary>
        /// <param name="s">a valid representation of a datatype</param>
        /// <returns>corresponding SettingDataType</returns>
        public static implicit operator SettingDataType(String s)
        {
            // The string is upper-cased as the stored tokens are, so "str" and "STR" both convert
            // to STRING. A null string matches nothing and throws.
            foreach (SettingDataType aValidType in m_arrAllDataTypes)
            {
                // Here s is a String, so this calls the (SettingDataType, String) overload and
                // compares tokens, not references.
                if (aValidType == s?.ToUpper())
                {
                    return aValidType;
                }
            }
            // not found? throw exception
            throw new ExUnsupportedSettingDataType("Unsupported setting data type :" + s); 
        }

        /// <summary>
        /// Cast operator
        /// </summary>
        /// <param name="a">a valid SettingDataType</param>
        /// <returns>The datatype as a String (e.g. "AUDIO") </returns>
        public static implicit operator String(SettingDataType a)
        {
            // Returns the upper-cased token, e.g. "STR" for STRING.
            return a.m_dataTypeToken;
        }

        /// <summary>
        /// Comparison operator
        /// </summary>
        public static bool operator ==(SettingDataType a, String b)
        {
            // The left operand must not be null, since its token is read directly.
            return (a.m_dataTypeToken.CompareTo(b) == 0);
        }
        
        /// <summary>
        /// Comparison operator
        /// </summary>
        public static bool operator ==(SettingDataType a, SettingDataType b)
        {
            // Neither operand may be null; both tokens are read directly.
            return (a.m_dataTypeToken.CompareTo(b.m_dataTypeToken) == 0);
        }

        /// <summary>
        /// Comparison operator
        /// </summary>
        public static bool operator !=(SettingDataType a, String b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Comparison operator
        /// </summary>
        public static bool operator !=(SettingDataType a, SettingDataType b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Only this class can create instances of SettingsDataType
        /// </summary>
        /// <param name="sdataTypeToken">construct from a valid string</param>
        internal SettingDataType(String sdataTypeToken)
        {
            Trace.LogEnter("SettingDataType", "SettingDataType", "{0}", sdataTypeToken);
            // The token is stored upper-cased, so every comparison and string conversion sees
            // "STR", "INT", "AUDIO" and so on.
            m_dataTypeToken = sdataTypeToken.ToUpper();
        }

        /// <summary>
        /// Compare based on the datatoken, 
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true iff datatoken are equal</returns>
        public override bool Equals(object obj)
        {
            SettingDataType other = obj as SettingDataType;
            // ReferenceEquals avoids the overloaded == operators, which dereference both sides and
            // would throw on null.
            return !ReferenceEquals(other, null) && m_dataTypeToken.CompareTo(other.m_dataTypeToken) == 0;
        }

        /// <summary>
        /// Get the base class hash code
        /// </summary>
        /// <returns>Base class hash code</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Convert to string
        /// </summary>
        /// <returns>A debug string representation of this object</returns>
        public override string ToString()
        {
            return base.ToString() + " " + m_dataTypeToken;
        }
    }
}
