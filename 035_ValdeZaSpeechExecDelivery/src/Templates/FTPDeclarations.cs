/*
 * Holds FTP delivery settings: structs carrying the server and main path for sending and
 * receiving, plus the names of the keys under which those values are stored.
 */
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Delivery.Templates
{
	public class FTPDeclarations
	{
		public struct SFTPSendSettings
		{
			public string sFTPServer;
			public string sMainPath;
		}

		public struct SFTPReceiveSettings
		{
			/// <summary>
			/// Only the receive settings carry a timestamp, stored under
			/// DELIVERYSETTINGS_RECEIVE_FTPTIMESTAMP.
			/// </summary>
			public string  sTimeStamp;
			public string sFTPServer;
			public string sMainPath;
		}

        /// <summary>
        /// Key names for settings lookups, one constant for each struct field.
        /// </summary>
        public const string DELIVERYSETTINGS_SEND_FTPSERVER = "valFTPSendFTPServer";
        public const string DELIVERYSETTINGS_SEND_FTPMAINPATH = "valFTPSendFTPMainPath";
        public const string DELIVERYSETTINGS_RECEIVE_FTPSERVER = "valFTPReceiveFTPServer";
        public const string DELIVERYSETTINGS_RECEIVE_FTPMAINPATH = "valFTPReceiveFTPMainPath";
        public const string DELIVERYSETTINGS_RECEIVE_FTPTIMESTAMP = "valFTPReceiveFTPTimeStamp";

        public FTPDeclarations()
        {
            Trace.LogEnter("FTPDeclarations", "FTPDeclarations");
        }
	}
}
