/*
 * Keeps the Workflow Manager service holding a license from a network license server, and reports
 * when it cannot get one or the license is offline. A single instance, built by the static
 * constructor, loads the saved server address, starts a thread-pool loop and posts that address to
 * it. The loop applies server changes by requesting a fresh license, and reruns the request when
 * asked. A five-second timer polls the current license for its offline flag and asks the loop to
 * recheck once the noon after the last check has passed or a poll fails. License state changes
 * happen under one static lock, and many of them raise LicenseStatusVersion so callers can poll it
 * for changes.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Licensing;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;

namespace ValdeZa.SpeechExec.Enterprise.Router
{
    /// <summary>
    /// Derives from MarshalByRefObject so callers in other application domains reach this object by
    /// reference.
    /// </summary>
    class WorkflowLicenseManager : MarshalByRefObject, IWorkflowLicensing, IDisposable
    {
        /// <summary>Published by the Workflow Manager service for its whole life: no lease (Mono expires a zero-time one).</summary>
        public override object InitializeLifetimeService() => null;

        /// <summary>
        /// Static, so the worker loop, the timer callback and the public members all serialize on
        /// the same lock. Monitor is reentrant, which lets SaveSettings lock again inside
        /// ChangeLicenseServer.
        /// </summary>
        private static Object m_syncLock = new Object();
        private static WorkflowLicenseManager m_instance = null;
		private bool m_licenseAcquired = false;
		private LicenseClient.LicenseClient m_licClient;
		private long m_licenseStatusVersion;

		/// <summary>
		/// For network errors etc., this task loop checks the license server again.
		/// </summary>
		/// <param name="state"></param>
		private void LicenseRequestCheck(object state)
		{
			Trace.LogEnter("WorkflowLicenseManager", "LicenseRequestCheck");
			while (true)
			{
				// WaitAny returns the lowest index when several handles are signaled, so a
				// shutdown wins over pending requests. The two AutoResetEvents reset themselves
				// when they release this wait.
				int index = WaitHandle.WaitAny(
				  new WaitHandle[] { m_shutDownLicenseWatch, 
										m_requestArrived, 
										m_checkLicenseServerRequested});
				switch (index)
				{
					case 0: //shut down
						return;
					case 1: //new license server requested
						// Takes and clears the pending request, so several SetLicenseServer calls
						// made while the loop was busy collapse into the last one. If nothing is
						// pending, polling resumes instead.
						LicenseSettings setting = GetRequestedLicenseSettings();
						if (setting != null)
						{
							ChangeLicenseServer(setting.ServerAddress, setting.ServerPort);
						}
						else
						{
							StartLicenseCheckTimer();
						}
						break;
					case 2: //retest 
						// Raised by the timer callback: drops and re-requests the license, then
						// reads its offline flag again.
						CheckLicenseInOfflineMode();
						break;
				}
			}
		}

        private void ChangeLicenseServer(string serverAddress,
            int port)
        {
			Trace.LogEnter("WorkflowLicenseManager", "ChangeLicenseServer", "{0}, {1}", new object[] { serverAddress, port });
            lock (m_syncLock)
            {
                // A blank address never contacts a server; it only restarts the poll, which does
                // nothing while no client exists.
                if (string.IsNullOrWhiteSpace(serverAddress))
                {
					StartLicenseCheckTimer();
                }
                else
                {
                    // Reconnects when no license is held, the address differs (ignoring case and
                    // surrounding spaces) or the port differs. Otherwise polling just resumes.
                    // Example: holding a license from ' Srv1 ' on port 13667, a request for
                    // 'srv1', 13667 takes the else branch.
                    if (!m_licenseAcquired
                        || m_licServerAddress.ToLowerInvariant().Trim() != serverAddress.ToLowerInvariant().Trim()
                        || m_licServerPort != port)
                    {
                        m_licServerAddress = serverAddress;
                        m_licServerPort = port;
                        SaveSettings();
                        // Built before CreateLicenseClient because SetLicenseException writes its
                        // error fields into m_licSettings.
                        m_licSettings = new LicenseSettings(m_licServerAddress, m_licServerPort);
                        CreateLicenseClient();
						// Any failure of this query, including when CreateLicenseClient left no
						// client, is ignored and leaves the offline flag as it was.
						try
						{
							IsOfflineLicense = m_licClient.GetCurrentLicense().Offline;
							if (IsOfflineLicense)
							{
								SendEmailNotificationAndCreateEventLog();
							}
						}
						catch
						{ }
                    }
                    else
                    {
						StartLicenseCheckTimer();
                    }
                }

				// Raised after every request that gets this far, even when nothing changed, so
				// watchers re-read the status.
				IncrementLicenseStatusVersion();
            }
        }

		private void CreateLicenseClient()
		{
			Trace.LogEnter("WorkflowLicenseManager", "CreateLicenseClient");

			// Releases the license held through the previous client first, so a reconnect does not
			// keep two licenses. A failure here is only logged, so the new request still runs.
			if (m_licClient != null)
			{
				try
				{
					m_licClient.FreeLicense();
				}
				//Ignore free license failure. An exception could be 
				//thrown if the current license server fails.
				catch (Exception ex)
				{
					Trace.LogError(string.Format("Could not free license in server {0}:{1}.",
						   m_licServerAddress,
						   m_licServerPort), ex);
				}
			}

			try
			{
				m_licClient = new LicenseClient.LicenseClient(
					m_licServerAddress, m_licServerPort, 102u, 20);
				m_licClient.RequestLicense();
				m_licenseAcquired = true;
				SetLicenseException(null);
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
				// On failure the service holds no license and is not counted as offline. The error
				// is kept in LicenseSettings for SendEmailNotificationAndCreateEventLog to report.
				m_licenseStateIsOffline = false;
				m_licenseAcquired = false;
				SetLicenseException(ex);
				m_licClient = null;
				SendEmailNotificationAndCreateEventLog();
			}
			finally
			{
				// Records the attempt time read by GetNextOfflineLicenseCheckTime. Polling runs
				// only while a license is held, since the tick needs a client.
				m_lastLicenseCheck = DateTime.Now;
				if (m_licenseAcquired)
				{
					StartLicenseCheckTimer();
				}
				else
				{
					StopLicenseCheckTimer();
				}
			}
		}

		/// <summary>
		/// Returns the noon following the last check: a check at 14:30 gives noon of the next day,
		/// one at 09:15 gives noon of the same day. With no check yet, the result lies far in the
		/// past.
		/// </summary>
		DateTime GetNextOfflineLicenseCheckTime() 
		{
			DateTime nextOfflineCheck;
			if(m_lastLicenseCheck.TimeOfDay.Hours >= 12) 
			{
				nextOfflineCheck = m_lastLicenseCheck.Date;
				nextOfflineCheck = nextOfflineCheck.AddDays(1);
                return nextOfflineCheck.AddHours(12);
			}

			nextOfflineCheck = m_lastLicenseCheck.Date;
			return nextOfflineCheck.AddHours(12);
		}

		private void CheckLicenseInOfflineMode()
		{
			Trace.LogEnter("WorkflowLicenseManager", "CheckLicenseInOfflineMode");

			lock (m_syncLock)
			{
				// Replaces the client, releasing the old license and requesting a new one; this
				// also restarts or stops polling.
				CreateLicenseClient();
				try
				{
					IsOfflineLicense = m_licClient.GetCurrentLicense().Offline;
					if (IsOfflineLicense)
					{
						SendEmailNotificationAndCreateEventLog();
					}
				}
				catch
				{
					// Reached when no client could be created or the query failed; bumps the
					// version so callers re-read the failed state.
					IncrementLicenseStatusVersion();
				}
			}
		}

		private void OfflineLicenseCheckTick(object state)
		{
			lock (m_syncLock)
			{
				// Stopped while the tick works so slow server calls do not let ticks pile up. Each
				// path below decides whether polling restarts.
				StopLicenseCheckTimer();

				if (m_licClient != null)
				{
					try
					{
						// True when the license was online before this query, so a notification
						// goes out only on the switch to offline, not on every tick.
						bool notificationShown = !IsOfflineLicense;
						IsOfflineLicense = m_licClient.GetCurrentLicense().Offline;
						if (IsOfflineLicense)
						{
							// Once the noon after the last check has passed, the loop does a full
							// re-request. The timer stays stopped until CreateLicenseClient
							// restarts it.
							if (GetNextOfflineLicenseCheckTime() < DateTime.Now) 
							{ //recheck license server
								m_checkLicenseServerRequested.Set();
								return;
							}
							else
							{
								if (notificationShown)
								{
									SendEmailNotificationAndCreateEventLog();
								}
							}
						}
						StartLicenseCheckTimer();
					}
					catch
					{
						// A failed query also hands over to the loop, which re-requests the
						// license.
						m_checkLicenseServerRequested.Set(); //recheck license server
						return;
					}
				}
			}
		}

		private void StartLicenseCheckTimer()
		{
			// First tick after five seconds, then every five seconds.
			m_offlineLicenseCheckSchedulingTimer.Change(new TimeSpan(0, 0, 5), new TimeSpan(0, 0, 5));
		}

		private void StopLicenseCheckTimer()
		{
			// -1 is Timeout.Infinite for both due time and period, which disables the timer
			// without disposing it.
			m_offlineLicenseCheckSchedulingTimer.Change(-1, -1);
		}

		private void SendEmailNotificationAndCreateEventLog()
		{
			Trace.LogEnter("WorkflowLicenseManager", "SendEmailNotificationAndCreateEventLog");

			// Any failure while formatting, mailing or writing the event log is swallowed, so
			// notifying never interrupts the license flow.
			try
			{
				string subject = String.Format(ValdeZa.SpeechExec.Enterprise.Router.Resources.EnglishStrings.LicenseRequestFailedNotificationSubject, Environment.MachineName);

				// Reads the error stored by SetLicenseException. With none, the text describes the
				// offline case.
				Exception ex = LicenseSettings.ErrorException;
				string extraErrorDetails = ex == null
					? "The Workflow Manager service could not obtain license from the Enterprise License server and currently uses offline license."
					: ex.Message;

				string notification = String.Format(ValdeZa.SpeechExec.Enterprise.Router.Resources.EnglishStrings.LicenseRequestFailedNotification,
												   Environment.MachineName,
												   Environment.UserName,
												   LicenseSettings.ServerAddress,
												   LicenseSettings.ServerPort,
												   DateTime.Now,
												   extraErrorDetails);

				SettingsManager.I.SendEmailNotificationIfEnabled(subject, notification);

				//The exception message should be displayed even if the email notification for license errors is disabled.
				EventLog.WriteEntry("SpeechExec Workflow Manager",
									notification, 
									EventLogEntryType.Error, 
									1);
			}
			catch
			{ }
		}

		private void SetLicenseException(Exception ex)
		{
			Trace.LogEnter("WorkflowLicenseManager", "SetLicenseException");
			// m_licSettings must already exist. Passing null clears both the stored exception and
			// its message.
			m_licSettings.ErrorException = ex;
			m_licSettings.ErrorMessage = ex?.Message;
		}

		/// <summary>
		/// Manual reset so that, once set, it keeps the loop stopped. The other two are auto reset,
		/// so each Set releases at most one pass of the loop.
		/// </summary>
		private ManualResetEvent m_shutDownLicenseWatch = new ManualResetEvent(false);
		private AutoResetEvent m_requestArrived = new AutoResetEvent(false);
		private AutoResetEvent m_checkLicenseServerRequested = new AutoResetEvent(false);

		/// <summary>
		/// Address and port the current client was made for. LoadSettings does not fill them, so
		/// they keep these values until ChangeLicenseServer accepts a request.
		/// </summary>
		private string m_licServerAddress = "";
        private int m_licServerPort = 13667;// DE9245
		private Timer m_offlineLicenseCheckSchedulingTimer;
		private DateTime m_lastLicenseCheck = DateTime.MinValue;

		private object m_requestedLicLock = new object();

		private LicenseSettings m_requestedSetting = null;

        private void SetRequestedLicenseSettings(LicenseSettings setting)
        {
			Trace.LogEnter("WorkflowLicenseManager", "SetRequestedLicenseSettings");
            lock (m_requestedLicLock)
            {
                // Stored before signaling inside the same lock, so the loop never wakes before the
                // request can be read.
                m_requestedSetting = setting;
				m_requestArrived.Set();
            }
        }

        private LicenseSettings GetRequestedLicenseSettings()
        {
			Trace.LogEnter("WorkflowLicenseManager", "GetRequestedLicenseSettings");
            lock (m_requestedLicLock)
            {
                LicenseSettings retValue = m_requestedSetting;
                m_requestedSetting = null;
                return retValue;
            }
        }

		private void Initialize()
		{
			Trace.LogEnter("WorkflowLicenseManager", "Initialize");
			Trace.Log("WorkflowLicenseManager.Initialize");

			// Created disabled; it is first armed by CreateLicenseClient or
			// StartLicenseCheckTimer.
			m_offlineLicenseCheckSchedulingTimer = new Timer(new TimerCallback(OfflineLicenseCheckTick), null, -1, -1);
			LoadSettings();
			try
			{
				// The request below signals m_requestArrived, so it is picked up even if the
				// queued loop starts waiting only later.
				ThreadPool.QueueUserWorkItem(new WaitCallback(LicenseRequestCheck));
				SetLicenseServer(m_licSettings.ServerAddress, m_licSettings.ServerPort);
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Notify license changes. Important to call when license was freed 
		/// or license server IP changed. Used by IWorkflowLicensing.LicenseStatusVersion.
		/// </summary>
		private void IncrementLicenseStatusVersion()
		{
			Trace.LogEnter("WorkflowLicenseManager", "IncrementLicenseStatusVersion");
			// Interlocked keeps increments from the worker loop, the timer and the property setter
			// from being lost.
			Interlocked.Increment(ref m_licenseStatusVersion);
		}

		internal void DeInitialize()
		{
			Trace.LogEnter("WorkflowLicenseManager", "DeInitialize");
			lock (m_syncLock)
			{
				StopLicenseCheckTimer();

				if (m_licClient != null)
				{
					if (m_licenseAcquired)
					{
						// Cleared first so CheckLicensing reports no license while the release
						// runs.
						m_licenseAcquired = false;
						//Free license does not immediately return. Use async call, then wait for 
						//a consistent time.
						Task.Factory.StartNew(
							() => { try { m_licClient.FreeLicense(); } catch { } }
							).Wait(TimeSpan.FromSeconds(3));
					}
					m_licClient = null;
				}
				// Persists the address and port of the last accepted server.
				SaveSettings();
				m_shutDownLicenseWatch.Set(); //stops task loop LicenseRequestCheck
			}
		}

		internal virtual bool CheckLicensing(bool throwException)
		{
			Trace.LogEnter("WorkflowLicenseManager", "CheckLicensing", "{0}", new object[] { throwException });
			lock (m_syncLock)
			{
				if (!m_licenseAcquired)
				{
					if (throwException)
					{
						// The first message is requested with "en", the second without a language
						// argument.
						throw new LicenseException(SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_WFM_DOES_NOT_HAVE_VALID_LICENSE, "en"),
												   SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_WFM_DOES_NOT_HAVE_VALID_LICENSE));
					}
				}
				// Returns false without throwing when throwException is false and no license is
				// held.
				return IsLicenseAcquired;
			}
		}

		private void LoadSettings()
		{
			Trace.LogEnter("WorkflowLicenseManager", "LoadSettings");

            Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();

			string serverAddress = "";
			int serverPort = 0;
			
			try
			{
				serverAddress = Properties.Settings.Default.LicenseServerAddress;
			}
			catch (Exception)
			{ }

			try 
			{
				serverPort = Properties.Settings.Default.LicenseServerPort;
			}
			catch (Exception)
			{
                // A missing or unreadable port falls back to the same default as m_licServerPort.
                // An unreadable address stays empty, which ChangeLicenseServer treats as no
                // server.
                serverPort = 13667; //DE9245
			}

			m_licSettings = new LicenseSettings(serverAddress, serverPort);
		}

		private void SaveSettings()
		{
			Trace.LogEnter("WorkflowLicenseManager", "SaveSettings");

			lock (m_syncLock)
			{
				// Writes the fields rather than m_licSettings, so what is saved is the last server
				// that ChangeLicenseServer accepted.
				Properties.Settings.Default.LicenseServerAddress = m_licServerAddress;
				Properties.Settings.Default.LicenseServerPort = m_licServerPort;
				Properties.Settings.Default.Save();
			}
		}

		internal WorkflowLicenseManager()
        {
			Trace.LogEnter("WorkflowLicenseManager", "WorkflowLicenseManager");
			Initialize();
        }
        static WorkflowLicenseManager()
        {
            m_instance = new WorkflowLicenseManager();            
        }
        ~WorkflowLicenseManager()
        {
            // Runs DeInitialize, which stops the timer, saves settings and signals shutdown. After
            // an earlier Dispose the client is already null, so no license is freed again.
            Dispose();
        }

		#region IWorkflowLicensing Members

		public long LicenseStatusVersion
		{
			get
			{
				return m_licenseStatusVersion;
			}
		}

		public bool IsLicenseAcquired
		{
			get
			{
				return m_licenseAcquired;
			}
		}

		private bool m_licenseStateIsOffline = false;

		/// <summary>
		/// The setter raises LicenseStatusVersion only when the value actually changes.
		/// </summary>
		public bool IsOfflineLicense
		{
			get
			{
				return m_licenseStateIsOffline;
			}
			set
			{
				if (m_licenseStateIsOffline != value) 
				{
					m_licenseStateIsOffline = value;
					IncrementLicenseStatusVersion();
				}
			}
		}

		public void SetLicenseServer(string serverAddress, int port)
		{
			Trace.LogEnter("WorkflowLicenseManager", "SetLicenseServer", "{0}, {1}", new object[] { serverAddress, port });
			// Only posts the request. The worker loop applies it later, so the new server may not
			// be in use yet when this returns.
			SetRequestedLicenseSettings(new LicenseSettings(serverAddress, port));
		}

		public LicenseSettings LicenseSettings
		{
			get
			{
				return m_licSettings;
			}
		}
	
		#endregion

		private LicenseSettings m_licSettings = null;

		public void Dispose()
		{
			Trace.LogEnter("WorkflowLicenseManager", "Dispose");
			DeInitialize();
		}

		public static WorkflowLicenseManager I
		{
			get
			{
				return m_instance;
			}
			set
			{
				m_instance = value;
			}
		}

    }
}
