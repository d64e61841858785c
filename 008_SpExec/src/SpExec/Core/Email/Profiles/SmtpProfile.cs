/*
 * Describes one SMTP server as a serializable delivery profile and does the sending through
 * EASendMail. BeginSend builds an SmtpServer from the profile's Server, PortNumber, credentials
 * and connection type, then connects a new SmtpClient. ConnectAndSend and ConnectAndSendMultiple
 * send on that connection and finish with EndSend, which quits it; on failure they log with the
 * password masked by CleanupExceptionBody and rethrow. The test methods reuse the same connect
 * step, either sending nothing or starting a real send and cancelling it as soon as data begins to
 * flow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using EASendMail;
using ValdeZa.SpeechExec;

namespace SpExec.Core.Email.Profiles
{

    /// <summary>
    /// Use this enumeration to specify SMTP (secure) authentication type. OFF, TLS_IF_AVAILABLE, TSL, SSL
    /// </summary>
    public enum SmtpSecureAuthenticationType
    {
        /// <summary>
        /// Use service without authentication (other than phraselist)
        /// </summary>
        OFF,
        /// <summary>
        /// Use TLS (Transport Layer Security) if server supports it
        /// </summary>
        TLS_IF_AVAILABLE,
        /// <summary>
        /// Use TLS (Transport Layer Security)
        /// This connection type starts on a non-secure port and then switches to a secure connection if the server supports that.
        /// </summary>
        TLS,
        /// <summary>
        /// Use SSL (Secure Socket Layer)
        /// Other products that use this connection type may call it SSL/TLS. This connection type starts on a secure port and remains secure throughout the session.
        /// </summary>
        SSL,
    }

    /// <summary>
    /// SMTP delivery profile class.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class SmtpProfile : DeliveryProfile
    {
        /// <summary>
        /// Both constructors set PortNumber to this value; nothing shown here applies SSL_PORT
        /// automatically.
        /// </summary>
        public static readonly ushort STANDARD_PORT = 25;
        public static readonly ushort SSL_PORT = 465;

        /// <summary>
        /// Profile type read-only property.
        /// </summary>
        public override DeliveryProfileType ProfileType
        {
            get {return DeliveryProfileType.EmailSmtp;}
        }

        /// <summary>
        /// The server name.
        /// </summary>
        public string Server { get; set;}
		
        /// <summary>
        /// User identification to be used for SMTP authentication.
        /// </summary>
        public string User { get; set;}

        /// <summary>
        /// Password to be used for SMTP authentication.
        /// </summary>
        public string Password { get; set;}

        /// <summary>
        /// The sender email address.
        /// </summary>
        public string SenderAddress { get; set;}

        /// <summary>
        /// The Port number used for SMTP delivery.
        /// </summary>
        public ushort PortNumber { get; set;}

        /// <summary>
        /// Specifies whether the connection to the server needs to use authentication or not.
        /// </summary>
        public bool UseAuthentication { get; set;}

        /// <summary>
        /// Specifies whether the connection to SMTP server should use SSL, TLS or authentication is off.
        /// </summary>
        public SmtpSecureAuthenticationType SecureAuthentication { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SmtpProfile()
        {
            Trace.LogEnter("SmtpProfile", "SmtpProfile");
            // Without this assignment PortNumber would start at 0.
            PortNumber = STANDARD_PORT;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sKey">The key value (mandatory).</param>
        public SmtpProfile(string sKey) : base(sKey)
        {
            Trace.LogEnter("SmtpProfile", "SmtpProfile", "{0}", sKey);
            PortNumber = STANDARD_PORT;
        }

        public SmtpProfile Clone()
        {
            Trace.LogEnter("SmtpProfile", "Clone");
            // MemberwiseClone copies field by field. Every property here is a string, number, bool
            // or enum, so the copy can be edited without touching the original.
            return (SmtpProfile) this.MemberwiseClone();
        }

        /// <summary>
        /// Connect to the specified SMTP server.
        /// </summary>
        /// <returns></returns>
        private SmtpClient BeginSend()
        {
            SmtpClient smtpClient = new SmtpClient();

            // Set timeout to 30 s in order to avoid a bug in the EASendMail library failing sending when multiple recipients
            smtpClient.Timeout = 30;

            SmtpServer oServer = new SmtpServer(Server, PortNumber);

            // Login authentication is set on every connection. The user name and password are
            // supplied only when UseAuthentication is true; otherwise they stay unset on the
            // server object.
            oServer.AuthType = SmtpAuthType.AuthLogin;

            // User authentication should use your
            // email address as the user name.
            if (UseAuthentication) {
                oServer.User = User;
                oServer.Password = Password;
            }

            // The cast maps by numeric value (OFF 0, TLS_IF_AVAILABLE 1, TLS 2, SSL 3), so the
            // SmtpSecureAuthenticationType members must keep the order of the matching
            // SmtpConnectType values.
            oServer.ConnectType = (SmtpConnectType) SecureAuthentication;

            // The session opens here, so an unreachable server or rejected credentials surface as
            // exceptions from BeginSend before any mail is sent.
            smtpClient.Connect(oServer);

            return smtpClient;
        }

        /// <summary>
        /// Connect to the specified SMTP server, sends the supplied mail object
        /// and terminates the connection
        /// </summary>
        /// <param name="mail"></param>
        public void ConnectAndSend(SmtpMail mail)
        {
            Trace.LogEnter("SmtpProfile", "ConnectAndSend");

            try {
                SmtpClient smtpClient = this.BeginSend();

                // A null mail skips sending, which turns this method into a plain connect-and-quit
                // check; TestSMTPConnection() relies on that.
                if (mail != null) {
                    smtpClient.SendMail(mail);
                }

                this.EndSend(smtpClient);
            }
            catch (Exception ex) {
                // Only the logged text has the password masked; the exception itself still reaches
                // the caller.
                Trace.LogError(CleanupExceptionBody(ex));
                throw ex;
            }
        }

        /// <summary>
        /// Connect to the specified SMTP server, sends the supplied mail objects
        /// and terminates the connection
        /// </summary>
        /// <param name="mails">The mails to be sent.</param>
        public void ConnectAndSendMultiple(IEnumerable<SmtpMail> mails)
        {
            Trace.LogEnter("SmtpProfile", "ConnectAndSendMultiple");

            try {
                SmtpClient smtpClient = this.BeginSend();
                if (mails != null) {
                    // All mails share one connection. A failure on one mail stops the loop, so
                    // later mails are not sent and the exception reaches the caller.
                    foreach (var mail in mails) {
                        smtpClient.SendMail(mail);
                    }
                }
                this.EndSend(smtpClient);
            }
            catch (Exception ex) {
                Trace.LogError(CleanupExceptionBody(ex));
                throw ex;
            }
        }

        public void TestSMTPConnection()
        {
            ConnectAndSend(null);
        }

        public void TestSMTPConnection(SmtpMail mail)
        {
            SmtpClient _SmtpClientForTesting = null;
            SmtpClient.OnSendingDataStreamEventHandler _SmtpClientForTesting_OnSendingDataStream = null;

            // Local delegate to abort message sending and accept any exception, since we only what to make sure the connection is established
            _SmtpClientForTesting_OnSendingDataStream = delegate(object sender, int sent, int total, ref bool cancel)
            {
                try {
                    _SmtpClientForTesting.OnSendingDataStream -= _SmtpClientForTesting_OnSendingDataStream;
                }
                catch {}
                cancel = true;
            };

            try {
                _SmtpClientForTesting = this.BeginSend();

                _SmtpClientForTesting.OnSendingDataStream += _SmtpClientForTesting_OnSendingDataStream;

                // Cancelling from the handler ends this call with SmtpTerminatedException, which
                // the catch below treats as a successful test.
                _SmtpClientForTesting.SendMail(mail);

                // We should never get here
                _SmtpClientForTesting.Quit();
            }
            catch (Exception ex) {
                string sBody = CleanupExceptionBody(ex);
                // Any other exception means connecting or an earlier SMTP step failed, so it is
                // logged as an error and rethrown. The expected termination is only logged at
                // debug level.
                if (!(ex is SmtpTerminatedException)) {
                    Trace.LogError(sBody);
                    throw ex;
                }
                Trace.LogDebug(sBody);
            }
            finally {
                try {
                    // If BeginSend threw, _SmtpClientForTesting is still null and this line
                    // throws, which the empty catch absorbs. Otherwise it removes the handler in
                    // case it never ran.
                    _SmtpClientForTesting.OnSendingDataStream -= _SmtpClientForTesting_OnSendingDataStream;
                }
                catch {}
            }

        }

        private void EndSend(SmtpClient smtpClient)
        {
            smtpClient.Quit();
        }

        /// <summary>
        /// Cleanup the exception text to remove sensitive data.
        /// </summary>
        /// <param name="ex">The exception to describe.</param>
        /// <returns></returns>
        private string CleanupExceptionBody(Exception ex)
        {
            string sBody = ValdeZa.SpeechExec.Internal.ExceptionManagement.ExceptionManager.ExceptionString(ex);
            if (string.IsNullOrEmpty(Password) || sBody == null) {
                return sBody;
            }
            // Every occurrence of the password is replaced: with Password "abc", "login abc
            // failed" becomes "login ***** failed". An empty password is skipped because
            // String.Replace rejects an empty search string.
            return sBody.Replace(Password, "*****");
        }

        /// <summary>
        /// Deserializes a stream using the BinaryFormatter.
        /// </summary>
        /// <param name="byteArray">The byte array representing the object.</param>
        /// <returns></returns>
        public static SmtpProfile FromByteArray(byte[] byteArray)
        {
            Trace.LogEnter("SmtpProfile", "FromByteArray");
            try {
                BinaryFormatter formatter = new BinaryFormatter();
                MemoryStream stream = new MemoryStream(byteArray);

                // The as operator gives null when the data holds another type, and the catch turns
                // any deserialization error into null too, so callers check for null instead of
                // catching.
                return (formatter.Deserialize(stream) as SmtpProfile);
            }
            catch {
                return (SmtpProfile) null;
            }
        }
    }
}
