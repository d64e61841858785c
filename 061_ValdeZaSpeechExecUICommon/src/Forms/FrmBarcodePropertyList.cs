using ValdeZa.SpeechExec.PropertyControls;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// The properties a scanned barcode goes to, shown for confirmation in scan order, without tabs; OK hands back
    /// the edited values through Properties.
    /// </summary>
    public class FrmBarcodePropertyList : FrmPropertyList
    {
        public FrmBarcodePropertyList()
        {
            ViewStyle = AdvPropCtlViewStyleEnum.NoTabs;
        }
    }
}
