/*
 * Coordinates checking for, downloading and installing application updates and device firmware
 * updates from the worklist. A single instance, created by initialize and reached through I,
 * decides from user settings and stored last-run dates whether a check is due. checkForUpdates
 * shows a modal progress window while a thread-pool worker runs the DPM check first and the
 * application check second, and starts downloads only after both checks. Download-complete
 * handlers record the results and set the downloaded flags, which checkForUpdatesAtStartup and the
 * install methods read afterwards. Running-download flags are read and written under a lock on the
 * instance.
 */
using System;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Updater;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Worklist.Controllers;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	/// <summary>
	/// SpeechExecutable Update with ProgressWindow
	/// Class is SINGLETON
	/// The class allows updating of SpeechExec itself and DPM firmware from within SpeechExec worklist
	/// </summary>
	internal sealed class SWUpdateHelper
	{

		/// <summary>
		/// Local updater configuration file name that the worker assigns to the DPM performer
		/// before checking for firmware.
		/// </summary>
		internal const string DPM_UPD_LOCAL_CONFIG_FILE_NAME = "Galnenia.SpeechExec.dpm.update.config";

		/// <summary>
		/// Keys under which the last-run date is stored and loaded per user role;
		/// RoleDependentSpeechExecAppUpdateInfoID picks one of the four application IDs, and
		/// firmware checks use the DPM ID.
		/// </summary>
		internal const string UPDATEINFO_PRODICTATE_ID = "PROD";
		internal const string UPDATEINFO_PROTRANSCRIBE_ID = "PROT";
		internal const string UPDATEINFO_DICTATE_ID = "DICT";
		internal const string UPDATEINFO_TRANSCRIBE_ID = "TRAN";
		internal const string UPDATEINFO_DPM_ID = "DPM";

		/// <summary>
		/// Set only by the download-complete handlers, and only when the download succeeded and was
		/// not aborted; the DPM flag is cleared again once a firmware install passes its device
		/// checks.
		/// </summary>
		private bool m_bIsSpeechExecUpdateDownloaded = false;
		private bool m_bIsDPMUpdateDownloaded = false;

		/// <summary>
		/// True while a download is in progress; written from the worker thread and from the
		/// completion handlers.
		/// </summary>
		private bool m_bIsSpeechExecApplicationUpdateDownloadRunning = false;
		private bool m_bIsDPMUpdateDownloadRunning = false;

		/// <summary>
		/// Event args from the most recent completed download, kept so the install and delete
		/// methods can find the downloaded files; null until a download completes.
		/// </summary>
		private UpdateCompleteEventArgs m_LastSpeechExecApplicationUpdateResults;
		private UpdateCompleteEventArgs m_LastDPMUpdateResults;

		private static SWUpdateHelper m_I;

		/// <summary>
		/// Private constructor, so the only instance comes from initialize.
		/// </summary>
		private SWUpdateHelper(){
		}

		internal static SWUpdateHelper I
		{
			get { return m_I;} 
		}


		/// <summary>
		/// Role dependent filename of the local updater configuration
		/// </summary>
		internal string SPEECHEXEC_UPD_LOCAL_CONFIG_FILE_NAME
		{
			// Chooses the config file by app type; for PRO the author role gets the dictate file
			// and every other role the transcribe file, and unknown app types yield an empty
			// string.
			get
			{
				switch (WorklistMainClass.AppType)
				{
					case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.PRO:
						return RoleInfo.IsAuthor ? "Galnenia.SpeechExec.Prodictate.update.config" : "Galnenia.SpeechExec.Protranscribe.update.config";
					case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.DPM_DICTATE:
						return "Galnenia.SpeechExec.Dictate.update.config";
					case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.TRANSCRIBE:
						return "Galnenia.SpeechExec.Transcribe.update.config";
					default:
						return "";
				}
			}
		}

		internal string RoleDependentSpeechExecAppUpdateInfoID
		{
			// Same mapping as the config file name, e.g. PRO with a non-author role returns
			// UPDATEINFO_PROTRANSCRIBE_ID; unknown app types yield an empty string.
			get
			{
				switch (WorklistMainClass.AppType)
				{
					case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.PRO:
						return RoleInfo.IsAuthor ? UPDATEINFO_PRODICTATE_ID : UPDATEINFO_PROTRANSCRIBE_ID;
					case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.DPM_DICTATE:
						return UPDATEINFO_DICTATE_ID;
					case ValdeZa.SpeechExec.Common.Enums.WorklistAppType.TRANSCRIBE:
						return UPDATEINFO_TRANSCRIBE_ID;
					default:
						return "";
				}
			}
		}

		internal bool UPD_CheckAutoForSpeechExecEnabled
		{
			// Read from user settings on every access, so a changed setting applies to the next
			// check.
			get
			{
				BoolSettingItem SIB = ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getBoolItem(SettingIDs.UPD_CheckAutoForSpeechexecEnabled);
				return SIB.BoolValue;
			}
		}

		internal bool UPD_CheckAutoForDPMEnabled
		{
			get
			{
				BoolSettingItem SIB = ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getBoolItem(SettingIDs.UPD_CheckAutoForDPMEnabled);
				return SIB.BoolValue;
			}
		}

		/// <summary>
		/// Number of calendar days that must pass between automatic checks, compared in
		/// calculateUpdateCheckNecessary.
		/// </summary>
		internal int UPD_CheckAutoForDPMDays
		{
			get
			{
				IntSettingItem SII = ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getIntItem(SettingIDs.UPD_CheckAutoForDPMDays);
				return SII.IntValue;
			}
		}

		internal int UPD_CheckAutoForSpeechexecDays
		{
			get
			{
				IntSettingItem SII = ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getIntItem(SettingIDs.UPD_CheckAutoForSpeechexecDays);
				return SII.IntValue;
			}
		}

		internal bool IsUpdateCheckForSpeechExecNecessary
		{
			get { return calculateUpdateCheckNecessary(this.UPD_CheckAutoForSpeechExecEnabled, this.UPD_CheckAutoForSpeechexecDays, this.RoleDependentSpeechExecAppUpdateInfoID); }
		}

		/// <summary>
		/// The firmware check is skipped whenever a third-party device is connected, whatever the
		/// setting says.
		/// </summary>
		internal bool IsUpdateCheckForDPMNecessary
		{
			get { return !ValdeZa.SpeechExec.Worklist.Controllers.DPMController.I.IsThirdPartyDeviceConnected && calculateUpdateCheckNecessary(this.UPD_CheckAutoForDPMEnabled, this.UPD_CheckAutoForDPMDays, UPDATEINFO_DPM_ID); }
		}

		/// <summary>
		/// Returns false when the automatic check is disabled, true when no last run is stored, and
		/// otherwise compares the whole calendar days since the last run with iRecheckDays.
		/// </summary>
		private bool calculateUpdateCheckNecessary(bool bEnabledFlag, int iRecheckDays, string sUpdateInfoID)
		{
			if (!bEnabledFlag)
				return false;
			ValdeZa.SpeechExec.UICommon.UserSettings.UpdaterInfo ui = ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.loadUpdaterInfo(RoleInfo.UserRoleAsInt, sUpdateInfoID);
			if (ui != null && ui.LastRunDateTime != DateTime.MinValue)
			{
				DateTime dtActDay = DateTime.Now;
				// Both dates are cut to midnight so the difference counts calendar days: a last
				// run yesterday at 23:50 and now 00:10 gives 1 day, not 0.
				dtActDay = new DateTime(dtActDay.Year, dtActDay.Month, dtActDay.Day, 0, 0, 0);
				DateTime dtLastRun = new DateTime(ui.LastRunDateTime.Year, ui.LastRunDateTime.Month, ui.LastRunDateTime.Day, 0, 0, 0);

				TimeSpan tsDays = dtActDay - dtLastRun;
				// Example: last run on the 3rd, today the 10th, iRecheckDays 7 gives 7 >= 7, so a
				// check is due; with iRecheckDays 0 any stored run qualifies.
				return (int)Math.Floor(tsDays.TotalDays) >= iRecheckDays;
			}
			// Missing updater info or a MinValue date means no run was recorded, so a check is
			// due.
			return true;
		}


		internal bool IsSpeechExecApplicationUpdateDownloadRunning
		{
			get
			{
				// The lock makes the flag written on the worker thread visible to callers on other
				// threads.
				lock (m_I)
					return m_bIsSpeechExecApplicationUpdateDownloadRunning;
			}
		}

		private void setIsSpeechExecApplicationUpdateDownloadRunning(bool bRunning)
		{
			lock (m_I)
				m_bIsSpeechExecApplicationUpdateDownloadRunning = bRunning;
		}


		internal bool IsDPMUpdateDownloadRunning
		{
			get
			{
				lock (m_I)
					return m_bIsDPMUpdateDownloadRunning;
			}
		}

		private void setIsDPMUpdateDownloadRunning(bool bRunning)
		{
			lock (m_I)
				m_bIsDPMUpdateDownloadRunning = bRunning;
		}

		internal bool IsSpeechExecUpdateDownloaded
		{
			get { return m_bIsSpeechExecUpdateDownloaded; }
		}

		internal UpdateCompleteEventArgs LastSpeechExecApplicationUpdateResults
		{
			get { return m_LastSpeechExecApplicationUpdateResults; }
		}

		internal UpdateCompleteEventArgs LastDPMUpdateResults
		{
			get { return m_LastDPMUpdateResults; }
		}

		/// <summary>
		/// Public setter; installDPMFirmwareUpgrade clears it after each install attempt.
		/// </summary>
		internal bool IsDPMUpdateDownloaded
		{
			get { return m_bIsDPMUpdateDownloaded; }
			set { m_bIsDPMUpdateDownloaded = value; }
		}

		internal static void initialize()
		{
			m_I = new SWUpdateHelper();
		}

		internal SWUpdaterProxyInfo UPD_ProxyInfoFromStoredUserSettings
		{
			get
			{
				// Builds fresh proxy info from the three stored proxy settings on every access.
				return new SWUpdaterProxyInfo(
					ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getBoolItem(SettingIDs.UPD_UseProxyEnabled).BoolValue,
					ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getStringItem(SettingIDs.UPD_ProxyAddress).Value, 
					ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.I.getIntItem(SettingIDs.UPD_ProxyPort).IntValue);
			}
		}


		/// <summary>
		/// Both necessity checks are evaluated once and reused below, so the decision cannot change
		/// between checking and reacting.
		/// </summary>
		internal void checkForUpdatesAtStartup()
		{
			bool bCheckSpeechExec = IsUpdateCheckForSpeechExecNecessary;
			bool bCheckDPM = IsUpdateCheckForDPMNecessary;

			// Both operands are already computed, so the non-short-circuit | gives the same result
			// as ||.
			if (bCheckSpeechExec | bCheckDPM)
			{
				checkForUpdates(bCheckSpeechExec, bCheckDPM, UPD_ProxyInfoFromStoredUserSettings);
			}

			// checkForUpdates returns only after the progress dialog closes, so this reads the
			// flag after the worker's download attempt; the message only explains the next steps
			// and installs nothing.
			if (bCheckSpeechExec && IsSpeechExecUpdateDownloaded)
			{
				ValdeZa.SpeechExec.Worklist.Forms.FormManager.MsgBox(ValdeZa.SpeechExec.Worklist.Resources.WLStrings.MESSAGE_APPLICATION_UPDATE_STEPS_EXPLANATION, ValdeZa.SpeechExec.Worklist.Resources.WLStrings.FORM_TITLE_UPDATE_HAS_BEEN_DOWNLOADED, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}

			// A successfully downloaded firmware file is copied to the device right away during
			// startup.
			if (bCheckDPM && IsDPMUpdateDownloaded)
			{
				installDPMFirmwareUpgrade();
			}
		}

		/// <summary>
		/// Blocks the caller on a modal progress dialog and returns whatever the worker wrote into
		/// UpdateReturnValues.
		/// </summary>
		internal SWUpdateRetVal checkForUpdates(
		#region Arguments
			bool bCheckSpeechExecUpdates,
			bool bCheckDPMUpdates,
			SWUpdaterProxyInfo proxyInfo)
		#endregion
		{
			SWUpdateProgressThreadParam SUPT = new SWUpdateProgressThreadParam();

			// The worker is told to show progress and the updater's checking UI.
			SUPT.RunInNewThread = true;
			SUPT.CheckDPMUpdates = bCheckDPMUpdates;
			SUPT.CheckSpeechExecUpdates = bCheckSpeechExecUpdates;
			SUPT.ShowProgressIndication = true;
			SUPT.ShowUIForChecking = true;
			SUPT.ProxyInfo = proxyInfo;


			ValdeZa.SpeechExec.Worklist.Forms.FrmProgressWindow frmProgressWindow = new ValdeZa.SpeechExec.Worklist.Forms.FrmProgressWindow();
			using (frmProgressWindow)
			{
				frmProgressWindow.Text = ValdeZa.SpeechExec.Worklist.Resources.WLStrings.FORM_TITLE_CHECKING_FOR_UPDATES;
				frmProgressWindow.CancelButtonEnabled = true;

				// The progress window goes to the worker inside the thread parameter, which is how
				// the worker reports progress and begin/end.
				SUPT.CallbackObject = frmProgressWindow;

				// The worker is queued before ShowDialog, so it may start before the window
				// appears; ShowDialog blocks until the window closes.
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(innerCheckForUpdatesInThread), SUPT);

				frmProgressWindow.ShowDialog(ValdeZa.SpeechExec.Worklist.Forms.FormManager.I.TopMostForm);
			}

			// Read after the using block has disposed the window; the values stay in SUPT.
			return SUPT.UpdateReturnValues;
		}

		/// <summary>
		/// A new performer is created per call and used without configuration for this query.
		/// </summary>
		internal bool IsDPMFirmwareUpdatePossible(enDpmDeviceType devType, string strFirmware)
		{
			UpdaterPerformerBase up = new UpdaterPerformerBase();
			return up.IsDPMFirmwareUpdatePossible(devType, strFirmware);
		}

		/// <summary>
		/// Does nothing unless a download completed successfully and unaborted; the installer
		/// receives the last application download results.
		/// </summary>
		internal void installSpeechExecAppUpdate()
		{
			if (IsSpeechExecUpdateDownloaded)
			{
				SoftwareUpdater.StartInstallation(m_LastSpeechExecApplicationUpdateResults);
			}
		}

		/// <summary>
		/// Deletes the firmware file named by the first binary of the last DPM result; any
		/// exception is shown to the user and logged.
		/// </summary>
		internal void deleteDownloadedDPMFirmware()
		{
			try
			{
				string strFirmwareFile = m_LastDPMUpdateResults.Binaries[0] as string;
				if (strFirmwareFile == null || strFirmwareFile == "")
				{
					Trace.LogError("installDPMFirmwareUpgrade: Firmware file info is empty in LastDPMUpdateResults.Binaries");
					return;
				}

				ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.deleteFileSafe(strFirmwareFile);
			}
			catch (Exception exc)
			{
				ErrorHelper.ShowErrorMessage(exc);
				Trace.LogError(exc);
			}
		}

		internal void installDPMFirmwareUpgrade()
		{
			// Acts only after a successful, unaborted firmware download.
			if (this.IsDPMUpdateDownloaded)
			{
				bool bUserCancelled = false;
				bool bAllowed;

				// Repeats until the device is connected, can take the update and has a writable
				// drive, or the user chooses Cancel; Retry evaluates all three again, each only if
				// the previous one held.
				do
				{
					// Check if DPM is really connected
					bAllowed = ValdeZa.SpeechExec.Worklist.Controllers.DPMController.I.IsConnected;
					// Check if DPM firmware update is possible with actual firmware
					bAllowed = bAllowed && ValdeZa.SpeechExec.Worklist.Controllers.DPMController.I.IsDPMFirmwareUpdatePossibleWithConnectedDPM;
					// Check if there is drive associated to DPM connected
					bAllowed = bAllowed && ValdeZa.SpeechExec.Worklist.Controllers.DPMController.I.IsDPMDriveWritable;

					// If update is not possible, ask user and repeat check
					if (!bAllowed)
					{
						if (System.Windows.Forms.DialogResult.Cancel == ValdeZa.SpeechExec.Worklist.Forms.FormManager.MsgBox(ValdeZa.SpeechExec.Worklist.Resources.WLStrings.MESSAGE_DPM_UPDATE_CANT_START_REASONS,
							ValdeZa.SpeechExec.Worklist.Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
							System.Windows.Forms.MessageBoxButtons.RetryCancel,
							System.Windows.Forms.MessageBoxIcon.Exclamation))
						{
							bUserCancelled = true;
						}
					}
				}
				while (!bUserCancelled & !bAllowed);

				if (bUserCancelled)
				{
					return;
				}

				try
				{
					// Guards the first-binary lookup below; returning here still clears the
					// downloaded flag in finally.
					if (m_LastDPMUpdateResults == null || m_LastDPMUpdateResults.Binaries == null || m_LastDPMUpdateResults.Binaries.Count == 0)
					{
						Trace.LogError("installDPMFirmwareUpgrade: Couldn't find firmware file info in LastDPMUpdateResults.Binaries");
						return;
					}

					string strFirmwareFile = m_LastDPMUpdateResults.Binaries[0] as string;
					if (strFirmwareFile == null || strFirmwareFile == "")
					{
						Trace.LogError("installDPMFirmwareUpgrade: Firmware file info is empty in LastDPMUpdateResults.Binaries");
						return;
					}

					// Target path is the firmware file name placed at the root of the device's
					// drive.
					string strDPMFile = System.IO.Path.Combine(ValdeZa.SpeechExec.Worklist.Controllers.DPMController.I.DriveLetter,
						ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.getFileName(strFirmwareFile, true));

					// Any existing file of that name on the device is removed before copying.
					ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.deleteFileSafe(strDPMFile);

					try
					{
						// Copy failure is shown and returns early; the finally still clears the
						// downloaded flag, so no retry happens without a new download.
						ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.copyFileWithReadOnlyClear(strFirmwareFile, strDPMFile);
					}
					catch (Exception exc)
					{
						ErrorHelper.ShowErrorMessage(exc);
						return;
					}
				}
				finally
				{
					// Cleared on every outcome past the device checks, so each download is
					// installed at most once; only a user cancel above keeps the flag.
					this.IsDPMUpdateDownloaded = false;
				}

				// Reached only after a successful copy.
				ValdeZa.SpeechExec.Worklist.Forms.FormManager.MsgBox(ValdeZa.SpeechExec.Worklist.Resources.WLStrings.MESSAGE_DPM_FIRMWARE_FILE_COPIED_DISCONNECT_NOW, 
					ValdeZa.SpeechExec.Worklist.Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Worker body on a pool thread: checks DPM, then the application, then downloads DPM
		/// firmware, then the application update; the updater calls take false as their second
		/// argument while checking and true while downloading.
		/// </summary>
		void innerCheckForUpdatesInThread(object oThreadParam)
		{
			// Pool threads do not carry the application's culture, so it is set here for localized
			// resource strings.
			System.Threading.Thread.CurrentThread.CurrentUICulture = ValdeZa.SpeechExec.Common.Resources.CultureInfoManager.CurrentSpeechExecCultureInfo;

			SWUpdateProgressThreadParam sWUpdateProgressThreadParam = oThreadParam as SWUpdateProgressThreadParam;

			try
			{
				if (sWUpdateProgressThreadParam == null)
				{
					throw new System.ArgumentException("Incorrect thread parameter.", "oThreadParam");
				}

				if (sWUpdateProgressThreadParam.ShowProgressIndication)
				{
					sWUpdateProgressThreadParam.BeginEndCallback.Begin();
					// Published so the download progress handler can reach the running worker's
					// parameters; cleared in the outer finally.
					m_actualThreadParam = sWUpdateProgressThreadParam;
				}

				UpdaterPerformerBase updaterPerformerDPM = null;

				if (sWUpdateProgressThreadParam.CheckDPMUpdates && !sWUpdateProgressThreadParam.IsProgressCancelPressed)
				{
					updaterPerformerDPM = new UpdaterPerformerBase();

					updaterPerformerDPM.reConfigure(sWUpdateProgressThreadParam.ProxyInfo);

					updaterPerformerDPM.LocalConfigFile = DPM_UPD_LOCAL_CONFIG_FILE_NAME;

					if (sWUpdateProgressThreadParam.ShowProgressIndication)
					{
						sWUpdateProgressThreadParam.ProgressCallback.SetProgressLabel(ValdeZa.SpeechExec.Worklist.Resources.WLStrings.FORM_TITLE_CHECKING_FOR_DPM_UPDATES);
					}

					#region Check-for-update
					// Checks only, without downloading.
					SWUpdateRetVal sWUpdateRetVal = updaterPerformerDPM.checkForUpdateForDPMAndDownload(sWUpdateProgressThreadParam.ShowUIForChecking,
						false);

					// Store Last Run Date/Time
					ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.storeUpdaterInfo(RoleInfo.UserRoleAsInt, UPDATEINFO_DPM_ID, DateTime.Now);

					// The last-run date was stored just before, whatever the outcome, so a failed
					// connection still restarts the recheck interval.
					sWUpdateProgressThreadParam.UpdateReturnValues.ConnectionError = sWUpdateRetVal.ConnectionError;

					// If there is an update available
					if (sWUpdateRetVal.DPMUpdateAvailable)
					{
						Trace.Log("DPM firmware update available.");

						// Availability is recorded only if the user has not cancelled, which also
						// keeps the download phase from running.
						if (!sWUpdateProgressThreadParam.IsProgressCancelPressed)
							sWUpdateProgressThreadParam.UpdateReturnValues.DPMUpdateAvailable = true;
					}
					#endregion
				}

				UpdaterPerformerBase updaterPerformerSpeechExec = null;

				if (sWUpdateProgressThreadParam.CheckSpeechExecUpdates && !sWUpdateProgressThreadParam.IsProgressCancelPressed)
				{
					updaterPerformerSpeechExec = new UpdaterPerformerBase();
					updaterPerformerSpeechExec.reConfigure(sWUpdateProgressThreadParam.ProxyInfo);
					updaterPerformerSpeechExec.LocalConfigFile = this.SPEECHEXEC_UPD_LOCAL_CONFIG_FILE_NAME;

					if (sWUpdateProgressThreadParam.ShowProgressIndication)
					{
						sWUpdateProgressThreadParam.ProgressCallback.SetProgressLabel(ValdeZa.SpeechExec.Worklist.Resources.WLStrings.FORM_TITLE_CHECKING_FOR_SW_UPDATES);
					}

					// Store Last Run Date/Time
					ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.storeUpdaterInfo(RoleInfo.UserRoleAsInt, this.RoleDependentSpeechExecAppUpdateInfoID, DateTime.Now);

					#region Check-foor-update
					// Unlike the DPM branch, the last-run date was stored before this check runs.
					SWUpdateRetVal sWUpdateRetVal = updaterPerformerSpeechExec.checkForUpdateAndDownload(sWUpdateProgressThreadParam.ShowUIForChecking,
						false);

					// When both checks run, this result replaces the DPM ConnectionError; only the
					// application check sets DetailedErrorInfo.
					sWUpdateProgressThreadParam.UpdateReturnValues.ConnectionError = sWUpdateRetVal.ConnectionError;
					sWUpdateProgressThreadParam.UpdateReturnValues.DetailedErrorInfo = sWUpdateRetVal.DetailedErrorInfo;

					// If there is an update available
					if (sWUpdateRetVal.SpeechExecUpdateAvailable)
					{
						Trace.Log("SpeechExec app. update available.");

						if (!sWUpdateProgressThreadParam.IsProgressCancelPressed)
							sWUpdateProgressThreadParam.UpdateReturnValues.SpeechExecUpdateAvailable = true;
					}
					#endregion
				}

				// Downloads start only after both checks; updaterPerformerDPM is non-null here
				// because DPMUpdateAvailable is set only in the branch that creates it.
				if (!sWUpdateProgressThreadParam.IsProgressCancelPressed && sWUpdateProgressThreadParam.CheckDPMUpdates && sWUpdateProgressThreadParam.UpdateReturnValues.DPMUpdateAvailable)
				{
					try
					{
						if (sWUpdateProgressThreadParam.ShowProgressIndication && !sWUpdateProgressThreadParam.ProgressCallback.IsAborting)
						{
							// The progress handler is attached only when progress is shown and no
							// abort is pending.
							updaterPerformerDPM.DownloadProgressEvent += new SoftwareUpdater.DownloadProgressEventHandler(onSWUpdaterDownloadProgressEvent);
						}
						// Download queries are forwarded to the main worklist window.
						updaterPerformerDPM.QueryDownloadUpdateEvent += new SoftwareUpdater.QueryDownloadUpdateEventHandler(onSWUpdatersQueryDownloadUpdateEvent);

						if (!sWUpdateProgressThreadParam.IsProgressCancelPressed)
						{
							// Set before downloading; cleared both by the completion handler and
							// by the finally below.
							setIsDPMUpdateDownloadRunning(true);

							updaterPerformerDPM.UpdateDownloadCompleteEvent +=new SoftwareUpdater.UpdateCompleteEventHandler(onDPMUpdateDownloadComplete);

							#region Download DPM update
							try
							{
								updaterPerformerDPM.checkForUpdateForDPMAndDownload(sWUpdateProgressThreadParam.ShowUIForChecking,
									true);
							}
							catch (Exception exc)
							{
								ErrorHelper.ShowErrorMessage(exc);
							}
							#endregion
						}
					}
					finally
					{
						try
						{
							// Each detach is in its own try so a failure in one does not skip the
							// others.
							updaterPerformerDPM.DownloadProgressEvent -= new SoftwareUpdater.DownloadProgressEventHandler(onSWUpdaterDownloadProgressEvent);
						}
						catch
						{
						}
						try
						{
							updaterPerformerDPM.UpdateDownloadCompleteEvent -= new SoftwareUpdater.UpdateCompleteEventHandler(onDPMUpdateDownloadComplete);
						}
						catch
						{
						}
						try
						{
							updaterPerformerDPM.QueryDownloadUpdateEvent -= new SoftwareUpdater.QueryDownloadUpdateEventHandler(onSWUpdatersQueryDownloadUpdateEvent);
						}
						catch
						{
						}

						// Cleared even when the download threw.
						setIsDPMUpdateDownloadRunning(false);
					}
				}

				// Same pattern as the DPM download; updaterPerformerSpeechExec is non-null because
				// SpeechExecUpdateAvailable is set only where it is created.
				if (!sWUpdateProgressThreadParam.IsProgressCancelPressed && sWUpdateProgressThreadParam.CheckSpeechExecUpdates && sWUpdateProgressThreadParam.UpdateReturnValues.SpeechExecUpdateAvailable)
				{
					try
					{
						if (sWUpdateProgressThreadParam.ShowProgressIndication && !sWUpdateProgressThreadParam.ProgressCallback.IsAborting)
						{
							updaterPerformerSpeechExec.DownloadProgressEvent += new SoftwareUpdater.DownloadProgressEventHandler(onSWUpdaterDownloadProgressEvent);
						}
						updaterPerformerSpeechExec.QueryDownloadUpdateEvent += new SoftwareUpdater.QueryDownloadUpdateEventHandler(onSWUpdatersQueryDownloadUpdateEvent);

						if (!sWUpdateProgressThreadParam.IsProgressCancelPressed)
						{
							setIsSpeechExecApplicationUpdateDownloadRunning(true);

							updaterPerformerSpeechExec.UpdateDownloadCompleteEvent +=new SoftwareUpdater.UpdateCompleteEventHandler(onSpeechExecAppUpdateDownloadComplete);

							#region Download SpeechExec update
							try
							{
								updaterPerformerSpeechExec.checkForUpdateAndDownload(sWUpdateProgressThreadParam.ShowUIForChecking, true);
							}
							catch (Exception exc)
							{
								ErrorHelper.ShowErrorMessage(exc);
							}
							#endregion
						}
					}
					finally
					{
						try
						{
							updaterPerformerSpeechExec.DownloadProgressEvent -= new SoftwareUpdater.DownloadProgressEventHandler(onSWUpdaterDownloadProgressEvent);
						}
						catch
						{
						}
						try
						{
							updaterPerformerSpeechExec.UpdateDownloadCompleteEvent -= new SoftwareUpdater.UpdateCompleteEventHandler(onSpeechExecAppUpdateDownloadComplete);
						}
						catch
						{
						}
						try
						{
							updaterPerformerSpeechExec.QueryDownloadUpdateEvent -= new SoftwareUpdater.QueryDownloadUpdateEventHandler(onSWUpdatersQueryDownloadUpdateEvent);
						}
						catch
						{
						}

						setIsSpeechExecApplicationUpdateDownloadRunning(false);
					}
				}
			}
			finally
			{
				// Cleared so progress events arriving after the worker ends do nothing.
				m_actualThreadParam = null;
				// Ends the progress indication; errors from End are ignored.
				if (sWUpdateProgressThreadParam.ProgressCallback != null)
				{
					try
					{
						sWUpdateProgressThreadParam.BeginEndCallback.End();
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Parameters of the running worker, read by the download progress handler.
		/// </summary>
		private SWUpdateProgressThreadParam m_actualThreadParam = null;

		/// <summary>
		/// Hands the download query to a method on the main worklist window.
		/// </summary>
		void onSWUpdatersQueryDownloadUpdateEvent(QueryDownloadUpdateEventArgs e)
		{
			ValdeZa.SpeechExec.Worklist.Forms.FormManager.I.WLMain.swUpdatersQueryDownloadUpdateInWLThread(e);
		}

		/// <summary>
		/// On abort, sets the out flag to cancel the download, marks the run as user-cancelled and
		/// ends the progress indication; otherwise shows the file name and moves the bar to
		/// progressPercent.
		/// </summary>
		void onSWUpdaterDownloadProgressEvent(string strFilename, int progressPercent, ref bool bCancelDownload)
		{
			if (this.m_actualThreadParam != null && this.m_actualThreadParam.ProgressCallback != null)
			{
				if (this.m_actualThreadParam.ProgressCallback.IsAborting)
				{
					bCancelDownload = true;
					this.m_actualThreadParam.UserCancelled = true;
					this.m_actualThreadParam.BeginEndCallback.End();
				}
				else
				{
					this.m_actualThreadParam.ProgressCallback.SetProgressLabel(string.Format(ValdeZa.SpeechExec.Worklist.Resources.WLStrings.DOWNLOADING_FILE_X_ELLIPSIS, strFilename));
					this.m_actualThreadParam.ProgressCallback.StepTo(progressPercent);
				}
			}
		}

		// Runs on seperate thread
		void onSpeechExecAppUpdateDownloadComplete(object sender, UpdateCompleteEventArgs e)
		{
			// Success refreshes the last-run date; failure shows the exception when one is
			// present.
			if (e.UpdateSucceeded)
			{
				// Store Last Run Date/Time
				ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.storeUpdaterInfo(RoleInfo.UserRoleAsInt, this.RoleDependentSpeechExecAppUpdateInfoID, DateTime.Now);
			}
			else
			{
				if (e.FailureException != null)
				{
					ErrorHelper.ShowErrorMessage(e.FailureException);
				}
			}

			// Stored on every outcome, so later callers can inspect failures too.
			m_LastSpeechExecApplicationUpdateResults = e;

			setIsSpeechExecApplicationUpdateDownloadRunning(false);

			// An aborted download is never marked as downloaded, even if reported as succeeded.
			if (e.UpdateSucceeded && (!e.AbortedByUser))
			{
				m_bIsSpeechExecUpdateDownloaded = true;
			}

		}

		// Runs on separate thread
		void onDPMUpdateDownloadComplete(object sender, UpdateCompleteEventArgs e)
		{
			// Success refreshes the DPM last-run date; failure shows the exception when one is
			// present.
			if (e.UpdateSucceeded)
			{
				// Store Last Run Date/Time
				ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.storeUpdaterInfo(RoleInfo.UserRoleAsInt, UPDATEINFO_DPM_ID, DateTime.Now);
			}
			else
			{
				if (e.FailureException != null)
				{
					ErrorHelper.ShowErrorMessage(e.FailureException);
				}
			}

			// Kept so installDPMFirmwareUpgrade and deleteDownloadedDPMFirmware can find the file
			// in Binaries.
			m_LastDPMUpdateResults = e;

			setIsDPMUpdateDownloadRunning(false);

			// Only a successful, unaborted download enables the firmware install.
			if (e.UpdateSucceeded && (!e.AbortedByUser))
			{
				m_bIsDPMUpdateDownloaded = true;
			}
		}

	}
}
