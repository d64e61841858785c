/*
 * Serves the license server's remote entry points: clients request and release license sessions,
 * administrators manage licenses, passwords and settings, and user-based licenses are read and
 * written. Nearly every public method follows one pattern. It traces entry, calls CheckEnabled,
 * checks the admin session where needed and delegates to ServerGlobals.Server. License exceptions
 * are rethrown, and any other exception is logged and wrapped in EnterpriseLicenseException. All
 * state is shared rather than held per instance: the LicenseServerDB dataset, the session manager
 * and Properties.Settings.Default. Request and release paths also write one usage line each
 * through LogLicenseRequestOrRelease, and user-based license reads and writes run under
 * ServerDBLockObj.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using ValdeZa.SpeechExec.Enterprise.LicenseClient;
    using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.LicenseClient.Extensions;
    using ValdeZa.SpeechExec.Enterprise.LicenseServer.Types;
    using SpExec.Core.Email.Profiles;
    using SpExec.Core.Email.Settings;
    using LicensingGlobals = ValdeZa.SpeechExec.Enterprise.LicenseClient.LicensingGlobals;

    /// <summary>
    /// Instances keep no fields of their own. Every operation reads and writes
    /// ServerGlobals.Server, so separate instances see the same sessions, license list and
    /// settings. Deriving from MarshalByRefObject means callers in other application domains hold a
    /// proxy, and the method bodies run on the server side.
    /// </summary>
    public class ServerInterface : MarshalByRefObject, ILicenseServer
    {
        /// Version of interface
        Version ILicenseServer.Version
        {
            get
            {
                // The interface version reported to clients is fixed at 3.1. It is independent of
                // ServerGlobals.Server.Version, which GetClientInfo and GetServerInfo return
                // separately.
                return new Version(3, 1);
            }
        }

        #region Members

        // to log write operations
        internal enum enLicenseActionType
        {
            /// <summary>
            /// The member names are written into the usage log through ToString, so renaming a
            /// member changes the text of the log lines. RequestLicense uses REQ, and both free
            /// paths use REL.
            /// </summary>
            REQ = 0,
            REL = 1,
            SERVREL = 2,
        }

        // Logs license request and release operation
        internal static void LogLicenseRequestOrRelease(string windowsUserName,
                                                        uint licenseId,
                                                        enLicenseActionType actionType,
                                                        bool success)
        {
            // The user argument is written to the log as given. RequestLicense passes the Windows
            // user id here, while FreeSession and AdminFreeSession pass the Windows user name
            // stored in the session row.
            Trace.LogEnter("ServerInterface",
                                       "LogLicenseRequestOrRelease",
                                       "{0}, {1}, {2}",
                                       new object[] {
                                                       windowsUserName,
                                                       licenseId,
                                                       success
                                                   });

            // A license id of zero is what AdminLogin gives its sessions, and it is also the
            // default the free paths use when the session is unknown. Such calls write no usage
            // line at all.
            if (licenseId == 0)
                return;

            // The backslash escapes make the dashes, comma and colons literal, and the three
            // leading asterisks are literal too. Each line therefore starts with
            // ***year-month-day,hour:minute:second in local server time.
            string logStr = System.DateTime.Now.ToString("***yyyy\\-MM\\-dd\\,HH\\:mm\\:ss");
            // Fields are separated by commas with no quoting, so a user name containing a comma
            // shifts the later columns for anything parsing the log.
            logStr += "," + windowsUserName + "," + licenseId.ToString(CultureInfo.InvariantCulture);
            logStr += "," + actionType.ToString();
            logStr += "," + (success ? "OK" : "ERR");

            LicenseServerDS.LicenseListDataTable listDataTable = null;

            try
            {
                // Callers log only after AddSession or FreeSession has returned or thrown. The
                // counts read from the live license list therefore already reflect that request or
                // release.
                listDataTable = ServerGlobals.Server.LicenseServerDB.LicenseList;

                if (listDataTable != null)
                {
                    LicenseServerDS.LicenseListRow row = listDataTable.FindByLicenseId(licenseId);

                    // Deleted rows are skipped because their current values cannot be read
                    // normally. For a live row three counts are appended: Quantity 10 and Used 3
                    // give ",10,3,7", where the last value is the free count.
                    if ((row != null) &&
                          (row.RowState != DataRowState.Deleted) &&
                          (licenseId == row.LicenseId))
                    {
                        logStr += "," + row.Quantity.ToString(CultureInfo.InvariantCulture) +
                                 "," + row.Used.ToString(CultureInfo.InvariantCulture) +
                                 "," + (row.Quantity - row.Used).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while reading the counts does not stop logging. The error is traced, a
                // marker text is appended directly with no separating comma, and the partial line
                // is still written below.
                Trace.LogError("Error when writing usage log!",
                              e);
                logStr += "ERROR when creating log string.";
            }

            // Every call that passes the zero-id check writes exactly one usage line, whether or
            // not the counts could be added.
            Trace.LogUsage(logStr);
        }

        #endregion //Members

        #region Interface methods

        public ClientInfoDS RequestLicense(ulong oldSessionId,
                                           string workstationId,
                                           string workstationName,
                                           string windowsUserId,
                                           string windowsUserName,
                                           uint licenseId,
                                           string passwordCode,
                                           Version clientVersion,
                                           DateTime clientDateTime)
        {
            // Password codes are masked as *** before tracing, while null stays null, so the trace
            // still shows whether a code was supplied. clientVersion is not traced.
            Trace.LogEnter("ServerInterface",
                                       "RequestLicense",
                                       "{0}, {1}, {2}, {3}, {4}, {5}, {6}",
                                       new object[] {
                                                       workstationId,
                                                       workstationName,
                                                       windowsUserId,
                                                       windowsUserName,
                                                       licenseId,
                                                       passwordCode == null ? null : "***",
                                                       clientDateTime
                                                   });

            try
            {
                // The server-enabled check, the clock check and the password check all run before
                // AddSession. A rejected request therefore never reaches the session manager.
                ServerGlobals.Server.CheckEnabled();

                CheckClientDateTime(clientDateTime);

                CheckPassword(passwordCode, false);

                // The password is optional on this path. A non-null code that passes CheckPassword
                // marks the session as password-authenticated. oldSessionId is passed to
                // AddSession unchanged, together with the requested license id.
                LicenseServerDS.SessionRow sessionR =
                        ServerGlobals.Server.SessionManager.AddSession(oldSessionId,
                                                                       workstationId,
                                                                       workstationName,
                                                                       windowsUserId,
                                                                       windowsUserName,
                                                                       (passwordCode != null) ? true : false,
                                                                       licenseId);
                // The success line is written only after AddSession returns, so the counts
                // appended to it already include this request.
                LogLicenseRequestOrRelease(windowsUserId,
                                           licenseId,
                                           enLicenseActionType.REQ,
                                           true);

                return GetClientInfo(sessionR);
            }
            catch (EnterpriseLicenseException ele)
            {
                // Both catch paths write an ERR usage line before logging the error. License
                // exceptions keep their original type, and all other exceptions are wrapped, so
                // clients only ever receive the EnterpriseLicenseException family.
                LogLicenseRequestOrRelease(windowsUserId,
                                           licenseId,
                                           enLicenseActionType.REQ,
                                           false);
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                LogLicenseRequestOrRelease(windowsUserId,
                                           licenseId,
                                           enLicenseActionType.REQ,
                                           false);
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public ClientInfoDS AdminLogin(ulong oldSessionId,
                                       string workstationId,
                                       string workstationName,
                                       string windowsUserId,
                                       string windowsUserName,
                                       string passwordCode,
                                       Version clientVersion,
                                       DateTime clientDateTime)
        {
            Trace.LogEnter("ServerInterface",
                                       "AdminLogin",
                                       "{0}, {1}, {2}, {3}, {4}, {5}",
                                       new object[] {
                                                       workstationId,
                                                       workstationName,
                                                       windowsUserId,
                                                       windowsUserName,
                                                       passwordCode == null ? null : "***",
                                                       clientDateTime
                                                   });

            try
            {
                // Unlike RequestLicense, the password is mandatory here: a null code fails in
                // CheckPassword with EnterpriseLicenseInvalidPasswordException.
                ServerGlobals.Server.CheckEnabled();

                CheckClientDateTime(clientDateTime);

                CheckPassword(passwordCode, true);

                // The session is always flagged as password-authenticated and given license id 0.
                // GetClientInfo reports id 0 under the localized admin application name, and the
                // usage log skips it. No usage line is written on this path, success or failure.
                LicenseServerDS.SessionRow sessionR =
                        ServerGlobals.Server.SessionManager.AddSession(oldSessionId,
                                                                       workstationId,
                                                                       workstationName,
                                                                       windowsUserId,
                                                                       windowsUserName,
                                                                       true,
                                                                       0);

                return GetClientInfo(sessionR);
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public ServerInfoDS GetServerInfo(ulong sessionId)
        {
            Trace.LogEnter("ServerInterface",
                                       "GetServerInfo");

            try
            {
                ServerGlobals.Server.CheckEnabled();
                // The admin-session check runs before ValidateLicense. ValidateLicense is the
                // public, self-logging wrapper, so a failure there is logged once inside it and
                // again by the catch blocks here before it reaches the client.
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                ValidateLicense(sessionId);

                ServerInfoDS si = new ServerInfoDS();

                ServerInfoDS.ServerInfoRow row = si.ServerInfo.NewServerInfoRow();
                row.ServerVersion = ServerGlobals.Server.Version;
                // The schema is stored as the enum's integer value, so clients must interpret it
                // with the same enum numbering.
                row.LicenseSchema = (int)ServerGlobals.Server.CurrentSchema;

                switch (ServerGlobals.Server.CurrentSchema)
                {
                    // For the schema in this case, PurgeEnabled is reported as true whatever the
                    // stored flag says. All other schemas read the first Settings row, which must
                    // exist; otherwise the indexer throws and the error is wrapped.
                    case LicenseSchema.FlexLM:
                        // Always TRUE for FlexLm Schema
                        row.PurgeEnabled = true;
                        break;

                    default:
                        row.PurgeEnabled = ServerGlobals.Server.LicenseServerDB.Settings[0].PurgeEnabled;
                        break;
                }

                si.ServerInfo.AddServerInfoRow(row);

                // transfer license list
                si.Merge(ServerGlobals.Server.LicenseServerDB.LicenseList);
                // Merge copies the server's license list rows into the result dataset. Free is
                // then computed on the copies only, so Quantity 25 and Used 18 give Free 7 without
                // changing the server's own table.
                foreach (ServerInfoDS.LicenseListRow llr in si.LicenseList)
                {
                    llr.Free = llr.Quantity - llr.Used;
                }

                // Add Substitution information
                si.Merge(ServerGlobals.Server.LicenseServerDB.Substitution);

                // transfer sessions
                foreach (LicenseServerDS.SessionRow dbSessionRow in ServerGlobals.Server.LicenseServerDB.Session)
                {
                    // Sessions are copied column by column, driven by the result table's columns.
                    // A column that exists only in the server table is not transferred, and a
                    // result column with no counterpart in the server row would make IsNull throw.
                    ServerInfoDS.SessionRow sessionR = (ServerInfoDS.SessionRow)si.Session.NewSessionRow();

                    foreach (DataColumn dbDc in si.Session.Columns)
                    {
                        string columnName = String.Empty;

                        // The result table shows LicenseName and ProductName, but the server table
                        // stores only LicenseId and ProductId. Those two result columns are
                        // therefore filled from the id columns.
                        if (dbDc.ColumnName == "LicenseName")
                            columnName = "LicenseId";
                        else if (dbDc.ColumnName == "ProductName")
                            columnName = "ProductId";
                        else
                            columnName = dbDc.ColumnName;

                        // Check if the entry is null in order to avoid problems when running queries.
                        // If it is null, set the value also to null and continue
                        if (dbSessionRow.IsNull(columnName))
                        {
                            sessionR[dbDc.ColumnName] = DBNull.Value;
                        }
                        else if (dbDc.ColumnName == "LicenseName" || dbDc.ColumnName == "ProductName")
                        {   // LicenseName and ProductName are used to represent the Id-values in the list of users
                            // The stored id is cast to the LicenseId enum, and its member name
                            // becomes the display text. An id with no matching enum member prints
                            // as its number. The Admin member gets a fixed display text instead.
                            if ((LicenseClient.LicenseId)dbSessionRow[columnName] != LicenseClient.LicenseId.Admin)
                            {   // set name depending On Id
                                sessionR[dbDc.ColumnName] = ((LicenseClient.LicenseId)dbSessionRow[columnName] ).ToString();
                            }
                            else
                            {   // If it is the SSW Admin, set the Name accordingly
                                sessionR[dbDc.ColumnName] = "License administrator";
                            }
                        }
                        else
                        {   // Otherwise: Simply copy the contents into the table.
                            sessionR[dbDc.ColumnName] = dbSessionRow[columnName];
                        }
                    }

                    si.Session.AddSessionRow(sessionR);
                }

                return si;
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void InstallLicense(ulong sessionId, byte[] licenseFileBinary)
        {
            Trace.LogEnter("ServerInterface",
                                       "InstallLicense");

            try
            {
                ServerGlobals.Server.CheckEnabled();
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                // Only an admin session may install a license. Both the session id and the license
                // bytes are forwarded unchanged to the server object.
                ServerGlobals.Server.InstallLicense(sessionId, licenseFileBinary);
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public byte[] ExportLicense(ulong sessionId)
        {
            Trace.LogEnter("ServerInterface",
                                       "ExportLicense");

            try
            {
                ServerGlobals.Server.CheckEnabled();
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                // Export likewise requires an admin session, and the bytes are returned exactly as
                // the server object produced them.
                byte[] retVal = ServerGlobals.Server.ExportLicense(sessionId);

                return retVal;
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void ValidateLicense(ulong sessionId)
        {
            Trace.LogEnter("ServerInterface",
                                       "ValidateLicense");

            try
            {
                ServerGlobals.Server.CheckEnabled();

                // No admin rights are needed here; any session id is handed to the session manager
                // for validation. Failures reach the caller as EnterpriseLicenseException after
                // logging.
                ServerGlobals.Server.SessionManager.Validate(sessionId);
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void FreeSession(ulong sessionId)
        {
            Trace.LogEnter("ServerInterface",
                                       "FreeSession");

            // The session row is read before the try block and before FreeSession runs, so the
            // values logged later are the ones the session held beforehand. An unknown id leaves
            // the name empty and the license id zero, so no usage line is written. An exception
            // from this lookup is not wrapped.
            LicenseServerDS.SessionRow sessionR =
                    ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);

            String windowsUserName = "";
            uint licenseId = 0;

            if (sessionR != null)
            {
                windowsUserName = sessionR.WindowsUserName;
                licenseId = sessionR.LicenseId;
            }

            try
            {
                ServerGlobals.Server.CheckEnabled();

                // The delete flag is always false on this path, while AdminFreeSession lets the
                // administrator choose it.
                ServerGlobals.Server.SessionManager.FreeSession(sessionId, false);

                // The success line is written only for non-zero ids. The failure lines below also
                // pass the id, but LogLicenseRequestOrRelease returns early for zero, so admin and
                // unknown sessions never produce a line.
                if (licenseId != 0)
                {
                    LogLicenseRequestOrRelease(windowsUserName,
                                               licenseId,
                                               enLicenseActionType.REL,
                                               true);
                }
            }
            catch (EnterpriseLicenseException ele)
            {
                LogLicenseRequestOrRelease(windowsUserName,
                                           licenseId,
                                           enLicenseActionType.REL,
                                           false);
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                LogLicenseRequestOrRelease(windowsUserName,
                                           licenseId,
                                           enLicenseActionType.REL,
                                           false);
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void AdminFreeSession(ulong sessionId,
                                     ulong sessionIdToDelete,
                                     bool deleteSession)
        {
            Trace.LogEnter("ServerInterface",
                                       "AdminFreeSession",
                                       "{0}",
                                       new object[] {
                                                       deleteSession
                                                   });

            // The row looked up is the target session, not the caller's admin session, so the
            // usage line names the user whose license is being freed.
            LicenseServerDS.SessionRow sessionR =
                    ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionIdToDelete);

            String windowsUserName = "";
            uint licenseId = 0;

            if (sessionR != null)
            {
                windowsUserName = sessionR.WindowsUserName;
                licenseId = sessionR.LicenseId;
            }

            try
            {
                ServerGlobals.Server.CheckEnabled();
                // The caller's sessionId must be an admin session. Only after that check is the
                // target freed with the caller's deleteSession choice.
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                ServerGlobals.Server.SessionManager.FreeSession(sessionIdToDelete, deleteSession);

                if (licenseId != 0)
                {
                    LogLicenseRequestOrRelease(windowsUserName,
                                               licenseId,
                                               enLicenseActionType.REL,
                                               true);
                }
            }
            catch (EnterpriseLicenseException ele)
            {
                LogLicenseRequestOrRelease(windowsUserName,
                                           licenseId,
                                           enLicenseActionType.REL,
                                           false);
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                LogLicenseRequestOrRelease(windowsUserName,
                                           licenseId,
                                           enLicenseActionType.REL,
                                           false);
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void AdminChangePassword(ulong sessionId,
                                        string oldPasswordCode,
                                        string newPasswordCode)
        {
            Trace.LogEnter("ServerInterface",
                                       "AdminChangePassword",
                                       "{0}, {1}",
                                       new object[] {
                                                       oldPasswordCode == null ? null : "***",
                                                       newPasswordCode == null ? null : "***"
                                                   });

            try
            {
                ServerGlobals.Server.CheckEnabled();
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                // The current password must be supplied again even inside an admin session, and
                // CheckPassword also accepts the master code here.
                CheckPassword(oldPasswordCode, true);

                // The new code replaces the value in the first Settings row, which CheckPassword
                // compares against on later logins. SaveDatabase then persists it.
                ServerGlobals.Server.LicenseServerDB.Settings[0].PasswordCode = newPasswordCode;

                ServerGlobals.Server.SaveDatabase();
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void InstallDemoLicense(ulong sessionId, string password)
        {
            Trace.LogEnter("ServerInterface",
                                       "InstallDemoLicense");

            try
            {
                ServerGlobals.Server.CheckEnabled();
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                // Installing the demo license requires, besides the admin session, a key that
                // AdminUIPasswordHelper.ValidateKey accepts. A rejected key raises the same
                // exception type as a wrong login password.
                if (!AdminUIPasswordHelper.ValidateKey(password))
                    throw new EnterpriseLicenseInvalidPasswordException();

                ServerGlobals.Server.InstallDemoLicense(sessionId);

                // The database is saved only after the demo install returns, so an exception from
                // the install leaves nothing persisted by this method.
                ServerGlobals.Server.SaveDatabase();
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public void EnablePurge(ulong sessionId, bool enable)
        {
            Trace.LogEnter("ServerInterface",
                                       "EnablePurge",
                                       "{0}",
                                       new object[] {
                                                       enable
                                                   });


            try
            {
                ServerGlobals.Server.CheckEnabled();
                ServerGlobals.Server.SessionManager.CheckAdminSession(sessionId);

                // This stored flag is the value GetServerInfo reports for every schema except the
                // one where purge is always reported as enabled.
                ServerGlobals.Server.LicenseServerDB.Settings[0].PurgeEnabled = enable;

                ServerGlobals.Server.SaveDatabase();
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }


        public ClientInfoDS GetClientInfo(ulong sessionId)
        {
            Trace.LogEnter("ServerInterface",
                                       "GetClientInfo");
            try
            {
                ServerGlobals.Server.CheckEnabled();

                // The session is looked up directly rather than validated. Any existing session,
                // admin or not, gets its client info, and an unknown id raises
                // EnterpriseLicenseInvalidSessionException.
                LicenseServerDS.SessionRow sessionR = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);

                if (sessionR == null)
                {
                    throw new EnterpriseLicenseInvalidSessionException();
                }

                return GetClientInfo(sessionR);
            }
            catch (EnterpriseLicenseException ele)
            {
                LogError(ele);
                throw;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new EnterpriseLicenseException(e);
            }
        }

        public byte[] GetDeliverySettings()
        {
            Trace.LogEnter("ServerInterface", "GetDeliverySettings");

            // Read the delivery settings from Settings.settings
            DeliverySettings deliverySettings = new DeliverySettings();
            // The setting holds a Base64 string. FromBase64 parses it into DeliverySettings and
            // ToByteArray serializes it again, so the client receives the re-serialized form. This
            // method has no try block, so failures reach the caller unwrapped.
            deliverySettings.FromBase64(Properties.Settings.Default.DeliveryInfo);

            // Convert the delivery settings object to a byte array
            return deliverySettings.ToByteArray();
        }

        public void SetDeliverySettings(byte[] deliverySettings)
        {
            Trace.LogEnter("ServerInterface", "SetDeliverySettings");

            // Store the delivery setttings as a .NET string in Settings.settings
            Properties.Settings.Default.DeliveryInfo = Convert.ToBase64String(deliverySettings);
            // The bytes are only Base64-encoded, not parsed, so their content is checked only when
            // GetDeliverySettings reads them back. Save writes the settings so the value outlasts
            // the process.
            Properties.Settings.Default.Save();
        }

        public string TestDeliveryProfile(byte[] deliveryProfile)
        {
            Trace.LogEnter("ServerInterface", "TestDeliveryProfile");

            // Deserializing the profile happens outside the try block, so an unreadable profile
            // throws to the caller. Only failures of the connect-and-send call are caught and
            // reported.
            SmtpProfile profile = SmtpProfile.FromByteArray(deliveryProfile);
            try
            {
                // The profile is exercised by calling ConnectAndSend with null. Success returns an
                // empty string and any failure returns the exception message, so callers must
                // check for empty text rather than catch exceptions.
                profile.ConnectAndSend(null);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return ex.Message;
            }
        }

        public LicenseNotificationSettings GetLicenseNotificationSettings()
        {
            Trace.LogEnter("ServerInterface", "GetLicenseNotificationSettings");

            // The values are copied from the application settings into a new object on every call.
            // Changes the caller makes to that object are not stored until
            // SetLicenseNotificationSettings is called.
            return new LicenseNotificationSettings()
            {
                IsLicenseNotificationEnabled = Properties.Settings.Default.IsLicenseNotificationEnabled,
                LicenseNotificationThreshold = Properties.Settings.Default.LicenseNotificationThreshold,
                LicenseNotificationRecipients = Properties.Settings.Default.LicenseNotificationRecipients
            };
        }

        public void SetLicenseNotificationSettings(LicenseNotificationSettings settings)
        {
            Trace.LogEnter("ServerInterface", "SetLicenseNotificationSettings");

            // All three values are assigned before a single Save, so they are persisted together.
            // A null settings argument throws on the first property access, before anything is
            // changed.
            Properties.Settings.Default.IsLicenseNotificationEnabled = settings.IsLicenseNotificationEnabled;
            Properties.Settings.Default.LicenseNotificationThreshold = settings.LicenseNotificationThreshold;
            Properties.Settings.Default.LicenseNotificationRecipients = settings.LicenseNotificationRecipients;
            Properties.Settings.Default.Save();
        }

        public EMSLicenseInfo GetEMSLicenseInfo()
        {
            Trace.LogEnter("ServerInterface", "GetEMSLicenseInfo");

            LicenseClient.LicenseId licenseType = LicenseClient.LicenseId.EnterpriseMobileServiceCAL;
            // Unlike GetUserBasedLicenseInfo, this path takes no session id and calls the inner
            // lookup directly for the fixed license type.
            CommonLicenseInfoWithUserList commonLicenseInfoWithUserList = GetUserBasedLicenseInfoInner(licenseType);

            if (commonLicenseInfoWithUserList == null)
            {
                // When the license row or its user-details row is missing, the result has zero
                // capacity and an empty list. Its version is freshly generated rather than read
                // from storage.
                return new EMSLicenseInfo()
                {
                    LicenseInfoVersion = LicensingGlobals.GenerateNewUserBasedLicenseInfoVersion(),
                    MaxUserCount = 0,
                    CurrentUserList = new string[0]
                };
            }
            else
            {
                return new EMSLicenseInfo()
                {
                    LicenseInfoVersion = commonLicenseInfoWithUserList.LicenseInfoVersion,
                    MaxUserCount = commonLicenseInfoWithUserList.MaxUserCount,
                    CurrentUserList = commonLicenseInfoWithUserList.CurrentUserList
                };
            }
        }

        public EMSLicenseResult SetEMSLicenseInfo(string[] currentUserList, string clientLicenseInfoVersion)
        {
            Trace.LogEnter("ServerInterface", "SetEMSLicenseInfo");

            LicenseClient.LicenseId licenseType = LicenseClient.LicenseId.EnterpriseMobileServiceCAL;
            try
            {
                // This delegates to the private list-based setter. That setter returns a Failure
                // status when no license row exists, and that case falls through to the Failure
                // result at the end.
                CommonLicenseResult result = SetUserBasedLicenseInfo(licenseType, currentUserList, clientLicenseInfoVersion);
                if (result.StatusCode != LicenseStatusCode.Failure)
                {
                    return new EMSLicenseResult()
                    {
                        StatusCode = EMSLicenseStatusCode.Success,
                        LicenseInfoVersion = result.LicenseInfoVersion
                    };
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);

                // Only these two exception types are translated into their EMS counterparts. Every
                // other exception is rethrown unchanged after logging.
                if (e is EnterpriseLicenseTooManyUsersException)
                {
                    //since ManageLic (AKA EMS) uses its own public exceptions, convert it to such exception, when throwing out
                    throw new EnterpriseLicenseEMSTooManyUsersException();
                }

                if (e is EnterpriseLicenseLicenseInfoVersionMismatchException)
                {
                    //since ManageLic (AKA EMS) uses its own public exceptions, convert it to such exception, when throwing out
                    throw new EnterpriseLicenseEMSLicenseInfoVersionMismatchException();
                }

                throw;
            }

            // This is reached only when the setter returned a Failure status without throwing.
            return new EMSLicenseResult()
            {
                StatusCode = EMSLicenseStatusCode.Failure
            };
        }

        // Get and Set the ExpirationNotification settings
        public bool GetLicenseExpirationNotificationSetting()
        {
            Trace.LogEnter("ServerInterface", "SetLicenseNotificationSettings");

            // The flag is read straight from the application settings on each call, so no server
            // state is involved.
            return Properties.Settings.Default.IsLicenseExpirationNotificationEnabled;
        }

        public void SetLicenseExpirationNotificationSetting(bool newValue)
        {
            Trace.LogEnter("ServerInterface", "SetLicenseNotificationSettings");

            // Save runs at once, so the new flag is persisted before the method returns.
            Properties.Settings.Default.IsLicenseExpirationNotificationEnabled = newValue;
            Properties.Settings.Default.Save();
        }
        #endregion //Interface methods

        #region User based feature operations implementation

        public CommonLicenseInfo GetUserBasedLicenseInfo(ulong sessionId, LicenseClient.LicenseId licenseType)
        {
            Trace.LogEnter("ServerInterface", "GetUserBasedLicenseInfo", "LicenseType: {0}", new object[] { licenseType.ToString() });

            // Two checks come before the read. The license type must be supported for user-based
            // operations, and the caller's session must hold the session license mapped to that
            // type.
            licenseType.ValidateIfLicenseTypeIsSupportedForUserBasedLicenseOperations();
            
            ValidateIfSupportedLicenseSessionExistsForOperation(sessionId, licenseType);

            CommonLicenseInfoWithUserList clInfoWithUserList = GetUserBasedLicenseInfoInner(licenseType);
            // CurrentUserCount is the length of the stored user list, not the license row's Used
            // column, although the setter keeps the two equal.
            if (clInfoWithUserList != null)
            {
                return new CommonLicenseInfo
                {
                    LicenseInfoVersion = clInfoWithUserList.LicenseInfoVersion,
                    MaxUserCount = clInfoWithUserList.MaxUserCount,
                    CurrentUserCount = clInfoWithUserList.CurrentUserList.Length,
                    LicenseExpirationInfo = clInfoWithUserList.LicenseExpirationInfo
                };
            }

            // Null means the license row or its user-details row was not found.
            return null;
        }

        /// <summary>
        /// Sets the user-based license feature with the specified number of user license slot activations consumed.
        /// </summary>
        /// <param name="licenseType">The type of license to set.</param>
        /// <param name="currentCount">The number of user license slot activations to consume.</param>
        /// <param name="clientLicenseInfoVersion">The client license info version to compare.</param>
        /// <returns>The set operation result.</returns>
        public CommonLicenseResult SetUserBasedLicenseInfo(ulong sessionId, LicenseClient.LicenseId licenseType,
                                                           uint currentCount, string clientLicenseInfoVersion)
        {
            Trace.LogEnter("ServerInterface", "SetUserBasedLicenseInfo", "licenseType: {0} currentCount: {1}", new object[] { licenseType.ToString(), currentCount.ToString() });

            licenseType.ValidateIfLicenseTypeIsSupportedForUserBasedLicenseOperations();

            ValidateIfSupportedLicenseSessionExistsForOperation(sessionId, licenseType);

            // The count is capped before any allocation: 10000 is accepted, while 10001 throws
            // EnterpriseLicenseUserBasedLicensesMaxCountExceededException.
            if (currentCount > 10000)
            {
                throw new EnterpriseLicenseUserBasedLicensesMaxCountExceededException();
            }

            // Only a count is given, so placeholder names are generated to reuse the list-based
            // setter. For currentCount 3 the list is 1_FakeUser, 2_FakeUser, 3_FakeUser. A count
            // of 0 gives an empty list, which clears the stored names and sets Used to 0.
            string[] currentUserList = new string[(int) currentCount];
            for (int i = 0; i < currentCount; i++)
            {
                currentUserList[i] = (i + 1) + "_FakeUser";
            }

            return SetUserBasedLicenseInfo(licenseType, currentUserList, clientLicenseInfoVersion);
        }
        #endregion //User based feature operations implementation

        #region Helper methods

        private ClientInfoDS GetClientInfo(LicenseServerDS.SessionRow sessionR)
        {
            Trace.LogEnter("ServerInterface",
                                       "GetClientInfo");

            ClientInfoDS ci = new ClientInfoDS();

            ClientInfoDS.ClientInfoRow row = ci.ClientInfo.NewClientInfoRow();

            // The session id and license id are always set. The remaining license fields are
            // filled only when a LicenseInfo row exists.
            row.SessionId = sessionR.SessionId;
            row.LicenseId = sessionR.LicenseId;

            if (ServerGlobals.Server.LicenseServerDB.LicenseInfo.Count > 0)
            {
                // Only the first LicenseInfo row is used; any further rows are ignored.
                LicenseServerDS.LicenseInfoRow licInfoR = ServerGlobals.Server.LicenseServerDB.LicenseInfo[0];

                row.Schema = (int)ServerGlobals.Server.CurrentSchema;

                // The lease runs from the session's last access time for LicenseLeaseLength days,
                // or 30 days when that column is null. A stored length of 14 gives a ValidUntil 14
                // days after the last access.
                row.ValidUntil = sessionR.LastAccessTime.AddDays(licInfoR.IsLicenseLeaseLengthNull() ? 30 : licInfoR.LicenseLeaseLength);

                row.LicenseId = sessionR.LicenseId;
                if (sessionR.LicenseId > 0)
                {
                    // A non-zero license id is resolved to its name through the license list. Id
                    // 0, which AdminLogin uses, gets the localized admin application name instead.
                    row.LicenseName = ServerGlobals.Server.LicenseServerDB.LicenseList.
                                            FindByLicenseId(sessionR.LicenseId).LicenseName;
                }
                else
                {
                    row.LicenseName = LicensingGlobals.GetString("ADMIN_APP_NAME", new object[] {});
                }

                row.ProductId = sessionR.ProductId;
                if (sessionR.ProductId > 0)
                {
                    // When the product is the license itself, the license name is reused.
                    // Otherwise the product is a substitution, and its name is looked up by the
                    // pair of license id and substitution id.
                    if (sessionR.ProductId == sessionR.LicenseId)
                    {
                        row.ProductName = row.LicenseName;
                    }
                    else
                    {
                        row.ProductName = ServerGlobals.Server.LicenseServerDB.Substitution.
                                            FindByLicenseIdSubstitutionId(sessionR.LicenseId, sessionR.ProductId).SubstitutionName;
                    }
                }
                else
                {
                    row.ProductName = LicensingGlobals.GetString("ADMIN_APP_NAME", new object[] { });
                }

                row.CustomerName = licInfoR.CustomerName;

                // The optional customer and dealer columns are copied only when non-null, because
                // reading a null typed column throws. Unset fields stay null in the result row.
                if (!licInfoR.IsCustomerAddressNull())
                {
                    row.CustomerAddress = licInfoR.CustomerAddress;
                }

                if (!licInfoR.IsCustomerContactNull())
                {
                    row.CustomerContact = licInfoR.CustomerContact;
                }

                if (!licInfoR.IsDealerNameNull())
                {
                    row.DealerName = licInfoR.DealerName;
                }

                if (!licInfoR.IsDealerAddressNull())
                {
                    row.DealerAddress = licInfoR.DealerAddress;
                }

                if (!licInfoR.IsCustomInfoNull())
                {
                    row.CustomInfo = licInfoR.CustomInfo;
                }

                row.ServerId = licInfoR.ServerId;

                // long.MaxValue stands for no expiration date, so a permanent license never meets
                // the warning conditions below.
                long licenseExpirationDays = long.MaxValue;
                if (!licInfoR.IsExpirationDateNull())
                {
                    row.LicenseExpiration = licInfoR.ExpirationDate;

                    // The license expiry caps the lease. If the license ends before the lease
                    // would, ValidUntil is moved back to the expiry date.
                    if (row.LicenseExpiration < row.ValidUntil)
                    {
                        // overwrite validUntil value
                        row.ValidUntil = row.LicenseExpiration;
                    }

                    // Days are counted from midnight today. An expiry three days after today gives
                    // 3, and an expiry already past gives a negative count.
                    System.TimeSpan span = row.LicenseExpiration.Subtract(System.DateTime.Now.Date);

                    licenseExpirationDays = span.Days;
                }

                // An expiry of today is reported as 1 day rather than 0, so the warning never
                // shows zero days.
                if (licenseExpirationDays == 0)
                {
                    licenseExpirationDays++;
                }

                // Warnings are issued at exactly 20 days, exactly 10 days and on every day from 5
                // downward, including negative counts after expiry. Counts such as 19 or 6 give no
                // warning.
                if ((licenseExpirationDays == 20) ||
                    (licenseExpirationDays == 10) ||
                    (licenseExpirationDays <= 5))
                {
                    row.WarningMessage = LicensingGlobals.GetString("WARNING_LICENSE_EXPIRE",
                                                                    new object[] { licenseExpirationDays });
                }
            }

            row.ServerVersion = ServerGlobals.Server.Version;

            ci.ClientInfo.AddClientInfoRow(row);

            // One LicenseExtraInfo row is always added. It stays empty when the server has no such
            // row or no dealer phone number.
            ClientInfoDS.LicenseExtraInfoRow extraRow = ci.LicenseExtraInfo.NewLicenseExtraInfoRow();

            if (ServerGlobals.Server.LicenseServerDB.LicenseExtraInfo.Count > 0)
            {
                LicenseServerDS.LicenseExtraInfoRow extraInfoR = ServerGlobals.Server.LicenseServerDB.LicenseExtraInfo[0];

                if (!extraInfoR.IsDealerPhoneNrNull())
                {
                    extraRow.DealerPhoneNr = extraInfoR.DealerPhoneNr;
                }
            }

            ci.LicenseExtraInfo.AddLicenseExtraInfoRow(extraRow);

            // Every stored email address is copied together with its type, in table order.
            foreach (LicenseServerDS.EmailAddressesRow dbEmailRow in ServerGlobals.Server.LicenseServerDB.EmailAddresses)
            {
                ClientInfoDS.EmailAddressesRow emailRow = ci.EmailAddresses.NewEmailAddressesRow();

                emailRow.EmailAddress = dbEmailRow.EmailAddress;
                emailRow.Type = dbEmailRow.Type;
                
                ci.EmailAddresses.AddEmailAddressesRow(emailRow);
            }

            return ci;
        }


        private void CheckClientDateTime(DateTime clientDateTime)
        {
            Trace.LogEnter("ServerInterface",
                                       "CheckClientDateTime",
                                       "{0}",
                                       new object[] {
                                                       clientDateTime
                                                   });

            // A positive difference means the client clock is ahead. The allowed window is 36
            // hours each way, inclusive: a client 35 hours ahead passes, and one 37 hours ahead or
            // behind gets EnterpriseLicenseInvalidStateException.
            TimeSpan diff = clientDateTime - DateTime.Now;

            if ((diff > new TimeSpan(36,
                                     0,
                                     0)) ||
                 (diff < new TimeSpan(-36,
                                      0,
                                      0)))
            {
                Trace.LogError("ERROR: too big time difference between client and server",
                              null);
                throw new EnterpriseLicenseInvalidStateException();
            }
        }

        private void CheckPassword(string passwordCode, bool mandatory)
        {
            Trace.LogEnter("ServerInterface",
                                       "CheckPassword",
                                       "{0}, {1}",
                                       new object[] {
                                                       passwordCode == null ? null : "***",
                                                       mandatory
                                                   });

            // A null code passes silently only when the password is not mandatory. Any other code
            // must exactly match, as a case-sensitive string, either the master code in
            // ServerGlobals or the code in the first Settings row. Otherwise
            // EnterpriseLicenseInvalidPasswordException is thrown.
            if (mandatory)
            {
                if (passwordCode == null)
                    throw new EnterpriseLicenseInvalidPasswordException();
            }
            else
            {
                // if not mandatory and passwordCode is null
                // we don't have to check anything
                if (passwordCode == null)
                    return;
            }

            // check master
            if (passwordCode == ServerGlobals.c_Master)
                return;

            // check actual password
            if (ServerGlobals.Server.LicenseServerDB.Settings[0].PasswordCode != passwordCode)
            {
                throw new EnterpriseLicenseInvalidPasswordException();
            }
        }

        private LicenseServerDS.LicenseListRow GetSpecificLicenseRow(LicenseClient.LicenseId licenseId)
        {
            Trace.LogEnter("ServerInterface", "GetSpecificLicenseRow", "licenseId: {0}", new object[] { licenseId });

            // SingleOrDefault returns null when no row has the id and throws
            // InvalidOperationException when several rows share it.
            return ServerGlobals.Server.LicenseServerDB.LicenseList.SingleOrDefault(x => x.LicenseId == (uint)licenseId);
        }

        private void LogError(EnterpriseLicenseException ele)
        {
            // password and availability errors are logged without the exception details
            if ((ele is EnterpriseLicenseInvalidPasswordException) ||
                (ele is EnterpriseLicenseNotAvailableException) ||
                (ele is EnterpriseLicenseTypeNotAvailableException))
            {
                Trace.LogError(ele.Message,
                               null);
                Trace.Log(ele.ToString());
            }
            else
            {
                // License exceptions outside the three listed types are logged with the exception
                // object itself, so their full details appear in the error log.
                Trace.LogError(ele);
            }
        }

        /// <summary>
        /// Gets user-based license information, i.e.: the max user count, the number of used user-based licenses and the set of the users who currently consume user-based licenses.
        /// </summary>
        /// <param name="licenseType">The type of license to get.</param>
        private CommonLicenseInfoWithUserList GetUserBasedLicenseInfoInner(LicenseClient.LicenseId licenseType)
        {
            Trace.LogEnter("ServerInterface", "GetUserBasedLicenseInfoInner", "LicenseType: {0}", new object[] { licenseType.ToString() });

            try
            {
                // Only the license type is checked here. Session validation is left to the
                // callers, and GetEMSLicenseInfo calls this method without any session check.
                licenseType.ValidateIfLicenseTypeIsUserBasedLicenseType();

                // The reads run under ServerDBLockObj, the same lock the setter takes. The
                // version, quantity and user list therefore come from one consistent state.
                lock (ServerGlobals.Server.ServerDBLockObj)
                {
                    LicenseServerDS.LicenseListRow licenseRow = GetSpecificLicenseRow(licenseType);
                    if (licenseRow == null)
                    {
                        Trace.LogError("*** GetUserBasedLicenseInfoInner - licenseRow == null", null);
                        return null;
                    }

                    // At most one details row per license is expected. More than one makes
                    // SingleOrDefault throw, and the exception is logged and rethrown below.
                    LicenseServerDS.UserBasedLicenseDetailsRow userRow = licenseRow.GetUserBasedLicenseDetailsRows().SingleOrDefault();
                    if (userRow == null)
                    {
                        Trace.LogError("*** GetUserBasedLicenseInfoInner - userRow == null", null);
                        return null;
                    }

                    CommonLicenseInfoWithUserList commonLicenseInfoWithUserList = new CommonLicenseInfoWithUserList();
                    commonLicenseInfoWithUserList.LicenseInfoVersion = userRow.LicenseInfoVersion;
                    commonLicenseInfoWithUserList.MaxUserCount = licenseRow.Quantity;
                    // Names are stored joined by '|'. A stored value of a|b becomes two users, and
                    // a null or empty value gives an empty list.
                    commonLicenseInfoWithUserList.CurrentUserList = string.IsNullOrEmpty(userRow.AllowedUserNameList)
                        ? new string[0]
                        : userRow.AllowedUserNameList.Split('|');
                    // The expiration lookup runs while the lock is still held, so it reads the
                    // same LicenseInfo state as the rest of the result.
                    commonLicenseInfoWithUserList.LicenseExpirationInfo = GetLicenseExpirationInfo(licenseType);
                    return commonLicenseInfoWithUserList;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw;
            }
        }

        /// <summary>
        /// Sets the user-based license feature with the specified users who will consume user-based licenses.
        /// </summary>
        /// <param name="licenseType">The type of license to set.</param>
        /// <param name="currentUserList">A list of users to be set as the users who will consume user-based licenses.</param>
        /// <param name="clientLicenseInfoVersion">The client license info version to compare.</param>
        /// <returns>The set operation result.</returns>
        private CommonLicenseResult SetUserBasedLicenseInfo(LicenseClient.LicenseId licenseType, string[] currentUserList, string clientLicenseInfoVersion)
        {
            Trace.LogEnter("ServerInterface", "SetUserBasedLicenseInfo", "licenseType: {0} currentUserList: {1}", new object[] { licenseType.ToString(), currentUserList == null ? "NULL" : string.Join("|", currentUserList) });
            
            // The type check runs before the lock is taken, so an unsupported type fails without
            // waiting for other database users.
            licenseType.ValidateIfLicenseTypeIsUserBasedLicenseType();

                   lock (ServerGlobals.Server.ServerDBLockObj)
            {
                LicenseServerDS.LicenseListRow licenseRow = GetSpecificLicenseRow(licenseType);
                if (licenseRow == null)
                {
                    return new CommonLicenseResult
                    {
                        StatusCode = LicenseStatusCode.Failure,
                    };
                }

                // Capacity is checked before anything changes. Five names against a Quantity of 4
                // throw EnterpriseLicenseTooManyUsersException and leave the stored list
                // untouched.
                if (currentUserList.Length > licenseRow.Quantity)
                {
                    throw new EnterpriseLicenseTooManyUsersException();
                }

                LicenseServerDS.UserBasedLicenseDetailsRow userRow = licenseRow.GetUserBasedLicenseDetailsRows().SingleOrDefault();

                bool add = false;

                if (userRow == null)
                {
                    // There are no user-based license entries yet. Add a new row.
                    Trace.LogError("*** SetUserBasedLicenseInfo - userRow == null", null);
                    // A missing details row is created and linked to the license id. It is added
                    // to the table only after its columns are set below.
                    userRow = ServerGlobals.Server.LicenseServerDB.UserBasedLicenseDetails.NewUserBasedLicenseDetailsRow();
                    userRow.LicenseId = licenseRow.LicenseId;
                    add = true;
                }

                // Every successful set generates a new version string. The client gets it in the
                // result for use in later calls.
                userRow.LicenseInfoVersion = LicensingGlobals.GenerateNewUserBasedLicenseInfoVersion();
                userRow.AllowedUserNameList = string.Join("|", currentUserList);

                if (add)
                {
                    Trace.LogError("*** SetUserBasedLicenseInfo - adding new row to DS", null);
                    ServerGlobals.Server.LicenseServerDB.UserBasedLicenseDetails.AddUserBasedLicenseDetailsRow(userRow);
                }

                // Used is set to the list length, so the license list counts, and the Free value
                // in GetServerInfo, reflect the user-based consumption.
                licenseRow.Used = currentUserList.Length;

                // The database is saved while the lock is still held, so no other user-based read
                // or write can interleave with the save.
                ServerGlobals.Server.SaveDatabase();

                return new CommonLicenseResult
                {
                    StatusCode = LicenseStatusCode.Success,
                    LicenseInfoVersion = userRow.LicenseInfoVersion
                };
            }
        }

        /// <summary>
        /// Gets the license expiration information of the given license type.
        /// </summary>
        /// <param name="licenseType">The type of license to get.</param>
        /// <returns>The requested license expiration information.</returns>
        private LicenseExpirationInformation GetLicenseExpirationInfo(LicenseClient.LicenseId licenseType)
        {
            Trace.LogEnter("ServerInterface", "GetLicenseExpirationInfo", "LicenseType: {0}", new object[] { licenseType.ToString() });

            LicenseExpirationInformation loLicenseExpirationInformation = new LicenseExpirationInformation();

            // Only the first LicenseInfo row is consulted. With no rows the indexer throws, and
            // the exception is logged and rethrown to the caller.
            try
            {
                // Look up the row in the license information table (information about all features), together with the expiration information
                LicenseServerDS.LicenseInfoRow licInfoR = ServerGlobals.Server.LicenseServerDB.LicenseInfo[0];

                // Add the licence expiration type and validity to the LicenseExpirationInformation struct
                if (licInfoR.IsExpirationDateNull())
                {
                    // A null expiration date means the license is permanent. Otherwise the date is
                    // split into separate year, month and day values.
                    loLicenseExpirationInformation.ExpirationType = LicenseExpirationType.Permanent;
                }
                else
                {
                    loLicenseExpirationInformation.ExpirationType = LicenseExpirationType.ValidUntilDate;

                    DateTime expDate = licInfoR.ExpirationDate;
                    loLicenseExpirationInformation.ValidUntilDateYear = expDate.Year;
                    loLicenseExpirationInformation.ValidUntilDateMonth = expDate.Month;
                    loLicenseExpirationInformation.ValidUntilDateDay = expDate.Day;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw; 
            }

            return loLicenseExpirationInformation;
        }

        private void ValidateIfSupportedLicenseSessionExistsForOperation(ulong sessionId, LicenseClient.LicenseId licenseType)
        {
            Trace.LogEnter("ServerInterface", "ValidateIfSupportedLicenseSessionExistsForOperation", "LicenseType: {0}", new object[] { licenseType.ToString() });

            // Get the session-supported license for a user-based licensed feature. Typically this is a mapped SSP license.
            LicenseClient.LicenseId sessionSupportedLicense = licenseType.GetSupportedSessionLicenseTypeForUserBasedLicenseOperations();

            try
            {
                LicenseServerDS.SessionRow sessionR = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);
                if (sessionR == null)
                {
                    throw new EnterpriseLicenseInvalidSessionException();
                }

                // The session must hold exactly the mapped license id. Any other license,
                // including admin id 0, fails this check.
                if ((uint) sessionSupportedLicense != sessionR.LicenseId)
                {
                    throw new EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException();
                }
            }
            catch (Exception e)
            {
                // Every exception in the try block, including the type-mismatch exception thrown
                // just above, is replaced by EnterpriseLicenseInvalidSessionException. Callers
                // therefore see a single exception type for both cases.
                Trace.LogError(e);
                throw new EnterpriseLicenseInvalidSessionException();
            }
        }
        #endregion //Helper methods
    }
}
