/*
 * Authenticates a WCF caller from a Base64 token in the TokenHeader message header and limits how
 * many devices one user may use within a rolling window. AuthenticateUser must run first: it
 * parses the token through GetUserAccount, stores the user name, password and device id, builds
 * the settings retriever and validates the credentials. The other members read those fields.
 * FinishedFolderPath and ArchiveFolderPath are resolved lazily from the group definition and
 * cached in lower case. CheckValidityOfConnectedDevice records device use in the session list held
 * by ClientSessionTracker, which is shared across calls.
 */
namespace EMS.Impl.RegionalService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;
    using System.Text;
    using EMS.Impl.Authentication;
    using EMS.Impl.Exceptions;
    using EMS.Impl.Helpers;
    using ValdeZa.SpeechExec.Common.GroupSettings;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Shared;

    public class Defender
    {
        private const string TokenHeader = "TokenHeader";
        /// <summary>
        /// Length of the rolling window, in days, within which a session counts as active.
        /// </summary>
        private const int ClientValidityPeriodInDays = 7;
        /// <summary>
        /// Most distinct devices one user may have active within that window.
        /// </summary>
        private const int TotalNumberOfClientsByOneUser = 5;
        private string _UserName;
        private string _Password;
        private string _SEERoot;
        private EMSSEERootSettingsRetriever _SEERootSettingsRetriever;
        private string _FinishedFolderPath;
        private string _ArchiveFolderPath;
        private string _DeviceId;

        public string FinishedFolderPath
        {
            get
            {
                // Both paths are filled together, so the first access to either one reads both.
                // This needs AuthenticateUser to have run, because ReadUserFolderPaths uses the
                // user name and the settings retriever.
                if (_FinishedFolderPath == null)
                {
                    this.ReadUserFolderPaths();
                }

                return this._FinishedFolderPath;
            }
        }

        public string ArchiveFolderPath
        {
            get
            {
                if (_ArchiveFolderPath == null)
                {
                    this.ReadUserFolderPaths();
                }

                return this._ArchiveFolderPath;
            }
        }

        public string UserName => _UserName;

        public string Password => _Password;

        public virtual void AuthenticateUser()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("Defender", "AuthenticateUser");
            // Token fields are used by position: index 1 is the user name, 2 the password and 5
            // the device id. Fields 0, 3 and 4 are not read here.
            string[] userAccount = GetUserAccount();
            _UserName = new UserNameCleaner().CleanUserName(userAccount[1]);
            _Password = userAccount[2];
            _DeviceId = userAccount[5];
            _SEERoot = ObjectFactory.GetInstance<ConfigurationHelper>(false).SEERoot;
            _SEERootSettingsRetriever = new EMSSEERootSettingsRetriever(_SEERoot, _UserName);
            UserValidator userValidator = new UserValidator(_UserName, _Password);
            // The credentials are checked against the login settings read from the SEE root for
            // this user; a failure surfaces as an exception from ValidateUser.
            userValidator.ValidateUser(this._SEERootSettingsRetriever.GetLoginSettings());
        }

        public void CheckValidityOfConnectedDevice()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("Defender", "CheckValidityOfConnectedDevice");
            DateTime currentTime = DateTime.UtcNow;

            // calculation: UTCNow minus ValidityPeriod (7 days) eg: 17-12-2020 11:34:43.673 (UTCNow) - 7 days (number of days the client must be valid for) = 10-12-2020 11:34:43.673
            DateTime validationIntervalStartTime = currentTime.Subtract(TimeSpan.FromDays(ClientValidityPeriodInDays));

            List<ClientSession> clientSessions = ObjectFactory.GetInstance<ClientSessionTracker>(false).ClientSessions;
            // A session is active when it belongs to this user and its LastWriteTime falls
            // strictly between the window start and now.
            ClientSession[] validUserClients = clientSessions.Where(clientSession => clientSession.UserName == _UserName && validationIntervalStartTime < clientSession.LastWriteTime && clientSession.LastWriteTime < currentTime).ToArray();

            // A device that is not yet active is admitted only while the user has fewer than five
            // active devices. An already active device just has its timestamp refreshed.
            if (!validUserClients.Any(x => x.DeviceIdentifier == _DeviceId))
            {
                if (validUserClients.Length >= TotalNumberOfClientsByOneUser)
                {
                    // The reported wait is the time until the oldest active session leaves the
                    // window. If the oldest was written 5 days ago, 7 minus 5 gives 2 days.
                    TimeSpan remainingValidityDuration = validUserClients.Min(x => x.LastWriteTime).Subtract(validationIntervalStartTime);
                    throw new AccountSuspendedTooManyDevicesException(remainingValidityDuration);
                }

                // A stale session for the same device is reused by updating its time rather than
                // adding a second entry. SingleOrDefault throws if the list already holds two
                // entries for this user and device.
                ClientSession existingClient = clientSessions.SingleOrDefault(x => x.UserName == _UserName && x.DeviceIdentifier == _DeviceId);
                if (existingClient == null)
                {
                    clientSessions.Add(new ClientSession { UserName = _UserName, DeviceIdentifier = _DeviceId, LastWriteTime = currentTime });
                }
                else
                {
                    existingClient.LastWriteTime = currentTime;
                }
            }
            else
            {
                ClientSession clientSession = validUserClients.Single(x => x.DeviceIdentifier == _DeviceId);
                clientSession.LastWriteTime = currentTime;
            }
        }

        internal virtual string GetAuthenticationToken()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("Defender", "GetAuthenticationToken");
            // Reads the header named TokenHeader with an empty namespace from the current WCF
            // message. With no current operation context this throws, and GetUserAccount reports
            // that as AUTH_001.
            var token = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(TokenHeader, string.Empty);
            return token;
        }

        internal virtual string[] GetUserAccount()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("Defender", "GetUserAccount");
            string token = null;
            try
            {
                token = GetAuthenticationToken();
            }
            catch (Exception exception)
            {
                ValdeZa.SpeechExec.Trace.LogErrorC(exception, "GetUserAccount");
                // ThrowAuthenticationHeaderCorruptFault always throws, so no path goes on past a
                // failed step with a null value.
                ThrowAuthenticationHeaderCorruptFault("AUTH_001");
            }

            string decodedToken = null;
            try
            {
                decodedToken = FromBase64(token);
            }
            catch (Exception exception)
            {
                ValdeZa.SpeechExec.Trace.LogErrorC(exception, "GetUserAccount");
                ThrowAuthenticationHeaderCorruptFault("AUTH_002");
            }

            // FromBase64 catches its own errors and returns null, so a null or non-Base64 token
            // ends here as AUTH_003.
            if (decodedToken == null)
            {
                ValdeZa.SpeechExec.Trace.LogErrorC("AUTH_003", null, "GetUserAccount");
                ThrowAuthenticationHeaderCorruptFault("AUTH_003");
            }

            /// the token by default will have a ';' to seperate username and password. If it is not available then throw exception because user clinet needs to be updated with newer version which gos this seperation
            string[] splitted = decodedToken.Split(';');
            // Exactly six ';'-separated fields are required. "a;b;c;d;e;f" passes, with b as the
            // user name and f as the device id, while five or seven fields fail with AUTH_004.
            if (splitted.Length != 6)
            {
                ValdeZa.SpeechExec.Trace.LogErrorC("AUTH_004", null, "GetUserAccount");
                ThrowAuthenticationHeaderCorruptFault("AUTH_004");
            }

            return splitted;
        }

        private void ReadUserFolderPaths()
        {
            string groupDefinitionFilePath = _SEERootSettingsRetriever.GetGroupDefinitionFilePath(_UserName, enWorklistUserRoleEnum.Undefined);
            var paths = ValdeZa.SpeechExec.Common.Utility.SEERootDirHelper.GetUserFolderPaths(_SEERoot, groupDefinitionFilePath, _UserName, enWorklistUserRoleEnum.Author);
            // The cached paths are lower-cased, so anything compared against them must be
            // lower-cased too.
            _FinishedFolderPath = paths.FinishedFolderPath.ToLower();
            _ArchiveFolderPath = paths.ArchiveFolderPath.ToLower();
        }

        private void ThrowAuthenticationHeaderCorruptFault(string faultCode)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("Defender", "ThrowAuthenticationHeaderCorruptFault", "faultCode: {0}", new object[] { faultCode });
            throw new AuthenticationHeaderCorruptException(faultCode);
        }

        private string FromBase64(string s64)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("Defender", "FromBase64");
            try
            {
                byte[] data = Convert.FromBase64String(s64);
                // The bytes are decoded as UTF-8, and any format or decoding error becomes null
                // rather than an exception.
                return Encoding.UTF8.GetString(data);
            }
            catch
            {
                return null;
            }
        }
    }
}
