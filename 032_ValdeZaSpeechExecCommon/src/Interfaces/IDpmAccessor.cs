/*
 * Contract for a device accessor: connection state with a change event, device type text, QP
 * recording format checks and switching, listing suitable dictations, and copying one from a
 * source path to a destination path.
 */
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Interfaces
{
	public interface IDpmAccessor
	{
		event ValdeZa.SpeechExec.Common.EventHandling.DpmConnectionStatusChangedEventHandler DpmConnectionStatusChanged;
		bool IsConnected { get;  }

		string DeviceTypeString { get;  }

		bool IsQPCapable { get; }

		bool IsRecordingFormatQP { get;  }

		void SetRecordingFormatToQP();

		DictationFileInfo.DPMFILESDataTable GetSuitableDictationsForDragonTraining();

		void DownloadDictationFromDPM( string sourcePath, string destinationPath );
	}
}
