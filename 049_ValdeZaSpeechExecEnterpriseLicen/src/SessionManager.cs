/*
 * Tracks client sessions against the licence table and keeps each licence's Used count in step
 * with the sessions that hold a seat. AddSession either reuses a session row or creates one with a
 * new id, taking a seat for new licensed sessions. Validate refreshes LastAccessTime, FreeSession
 * releases or deletes a session, and CheckSessions expires sessions not accessed for ten minutes.
 * AddSession, Validate, FreeSession and CheckSessions work under
 * ServerGlobals.Server.ServerDBLockObj and save the database before releasing it. DeleteSession
 * takes no lock of its own and is only called from inside those methods. A Conc or User session
 * that is only Released still counts toward Used.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using SpExec.Core.Email.Emailing;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    internal class SessionManager
    {
        /// <summary>
        /// _ServerId fills the top 16 bits of each generated id, so ids made with different server
        /// ids differ. _LastSessionId is this instance's counter for the low bits.
        /// </summary>
        ushort _ServerId;
        ulong _LastSessionId;

        public SessionManager(ushort serverId)
        {
            Trace.LogEnter("SessionManager", "SessionManager");

            _ServerId = serverId;
            _LastSessionId = 0;
        }

        /// <summary>
        /// Increments the counter and combines it with the server id. For example, server id 3 and
        /// counter 5 give (3 &lt;&lt; 48) + 5 = 0x0003000000000005. The counter starts at 0, so the
        /// first id ends in 1 and is not 0, which AddSession treats as "no session".
        /// </summary>
        ulong GenerateSessionId()
        {
            Trace.LogEnter("SessionManager", "GenerateSessionId");

            // This is the same lock AddSession already holds. Monitor locks are re-entrant, so the
            // nested lock here does not block.
            lock (ServerGlobals.Server.ServerDBLockObj)
            {
                _LastSessionId++;
                return (((ulong)_ServerId) << 48) + _LastSessionId;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select filter
        /// literal: a'b becomes a''b. A null value stays null.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Returns the session row the client should use. It throws if the old session belongs to
        /// another identity, the licence has expired, no seat is free, or the schema is unknown.
        /// oldSessionId 0 and licenseId 0 both mean "none". licenseId 0 yields a session with
        /// LicenseId 0 and skips the expiry and seat checks.
        /// </summary>
        public LicenseServerDS.SessionRow AddSession(ulong oldSessionId, string workstationId, string workstationName, string windowsUserId, string windowsUserName, bool admin, uint licenseId)
        {
            Trace.LogEnter("SessionManager", "AddSession", "{0}, {1}, {2}, {3}, {4}, {5}",
                workstationId, workstationName, windowsUserId, windowsUserName, admin, licenseId);

            lock (ServerGlobals.Server.ServerDBLockObj)
            {
                ulong sessionId = 0;

                // old session

                LicenseSchema licSchema = ServerGlobals.Server.CurrentSchema;
                // An old session counts only if the identity that the schema binds the licence to
                // still matches. Perm needs both the workstation and the Windows user, Conc needs
                // the workstation, and User needs the Windows user. An unknown oldSessionId is
                // ignored and sessionId stays 0.
                if (oldSessionId != 0)
                {
                    LicenseServerDS.SessionRow oldSessionRow = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(oldSessionId);
                    if (oldSessionRow != null)
                    {
                        switch (licSchema)
                        {
                            case LicenseSchema.Perm:
                                if ((workstationId != oldSessionRow.WorkstationId) || (windowsUserId != oldSessionRow.WindowsUserId))
                                {
                                    throw new EnterpriseLicenseInvalidSessionException();
                                }
                                break;
                            case LicenseSchema.Conc:
                                if (workstationId != oldSessionRow.WorkstationId)
                                {
                                    throw new EnterpriseLicenseInvalidSessionException();
                                }
                                break;
                            case LicenseSchema.User:
                                if (windowsUserId != oldSessionRow.WindowsUserId)
                                {
                                    throw new EnterpriseLicenseInvalidSessionException();
                                }
                                break;
                        }
                        sessionId = oldSessionId;
                    }
                }


                // get session

                LicenseServerDS.SessionRow sessionRow = null;
                bool addNewSession;

                LicenseServerDS.LicenseListRow licenseListRow = null;
                if (licenseId == 0)
                {
                    addNewSession = true;
                }
                else
                {
                    // Check for license expiration
                    if ((ServerGlobals.Server.LicenseServerDB.LicenseInfo.Count > 0) &&
                        !ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].IsExpirationDateNull() &&
                        ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].ExpirationDate < DateTime.Now)  // local time
                    {
                        // ExpirationDate is compared with the full local time. If the stored date
                        // holds midnight, the licence already counts as expired from 00:00:01 that
                        // day.
                        throw new EnterpriseLicenseExpiredException();
                    }

                    switch (licSchema)
                    {
                        // Perm always takes a fresh seat and a new row, even when the old session
                        // passed the identity check above.
                        case LicenseSchema.Perm:
                            addNewSession = true;
                            break;
                        case LicenseSchema.Conc:
                        case LicenseSchema.User:
                            // A matching old session is reused directly, so its client count rises
                            // without taking another seat.
                            if (sessionId != 0)
                            {
                                sessionRow = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);
                                addNewSession = false;
                                break;
                            }

                            // exists session?

                            string expression;

                            // Otherwise look for an existing session of the same user (User) or
                            // workstation (Conc) for this product. ProductId stores the id the
                            // client asked for (see FindLicense), so a request through a
                            // substitution id matches sessions opened with that same id.
                            if (licSchema == LicenseSchema.User)
                            {
                                expression = string.Format("WindowsUserId = '{0}' AND ProductId = {1}",
                                    EscapeFilterValue(windowsUserId), licenseId);
                            }
                            else
                            {
                                expression = string.Format("WorkstationId = '{0}' AND ProductId = {1}",
                                    EscapeFilterValue(workstationId), licenseId);
                            }

                            DataRow[] sessionRows = ServerGlobals.Server.LicenseServerDB.Session.Select(expression);

                            // Because matching rows are reused instead of added, there is at most
                            // one session per identity and product. Finding two or more is
                            // reported as an invalid state.
                            switch (sessionRows.Length)
                            {
                                case 0:
                                    addNewSession = true;
                                    break;
                                case 1:
                                    sessionRow = sessionRows[0] as LicenseServerDS.SessionRow;
                                    addNewSession = false;
                                    break;
                                default:
                                    System.Diagnostics.Debug.Assert(false);
                                    Trace.LogError("ERROR: multiple sessions found");
                                    throw new EnterpriseLicenseInvalidStateException();
                            }
                            break;
                        // An unknown schema is rejected here only when a licence was requested.
                        // The old-session switch above has no default case, so it lets such a
                        // schema pass.
                        default:
                            System.Diagnostics.Debug.Assert(false);
                            Trace.LogError("ERROR: unknown schema type");
                            throw new EnterpriseLicenseTypeNotAvailableException();
                    }
                }


                if (addNewSession)
                {
                    // find license
                    uint serverLicenseId;
                    uint serverProductId;
                    if (licenseId != 0)
                    {
                        // FindLicense resolves the client id to the server licence row, possibly
                        // through a substitution. serverProductId keeps the client's own id.
                        licenseListRow = FindLicense(licenseId, out serverLicenseId, out serverProductId);
                        if (licenseListRow == null)
                        {
                            throw new EnterpriseLicenseTypeNotAvailableException();
                        }

                        // check used

                        if (licenseListRow.Quantity - licenseListRow.Used <= 0)
                        {
                            // There is no free seat, for example with Quantity 5 and Used 5. For
                            // server-type licences, the oldest session of this same workstation,
                            // user and licence is removed through DeleteSession, which frees one
                            // seat before Used is raised again below. For other licences the
                            // request fails.
                            if (LicenseClient.LicenseClient.ServerTypeLicenses.Contains((LicenseClient.LicenseClient.LicenseId)serverLicenseId))
                            {
                                // server type always get the client if the same client and user
                                LicenseServerDS.SessionRow sessionRowToRemove = GetMinLastAccessTimeSessionRow(workstationId, windowsUserId, serverLicenseId);
                                if (sessionRowToRemove != null)
                                {
                                    DeleteSession(sessionRowToRemove);
                                }
                                else
                                {
                                    throw new EnterpriseLicenseNotAvailableException();
                                }
                            }
                            else
                            {
                                throw new EnterpriseLicenseNotAvailableException();
                            }
                        }

                        // use license

                        licenseListRow.Used++;
                        ServerGlobals.Server.LicenseServerDB.Merge(new DataRow[] { licenseListRow });

                        // The counts are copied now, inside the lock, so the background mail task
                        // sees this request's values and not later changes.
                        LowLicenseNotification.LicenseInfoForEmailNotification licInfo = new LowLicenseNotification.LicenseInfoForEmailNotification()
                        {
                            LicenseName = licenseListRow.LicenseName,
                            UsedLicenseCount = licenseListRow.Used,
                            MaxLicenseCount = licenseListRow.Quantity
                        };

                        // Send Email notification asynchronously
                        Task task = new Task(() => SendEmailNotificationIfNeeded(licInfo));
                        // The task runs on the thread pool outside the lock, and the session
                        // request does not wait for the mail.
                        task.Start();
                        Trace.LogDebug("EmailNotification task started");

                    }
                    else
                    {
                        // An unlicensed session stores 0 for both ids. FreeSession and
                        // CheckSessions check for LicenseId 0 and delete such a session without
                        // touching any seat count.
                        serverLicenseId = 0;
                        serverProductId = 0;
                    }

                    // add session

                    sessionId = GenerateSessionId();

                    // A new row always gets a freshly generated id, even when a valid old id was
                    // passed in under Perm.
                    DateTime dateTime = DateTime.Now;  // local time

                    sessionRow = ServerGlobals.Server.LicenseServerDB.Session.AddSessionRow(
                        sessionId,
                        dateTime,
                        dateTime,
                        workstationId,
                        workstationName,
                        windowsUserId,
                        windowsUserName,
                        admin,
                        false,
                        serverLicenseId,
                        serverProductId,
                        1);
                }
                else
                {
                    // Reusing a row does not change Used. The seat was counted when the row was
                    // created and stays counted while the row exists, even while it is Released.
                    // ClientCount records how many clients share the session, and FreeSession
                    // lowers it again.
                    sessionRow.ClientCount += 1;
                    sessionRow.LastAccessTime = DateTime.Now;  // local time
                    sessionRow.Released = false;
                }

                // Saved while the lock is still held, so the stored data matches the in-memory
                // tables at this point.
                ServerGlobals.Server.SaveDatabase();

                return sessionRow;
            }
        }

        /// <summary>
        /// Sends one low-licence mail when this request pushes usage across the configured
        /// percentage. With Max 10 and threshold 80: Used 8 gives a current rate of 80 and a
        /// previous rate of 70, so 70 &lt; 80 &lt;= 80 and the mail is sent. Used 9 gives a
        /// previous rate of 80, which fails the strict test, so no second mail goes out. If usage
        /// drops below the threshold and rises again, a new mail is sent.
        /// </summary>
        private void SendEmailNotificationIfNeeded(LowLicenseNotification.LicenseInfoForEmailNotification licInfo)
        {
            if (ValdeZa.SpeechExec.Enterprise.LicenseServer.Properties.Settings.Default.IsLicenseNotificationEnabled == false)
            {
                return;
            }

            try
            {
                // for very small license it is not worth to send any email
                if (licInfo != null && licInfo.MaxLicenseCount <= 1)
                {
                    Trace.LogDebug("Skipping low license notification because the license has 1 or less max user limit.");
                    return;
                }

                var configuredThreshold = ValdeZa.SpeechExec.Enterprise.LicenseServer.Properties.Settings.Default.LicenseNotificationThreshold;
                // The count is cast to float before dividing, so 3 of 4 gives 75 and not 0.
                float currentLicenseUsageRate = (float)licInfo.UsedLicenseCount / licInfo.MaxLicenseCount * 100;
                // This is the rate before this request's seat, since AddSession calls this method
                // after Used++.
                float previousLicenseUsageRate = (float)(licInfo.UsedLicenseCount - 1) / licInfo.MaxLicenseCount * 100;

                if (configuredThreshold > previousLicenseUsageRate && configuredThreshold <= currentLicenseUsageRate)
                {
                    EmailSender emailSender = new EmailSender();
                    var emailSettings = ValdeZa.SpeechExec.Enterprise.LicenseServer.Properties.Settings.Default;

                    string mailDeliveryOption = emailSettings.DeliveryInfo;

                    // The sender name, subject and message text are localized strings. The message
                    // format is filled with the licence name and the used and maximum counts.
                    string from = LicenseClient.LicensingGlobals.GetString("SERVICE_DISPLAY_NAME");
                    string to = emailSettings.LicenseNotificationRecipients;
                    string subject = LicenseClient.LicensingGlobals.GetString("SERVICE_LOW_LICENSE_NOTIFICATION_SUBJECT");
                    string message = string.Format(LicenseClient.LicensingGlobals.GetString("SERVICE_LOW_LICENSE_NOTIFICATION"), licInfo.LicenseName, licInfo.UsedLicenseCount, licInfo.MaxLicenseCount);

                    emailSender.SendMail(mailDeliveryOption, from, to, subject, message);
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is logged. The failure stays inside the background
                // task.
                Trace.LogError("Cannot send low license email notification: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the least recently accessed session for this workstation, user and server
        /// licence id, or null if there is none. Column names are taken from the typed table, the
        /// two string values are escaped, and the id is written unquoted. When access times are
        /// equal, the earliest row in the Select result wins.
        /// </summary>
        LicenseServerDS.SessionRow GetMinLastAccessTimeSessionRow(string workstationId, string windowsUserId, uint licenseId)
        {
            Trace.LogEnter("SessionManager", "GetMinLastAccessTimeSessionRow", "{0}, {1}, {2}", workstationId, windowsUserId, licenseId);

            string expression = (string.Format("{0}='{1}' AND {2}='{3}' AND {4}={5}", ServerGlobals.Server.LicenseServerDB.Session.WorkstationIdColumn.ColumnName, EscapeFilterValue(workstationId),
                ServerGlobals.Server.LicenseServerDB.Session.WindowsUserIdColumn.ColumnName, EscapeFilterValue(windowsUserId),
                ServerGlobals.Server.LicenseServerDB.Session.LicenseIdColumn.ColumnName, licenseId));

            var sessionRows = ServerGlobals.Server.LicenseServerDB.Session.Select(expression) as LicenseServerDS.SessionRow[];
            if (sessionRows == null || sessionRows.Length == 0)
            {
                return null;
            }

            LicenseServerDS.SessionRow resultItem = sessionRows[0];

            foreach (var item in sessionRows)
            {
                if (item != null)
                    if (item.LastAccessTime < resultItem.LastAccessTime)
                        resultItem = item;
            }

            return resultItem;
        }



        /// <summary>
        /// Acts as the session heartbeat: refreshing LastAccessTime keeps the session inside
        /// CheckSessions' 600-second lease. The expiry check comes first, so once the licence has
        /// expired, every validation fails, even for a known session.
        /// </summary>
        public void Validate(ulong sessionId)
        {
            Trace.LogEnter("SessionManager", "Validate");

            lock (ServerGlobals.Server.ServerDBLockObj)
            {
                // Check for license expiration
                if ((ServerGlobals.Server.LicenseServerDB.LicenseInfo.Count > 0) &&
                    !ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].IsExpirationDateNull() &&
                    ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].ExpirationDate < DateTime.Now)  // local time
                {
                    throw new EnterpriseLicenseExpiredException();
                }

                // Validate session
                LicenseServerDS.SessionRow sessionRow = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);
                if (sessionRow != null)
                {
                    sessionRow.LastAccessTime = DateTime.Now;  // local time

                    ServerGlobals.Server.SaveDatabase();
                }
                else
                {
                    throw new EnterpriseLicenseValidationException();
                }
            }
        }

        /// <summary>
        /// An unknown session id is ignored and nothing is saved.
        /// </summary>
        public void FreeSession(ulong sessionId, bool deleteSession)
        {
            Trace.LogEnter("SessionManager", "FreeSession", "{0}", deleteSession);

            lock (ServerGlobals.Server.ServerDBLockObj)
            {
                LicenseServerDS.SessionRow sessionRow = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);
                if (sessionRow != null)
                {
                    if (sessionRow.LicenseId == 0)
                    {
                        sessionRow.Delete();
                    }
                    else
                    {
                        // Perm frees the seat and deletes the session, whatever deleteSession
                        // says.
                        switch (ServerGlobals.Server.CurrentSchema)
                        {
                            case LicenseSchema.Perm:
                                DeleteSession(sessionRow);
                                break;
                            case LicenseSchema.Conc:
                            case LicenseSchema.User:
                                // With deleteSession, the seat is freed directly and the row is
                                // deleted, without the release log that DeleteSession writes.
                                // Otherwise ClientCount drops (never below 0), and at 0 the
                                // session is marked Released but keeps its seat. AddSession can
                                // then reopen it for the same user or workstation without taking
                                // another seat.
                                if (deleteSession)
                                {
                                    // free license

                                    LicenseServerDS.LicenseListRow licenseListRow = ServerGlobals.Server.LicenseServerDB.LicenseList.FindByLicenseId(sessionRow.LicenseId);
                                    licenseListRow.Used--;
                                    ServerGlobals.Server.LicenseServerDB.Merge(new DataRow[] { licenseListRow });

                                    // delete session

                                    sessionRow.Delete();
                                }
                                else
                                {
                                    if (sessionRow.ClientCount > 0)
                                    {
                                        sessionRow.ClientCount--;
                                    }

                                    sessionRow.LastAccessTime = DateTime.Now;  // local time

                                    if (sessionRow.ClientCount <= 0)
                                    {
                                        sessionRow.Released = true;
                                    }
                                }
                                break;
                        }
                    }

                    ServerGlobals.Server.SaveDatabase();
                }
            }
        }


        /// <summary>
        /// Maps a client licence id to the LicenseList row that supplies its seats. A direct match
        /// sets both out ids to the client id. Otherwise a Substitution row whose SubstitutionId
        /// equals the client id points to the server licence. For example, client id 12 substituted
        /// to licence 7 gives serverLicenseId 7 and serverProductId 12. No match returns null with
        /// both ids 0.
        /// </summary>
        LicenseServerDS.LicenseListRow FindLicense(uint clientLicenseId, out uint serverLicenseId, out uint serverProductId)
        {
            Trace.LogEnter("SessionManager", "FindLicense", "{0}", clientLicenseId);

            // find client license in LicenseList table

            LicenseServerDS.LicenseListRow licenseListRow = ServerGlobals.Server.LicenseServerDB.LicenseList.FindByLicenseId(clientLicenseId);
            if (licenseListRow != null)
            {
                serverLicenseId = clientLicenseId;
                serverProductId = clientLicenseId;
                return licenseListRow;
            }


            // find client license in Substitution table

            DataRow[] rows = ServerGlobals.Server.LicenseServerDB.Substitution.Select("SubstitutionId = " + clientLicenseId.ToString());
            switch (rows.Length)
            {
                case 0:
                    {
                        serverLicenseId = 0;
                        serverProductId = 0;
                        return null;
                    }
                case 1:
                    {
                        LicenseServerDS.SubstitutionRow substitutionRow = rows[0] as LicenseServerDS.SubstitutionRow;
                        serverLicenseId = substitutionRow.LicenseId;
                        serverProductId = clientLicenseId;
                        return substitutionRow.LicenseListRow;
                    }
                // Two or more substitutions for one client id are rejected instead of choosing one
                // of them.
                default:
                    throw new InvalidOperationException("Multiple substitutions in license file");
            }
        }


        /// <summary>
        /// Expires sessions that were not validated within the lease. At startup it also removes
        /// every session on a server-type licence, whatever its age. Rows already marked deleted or
        /// detached are skipped, and all other rows still go through the time check.
        /// </summary>
        public void CheckSessions(bool isStartup)
        {
            Trace.LogEnter("SessionManager", "CheckSessions", "{0}", isStartup);

            lock (ServerGlobals.Server.ServerDBLockObj)
            {
                // expire time

                double sessionLeaseSeconds = 600;
                // A 600-second lease: a session last accessed at 10:00:00 counts as expired once a
                // check runs after 10:10:00.
                DateTime expireTime = DateTime.Now.AddSeconds(-sessionLeaseSeconds);  // local time

                Trace.Log(string.Format("expireTime={0}", expireTime));

                // check sessions

                foreach (LicenseServerDS.SessionRow sessionRow in (from row in ServerGlobals.Server.LicenseServerDB.Session
                                                                  where row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted
                                                                  select row))
                {
                    // startup?
                    if (isStartup && LicenseClient.LicenseClient.ServerTypeLicenses.Contains((LicenseClient.LicenseClient.LicenseId)sessionRow.LicenseId))
                    {
                        DeleteSession(sessionRow);
                        continue;
                    }

                    // check time
                    if (sessionRow.LastAccessTime < expireTime)
                    {
                        Trace.Log(string.Format("expired session: SessionId={0}, LastAccessTime={1}, WorkstationName={2}, WindowsUserName={3}",
                            sessionRow.SessionId, sessionRow.LastAccessTime, sessionRow.WorkstationName, sessionRow.WindowsUserName));

                        if (sessionRow.LicenseId == 0)
                        {
                            sessionRow.Delete();
                        }
                        else
                        {
                            bool deleteSessionFlag;

                            // On expiry, Perm seats are always freed. Conc and User sessions are
                            // deleted only when purging is enabled and the last access is older
                            // than LicenseLeaseLength days. With 30 days, a session idle for 40
                            // days is deleted, while one idle for 5 days is only marked Released
                            // with ClientCount 0 and keeps its seat.
                            if (ServerGlobals.Server.CurrentSchema == LicenseSchema.Perm)
                            {
                                deleteSessionFlag = true;
                            }
                            else
                            {
                                if (ServerGlobals.Server.LicenseServerDB.Settings[0].PurgeEnabled)
                                {
                                    double purgeDays = ServerGlobals.Server.LicenseServerDB.LicenseInfo[0].LicenseLeaseLength;
                                    DateTime purgeTime = DateTime.Now.AddDays(-purgeDays);  // local time

                                    if (sessionRow.LastAccessTime < purgeTime)
                                    {
                                        deleteSessionFlag = true;
                                    }
                                    else
                                    {
                                        deleteSessionFlag = false;
                                    }
                                }
                                else
                                {
                                    deleteSessionFlag = false;
                                }
                            }

                            if (deleteSessionFlag)
                            {
                                DeleteSession(sessionRow);
                            }
                            else
                            {
                                sessionRow.Released = true;
                                sessionRow.ClientCount = 0;
                            }
                        }
                    }
                }

                // Saved once after the loop, not once per row.
                ServerGlobals.Server.SaveDatabase();
            }
        }

        /// <summary>
        /// Frees the seat the session held, deletes the row and logs the release as SERVREL under
        /// the session's Windows user name.
        /// </summary>
        private void DeleteSession(LicenseServerDS.SessionRow sessionRow)
        {
            Trace.LogEnter("SessionManager", "DeleteSession");

            // free license

            LicenseServerDS.LicenseListRow licenseListRow = ServerGlobals.Server.LicenseServerDB.LicenseList.FindByLicenseId(sessionRow.LicenseId);
            licenseListRow.Used--;
            ServerGlobals.Server.LicenseServerDB.Merge(new DataRow[] { licenseListRow });


            // delete session

            var licenseId = sessionRow.LicenseId;
            var windowsUserName = sessionRow.WindowsUserName;
            sessionRow.Delete();

            ServerInterface.LogLicenseRequestOrRelease(windowsUserName, licenseId, ServerInterface.enLicenseActionType.SERVREL, true);
        }

        /// <summary>
        /// Throws for an unknown session and for one that was opened without the admin flag. It
        /// does not refresh LastAccessTime.
        /// </summary>
        public void CheckAdminSession(ulong sessionId)
        {
            Trace.LogEnter("SessionManager", "CheckAdminSession");

            // Validate session
            LicenseServerDS.SessionRow sessionRow = ServerGlobals.Server.LicenseServerDB.Session.FindBySessionId(sessionId);
            if (sessionRow != null)
            {
                if (!sessionRow.Admin)
                {
                    throw new EnterpriseLicenseInvalidSessionException();
                }
            }
            else
            {
                throw new EnterpriseLicenseInvalidSessionException();
            }
        }

        /// <summary>
        /// Deletes every session except sessionId, or every session when sessionId is 0. Each
        /// licensed session returns its seat, and Used is only lowered while above 0. Unlike
        /// DeleteSession, no release is logged, and the database is saved once at the end.
        /// </summary>
        public void DeleteAllOtherSessions(ulong sessionId)
        {
            Trace.LogEnter("SessionManager", "DeleteAllOtherSessions");

            foreach (LicenseServerDS.SessionRow sessionRow in ServerGlobals.Server.LicenseServerDB.Session)
            {
                if ((sessionId == 0) || (sessionRow.SessionId != sessionId))
                {
                    Trace.Log(string.Format("session to delete: SessionId={0}, LastAccessTime={1}, WorkstationName={2}, WindowsUserName={3}",
                        sessionRow.SessionId, sessionRow.LastAccessTime, sessionRow.WorkstationName, sessionRow.WindowsUserName));

                    if (sessionRow.LicenseId != 0)
                    {
                        LicenseServerDS.LicenseListRow licenseListRow = ServerGlobals.Server.LicenseServerDB.LicenseList.FindByLicenseId(sessionRow.LicenseId);
                        if (licenseListRow != null && licenseListRow.Used > 0)
                        {
                            licenseListRow.Used--;
                            ServerGlobals.Server.LicenseServerDB.Merge(new DataRow[] { licenseListRow });
                        }
                    }

                    sessionRow.Delete();
                }
            }

            ServerGlobals.Server.SaveDatabase();
        }

    }

}
