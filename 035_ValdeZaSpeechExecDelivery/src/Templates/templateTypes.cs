/*
 * Defines the message and template type enumerations and SGeneralDeliverySettings. That struct's
 * public fields describe one delivery: its GUID, original GUID, plug-in id, both types and the
 * dictation file name.
 */
using System;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Delivery.Templates
{
	#region enumerations
	/// <summary>
	/// Enumerates all possible "types" of messages.
	/// </summary>
	public enum enMsgTypes 
	{
		/// <summary>
		/// Zero, so a default-initialized SGeneralDeliverySettings reports an unknown message type.
		/// </summary>
		nUnknown = 0,		
		nMessage = 1,
		nNotification = 2
	}

	/// <summary>
	/// Enumerates all possible types of templates.
	/// </summary>
	public enum enTemplateType 
	{
		nUnknown = 0,		
		/// <summary>
		/// Takes the implicit value 1, and nSend gets 2.
		/// </summary>
		nReceive
		, nSend
	}
	#endregion

	#region structs

	/// <summary>
	/// Structure for General Settings.
	/// </summary>
	public struct SGeneralDeliverySettings
	{
		#region members

		/// <summary>
		/// The delivery's unique id.
		/// </summary>
		public string sGUID;

		/// <summary>
		/// The original GUID of a delivery.
		/// </summary>
		public string sOriginalGUID;

		/// <summary>
		/// The plugin's id.
		/// </summary>
		public string sPlugInId;

		/// <summary>
		/// Type of this delivery.
		/// </summary>
		public enMsgTypes iMsgType;

		/// <summary>
		/// Type of this delivery's template.
		/// </summary>
		public enTemplateType iTemplateType;

		/// <summary>
		/// Name of the DS3/DS2 file in this delivery.
		/// </summary>
		public string sDictationFile;
		#endregion
	}
	#endregion //end of structs
}
