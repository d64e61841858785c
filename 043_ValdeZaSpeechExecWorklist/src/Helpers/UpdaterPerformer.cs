/*
 * Wraps one SoftwareUpdater so the worklist can check for and download application updates and DPM
 * device firmware updates. It relays the updater's progress, completion and query callbacks as its
 * own events. The constructor subscribes to the updater once. Callers set the proxy and local
 * config file first, then call a check method. Each check method sets ShowUI, passes the top-most
 * form as owner window, and sets DownloadAsync to false before any download. Results come back in
 * SWUpdateRetVal, and SWUpdateProgressThreadParam carries input flags and output values for a
 * progress-thread operation.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using SpExec.Core.UI;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Updater;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	internal class UpdaterPerformerBase
	{
		#region Constructor

		/// <summary>
		/// The handlers are attached once per instance and only forward to the internal events
		/// below, so nothing reaches callers until they subscribe to DownloadProgressEvent,
		/// UpdateDownloadCompleteEvent or QueryDownloadUpdateEvent.
		/// </summary>
		internal UpdaterPerformerBase()
		{
			// Hook up all OnXXX events
			m_upd.OnDownloadProgress += onUpdaterOnDownloadProgress;
			m_upd.OnUpdateComplete += onUpdaterOnUpdateComplete;
			m_upd.OnQueryDownloadUpdate += onUpdaterOnQueryDownloadUpdate;	
		}

		#endregion


		#region public methods, properties and events
		//
		// public methods, properties and events
		//
			internal void reConfigure(SWUpdaterProxyInfo proxyInfo)
			{
				// Reconfigure proxy
				reConfigureProxy(proxyInfo);

				// Writes the empty string straight to the updater, so the LocalConfigFile setter's
				// path rewriting is not involved.
				m_upd.LocalConfigFile = "";
			}
			protected void reConfigureProxy(SWUpdaterProxyInfo proxyInfo)
			{
				// Cleared first so that a null info, UPD_UseProxy false, or a blank address all
				// leave no proxy left over from an earlier call.
				m_upd.Proxy = "";
				
				if (proxyInfo != null && proxyInfo.UPD_UseProxy)
				{
					string strProxy = proxyInfo.UPD_ProxyAddress.Trim();
					if (strProxy != null && strProxy != "")
					{
						// The port text from NumberHelper.intToInnerString is appended after a
						// colon, giving the host:port form passed to the updater.
						strProxy = strProxy + ":" + NumberHelper.intToInnerString(proxyInfo.UPD_ProxyPort);
						m_upd.Proxy = strProxy;
					}
				}
			}

			/// <summary>
			/// Write-only: keeps just the file name of the value and places it in the folder of the
			/// running executable, so any directory part the caller gives is dropped; null or empty
			/// values go to the updater unchanged.
			/// </summary>
			internal string LocalConfigFile
			{
				set 
				{
					if (value != null && value != "")
					{
						// extract file name from parameter value
						string fileName = System.IO.Path.GetFileName(value);
						
						// get executable folder path
						string folderName = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.getDirectory(System.Windows.Forms.Application.ExecutablePath);

						// combine both
						value = System.IO.Path.Combine(folderName, fileName);
					}
					m_upd.LocalConfigFile = value;
				}
			}

			/// <summary>
			/// Does a check first and copies the updater's ErrorInformation. Only when there is no
			/// connection error, an update is available and a download was requested does it make a
			/// second call that also downloads. The second call's result overwrites
			/// SpeechExecUpdateAvailable. DPMUpdateAvailable is left at its default false.
			/// </summary>
			internal SWUpdateRetVal checkForUpdateAndDownload(
				bool bShowUI, 
				bool bDownloadIfUpdateAvailable)
			{
				SWUpdateRetVal retVal = new SWUpdateRetVal();
				
				m_upd.ShowUI = bShowUI;
				
				// Used as owner window for any updater UI; the cast requires the form object to
				// implement IWin32Window.
				IWindow parent = FormManager.I.TopMostForm;

				// Check for update
				retVal.SpeechExecUpdateAvailable = m_upd.CheckForUpdates((IWin32Window)parent, out retVal.ConnectionError);
				retVal.DetailedErrorInfo = m_upd.ErrorInformation;

				if (!retVal.ConnectionError && retVal.SpeechExecUpdateAvailable && bDownloadIfUpdateAvailable)
				{
					m_upd.DownloadAsync = false;
					retVal.SpeechExecUpdateAvailable = m_upd.CheckForUpdatesAndDownload((IWin32Window)parent);
				}

				return retVal;
			}

			/// <summary>
			/// Returns early with DPMUpdateAvailable false and ConnectionError false when no DPM
			/// controller exists, no drive letter is known, or a third-party device is connected.
			/// Device type, firmware version, build number and MAC address are read once and used
			/// for both the check and the download.
			/// </summary>
			internal SWUpdateRetVal checkForUpdateForDPMAndDownload(
				bool bShowUI, 
				bool bDownloadIfUpdateAvailable)
			{
				SWUpdateRetVal retVal = new SWUpdateRetVal();
				retVal.DPMUpdateAvailable = false;

				#region Check for firmware manually check requirements
				if(DPMController.I == null ||
					DPMController.I.DriveLetter == "" ||
					DPMController.I.IsThirdPartyDeviceConnected)
				{              
					return retVal;
				}

				#endregion

				m_upd.ShowUI = bShowUI;

				// get parameters
				enDpmDeviceType devType = DPMController.I.PhysicalDeviceType;
				string strFirmware = DPMController.I.FirmwareVersion;
				string strBuildNumber = DPMController.I.FirmwareBuildNumber;
				string strMAC = DPMController.I.MACAddress;

				// IsDPMFirmwareUpdatePossible?,CheckForDpmFirmwareUpdates? 
				if (!IsDPMFirmwareUpdatePossible(devType,strFirmware) 
					|| !m_upd.CheckForDpmFirmwareUpdates((IWin32Window)FormManager.I.TopMostForm,
						devType,
						strFirmware,
						strBuildNumber,
						strMAC,
						out retVal.ConnectionError))
				{
					// Because of the short-circuit, CheckForDpmFirmwareUpdates is not called when
					// IsDPMFirmwareUpdatePossible is false, so ConnectionError stays false in that
					// case.
					retVal.DPMUpdateAvailable = false;
					return retVal;
				}

				// Firmware update available
				retVal.DPMUpdateAvailable = true;

				// Download if requested
				if(bDownloadIfUpdateAvailable)
				{
					m_upd.DownloadAsync = false;
					// The download call gets no MAC address, and its return value is ignored, so
					// DPMUpdateAvailable stays true whatever the download does.
					m_upd.CheckForDpmFirmwareUpdatesAndDownload(
						(IWin32Window)FormManager.I.TopMostForm,
						devType,
						strFirmware,
						strBuildNumber);
				}

				return retVal;

			}

			/// <summary>
			/// Uses only the static SoftwareUpdater check and no instance state, so it can be
			/// called before any proxy or config setup.
			/// </summary>
			internal bool IsDPMFirmwareUpdatePossible(enDpmDeviceType devType, string strFirmware)
			{
				return SoftwareUpdater.IsFirmwareUpdatePossible(devType, strFirmware);
			}

			

		/// <summary>
		/// Each event is null-checked before it is raised, so having no subscribers is allowed.
		/// </summary>
		internal event SoftwareUpdater.DownloadProgressEventHandler DownloadProgressEvent;
		internal event SoftwareUpdater.UpdateCompleteEventHandler UpdateDownloadCompleteEvent;
		internal event SoftwareUpdater.QueryDownloadUpdateEventHandler QueryDownloadUpdateEvent;
		#endregion


		#region private methods and properties
		//
		// private methods and properties
		//
			private void onUpdaterOnDownloadProgress(
				string strFilename, 
				int progressPercent,
				ref bool bCancelDownload)
			{
				OnDownloadProgressEvent(strFilename, progressPercent, ref bCancelDownload);
			}

			/// <summary>
			/// Virtual so derived classes can intercept progress. bCancelDownload is passed by ref,
			/// so a subscriber that sets it to true hands that value back through
			/// onUpdaterOnDownloadProgress to the updater's callback.
			/// </summary>
			protected virtual void OnDownloadProgressEvent(
				string sFilename,
				int iProgressPercent, 
				ref bool bCancelDownload)
			{
				if (DownloadProgressEvent != null)
				{
					DownloadProgressEvent(sFilename, iProgressPercent, ref bCancelDownload);
				}
			}

			private void onUpdaterOnUpdateComplete(object sender, UpdateCompleteEventArgs e)
			{
				if (UpdateDownloadCompleteEvent != null)
				{
					UpdateDownloadCompleteEvent(sender, e);
				}
			}

			private void onUpdaterOnQueryDownloadUpdate(QueryDownloadUpdateEventArgs e)
			{
				if (QueryDownloadUpdateEvent != null)
				{
					QueryDownloadUpdateEvent(e);
				}
			}
	
		#endregion

		#region data
		/// <summary>
		/// Created as a field initializer, which runs before the constructor body attaches the
		/// event handlers.
		/// </summary>
		SoftwareUpdater m_upd = new SoftwareUpdater();
		#endregion

	}

	#region SWUpdateProgressThreadParam: holds in- and output parameters for the Progress thread and methods
	//
	// SWUpdateProgressThreadParam: holds in- and output parameters for the Progress thread and methods
	//
	internal class SWUpdateProgressThreadParam : ProgressOpThreadParamBase
	{
		#region Data: here are the data
		// input data
		internal bool CheckSpeechExecUpdates;
		/// <summary>
		/// Input flags set by the caller before the progress thread starts.
		/// </summary>
		internal bool CheckDPMUpdates;
		internal bool ShowUIForChecking;
		internal bool ShowProgressIndication; 
		internal SWUpdaterProxyInfo ProxyInfo;
		
		// output data, set by progress thread method
		internal bool UserCancelled;
		/// <summary>
		/// Pre-allocated so the thread method can fill the fields directly without creating the
		/// object.
		/// </summary>
		internal SWUpdateRetVal UpdateReturnValues = new SWUpdateRetVal();
		#endregion

		#region helper methods and properties
		//
		// helper methods and properties
		//
		internal bool IsProgressCancelPressed
		{ 
			get 
			{ 
				// False when no progress callback is attached.
				return (ProgressCallback != null && ProgressCallback.IsAborting);
			}
		}
		#endregion
	}
	#endregion

	#region SWUpdateRetVal: return values for update
	//
	// SWUpdateRetVal: return values for update
	//
	internal class SWUpdateRetVal
	{
		#region Data
		/// <summary>
		/// Fields default to false and null; each check method fills only the fields for its own
		/// kind of update.
		/// </summary>
		internal bool SpeechExecUpdateAvailable;
		internal  bool DPMUpdateAvailable;
		internal  bool ConnectionError;
		internal  UpdaterErrorInformation DetailedErrorInfo;
		#endregion
	}
	#endregion

}//namespace ValdeZa.SpeechExec.Worklist.Helpers
