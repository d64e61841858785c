/*
 * Carries an authentication fault code to clients as a WCF data contract. The internal constructor
 * turns an AuthenticationErrors value into that code.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Reflection;

namespace SELive.SELiveBroker.Service.Faults
{
    [DataContract]
    public class AuthenticationFault
    {
        /// <summary>
        /// Constructs a default instance of the class.
        /// </summary>
        public AuthenticationFault() { }

        internal AuthenticationFault(AuthenticationErrors error) {
            // Looks up the enum member by its name. For a value with no single named member, such
            // as an undefined number, no field is found and AuthenticationFaultCode stays null.
            FieldInfo field = error.GetType().GetField(error.ToString());
            if (field != null)
            {
                DescriptionAttribute[] descriptions = field.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

                // A Description attribute on the member takes precedence; otherwise the member
                // name itself becomes the code.
                AuthenticationFaultCode = descriptions != null && descriptions.Length > 0 ? descriptions[0].Description : error.ToString();
            }
        }

        /// <summary>
        /// Code to distinguish between different authentication problems on the client-side.
        /// </summary>
        [DataMember]
        public string AuthenticationFaultCode { get; set; }
    }
}
