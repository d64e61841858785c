/*
 * SMTP delivery profile: a DeliveryProfile whose ProfileType is always EmailSmtp. It adds plain
 * get/set properties for the server, credentials, sender address, port and authentication options.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery
{
    using System;
    using System.Runtime.InteropServices;


    [Serializable]
    [ComVisible(false)]
    public class SmtpProfile : DeliveryProfile 
    {
        public SmtpProfile() : base()
        {
            Trace.LogEnter("SmtpProfile", "SmtpProfile");
        }

        public SmtpProfile( string sKey) : base( sKey)
        {
            Trace.LogEnter("SmtpProfile", "SmtpProfile", "{0}", sKey);
        }


        /// <summary>
        /// MemberwiseClone makes a shallow copy that includes the inherited key. Every field here
        /// is a string or a value type, so assigning new values on the copy leaves this instance
        /// unchanged.
        /// </summary>
        public SmtpProfile Clone()
        {
            Trace.LogEnter("SmtpProfile", "Clone");
            return (SmtpProfile)this.MemberwiseClone();
        }


        public override DeliveryProfileType ProfileType 
        {
            get { return DeliveryProfileType.EmailSmtp; }
        }


        // Externally settable properties ----------------        

        string m_sServer = "";
        /// <summary>
        /// The string properties start as empty strings, not null, until a caller sets them.
        /// Setters store values unchanged, with no validation.
        /// </summary>
        public string Server 
        {
            set 
            {
                m_sServer = value; 
            }
            get 
            { 
                return m_sServer; 
            }
        }
    
        string m_sUser = "";
        public string User 
        {
            set 
            {
                m_sUser = value; 
            }
            get 
            {
                return m_sUser; 
            }
        }

        string m_sPassword = "";
        public string Password 
        {
            set 
            {
                m_sPassword = value; 
            }
            get 
            {
                return m_sPassword; 
            }
        }


        string m_sSenderAddress = "";
        public string SenderAddress 
        {
            set 
            {
                m_sSenderAddress = value; 
            }
            get 
            {
                return m_sSenderAddress; 
            }
        }


        /// <summary>
        /// Defaults to 0 until set. As a ushort it can only hold 0 to 65535, and no other range
        /// check is made.
        /// </summary>
        ushort m_usPortNumber;
        public ushort PortNumber 
        {
            set 
            {
                m_usPortNumber = value; 
            }
            get 
            {
                return m_usPortNumber;
            }
        }


        /// <summary>
        /// Defaults to false. This class only stores the flag and does not check it against User or
        /// Password.
        /// </summary>
        bool m_bUseAuthentication;
        public bool UseAuthentication 
        {
            set 
            { 
                m_bUseAuthentication = value; 
            }
            get 
            { 
                return m_bUseAuthentication; 
            }
        }


        /// <summary>
        /// Stored as a plain int that defaults to 0; its values are not checked here.
        /// </summary>
        int m_iSecureAuthentication;
        public int SecureAuthentication
        {
            set 
            { 
                m_iSecureAuthentication = value; 
            }
            get 
            { 
                return m_iSecureAuthentication; 
            }
        }
    }
}
