/*
 * Defines the abstract base for delivery profiles. Each profile carries a trimmed, non-empty Key
 * that identifies it and reports a fixed DeliveryProfileType that DeliverySettings uses for
 * lookups. Profiles are marked for binary serialization, and XmlInclude lets XML serialization of
 * the base type emit SmtpProfile instances.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ValdeZa.SpeechExec;

namespace SpExec.Core.Email.Profiles
{
    /// <summary>
    /// The list of different delivery profile types.
    /// </summary>
    public enum DeliveryProfileType
    {
        /// <summary>
        /// Email Delivery profile type that uses the SMTP protocol.
        /// </summary>
        EmailSmtp = 0
    }

    /// <summary>
    /// This class is the base class for all delivery profiles.
    /// Derived classes should create a runtime stamp profile with settings relavent to that type.
    /// This class can never be instantiated.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(SmtpProfile))]
    public abstract class DeliveryProfile
    {
        /// <summary>
        /// The profile settings unique value.
        /// </summary>
        private string m_sKey;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeliveryProfile()
        {
            Trace.LogEnter("DeliveryProfile", "DeliveryProfile");
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sKey">The key value (mandatory).</param>
        protected DeliveryProfile(string sKey) : this()
        {
            Trace.LogEnter("DeliveryProfile", "DeliveryProfile", "{0}", sKey);
            // Goes through the Key setter, so the key is trimmed and validated at construction.
            Key = sKey;
        }

        /// <summary>
        /// The key name used in the delivery profile element.
        /// </summary>
        public virtual string Key
        {
            get {return m_sKey;}
            set {
                // Trimming before the check means a key of only spaces is rejected too: "  "
                // becomes empty and throws. A null value fails at Trim with
                // NullReferenceException.
                value = value.Trim();
                if (value == "") {
                    throw new ArgumentException("Key cannot be empty string!");
                }

                m_sKey = value;
            }
        }

        /// <summary>
        /// The profile type is read-only because a derived class is specific to one type.
        /// </summary>
        public abstract DeliveryProfileType ProfileType
        {
            // Each derived class returns one constant, so a profile's type never changes after
            // creation.
            get;
        }

        public override string ToString()
        {
            return Key.ToString();
        }

        /// <summary>
        /// Serializes this profile using BinaryFormatter.
        /// </summary>
        /// <returns></returns>
        public byte[] ToByteArray()
        {
            Trace.LogEnter("DeliveryProfile", "ToByteArray");
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();

            // The formatter records the runtime type, so an SmtpProfile serializes with all its
            // fields, including the base Key.
            formatter.Serialize(stream, this);
            stream.Flush();

            return (stream.ToArray());
        }

    }
}
