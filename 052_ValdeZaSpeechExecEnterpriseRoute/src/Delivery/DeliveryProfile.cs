/*
 * Abstract base for a named delivery profile. Each subclass reports its kind through ProfileType,
 * and the key is what lookups match and what ToString shows.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery
{
    using System;
    using System.Xml.Serialization;
    using ValdeZa.SpeechExec.Shared.Exceptions;


    /// <summary>
    /// XmlInclude lets XmlSerializer handle an SmtpProfile held in a field or list typed only as
    /// DeliveryProfile.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(SmtpProfile))]
    public abstract class DeliveryProfile
    {
        public DeliveryProfile()
        {
            Trace.LogEnter("DeliveryProfile", "DeliveryProfile");
        }

        protected DeliveryProfile( string sKey) : this()
        {
            Trace.LogEnter("DeliveryProfile", "DeliveryProfile", "{0}", sKey);
            this.Key = sKey;
        }
    
        public abstract DeliveryProfileType ProfileType
        {
            get;
        }


        public override string ToString()
        {
            return Key.ToString();
        }


        private string m_sKey;
        public virtual string Key
        {
            get { return m_sKey; }
            set 
            {
                // Whitespace is trimmed before the check, so "  " is rejected as empty and " a "
                // is stored as "a".
                value = value.Trim();
                if ( value == "")
                {
                    throw new ExArgument( "Key cannot be empty string!");
                }
                m_sKey = value;
            }
        }
    }
}
