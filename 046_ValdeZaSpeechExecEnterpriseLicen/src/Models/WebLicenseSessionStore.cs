/*
 * Records, for each web licence session id, the time of its last licence request; a single lock
 * guards the dictionary. AddLicence and IsLicenseAvailableInTheStoredList stamp the current time.
 * FreeLicense removes an id and only afterwards asks the license server to free the session.
 * FreeAllLicenses and the validation pass copy the entries under the lock and call the server
 * outside it, so a slow server call does not block the other methods, and one failing session does
 * not stop the rest of the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Models
{
    /// <summary>
    /// The licence sessions a web process holds at the license server, by session id. Validating keeps each alive at
    /// the server; a session the server no longer accepts, or, once a forced expiration time is set, one without a
    /// licence check for that long, is dropped.
    /// </summary>
    public class WebLicenseSessionStore
    {
        private readonly object _lock = new object();
        /// <summary>
        /// The key is the session id and the value is the local time of its last request. An id is
        /// stored at most once, so adding it again only refreshes the time.
        /// </summary>
        private readonly Dictionary<ulong, DateTime> _lastRequestTimes = new Dictionary<ulong, DateTime>();
        /// <summary>
        /// Zero or less turns the forced expiration off. Only
        /// ValidateStoredLicensesAndRemoveInvalidOnes reads this value.
        /// </summary>
        private int _forcedLicenseExpirationTimeInMinutes;

        public void SetForcedLicenseExpirationTimeInMinutes(int minutes)
        {
            Trace.LogEnter("WebLicenseSessionStore", "SetForcedLicenseExpirationTimeInMinutes", "{0}", minutes);
            _forcedLicenseExpirationTimeInMinutes = minutes;
        }

        public void AddLicence(ClientInfoDS clientInfo)
        {
            Trace.LogEnter("WebLicenseSessionStore", "AddLicence");
            lock (_lock)
            {
                // Takes the session id of the first ClientInfo row, so the data set must hold at
                // least one row.
                _lastRequestTimes[clientInfo.ClientInfo[0].SessionId] = DateTime.Now;
            }
        }

        /// <summary>
        /// True while the session is stored; each check counts as a licence request for the forced expiration.
        /// </summary>
        public bool IsLicenseAvailableInTheStoredList(ulong sessionId)
        {
            Trace.LogEnter("WebLicenseSessionStore", "IsLicenseAvailableInTheStoredList", "{0}", sessionId);
            lock (_lock)
            {
                if (!_lastRequestTimes.ContainsKey(sessionId))
                {
                    return false;
                }
                _lastRequestTimes[sessionId] = DateTime.Now;
                return true;
            }
        }

        public void FreeLicense(ulong sessionId)
        {
            Trace.LogEnter("WebLicenseSessionStore", "FreeLicense", "{0}", sessionId);
            lock (_lock)
            {
                // An id that is not stored returns without a server call, so freeing the same
                // session twice calls FreeSession only once. The entry is removed before the call,
                // so it stays removed even if FreeSession throws.
                if (!_lastRequestTimes.Remove(sessionId))
                {
                    return;
                }
            }
            LicensingGlobals.LicenseServer.FreeSession(sessionId);
        }

        public void FreeAllLicenses()
        {
            Trace.LogEnter("WebLicenseSessionStore", "FreeAllLicenses");
            ulong[] sessionIds;
            lock (_lock)
            {
                // The keys are copied because FreeLicense removes entries, which would break an
                // enumeration over the live dictionary.
                sessionIds = _lastRequestTimes.Keys.ToArray();
            }
            foreach (ulong sessionId in sessionIds)
            {
                try
                {
                    FreeLicense(sessionId);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
        }

        public void ValidateStoredLicensesAndRemoveInvalidOnes()
        {
            Trace.LogEnter("WebLicenseSessionStore", "ValidateStoredLicensesAndRemoveInvalidOnes");
            KeyValuePair<ulong, DateTime>[] sessions;
            lock (_lock)
            {
                sessions = _lastRequestTimes.ToArray();
            }
            foreach (var session in sessions)
            {
                try
                {
                    // Example: with 30 minutes set and a last request at 10:00, the session is
                    // freed on the first pass after 10:30. A request made in between moves that
                    // point later.
                    if (_forcedLicenseExpirationTimeInMinutes > 0 &&
                        session.Value.AddMinutes(_forcedLicenseExpirationTimeInMinutes) < DateTime.Now)
                    {
                        Trace.Log($"Web licence session {session.Key} expired without a licence request");
                        FreeLicense(session.Key);
                        continue;
                    }
                    // Any exception here, or from FreeLicense above, ends in the catch, which
                    // removes the id locally without asking the server to free it.
                    LicensingGlobals.LicenseServer.ValidateLicense(session.Key);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    lock (_lock)
                    {
                        _lastRequestTimes.Remove(session.Key);
                    }
                }
            }
        }
    }
}
