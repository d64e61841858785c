/*
 * Sends plain-text mail through an SMTP server and tests SMTP profiles, using the EASendMail
 * library, and keeps the delivery settings that hold those profiles. The static constructor builds
 * the one instance, which loads the settings from application settings as a Base64 string.
 * ApplyDeliverySettings replaces and saves the settings, and the finalizer saves them again.
 * TestDeliverySettings and SendMail both end in ConnectAndSend: the test only connects and turns
 * any exception into its message, while SendMail builds a message first and lets failures reach
 * its caller. Settings reads and writes lock a shared static object, but sending locks the
 * instance, so it does not wait on a settings save.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Security.Authentication;

using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common.Utility;

using EASendMail;

namespace ValdeZa.SpeechExec.Enterprise.Router.Delivery
{
    public class DeliveryManager
    {
        //////////////////////////////////////////////////////////////////////////
        private static DeliveryManager m_Instance = null;
        /// <summary>
        /// Current delivery settings: LoadSettings fills them at construction,
        /// ApplyDeliverySettings replaces them, and the DeliverySettings property returns them.
        /// </summary>
        private DeliverySettings m_delSettings;
        /// <summary>
        /// Guards loading and saving of the settings. The static constructor creates it before the
        /// instance, because the instance constructor already locks on it.
        /// </summary>
        private static Object m_lockSync; 
        /// <summary>
        /// Passed to SmtpClient.Timeout for every connection, in seconds.
        /// </summary>
        private int m_sendMailTimeout = 30;
        //////////////////////////////////////////////////////////////////////////
        static DeliveryManager()
        {
            // This must run before the next line: the constructor calls LoadSettings, which locks
            // on this object, and locking on null throws.
            m_lockSync = new Object();
            m_Instance = new DeliveryManager();
        }
        //////////////////////////////////////////////////////////////////////////
        private DeliveryManager()
        {
            Trace.LogEnter("DeliveryManager", "DeliveryManager");
            m_delSettings = new DeliverySettings();
            LoadSettings();
        } 
        //////////////////////////////////////////////////////////////////////////
        ~DeliveryManager()
        {
            // When the finalizer runs, the current settings are written back to application
            // settings, in addition to the save that ApplyDeliverySettings does.
            SaveSettings();
        }

        //////////////////////////////////////////////////////////////////////////
        private void LoadSettings()
        {
            Trace.LogEnter("DeliveryManager", "LoadSettings");
            lock(m_lockSync)
            {
                // Migration runs before the read, so FromBase64 parses the stored value as it
                // stands after migration.
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();
                m_delSettings.FromBase64(ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DeliverySettings);
            }
        }
        //////////////////////////////////////////////////////////////////////////
        private void SaveSettings()
        {
            Trace.LogEnter("DeliveryManager", "SaveSettings");
            lock(m_lockSync)
            {
                // The settings are kept as one Base64 string, which LoadSettings reads back with
                // FromBase64.
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DeliverySettings = m_delSettings.ToBase64();
                ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.Save();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // This method makes all the necessary steps to connect and possibly authenticate with the data server.
        private void ConnectAndSend(SmtpProfile profile, SmtpMail mailMessage, bool bConnectOnly)
        {
            // Each call builds a new client and server object, so no connection is kept between
            // calls. The profile's SecureAuthentication value is cast straight to SmtpConnectType,
            // so its numeric values must match that enum. Exceptions from Connect or SendMail are
            // not caught here and reach the caller.
            Trace.LogEnter("DeliveryManager", "ConnectAndSend", "{0}", bConnectOnly);

            // SmtpClient class to communicate with smtp server for connect and send
            SmtpClient client = new SmtpClient();

            client.Timeout = m_sendMailTimeout; // timeout in seconds.

            // Create smtp server object with server and port.
            SmtpServer smtpServer = new SmtpServer(profile.Server, (int)profile.PortNumber);

            // If requested authentication is used user name and password is given to smtp server object.
			smtpServer.AuthType = SmtpAuthType.AuthAuto;
            // The authentication type is always AuthAuto. A user and password are assigned only
            // when the profile asks for authentication.
            if (profile.UseAuthentication)
            {
                smtpServer.User = profile.User;
                smtpServer.Password = profile.Password;
            }

            // If secured connection is requested set server object connect type accordingly.
            smtpServer.ConnectType = (SmtpConnectType)profile.SecureAuthentication;

            // Connect to server. If connection fails an exception is thrown.
            client.Connect(smtpServer);

            // If requested send test mail message to profile sender
            if (!bConnectOnly && (mailMessage != null))
            {
				// Runs only when sending was requested and a message exists. TestDeliverySettings
				// passes null and true; SendMail passes a built message and false.
				client.SendMail(mailMessage);
            }

            // Close connection to the server.
            client.Quit();
        }

        //////////////////////////////////////////////////////////////////////////
        public static DeliveryManager I
        {
            // The static constructor sets this once, so every caller shares the same instance and
            // settings.
            get { return m_Instance; }
        }

        //////////////////////////////////////////////////////////////////////////
        public DeliverySettings DeliverySettings
        {
            get { return m_delSettings; }
        }

        //////////////////////////////////////////////////////////////////////////
        internal void ApplyDeliverySettings(DeliverySettings deliverySettings)
        {
            // The stored settings become what deliverySettings.Clone() returns and are saved at
            // once. SaveSettings takes m_lockSync again, which works because Monitor locks are
            // re-entrant for the thread that holds them.
            Trace.LogEnter("DeliveryManager", "ApplyDeliverySettings");
            lock(m_lockSync)
            {
                // Only one mail profile is supported at the moment
                m_delSettings = deliverySettings.Clone();
                SaveSettings();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        internal string TestDeliverySettings(DeliveryProfile profile)
        {
            // An empty string means the connection worked. It is also returned when the profile is
            // not of type EmailSmtp or is not an SmtpProfile instance. Otherwise the result is the
            // exception message; for example, a server that cannot be reached gives the message of
            // whatever Connect throws.
            Trace.LogEnter("DeliveryManager", "TestDeliverySettings", "{0}", profile);
            string result = "";

            // profile must not be null, because its ProfileType is read before any check.
            if (profile.ProfileType == DeliveryProfileType.EmailSmtp)
            {
                SmtpProfile smtpProfile = profile as SmtpProfile;

                if (smtpProfile != null)
                {
                    try
                    {
                        ConnectAndSend(smtpProfile, null, true); // connect only

                        result = ""; // no error occurred
                    }
                    catch (Exception ex)
                    {
                        result = ex.Message;
                    }
                }
            }

            return result;
        }

        //////////////////////////////////////////////////////////////////////////
        internal void SendMail(SmtpProfile profile, string[] to, string[] cc, string[] bcc, string subject, string body)
        {
            // to, cc and bcc must be non-null arrays, because their Length is read; an empty array
            // adds no recipients. Each address string is wrapped in a MailAddress. The lock lets
            // only one SendMail call at a time run this block on the instance.
            Trace.LogEnter("DeliveryManager", "SendMail", "{0}, {1}", subject, body);
            lock (this)
            {
                // Create e-mail message object
                SmtpMail mailMessage = new SmtpMail("YOUR-EASENDMAIL-LICENSE-KEY");

                // Set sender
                mailMessage.From = new MailAddress(profile.SenderAddress);

                // Set recipient to
                if (to.Length > 0)
                {
                    foreach (string toAddress in to)
                    {
                        mailMessage.To.Add(new MailAddress(toAddress));
                    }
                }

                // Set recipient cc
                if (cc.Length > 0)
                {
                    foreach (string ccAddress in cc)
                    {
                        mailMessage.Cc.Add(new MailAddress(ccAddress));  
                    }
                }

                // Set recipient bcc
                if (bcc.Length > 0)
                {
                    foreach (string bccAddress in bcc)
                    {
                        mailMessage.Bcc.Add(new MailAddress(bccAddress));
                    }
                }

                // Set subject
                mailMessage.Subject = subject;

                // Set plain text body
                mailMessage.TextBody = body;

                try
                {
                    // false tells ConnectAndSend to send after connecting; any failure goes to the
                    // catch below.
                    ConnectAndSend(profile, mailMessage, false); 
                }
                catch (Exception ex)
                {
                    // A COM error with any other code is rethrown as is.
                    // Every non-COM exception is rethrown with its stack trace.
                    if (ex is System.Runtime.InteropServices.COMException)
                    {
                        // check the COM error code
                        if ((ex as System.Runtime.InteropServices.COMException).ErrorCode == -2147220978)
                        {
                            throw new Exception("TODO! error during email sending");
                        }
                        throw;
                    }
                    else
                    {
                        // unhandled exception re-throw
                        throw;
                    }
                }
            }
        }
    }
}
