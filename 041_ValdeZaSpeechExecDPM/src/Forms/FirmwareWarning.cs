using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    /// <summary>
    /// Firmware warning dialog that is a one-time notice. 
    /// </summary>
    public partial class FirmwareWarning : FrmBase
    {
        /// <summary>
        /// Constructs the firmware warning dialog.
        /// </summary>
        public FirmwareWarning()
        {
            Trace.LogEnter(nameof(FirmwareWarning), nameof(FirmwareWarning));
            this.InitializeComponent();
            
            //Styling
            this.BackColor = StyleConstants.DefaultWindowBackgroundColor;
            // Unchecked by default, so the notice keeps showing until the user ticks the box to
            // suppress it.
            this.checkBoxFirmwareDialog.Checked = false;

            RestoreSizeInFirstPaint = false;
        }

        /// <summary>
        /// Returns if the firmware warning should show itself.
        /// </summary>
        public bool ShowFirmwareWarning
        {
            get
            {
                // The checkbox means "do not show again", so the result is its negation; read it
                // after the dialog closes.
                return !this.checkBoxFirmwareDialog.Checked;
            }
        }
    }
}
