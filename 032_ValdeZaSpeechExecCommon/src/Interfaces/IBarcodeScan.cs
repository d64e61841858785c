/*
 * Barcode scan contract: an activity flag, a method that receives each scan, and a handler
 * delegate taking the scan's arguments.
 */
using ValdeZa.SpeechExec.Common.Data;

namespace ValdeZa.SpeechExec.Common.Interfaces
{
	public delegate void BarcodeScanEventHandler( BarcodeScanArgs arg );

	public interface IBarcodeScan
	{
		bool IsActive { get; }
		void NewBarcodeScanned( BarcodeScanArgs barcodeArgs );
	}
}
