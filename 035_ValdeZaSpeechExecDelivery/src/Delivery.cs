using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.DialUp;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Delivery.Templates;

namespace ValdeZa.SpeechExec.Delivery
{
	/// <summary>
	/// Entry point of the delivery component: creates the delivery plug-ins by their id
	/// ("PlugInPOPSMTP", "PlugInMAPI", "PlugInSMAPI", "PlugInFTP", "PlugInNotes", "PlugInGroupwise")
	/// and hands settings and dialogs on to them.
	/// </summary>
	public class Delivery
	{
		/// <summary>
		/// Which kind of items a receive fetches: notifications (author) or dictations (transcriptionist).
		/// </summary>
		public enum enReceivingMode
		{
			nUnknown = 0,
			nAuthor,
			nTranscriptionist
		}

		private const string QUICKSEND_PLUGINID = "PlugInSMAPI";

		private readonly Dictionary<string, DeliveryPlugIn> m_oPlugIns = new Dictionary<string, DeliveryPlugIn>();
		private string m_sTempFolder = "";
		private string m_sEMailAddressHistoryFile = "";

		/// <summary>
		/// Keeps the folders and the e-mail address history file that the plug-ins are set up with.
		/// </summary>
		public void Initialize(object oOwner, string sDeliveryFolder, string sTempFolder, string sUserName, string sPassword, string sEMailAddressHistoryFile)
		{
			Trace.LogEnter("Delivery", "Initialize", "{0}, {1}, {2}", sDeliveryFolder, sTempFolder, sEMailAddressHistoryFile);
			m_sTempFolder = sTempFolder ?? "";
			m_sEMailAddressHistoryFile = sEMailAddressHistoryFile ?? "";
			m_oPlugIns.Clear();
		}

		public void ApplyXMLSettingsString(string sPlugInId, string sSettingsAsXML)
		{
			GetPlugIn(sPlugInId).ApplyXMLSettingsString(sSettingsAsXML);
		}

		public void FetchXMLSettingsString(string sPlugInId, ref string rsSettingsAsXML)
		{
			GetPlugIn(sPlugInId).FetchXMLSettingsString(ref rsSettingsAsXML);
		}

		public void DisplayConfigurationDialog(IWin32Window owner, string sPlugInId, bool bEnableSendSpecificSettings, ref string rsSettingsAsXML, out bool obClosedWithOK)
		{
			obClosedWithOK = false;
			GetPlugIn(sPlugInId).DisplaySettingsDialog(owner, bEnableSendSpecificSettings, ref rsSettingsAsXML, ref obClosedWithOK);
		}

		public void DisplayPreconfigureSendDialog(IWin32Window owner, string sPlugInId, ref string rsXMLString, out bool obCancel)
		{
			obCancel = false;
			TemplateClass oTemplate = GetPlugIn(sPlugInId).CreateTemplate(Guid.NewGuid().ToString(), "");
			oTemplate.DisplayPreconfigureSendDialog(owner, ref rsXMLString, ref obCancel);
		}

		/// <summary>
		/// Quick send goes through the default mail program (Simple MAPI).
		/// </summary>
		public void DisplayPreconfigureSendDialogForQuickSend(IWin32Window owner, ref string rsXMLString, out bool obCancel)
		{
			DisplayPreconfigureSendDialog(owner, QUICKSEND_PLUGINID, ref rsXMLString, out obCancel);
		}

		/// <summary>
		/// The names of the dial-up (RAS) phone book entries; none where the system has no RAS.
		/// </summary>
		public string[] GetAvailableDialUpConnections()
		{
			List<string> oNames = new List<string>();
			try
			{
				RasEntryName[] aEntries = new RasEntryName[1];
				int iEntrySize = Marshal.SizeOf(typeof(RasEntryName));
				aEntries[0].dwSize = iEntrySize;
				int iSize = iEntrySize;
				int iCount;
				int iResult = RasEnumEntries(null, null, aEntries, ref iSize, out iCount);
				if (iResult == ERROR_BUFFER_TOO_SMALL)
				{
					aEntries = new RasEntryName[iSize / iEntrySize];
					for (int i = 0; i < aEntries.Length; i++)
						aEntries[i].dwSize = iEntrySize;
					iResult = RasEnumEntries(null, null, aEntries, ref iSize, out iCount);
				}
				if (iResult == 0)
				{
					for (int i = 0; i < iCount; i++)
						oNames.Add(aEntries[i].szEntryName);
				}
			}
			catch (DllNotFoundException)
			{
				Trace.LogWarning("Delivery.GetAvailableDialUpConnections(): no RAS on this system.");
			}
			catch (EntryPointNotFoundException)
			{
				Trace.LogWarning("Delivery.GetAvailableDialUpConnections(): no RAS on this system.");
			}
			return oNames.ToArray();
		}

		/// <summary>
		/// The plug-in of the given id, created and initialized on first use.
		/// </summary>
		private DeliveryPlugIn GetPlugIn(string sPlugInId)
		{
			DeliveryPlugIn oPlugIn;
			if (m_oPlugIns.TryGetValue(sPlugInId ?? "", out oPlugIn))
				return oPlugIn;

			Type oType = null;
			string sClassName;
			if (s_PlugInClasses.TryGetValue(sPlugInId ?? "", out sClassName))
				oType = typeof(Delivery).Assembly.GetType(sClassName, false);
			if (oType == null)
			{
				ExBaseDeliveryException oEx = new ExBaseDeliveryException("Unknown delivery plug-in: " + sPlugInId);
				Trace.LogError(oEx);
				throw oEx;
			}
			oPlugIn = (DeliveryPlugIn)Activator.CreateInstance(oType);
			oPlugIn.Initialize(sPlugInId, m_sEMailAddressHistoryFile);
			m_oPlugIns[sPlugInId] = oPlugIn;
			return oPlugIn;
		}

		private static readonly Dictionary<string, string> s_PlugInClasses = new Dictionary<string, string>
		{
			{ "PlugInPOPSMTP", "ValdeZa.SpeechExec.Delivery.PlugIns.POPSMTPPlugIn" },
			{ "PlugInMAPI", "ValdeZa.SpeechExec.Delivery.PlugIns.MAPIPlugIn" },
			{ "PlugInSMAPI", "ValdeZa.SpeechExec.Delivery.PlugIns.SMAPIPlugIn" },
			{ "PlugInFTP", "ValdeZa.SpeechExec.Delivery.PlugIns.FTPPlugIn" },
			{ "PlugInNotes", "ValdeZa.SpeechExec.Delivery.PlugIns.NotesPlugIn" },
			{ "PlugInGroupwise", "ValdeZa.SpeechExec.Delivery.GroupWisePlugIn" },
		};

		private const int ERROR_BUFFER_TOO_SMALL = 603;

		[DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
		private static extern int RasEnumEntries(string reserved, string lpszPhonebook, [In, Out] RasEntryName[] lprasentryname, ref int lpcb, out int lpcEntries);
	}
}
