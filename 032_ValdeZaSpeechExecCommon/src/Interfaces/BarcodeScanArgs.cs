/*
 * Carries one scanned barcode to whoever handles the scan, together with two flags and a list of
 * target property IDs. The barcode text is fixed by the constructor and has no setter, while the
 * flags and the ID list can be changed afterwards by any holder of the object.
 */
namespace ValdeZa.SpeechExec.Common.Interfaces
{
    /// <summary>
    /// Summary description for BarcodeScanArgs.
    /// </summary>
    public class BarcodeScanArgs
    {
        /// <summary>
        /// Stays null until ScanToPropertyIDs is assigned, so readers must handle a missing list.
        /// </summary>
        private string[] m_bScanToPropertyIDs;
        private bool m_bConfirmScan;
        private bool m_bEventTriggeredScan;
        /// <summary>
        /// The empty default is always overwritten by the constructor, so ScannedBarcode returns
        /// exactly the passed argument, null included.
        /// </summary>
        private string m_sScannedBarcode = "";
        public BarcodeScanArgs(string sScannedBarcode)
        {
            Trace.LogEnter("BarcodeScanArgs", "BarcodeScanArgs", "{0}", sScannedBarcode);
            m_sScannedBarcode = sScannedBarcode;
        }
        #region Properties

        public string ScannedBarcode
        {
            get { return m_sScannedBarcode; }
            //exceptionally no set() property accessor since this is a read only (pingpong) value in CDWGUI
        }

        public bool EventTriggeredScan
        {
            get { return m_bEventTriggeredScan; }
            set { m_bEventTriggeredScan = value; }
        }

        public bool ConfirmScan
        {
            get { return m_bConfirmScan; }
            set { m_bConfirmScan = value; }
        }

        public string[] ScanToPropertyIDs
        {
            get { return m_bScanToPropertyIDs; }
            set { m_bScanToPropertyIDs = value; }
        }
        #endregion
    }
}
